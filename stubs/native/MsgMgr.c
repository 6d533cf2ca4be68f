/* Заглушка MsgMgr.dll (менеджер сообщений ПК Связь): журнал и тексты сообщений.
   Журнал - файл msgmgr.log в папке $MSGMGR_DIR (по умолчанию ~/.spfi/msgmgr), строка на запись:
   время, журнал ("log" - файл регистрации, иначе системный журнал), тип, код, строки подстановки, дамп.
   Строки подстановки (pmes) - одна строка ANSI, Count значений через ';' (последнее значение - остаток строки).
   Текст сообщения строится из кода (важность в старших двух битах, фонд, номер) и строк подстановки;
   память под текст выделяется malloc, освобождает её MemoryFree из MemMgr. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <fcntl.h>
#include "stubdir.h"

#define ERROR_MEMORY_ALLOCATED 832

/* Флаги вывода FormatedMessageBox */
#define FRM_MESSAGE_CODE  1     /* шестнадцатеричный код */
#define FRM_MESSAGE_ENUM  2     /* десятичный код */
#define FRM_MESSAGE_ALIAS 4     /* Alias ошибки */
#define FRM_MESSAGE_FAC   8     /* фонд */
#define FRM_MESSAGE_LETTER 16   /* литерная часть кода (только для GetMessageDescription) */

static const char *sev_word[4] = { "Успех", "Информация", "Предупреждение", "Ошибка" };
static const char sev_letter[4] = { 'S', 'I', 'W', 'E' };

/* Строки подстановки: count значений через ';', соединённые через "; " */
static void append_strings(char *out, size_t n, const char *pmes, int count)
{
    size_t len = strlen(out);
    int i;
    for (i = 0; pmes && i < count && len < n - 1; i++) {
        const char *end = i < count - 1 ? strchr(pmes, ';') : NULL;
        size_t k = end ? (size_t)(end - pmes) : strlen(pmes);
        len += snprintf(out + len, n - len, "%s%.*s", i ? "; " : "", (int)k, pmes);
        if (!end) break;
        pmes = end + 1;
    }
}

/* Текст сообщения с кодом code; flags - FRM_MESSAGE_*; результат выделен malloc */
static char *describe(unsigned code, const char *pmes, int count, int flags)
{
    char buf[8192] = "";
    size_t len = 0;
    unsigned sev = code >> 30, fac = (code >> 16) & 0xFFF, num = code & 0xFFFF;
    if (flags & FRM_MESSAGE_LETTER)
        len += snprintf(buf + len, sizeof buf - len, "%c ", sev_letter[sev]);
    if (flags & FRM_MESSAGE_CODE)
        len += snprintf(buf + len, sizeof buf - len, "0x%08X ", code);
    if (flags & FRM_MESSAGE_ENUM)
        len += snprintf(buf + len, sizeof buf - len, "%u ", code);
    if (flags & FRM_MESSAGE_ALIAS)
        len += snprintf(buf + len, sizeof buf - len, "%c-%03X-%04X ", sev_letter[sev], fac, num);
    if (flags & FRM_MESSAGE_FAC)
        len += snprintf(buf + len, sizeof buf - len, "(фонд 0x%03X) ", fac);
    if (len) snprintf(buf + len - 1, sizeof buf - len + 1, ": ");
    if (pmes && count > 0)
        append_strings(buf, sizeof buf, pmes, count);
    else
        snprintf(buf + strlen(buf), sizeof buf - strlen(buf), "%s (фонд 0x%03X, номер 0x%04X)",
                 sev_word[sev], fac, num);
    return strdup(buf);
}

/* Добавляет строку в журнал одной записью write (O_APPEND: строки разных процессов не смешиваются) */
static int log_line(const char *journal, const char *source, const char *type, unsigned code,
                    const char *pmes, int count, unsigned dumpsize, const unsigned char *dump)
{
    char dir[4096], path[4200], line[16384];
    size_t len;
    time_t t = time(NULL);
    struct tm tm;
    unsigned i;
    int fd, rc = 0;
    if (stub_dir(dir, sizeof dir, "MSGMGR_DIR", ".spfi/msgmgr") || make_dirs(dir)) return errno ? errno : EIO;
    snprintf(path, sizeof path, "%s/msgmgr.log", dir);
    localtime_r(&t, &tm);
    len = strftime(line, sizeof line, "%Y-%m-%d %H:%M:%S\t", &tm);
    len += snprintf(line + len, sizeof line - len, "%s%s%s\t%s\t0x%08X\t", journal,
                    source && *source ? "/" : "", source ? source : "", type, code);
    append_strings(line, sizeof line - 1, pmes, count);
    len = strlen(line);
    if (dump && dumpsize && len + 2 * dumpsize + 16 < sizeof line) {
        len += snprintf(line + len, sizeof line - len, "\tdump:");
        for (i = 0; i < dumpsize; i++) len += snprintf(line + len, sizeof line - len, "%02X", dump[i]);
    }
    for (i = 0; i < len; i++)      /* запись - одна строка журнала */
        if (line[i] == '\n' || line[i] == '\r') line[i] = ' ';
    line[len++] = '\n';
    fd = open(path, O_WRONLY | O_CREAT | O_APPEND, 0666);
    if (fd < 0) return errno;
    if (write(fd, line, len) != (ssize_t)len) rc = errno ? errno : EIO;
    close(fd);
    errno = rc;     /* последняя ошибка (SetLastError в C#): 0 при успехе */
    return rc;
}

