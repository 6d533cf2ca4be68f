/* Заглушка CSMMCCN.dll (клиент службы ПК Связь «ЦН», сама служба — сервер, здесь её нет).
   Хранилище — папка $CSMMCCN_DIR (по умолчанию ~/.spfi/csmmccn), в ней папка на каждый путь сервера:
     dword/<имя>, string/<имя>  — параметры (число десятичным текстом, строка как есть);
     options.cn, handlers/<имя> — структуры OptionsCNStruct и HandlerOptionsStruct (Basic.cs) строками «Поле=значение»;
     state/<номер>              — код состояния обработчика, время изменения файла — время последней смены состояния.
   Имена файлов: имя в нижнем регистре, символы / \ : * ? " < > | и управляющие заменены на «_».
   Действия HandlerService: 0 запуск, 1 остановка, 2 приостановка, 3 возобновление.
   Состояния (как HandlerBase.HandlerState): 0 Initialization, 1 Error, 2 Working, 3 Stopped, 4 Waiting,
   5 Unknown, 6 Suspended; новый обработчик остановлен. Ошибка — отрицательный код и текст в errorStr. */
#include <stdio.h>
#include <stdarg.h>
#include <stdlib.h>
#include <string.h>
#include <ctype.h>
#include <dirent.h>
#include <errno.h>
#include <time.h>
#include <pthread.h>
#include <sys/stat.h>
#include "stubdir.h"

#define E_ARG     -1	/* неверный аргумент */
#define E_NOTFOUND -2	/* нет параметра или обработчика */
#define E_IO      -3	/* ошибка хранилища */
#define E_ACTION  -4	/* неизвестное действие */
#define E_STATE   -5	/* действие недопустимо в текущем состоянии */
#define E_CONN    -6	/* соединение не открыто */

enum { ST_INIT, ST_ERROR, ST_WORKING, ST_STOPPED, ST_WAITING, ST_UNKNOWN, ST_SUSPENDED };

/* Поля структур Basic.cs (Pack = 1): размер строки ByValTStr, 0 — Int32 */
struct field { const char *name; int size; };
static const struct field cn_fields[] = {
	{"DatabaseID", 9}, {"PartCodeStampMode", 5}, {"BinPath", 260}, {"StationNumber", 0},
	{"EndBissPath", 260}, {"DateCheck", 0}, {"InfoReserveGate", 128}, {"BankDayCheck", 0},
	{"KeyUnit", 256}, {"TypeStatistic", 0}, {"GroupCodeStampMode", 4}, {NULL, 0}
};
static const struct field handler_fields[] = {
	{"HandlerNumber", 0}, {"Description", 256}, {"Param", 260}, {"QuantumWorkQueue", 0},
	{"CreateStatistic", 0}, {"QuantumStatistic", 0}, {"TimeProcLastMsg", 128}, {"CommitMsgCount", 0},
	{"AutoRun", 0}, {"StartView", 0}, {"NameTableMsg", 28}, {"NameTableProt", 28},
	{"ConsoleName", 256}, {"StatisticPath", 260}, {"FileName", 256}, {NULL, 0}
};
#define CN_SIZE 938
#define HANDLER_SIZE 1500

/* Открытые соединения SetStreamOptimizationExt */
struct conn { char *path; unsigned id; struct conn *next; };
static struct conn *conns;
static unsigned last_id;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* Копия src в dst размером n байтов без разрезанного символа UTF-8 */
static void copy_utf8(char *dst, int n, const char *src)
{
	int len = strlen(src);
	if (len > n - 1)
		for (len = n - 1; len > 0 && ((unsigned char)src[len] & 0xC0) == 0x80; len--) ;
	memcpy(dst, src, len);
	dst[len] = 0;
}

static int fail(char *err, int errLen, int code, const char *fmt, ...)
{
	char buf[1024];
	va_list ap;
	va_start(ap, fmt);
	vsnprintf(buf, sizeof buf, fmt, ap);
	va_end(ap);
	if (err && errLen > 0) copy_utf8(err, errLen, buf);
	return code;
}

