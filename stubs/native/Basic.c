/* Заглушка Basic.dll: связь с мейнфреймом (ЦВК) и с менеджерами ключей (":KeyMgr", ":KeyMgrCN").
   Вместо линии связи - хранилище в папке $BASIC_DIR (по умолчанию ~/.spfi/basic):
   - соединение ":Имя" - папка $BASIC_DIR/Имя, оно находится, только если папка есть;
   - путь ":Имя/a/b" (разделитель '/' или '\') - файл или папка a/b в ней;
   - подпуть ":X" - X, набор данных "DD:X(m)" - X/m, "DD:X" - X, иное - как есть;
   - запись - содержимое файла, имена под путём - файлы и папки в папке (кроме скрытых).
   Буферы Receive и пути Set_SubPath выделяются malloc, освобождает их BasicDelBuf.
   Таблицы перекодировки (256 байт) вычисляются через iconv (1251 - CP1251, 1025 - IBM1025). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <dirent.h>
#include <iconv.h>
#include <pthread.h>
#include "stubdir.h"

#define BASIC_E_PARAM    ((int)0xE8030001)  /* неверный аргумент или путь */
#define BASIC_E_NOTFOUND ((int)0xE8030002)  /* нет соединения или пути */
#define BASIC_E_IO       ((int)0xE8030003)  /* ошибка чтения/записи */
#define BASIC_E_MEMORY   ((int)0xE8030004)  /* нет памяти */
#define BASIC_E_NOTOPEN  ((int)0xE8030005)  /* соединение не установлено */
#define BASIC_E_CODEPAGE ((int)0xE8030006)  /* неизвестная кодовая страница */
#define BASIC_W_EMPTY    ((int)0xE80300F0)  /* пустая строка: перекодировать нечего */

#define LIST_NAMES 0x80000000u              /* Receive: имена под путём, через NUL */
#define MAX_CONN 64

static char *open_conn[MAX_CONN];           /* имена установленных соединений, номер = индекс + 1 */
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* Код возврата становится и последней ошибкой (errno, Marshal.GetLastWin32Error): 0 при успехе */
static int done(int rc)
{
    errno = rc < 0 ? rc : 0;
    return rc;
}

/* Добавляет к out части пути s ('/' или '\'); "." и ".." не допускаются */
static int add_parts(char *out, size_t n, const char *s)
{
    size_t len = strlen(out);
    while (*s) {
        size_t k = strcspn(s, "/\\");
        if ((k == 1 && s[0] == '.') || (k == 2 && s[0] == '.' && s[1] == '.')) return BASIC_E_PARAM;
        if (k && snprintf(out + len, n - len, "/%.*s", (int)k, s) >= (int)(n - len)) return BASIC_E_PARAM;
        len = strlen(out);
        s += k + (s[k] != 0);
    }
    return 0;
}

/* Подпуть в относительный путь: ":X" -> X, "DD:X(m)" -> X/m */
static int sub_to_rel(char *out, size_t n, const char *sub)
{
    const char *p;
    if (strncmp(sub, "DD:", 3) == 0 && (p = strchr(sub + 3, '(')) != NULL) {
        size_t k = strcspn(p + 1, ")");
        return snprintf(out, n, "%.*s/%.*s", (int)(p - sub - 3), sub + 3, (int)k, p + 1) < (int)n ? 0 : BASIC_E_PARAM;
    }
    if (strncmp(sub, "DD:", 3) == 0) sub += 3;
    else if (*sub == ':') sub++;
    return snprintf(out, n, "%s", sub) < (int)n ? 0 : BASIC_E_PARAM;
}

/* Имя соединения из пути ":Имя[/...]" */
static int conn_name(const char *path, char *name, size_t n)
{
    size_t k;
    if (!path || path[0] != ':') return BASIC_E_PARAM;
    k = strcspn(path + 1, "/\\");
    if (k == 0 || k >= n || (path[1] == '.' && (k == 1 || (k == 2 && path[2] == '.')))) return BASIC_E_PARAM;
    memcpy(name, path + 1, k);
    name[k] = 0;
    return 0;
}

/* Файл хранилища для пути и (если задан) подпути; соединение должно существовать */
static int resolve(const char *path, const char *sub, char *out, size_t n)
{
    char name[256], rel[1024];
    struct stat st;
    int rc = conn_name(path, name, sizeof name);
    if (rc) return rc;
    if (stub_dir(out, n, "BASIC_DIR", ".spfi/basic") || add_parts(out, n, name)) return BASIC_E_PARAM;
    if (stat(out, &st) != 0 || !S_ISDIR(st.st_mode)) return BASIC_E_NOTFOUND;
    if ((rc = add_parts(out, n, path + 1 + strlen(name))) != 0) return rc;
    if (sub && ((rc = sub_to_rel(rel, sizeof rel, sub)) != 0 || (rc = add_parts(out, n, rel)) != 0)) return rc;
    return 0;
}

