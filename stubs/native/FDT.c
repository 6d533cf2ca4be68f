/* Заглушка драйверов ключевых носителей FDT_et.dll (eToken), FDT_ik.dll (iKey), FDT_tm.dll (Touch Memory)
   и FDT_mem.dll (файл хранилища ключей): один исходник, собирается четырежды с -DTOKEN_NAME="et" и т.д.
   Носитель - папка $FDT_<ИМЯ>_DIR (по умолчанию ~/.spfi/fdt_<имя>); носитель "вставлен", если папка есть.
   Содержимое носителя - файл token.bin в ней (структура TOKEN ниже): регистрационный номер, личный
   и транспортный ключи, пароль ключей, пароль ОС, идентификатор и пароль БД; пустое поле - нули.
   Пароль ключей: SetKeyPsw записывает его на носитель и запоминает на время работы программы,
   ResetKeyPsw забывает запомненный; GetKeyPsw (окна запроса здесь нет) отдаёт запомненный, иначе записанный
   на носителе. ReadPersonalKey (и ReadKeys) отказывает при пароле, не совпадающем с записанным. */
#include <ctype.h>
#include <fcntl.h>
#include "stubdir.h"
#include "fdt.h"

#ifndef TOKEN_NAME
#define TOKEN_NAME "et"
#endif

typedef struct {
    REG_NUMBER reg;
    KEY_PERSONAL pkey;
    KEY_TRANSPORT tkey;
    PSW keypsw;
    PSW ospsw;
    DB_ID db;
    PSW dbpsw;
} TOKEN;

static PSW session;             /* пароль ключей, запомненный SetKeyPsw/GetKeyPsw */

static int is_set(const void *p, size_t n)
{
    const unsigned char *b = p;
    while (n--) if (*b++) return 1;
    return 0;
}

/* Путь к файлу носителя; FDT_E_NOT_INSERTED, если папки нет */
static unsigned token_file(char *out, size_t n)
{
    char env[64], dir[4096];
    struct stat st;
    size_t i;
    snprintf(env, sizeof env, "FDT_%s_DIR", TOKEN_NAME);
    for (i = 0; env[i]; i++) env[i] = (char)toupper((unsigned char)env[i]);
    if (stub_dir(dir, sizeof dir, env, ".spfi/fdt_" TOKEN_NAME)) return FDT_E_PARAM;
    if (stat(dir, &st) != 0 || !S_ISDIR(st.st_mode)) return FDT_E_NOT_INSERTED;
    return snprintf(out, n, "%s/token.bin", dir) < (int)n ? FDT_OK : FDT_E_PARAM;
}

/* Чтение носителя (нет файла - пустой носитель) */
static unsigned load(TOKEN *t)
{
    char path[4200];
    unsigned rc = token_file(path, sizeof path);
    FILE *f;
    memset(t, 0, sizeof *t);
    if (rc) return rc;
    if ((f = fopen(path, "rb")) == NULL) return errno == ENOENT ? FDT_OK : FDT_E_IO;
    rc = fread(t, 1, sizeof *t, f) == sizeof *t ? FDT_OK : FDT_E_IO;
    fclose(f);
    return rc;
}

static unsigned save(const TOKEN *t)
{
    char path[4200];
    unsigned rc = token_file(path, sizeof path);
    FILE *f;
    if (rc) return rc;
    if ((f = fopen(path, "wb")) == NULL) return FDT_E_IO;
    rc = fwrite(t, 1, sizeof *t, f) == sizeof *t ? FDT_OK : FDT_E_IO;
    return fclose(f) == 0 ? rc : FDT_E_IO;
}

uint32_t IsInserted(void)
{
    char path[4200];
    return token_file(path, sizeof path);
}

uint32_t ReadOSPassword(PSW *psw)
{
    TOKEN t;
    unsigned rc = load(&t);
    if (rc) return rc;
    if (!is_set(&t.ospsw, sizeof t.ospsw)) return FDT_E_NO_DATA;
    *psw = t.ospsw;
    return FDT_OK;
}

/* isGenerate - выработать новый пароль (16 букв и цифр) и вернуть его в psw */
uint32_t WriteOSPassword(PSW *psw, int isGenerate)
{
    static const char abc[] = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnpqrstuvwxyz23456789";
    TOKEN t;
    unsigned rc = load(&t);
    if (rc) return rc;
    if (isGenerate) {
        unsigned char r[16];
        int fd = open("/dev/urandom", O_RDONLY), i;
        if (fd < 0 || read(fd, r, sizeof r) != (ssize_t)sizeof r) {
            if (fd >= 0) close(fd);
            return FDT_E_IO;
        }
        close(fd);
        memset(psw, 0, sizeof *psw);
        for (i = 0; i < 16; i++) psw->data[i] = (unsigned char)abc[r[i] % (sizeof abc - 1)];
    }
    t.ospsw = *psw;
    return save(&t);
}

uint32_t ReadDBData(DB_ID *id, PSW *psw)
{
    TOKEN t;
    unsigned rc = load(&t);
    if (rc) return rc;
    if (!is_set(&t.db, sizeof t.db)) return FDT_E_NO_DATA;
    *id = t.db;
    *psw = t.dbpsw;
    return FDT_OK;
}

uint32_t WriteDBData(DB_ID *id, PSW *psw)
{
    TOKEN t;
    unsigned rc = load(&t);
    if (rc) return rc;
    t.db = *id;
    t.dbpsw = *psw;
    return save(&t);
}