static int ok(char *err, int errLen)
{
	if (err && errLen > 0) *err = 0;
	return 0;
}

/* Имя в имя файла */
static void safe_name(char *dst, const char *src, size_t n)
{
	size_t i;
	for (i = 0; src[i] && i < n - 1; i++) {
		unsigned char c = src[i];
		dst[i] = (c < 0x20 || strchr("/\\:*?\"<>|", c)) ? '_' : tolower(c);
	}
	dst[i] = 0;
	if (dst[0] == '.') dst[0] = '_';
	if (!dst[0]) strcpy(dst, "_");
}

/* Папка сервера (при необходимости подпапка sub), создаётся при make */
static int server_dir(char *out, size_t n, const char *server, const char *sub, int make)
{
	char name[256], base[3000];
	if (stub_dir(base, sizeof base, "CSMMCCN_DIR", ".spfi/csmmccn")) return -1;
	safe_name(name, server, sizeof name);
	snprintf(out, n, "%s/%s%s%s", base, name, sub ? "/" : "", sub ? sub : "");
	return make ? make_dirs(out) : 0;
}

static int item_path(char *out, size_t n, const char *server, const char *sub, const char *item, int make)
{
	char dir[3800], name[256];
	if (server_dir(dir, sizeof dir, server, sub, make)) return -1;
	safe_name(name, item, sizeof name);
	snprintf(out, n, "%s/%s", dir, name);
	return 0;
}

/* Путь сервера: из открытого соединения, если оно передано, иначе из строки */
static const char *resolve(const char *serverPath, void *optimized)
{
	struct conn *c;
	if (!optimized) return serverPath ? serverPath : "";
	for (c = conns; c; c = c->next)
		if (c->path == optimized) return c->path;
	return NULL;
}

static int read_text(const char *path, char *buf, size_t n)
{
	FILE *f = fopen(path, "r");
	size_t len;
	if (!f) return -1;
	len = fread(buf, 1, n - 1, f);
	buf[len] = 0;
	fclose(f);
	return 0;
}

static int write_text(const char *path, const char *text, size_t len)
{
	FILE *f = fopen(path, "w");
	int rc;
	if (!f) return -1;
	rc = fwrite(text, 1, len, f) == len ? 0 : -1;
	return fclose(f) ? -1 : rc;
}

/* Структура из строк «Поле=значение» (неизвестные поля пропускаются, отсутствующие нулевые) */
static int load_struct(const char *path, const struct field *fields, char *buf, size_t size)
{
	char line[1024];
	FILE *f = fopen(path, "r");
	if (!f) return -1;
	memset(buf, 0, size);
	while (fgets(line, sizeof line, f)) {
		const struct field *fl;
		char *eq = strchr(line, '='), *p = buf;
		if (!eq) continue;
		*eq++ = 0;
		eq[strcspn(eq, "\r\n")] = 0;
		for (fl = fields; fl->name; p += fl->size ? fl->size : 4, fl++) {
			if (strcmp(fl->name, line)) continue;
			if (fl->size) { strncpy(p, eq, fl->size - 1); p[fl->size - 1] = 0; }
			else { int v = (int)strtol(eq, NULL, 10); memcpy(p, &v, 4); }
			break;
		}
	}
	fclose(f);
	return 0;
}

static int save_struct(const char *path, const struct field *fields, const char *buf)
{
	const struct field *fl;
	FILE *f = fopen(path, "w");
	if (!f) return -1;
	for (fl = fields; fl->name; buf += fl->size ? fl->size : 4, fl++) {
		int v;
		if (fl->size) fprintf(f, "%s=%.*s\n", fl->name, fl->size, buf);
		else { memcpy(&v, buf, 4); fprintf(f, "%s=%d\n", fl->name, v); }
	}
	return fclose(f);
}