/* Установка соединения ":Имя": *RemoteConn - номер соединения */
int SetStreamOptimization(char **ref_Path, unsigned *RemoteConn)
{
    char file[4096], name[256];
    int i, rc;
    if (!ref_Path || !RemoteConn) return done(BASIC_E_PARAM);
    if ((rc = resolve(*ref_Path, NULL, file, sizeof file)) != 0) return done(rc);
    conn_name(*ref_Path, name, sizeof name);
    pthread_mutex_lock(&lock);
    for (i = 0; i < MAX_CONN && open_conn[i]; i++) ;
    if (i < MAX_CONN && (open_conn[i] = strdup(name)) != NULL) *RemoteConn = i + 1;
    pthread_mutex_unlock(&lock);
    return done(i < MAX_CONN && open_conn[i] ? 0 : BASIC_E_MEMORY);
}

/* Разрыв соединения, установленного SetStreamOptimization */
int CancelStreamOptimization(const char *ref_path, unsigned remoteConn, int optFlag)
{
    char name[256];
    int rc = BASIC_E_NOTOPEN;
    (void)optFlag;
    if (conn_name(ref_path, name, sizeof name)) return done(BASIC_E_PARAM);
    pthread_mutex_lock(&lock);
    if (remoteConn >= 1 && remoteConn <= MAX_CONN && open_conn[remoteConn - 1]
        && strcmp(open_conn[remoteConn - 1], name) == 0) {
        free(open_conn[remoteConn - 1]);
        open_conn[remoteConn - 1] = NULL;
        rc = 0;
    }
    pthread_mutex_unlock(&lock);
    return done(rc);
}

/* Проверка второго уровня: подпуть *ref_Subpath должен быть в хранилище соединения */
int Get_SubPath(const char *ref_Path, char **ref_Subpath, unsigned OptFlag)
{
    char file[4096];
    struct stat st;
    int rc;
    (void)OptFlag;
    if (!ref_Subpath || !*ref_Subpath) return done(BASIC_E_PARAM);
    if ((rc = resolve(ref_Path, *ref_Subpath, file, sizeof file)) != 0) return done(rc);
    return done(stat(file, &st) == 0 ? 0 : BASIC_E_NOTFOUND);
}

/* Полный путь ":Имя/.../подпуть" в *ref_Respath (освобождать BasicDelBuf) */
int Set_SubPath(const char *ref_Path, const char *ref_Subpath, char **ref_Respath, unsigned optflag)
{
    char file[4096], rel[1024];
    size_t n;
    int rc;
    (void)optflag;
    if (!ref_Respath || !ref_Subpath) return done(BASIC_E_PARAM);
    *ref_Respath = NULL;
    if ((rc = resolve(ref_Path, ref_Subpath, file, sizeof file)) != 0) return done(rc);
    sub_to_rel(rel, sizeof rel, ref_Subpath);
    n = strlen(ref_Path) + strlen(rel) + 2;
    if ((*ref_Respath = malloc(n)) == NULL) return done(BASIC_E_MEMORY);
    snprintf(*ref_Respath, n, "%s/%s", ref_Path, rel);
    return done(0);
}

static int cmp_names(const void *a, const void *b)
{
    return strcmp(*(char *const *)a, *(char *const *)b);
}

/* Имена под папкой dir, каждое с NUL в конце, по алфавиту; возвращает длину */
static int list_names(const char *dir, void **result)
{
    DIR *d = opendir(dir);
    struct dirent *e;
    char **names = NULL, *buf;
    size_t count = 0, len = 0, i;
    if (!d) return BASIC_E_NOTFOUND;
    while ((e = readdir(d)) != NULL) {
        char **p;
        if (e->d_name[0] == '.') continue;
        if ((p = realloc(names, (count + 1) * sizeof *p)) == NULL) break;
        names = p;
        if ((names[count] = strdup(e->d_name)) == NULL) break;
        len += strlen(names[count++]) + 1;
    }
    closedir(d);
    qsort(names, count, sizeof *names, cmp_names);
    buf = malloc(len + 1);
    if (buf) {
        char *p = buf;
        for (i = 0; i < count; i++) p = stpcpy(p, names[i]) + 1;
        *p = 0;
    }
    for (i = 0; i < count; i++) free(names[i]);
    free(names);
    *result = buf;
    return buf ? (int)len : BASIC_E_MEMORY;
}

/* Чтение пути: содержимое файла (нет файла - 0) или, с флагом 0x80000000, имена под ним.
   Буфер (с NUL после данных) - в *ref_result, освобождать BasicDelBuf */
