/* Заглушка Dll_Crc10.dll и Dll_Crc10x64.dll (один исходник): проверка целостности файлов программы.
   Базовая папка — $CRC_BASE_DIR (по умолчанию ~/.spfi/crc), вместо С:\RenmeRia-SPFI\СПФИ; в ней папки SYSTEM и BIN.
   В каждой папке список контрольных сумм crc.sfv в формате SFV: строка «<имя файла> <CRC-32 8 hex>»,
   строки с «;» и пустые пропускаются. Коды возврата — CRC.CRCStatus: 0 Ok, 1 Fail (сумма не совпала),
   2 CrcFileNotFound (нет списка), 3 BasePathNotFound (нет базовой папки или папки SYSTEM/BIN),
   4 CantFindAllFiles (нет файла из списка), 5 DirectoryEmpty (в папке нет файлов кроме списка),
   7 Error (файл не читается, строка списка неверна). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <errno.h>
#include <dirent.h>
#include "stubdir.h"

enum { OK, FAIL, CRC_FILE_NOT_FOUND, BASE_PATH_NOT_FOUND, CANT_FIND_ALL_FILES, DIRECTORY_EMPTY, NO_ADMIN_PRIV, ERROR };

#define LIST_NAME "crc.sfv"

/* CRC-32 (полином 0xEDB88320, как в zlib); -1 если файла нет, -2 при ошибке чтения */
static int crc32_file(const char *path, unsigned *crc)
{
	static unsigned table[256];
	unsigned char buf[65536];
	size_t n, i;
	unsigned c = 0xFFFFFFFFu;
	FILE *f;
	if (!table[1])
		for (i = 0; i < 256; i++) {
			unsigned k, t = i;
			for (k = 0; k < 8; k++) t = t & 1 ? 0xEDB88320u ^ (t >> 1) : t >> 1;
			table[i] = t;
		}
	if (!(f = fopen(path, "rb"))) return errno == ENOENT || errno == ENOTDIR ? -1 : -2;
	while ((n = fread(buf, 1, sizeof buf, f)) > 0)
		for (i = 0; i < n; i++) c = table[(c ^ buf[i]) & 0xFF] ^ (c >> 8);
	i = ferror(f);
	fclose(f);
	*crc = c ^ 0xFFFFFFFFu;
	return i ? -2 : 0;
}

static int check_dir(const char *sub)
{
	char dir[3000], path[4096], line[1024];
	int files = 0, missing = 0, changed = 0;
	struct dirent *e;
	DIR *d;
	FILE *list;
	if (stub_dir(dir, sizeof dir - 16, "CRC_BASE_DIR", ".spfi/crc")) return ERROR;
	strcat(strcat(dir, "/"), sub);
	if (!(d = opendir(dir))) return BASE_PATH_NOT_FOUND;
	while ((e = readdir(d)))
		if (strcmp(e->d_name, ".") && strcmp(e->d_name, "..") && strcmp(e->d_name, LIST_NAME)) files++;
	closedir(d);
	if (!files) return DIRECTORY_EMPTY;
	snprintf(path, sizeof path, "%s/" LIST_NAME, dir);
	if (!(list = fopen(path, "r"))) return CRC_FILE_NOT_FOUND;
	while (fgets(line, sizeof line, list)) {
		char *sp, *end;
		unsigned want, got;
		int rc;
		line[strcspn(line, "\r\n")] = 0;
		if (!line[0] || line[0] == ';') continue;
		if (!(sp = strrchr(line, ' ')) || sp == line || (want = strtoul(sp + 1, &end, 16), *end || end - sp != 9)) {
			fclose(list);
			return ERROR;
		}
		while (sp > line && sp[-1] == ' ') sp--;
		*sp = 0;
		snprintf(path, sizeof path, "%s/%s", dir, line);
		if ((rc = crc32_file(path, &got)) == -2) { fclose(list); return ERROR; }
		if (rc == -1) missing = 1;
		else if (got != want) changed = 1;
	}
	fclose(list);
	return missing ? CANT_FIND_ALL_FILES : changed ? FAIL : OK;
}

int CrcSysFiles(void) { return check_dir("SYSTEM"); }

int CrcForBinDir(void) { return check_dir("BIN"); }