/* Форматирование: новый регистрационный номер, ключи стираются */
uint32_t Format(REG_NUMBER *regNum)
{
    TOKEN t;
    unsigned rc = load(&t);
    if (rc) return rc;
    t.reg = *regNum;
    memset(&t.pkey, 0, sizeof t.pkey);
    memset(&t.tkey, 0, sizeof t.tkey);
    return save(&t);
}

/* Регистрационный номер (нули, если носитель не форматирован) */
uint32_t ReadRegNumber(REG_NUMBER *regNum)
{
    TOKEN t;
    unsigned rc = load(&t);
    if (!rc) *regNum = t.reg;
    return rc;
}

uint32_t ClearData(uint32_t mask)
{
    TOKEN t;
    unsigned rc = load(&t);
    if (rc) return rc;
    if (mask & CLR_P_KEY) memset(&t.pkey, 0, sizeof t.pkey);
    if (mask & CLR_T_KEY) memset(&t.tkey, 0, sizeof t.tkey);
    if (mask & CLR_OS_PSW) memset(&t.ospsw, 0, sizeof t.ospsw);
    if (mask & CLR_DB) {
        memset(&t.db, 0, sizeof t.db);
        memset(&t.dbpsw, 0, sizeof t.dbpsw);
    }
    return save(&t);
}

/* Пароль ключей: запомненный, иначе (или при повторе) записанный на носителе */
static unsigned key_psw(const TOKEN *t, PSW *psw, int isRetry)
{
    if (!isRetry && is_set(&session, sizeof session)) {
        *psw = session;
        return FDT_OK;
    }
    if (!is_set(&t->keypsw, sizeof t->keypsw)) return FDT_W_NO_PSW;
    *psw = session = t->keypsw;
    return FDT_OK;
}

static unsigned personal_key(const TOKEN *t, KEY_PERSONAL *key, const PSW *psw)
{
    if (!is_set(&t->pkey, sizeof t->pkey)) return FDT_E_NO_DATA;
    if (is_set(&t->keypsw, sizeof t->keypsw) && memcmp(&t->keypsw, psw, sizeof *psw) != 0) return FDT_E_BAD_PSW;
    *key = t->pkey;
    return FDT_OK;
}

uint32_t ReadPersonalKey(KEY_PERSONAL *key, PSW *psw)
{
    TOKEN t;
    unsigned rc = load(&t);
    return rc ? rc : personal_key(&t, key, psw);
}

uint32_t WritePersonalKey(KEY_PERSONAL *key)
{
    TOKEN t;
    unsigned rc = load(&t);
    if (rc) return rc;
    t.pkey = *key;
    return save(&t);
}

uint32_t ReadTransportKey(KEY_TRANSPORT *key)
{
    TOKEN t;
    unsigned rc = load(&t);
    if (rc) return rc;
    if (!is_set(&t.tkey, sizeof t.tkey)) return FDT_E_NO_DATA;
    *key = t.tkey;
    return FDT_OK;
}

uint32_t WriteTransportKey(KEY_TRANSPORT *key)
{
    TOKEN t;
    unsigned rc = load(&t);
    if (rc) return rc;
    t.tkey = *key;
    return save(&t);
}

/* Чтение частей, заданных mode (GET_*); в *result - биты найденных. Пустой пароль запрашивается GetKeyPsw */
uint32_t ReadKeys(uint32_t mode, REG_NUMBER *regNum, KEY_PERSONAL *keySign, PSW *psw,
                  KEY_TRANSPORT *keyEnc, uint32_t *result)
{
    TOKEN t;
    unsigned rc = load(&t);
    *result = 0;
    if (rc) return rc;
    if ((mode & GET_REG_NUM) && is_set(&t.reg, sizeof t.reg)) {
        *regNum = t.reg;
        *result |= GET_REG_NUM;
    }
    if ((mode & GET_P_KEY) && is_set(&t.pkey, sizeof t.pkey)) {
        if (!is_set(psw, sizeof *psw) && is_set(&t.keypsw, sizeof t.keypsw) && (rc = key_psw(&t, psw, 0)) != 0) return rc;
        if ((rc = personal_key(&t, keySign, psw)) != 0) return rc;
        *result |= GET_P_KEY;
    }
    if ((mode & GET_T_KEY) && is_set(&t.tkey, sizeof t.tkey)) {
        *keyEnc = t.tkey;
        *result |= GET_T_KEY;
    }
    return FDT_OK;
}

uint32_t GetKeyPsw(PSW *psw, int isRetry)
{
    TOKEN t;
    unsigned rc = load(&t);
    return rc ? rc : key_psw(&t, psw, isRetry);
}

uint32_t ResetKeyPsw(void)
{
    memset(&session, 0, sizeof session);
    return FDT_OK;
}

/* Новый пароль ключей (length первых байт psw) на носитель */
uint32_t SetKeyPsw(PSW *psw, uint32_t length)
{
    TOKEN t;
    unsigned rc = load(&t);
    if (rc) return rc;
    if (length == 0 || length > FDT_PSW_LEN) return FDT_E_PARAM;
    memset(&t.keypsw, 0, sizeof t.keypsw);
    memcpy(t.keypsw.data, psw->data, length);
    if ((rc = save(&t)) == FDT_OK) session = t.keypsw;
    return rc;
}