int Receive(const char *ref_Respath, void **ref_result, unsigned optflag)
{
    char file[4096];
    struct stat st;
    FILE *f;
    long len;
    char *buf;
    int rc;
    if (!ref_result) return done(BASIC_E_PARAM);
    *ref_result = NULL;
    if ((rc = resolve(ref_Respath, NULL, file, sizeof file)) != 0) return done(rc);
    if (optflag & LIST_NAMES) return done(list_names(file, ref_result));
    if (stat(file, &st) == 0 && S_ISDIR(st.st_mode)) return done(BASIC_E_PARAM);
    if ((f = fopen(file, "rb")) == NULL) {
        if (errno != ENOENT && errno != ENOTDIR) return done(BASIC_E_IO);
        done(BASIC_E_NOTFOUND);    /* ничего не получено: 0, последняя ошибка - "не найдено" */
        return 0;
    }
    if (fseek(f, 0, SEEK_END) != 0 || (len = ftell(f)) < 0 || fseek(f, 0, SEEK_SET) != 0) {
        fclose(f);
        return done(BASIC_E_IO);
    }
    if ((buf = malloc(len + 1)) == NULL) {
        fclose(f);
        return done(BASIC_E_MEMORY);
    }
    rc = fread(buf, 1, len, f) == (size_t)len ? (int)len : BASIC_E_IO;
    fclose(f);
    buf[len] = 0;
    if (rc < 0) free(buf);
    else *ref_result = buf;
    return done(rc);
}

/* Запись length байт в путь (папки создаются); length 0 - удаление. Возвращает длину */
int Send(const char *ref_path, const void *ref_message, unsigned length, unsigned optflag)
{
    char file[4096], tmp[4200], *slash;
    FILE *f;
    int rc;
    (void)optflag;
    if ((rc = resolve(ref_path, NULL, file, sizeof file)) != 0) return done(rc);
    if (length == 0) return done(unlink(file) == 0 ? 0 : errno == ENOENT ? BASIC_E_NOTFOUND : BASIC_E_IO);
    if (!ref_message) return done(BASIC_E_PARAM);
    slash = strrchr(file, '/');
    *slash = 0;
    rc = make_dirs(file);
    *slash = '/';
    if (rc) return done(BASIC_E_IO);
    snprintf(tmp, sizeof tmp, "%s.%d.tmp", file, (int)getpid());
    if ((f = fopen(tmp, "wb")) == NULL) return done(BASIC_E_IO);
    rc = fwrite(ref_message, 1, length, f) == length;
    if (fclose(f) != 0 || !rc || rename(tmp, file) != 0) {
        unlink(tmp);
        return done(BASIC_E_IO);
    }
    return done((int)length);
}

/* Освобождение буфера Receive или пути Set_SubPath */
int BasicDelBuf(void *p)
{
    free(p);
    return 0;
}

/* iconv для кодовой страницы с номером: CPn или IBMn */
static iconv_t open_cp(int to, int from)
{
    char t[16], f[16];
    static const char *fmt[2] = { "CP%d", "IBM%d" };
    int i, j;
    for (i = 0; i < 2; i++)
        for (j = 0; j < 2; j++) {
            iconv_t cd;
            snprintf(t, sizeof t, fmt[i], to);
            snprintf(f, sizeof f, fmt[j], from);
            if ((cd = iconv_open(t, f)) != (iconv_t)-1) return cd;
        }
    return (iconv_t)-1;
}

/* Таблица перекодировки sourceTable -> DestTable (256 байт). Байты без соответствия получают
   по порядку свободные байты, как в таблицах IBM с обратимой перекодировкой: таблицы 1251->1025
   и 1025->1251 взаимно обратны, и перекодировка туда и обратно ничего не теряет */
int Get_RecodeTable(unsigned char *table, int sourceTable, int DestTable)
{
    unsigned char mapped[256] = { 0 }, used[256] = { 0 };
    iconv_t cd;
    int b, d;
    if (!table) return done(BASIC_E_PARAM);
    if ((cd = open_cp(DestTable, sourceTable)) == (iconv_t)-1) return done(BASIC_E_CODEPAGE);
    for (b = 0; b < 256; b++) {
        char in = (char)b, out[8];
        char *pi = &in, *po = out;
        size_t ni = 1, no = sizeof out;
        iconv(cd, NULL, NULL, NULL, NULL);
        if (iconv(cd, &pi, &ni, &po, &no) != (size_t)-1 && no == sizeof out - 1 && !used[(unsigned char)out[0]]) {
            table[b] = (unsigned char)out[0];
            mapped[b] = used[table[b]] = 1;
        }
    }
    iconv_close(cd);
    for (b = 0, d = 0; b < 256; b++)
        if (!mapped[b]) {
            while (used[d]) d++;
            table[b] = (unsigned char)d;
            used[d] = 1;
        }
    return done(0);
}

/* Перекодировка строки (до NUL) на месте по таблице; возвращает число байт */
int PathConvert(char *ref_Path, const unsigned char *table)
{
    unsigned char *p = (unsigned char *)ref_Path;
    if (!p || !table) return done(BASIC_E_PARAM);
    if (!*p) return done(BASIC_W_EMPTY);
    for (; *p; p++) *p = table[*p];
    return done((int)(p - (unsigned char *)ref_Path));
}