/* Файл обработчика с номером number (в path), 0 если найден */
static int find_handler(const char *server, int number, char *path, size_t n)
{
	char dir[3800], buf[HANDLER_SIZE];
	struct dirent *e;
	DIR *d;
	int rc = -1;
	server_dir(dir, sizeof dir, server, "handlers", 0);
	if (!(d = opendir(dir))) return -1;
	while (rc && (e = readdir(d))) {
		int num;
		if (e->d_name[0] == '.') continue;
		snprintf(path, n, "%s/%s", dir, e->d_name);
		if (load_struct(path, handler_fields, buf, sizeof buf)) continue;
		memcpy(&num, buf, 4);
		if (num == number) rc = 0;
	}
	closedir(d);
	return rc;
}

/* Состояние обработчика и время его смены; отрицательный код — ошибка */
static int handler_state(const char *server, int number, time_t *when, char *err, int errLen)
{
	char path[4096], num[32], text[32];
	struct stat st;
	snprintf(num, sizeof num, "%d", number);
	if (find_handler(server, number, path, sizeof path))
		return fail(err, errLen, E_NOTFOUND, "Обработчик %s не найден на сервере \"%s\"", num, server);
	if (stat(path, &st) == 0) *when = st.st_mtime;
	item_path(path, sizeof path, server, "state", num, 0);
	if (read_text(path, text, sizeof text)) return ST_STOPPED;
	if (stat(path, &st) == 0) *when = st.st_mtime;
	return atoi(text);
}

/* serverPathLen не нужна: строка передаётся с нулём в конце */
#define BEGIN(opt) const char *srv; int rc; (void)serverPathLen; pthread_mutex_lock(&lock); \
	if (!(srv = resolve(serverPath, opt))) { rc = fail(errorStr, errorStrLength, E_CONN, "Соединение не открыто"); goto out; }
#define END out: pthread_mutex_unlock(&lock); return rc;

int ReceiveDWORD(const char *serverPath, int serverPathLen, void *optimizedPath, const char *nameParam,
	int *receiveDword, char *errorStr, int errorStrLength)
{
	char path[4096], text[32];
	BEGIN(optimizedPath)
	if (!nameParam || !receiveDword) { rc = fail(errorStr, errorStrLength, E_ARG, "Неверный аргумент"); goto out; }
	item_path(path, sizeof path, srv, "dword", nameParam, 0);
	if (read_text(path, text, sizeof text)) rc = fail(errorStr, errorStrLength, E_NOTFOUND, "Параметр \"%s\" не найден на сервере \"%s\"", nameParam, srv);
	else { *receiveDword = (int)strtoul(text, NULL, 10); rc = ok(errorStr, errorStrLength); }
	END
}

int SaveDWORD(const char *serverPath, int serverPathLen, const char *nameParam, unsigned *saveDword,
	char *errorStr, int errorStrLength)
{
	char path[4096], text[32];
	BEGIN(NULL)
	if (!nameParam || !*nameParam || !saveDword) { rc = fail(errorStr, errorStrLength, E_ARG, "Неверный аргумент"); goto out; }
	snprintf(text, sizeof text, "%u\n", *saveDword);
	if (item_path(path, sizeof path, srv, "dword", nameParam, 1) || write_text(path, text, strlen(text)))
		rc = fail(errorStr, errorStrLength, E_IO, "Не удалось сохранить параметр \"%s\": %s", nameParam, strerror(errno));
	else rc = ok(errorStr, errorStrLength);
	END
}

int ReceiveString(const char *serverPath, int serverPathLen, void *optimizedPath, const char *nameParam,
	char *receiveString, int receiveStringLenght, char *errorStr, int errorStrLength)
{
	char path[4096], text[8192];
	BEGIN(optimizedPath)
	if (!nameParam || !receiveString || receiveStringLenght <= 0) { rc = fail(errorStr, errorStrLength, E_ARG, "Неверный аргумент"); goto out; }
	item_path(path, sizeof path, srv, "string", nameParam, 0);
	if (read_text(path, text, sizeof text)) rc = fail(errorStr, errorStrLength, E_NOTFOUND, "Параметр \"%s\" не найден на сервере \"%s\"", nameParam, srv);
	else { copy_utf8(receiveString, receiveStringLenght, text); rc = ok(errorStr, errorStrLength); }
	END
}