/* Тип записи по важности кода (старшие два бита) */
static const char *type_of_code(unsigned code)
{
    static const char *t[4] = { "SUCCESS", "INFO", "WARNING", "ERROR" };
    return t[code >> 30];
}

/* TypeID: 1 - информация, 5 - ошибка, 6 - предупреждение в файл регистрации;
   2 - информация, 3 - предупреждение, 4 - ошибка в системный журнал */
static int write_typed(const char *logname, const char *source, unsigned char type, unsigned code,
                       const char *pmes, int count, unsigned dumpsize, const unsigned char *dump)
{
    static const char *names[7] = { NULL, "INFO", "INFO", "WARNING", "ERROR", "ERROR", "WARNING" };
    char other[16];
    const char *journal = type >= 2 && type <= 4 ? (logname && *logname ? logname : "Application") : "log";
    if (type < 1 || type > 6) snprintf(other, sizeof other, "TYPE%u", type);
    return log_line(journal, source, type >= 1 && type <= 6 ? names[type] : other, code,
                    pmes, count, dumpsize, dump);
}

int WriteLog(unsigned char TypeID, unsigned Code, const char *ref_mes, unsigned char Count)
{
    return write_typed(NULL, NULL, TypeID, Code, ref_mes, Count, 0, NULL);
}

int WriteLogDumpEx(const char *LogName, const char *SourceName, unsigned char TypeID, unsigned short Code,
                   unsigned DumpSize, const void *Dump, const char *pmes, unsigned char Count)
{
    return write_typed(LogName, SourceName, TypeID, Code, pmes, Count, DumpSize, Dump);
}

int WriteEventLogDumpEx(const char *LogName, const char *SourceName, unsigned Code,
                        unsigned DumpSize, const void *Dump, const char *pmes, unsigned char Count)
{
    return log_line(LogName && *LogName ? LogName : "Application", SourceName, type_of_code(Code),
                    Code, pmes, Count, DumpSize, Dump);
}

int WriteEventLog(unsigned Code, const char *pmes, unsigned char Count)
{
    return log_line("Application", NULL, type_of_code(Code), Code, pmes, Count, 0, NULL);
}

/* OptFlag: 0 - только текст; 1, 3 - код и литерная часть; 2 - литерная часть; 4 - Alias */
int GetMessageDescription(char **Buff, unsigned Code, const char *pmes, unsigned char Count, unsigned char OptFlag)
{
    int flags = (OptFlag & 3 ? FRM_MESSAGE_LETTER : 0) | (OptFlag & 1 ? FRM_MESSAGE_CODE : 0)
              | (OptFlag & 4 ? FRM_MESSAGE_ALIAS : 0);
    if (!Buff) return ERROR_MEMORY_ALLOCATED;
    *Buff = describe(Code, pmes, Count, flags);
    return *Buff ? 0 : ERROR_MEMORY_ALLOCATED;
}

/* OptFlag: 0 - название фонда; 1 - название и идентификатор */
int GetFacilityDescription(char **Buff, unsigned short Facility, unsigned char OptFlag)
{
    char buf[64];
    if (!Buff) return ERROR_MEMORY_ALLOCATED;
    if (OptFlag & 1)
        snprintf(buf, sizeof buf, "Фонд 0x%03X (%u)", Facility & 0xFFF, Facility & 0xFFF);
    else
        snprintf(buf, sizeof buf, "Фонд 0x%03X", Facility & 0xFFF);
    *Buff = strdup(buf);
    return *Buff ? 0 : ERROR_MEMORY_ALLOCATED;
}

/* Окна здесь нет: текст пишется в stderr, ответ - кнопка OK (1) */
int FormatedMessageBox(unsigned Code, const char *pmes, unsigned char Count, int Flags, void *Handle,
                       const char *Caption)
{
    char *text = describe(Code, pmes, Count, Flags & (FRM_MESSAGE_CODE | FRM_MESSAGE_ENUM | FRM_MESSAGE_ALIAS | FRM_MESSAGE_FAC));
    (void)Handle;
    if (!text) return 0;
    fprintf(stderr, "[%s] %s\n", Caption ? Caption : "", text);
    free(text);
    return 1;
}