int SaveString(const char *serverPath, int serverPathLen, const char *nameParam, const char *saveString,
	int saveStringLenght, char *errorStr, int errorStrLength)
{
	char path[4096];
	size_t len = 0;
	int chars;
	BEGIN(NULL)
	if (!nameParam || !*nameParam || !saveString) { rc = fail(errorStr, errorStrLength, E_ARG, "Неверный аргумент"); goto out; }
	/* saveStringLenght — длина в символах, а в UTF-8 символ занимает несколько байтов */
	for (chars = 0; saveString[len] && (saveStringLenght < 0 || chars < saveStringLenght); len++)
		if (((unsigned char)saveString[len + 1] & 0xC0) != 0x80) chars++;
	if (item_path(path, sizeof path, srv, "string", nameParam, 1) || write_text(path, saveString, len))
		rc = fail(errorStr, errorStrLength, E_IO, "Не удалось сохранить параметр \"%s\": %s", nameParam, strerror(errno));
	else rc = ok(errorStr, errorStrLength);
	END
}

int ReceiveOptionsCn(const char *serverPath, int serverPathLen, void *optimizedPath, void *options,
	char *errorStr, int errorStrLength)
{
	char path[4096];
	BEGIN(optimizedPath)
	server_dir(path, sizeof path, srv, "options.cn", 0);
	if (!options) rc = fail(errorStr, errorStrLength, E_ARG, "Неверный аргумент");
	else if (load_struct(path, cn_fields, options, CN_SIZE)) rc = fail(errorStr, errorStrLength, E_NOTFOUND, "Параметры ЦН не заданы на сервере \"%s\"", srv);
	else rc = ok(errorStr, errorStrLength);
	END
}

int SaveOptionsCn(const char *serverPath, int serverPathLen, const void *options, char *errorStr, int errorStrLength)
{
	char path[4096];
	BEGIN(NULL)
	if (!options) { rc = fail(errorStr, errorStrLength, E_ARG, "Неверный аргумент"); goto out; }
	if (server_dir(path, sizeof path, srv, NULL, 1) || (strcat(path, "/options.cn"), save_struct(path, cn_fields, options)))
		rc = fail(errorStr, errorStrLength, E_IO, "Не удалось сохранить параметры ЦН: %s", strerror(errno));
	else rc = ok(errorStr, errorStrLength);
	END
}

int ReceiveOptionsHandler(const char *serverPath, int serverPathLen, void *optimizedPath, const char *handler,
	void *options, char *errorStr, int errorStrLength)
{
	char path[4096];
	BEGIN(optimizedPath)
	if (!handler || !options) { rc = fail(errorStr, errorStrLength, E_ARG, "Неверный аргумент"); goto out; }
	item_path(path, sizeof path, srv, "handlers", handler, 0);
	if (load_struct(path, handler_fields, options, HANDLER_SIZE))
		rc = fail(errorStr, errorStrLength, E_NOTFOUND, "Обработчик \"%s\" не найден на сервере \"%s\"", handler, srv);
	else rc = ok(errorStr, errorStrLength);
	END
}

int SaveOptionsHandler(const char *serverPath, int serverPathLen, const char *handler, const void *options,
	char *errorStr, int errorStrLength)
{
	char path[4096];
	BEGIN(NULL)
	if (!handler || !*handler || !options) { rc = fail(errorStr, errorStrLength, E_ARG, "Неверный аргумент"); goto out; }
	if (item_path(path, sizeof path, srv, "handlers", handler, 1) || save_struct(path, handler_fields, options))
		rc = fail(errorStr, errorStrLength, E_IO, "Не удалось сохранить обработчик \"%s\": %s", handler, strerror(errno));
	else rc = ok(errorStr, errorStrLength);
	END
}

/* Из каких состояний допустимо действие и в какое оно переводит */
static const struct { unsigned from; int to; const char *name; } actions[] = {
	{1 << ST_STOPPED | 1 << ST_ERROR | 1 << ST_UNKNOWN | 1 << ST_INIT, ST_WORKING, "запуск"},
	{1 << ST_WORKING | 1 << ST_WAITING | 1 << ST_SUSPENDED | 1 << ST_INIT | 1 << ST_ERROR, ST_STOPPED, "остановка"},
	{1 << ST_WORKING | 1 << ST_WAITING, ST_SUSPENDED, "приостановка"},
	{1 << ST_SUSPENDED, ST_WORKING, "возобновление"}
};

int HandlerService(const char *serverPath, int serverPathLen, void *optimizedPath, int handlerNumber,
	int handlerAction, char *errorStr, int errorStrLength)
{
	char path[4096], num[32], text[32];
	time_t when;
	BEGIN(optimizedPath)
	snprintf(num, sizeof num, "%d", handlerNumber);
	if (handlerAction < 0 || handlerAction > 3) {
		snprintf(text, sizeof text, "%d", handlerAction);
		rc = fail(errorStr, errorStrLength, E_ACTION, "Неизвестное действие %s над обработчиком %s", text, num);
		goto out;
	}
	if ((rc = handler_state(srv, handlerNumber, &when, errorStr, errorStrLength)) < 0) goto out;
	if (rc > 31 || !(actions[handlerAction].from & 1u << rc)) {
		rc = fail(errorStr, errorStrLength, E_STATE, "Действие «%s» недопустимо в текущем состоянии обработчика %s",
			actions[handlerAction].name, num);
		goto out;
	}
	snprintf(text, sizeof text, "%d\n", actions[handlerAction].to);
	if (item_path(path, sizeof path, srv, "state", num, 1) || write_text(path, text, strlen(text)))
		rc = fail(errorStr, errorStrLength, E_IO, "Не удалось сменить состояние обработчика %s: %s", num, strerror(errno));
	else rc = ok(errorStr, errorStrLength);
	END
}

int UpdateHandlerService(const char *serverPath, int serverPathLen, void *optimizedPath, int handlerNumber,
	char *errorStr, int errorStrLength)
{
	time_t when;
	BEGIN(optimizedPath)
	if ((rc = handler_state(srv, handlerNumber, &when, errorStr, errorStrLength)) >= 0) ok(errorStr, errorStrLength);
	END
}

/* receiveString получает время последней смены состояния «дд.мм.гггг чч:мм:сс» (20 байтов с нулём) */
int UpdateStateTimeService(const char *serverPath, int serverPathLen, void *optimizedPath, int handlerNumber,
	char *receiveString, char *errorStr, int errorStrLength)
{
	time_t when = 0;
	struct tm tm;
	BEGIN(optimizedPath)
	if ((rc = handler_state(srv, handlerNumber, &when, errorStr, errorStrLength)) < 0) goto out;
	if (receiveString) strftime(receiveString, 20, "%d.%m.%Y %H:%M:%S", localtime_r(&when, &tm));
	ok(errorStr, errorStrLength);
	END
}

int SetStreamOptimizationExt(const char *serverPath, void **ptr, unsigned *id)
{
	char dir[4096];
	struct conn *c;
	int rc = E_ARG;
	if (!serverPath || !ptr || !id) return E_ARG;
	pthread_mutex_lock(&lock);
	if (server_dir(dir, sizeof dir, serverPath, NULL, 1)) rc = E_IO;
	else if ((c = malloc(sizeof *c)) && (c->path = strdup(serverPath))) {
		c->id = ++last_id;
		c->next = conns;
		conns = c;
		*ptr = c->path;
		*id = c->id;
		rc = 0;
	} else { free(c); rc = E_IO; }
	pthread_mutex_unlock(&lock);
	return rc;
}

int CancelStreamOptimizationExt(void *serverPath, unsigned id)
{
	struct conn **p, *c;
	int rc = E_CONN;
	pthread_mutex_lock(&lock);
	for (p = &conns; (c = *p); p = &c->next)
		if (c->path == serverPath && c->id == id) {
			*p = c->next;
			free(c->path);
			free(c);
			rc = 0;
			break;
		}
	pthread_mutex_unlock(&lock);
	return rc;
}
