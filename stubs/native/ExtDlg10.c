/* Заглушка ExtDlg10.dll: немодальное окно сообщения («подождите…»). Окон Win32 здесь нет: окно — запись
   в папке $EXTDLG_DIR (по умолчанию ~/.spfi/extdlg), файл <pid>-<номер>.dlg с заголовком в первой строке
   и текстом сообщения после неё (запись заменяет окно). HideMessageDlg закрывает окно: удаляет запись. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <errno.h>
#include <unistd.h>
#include <pthread.h>
#include <sys/stat.h>
#include "stubdir.h"

struct dlg { char path[4096]; struct dlg *next; };
static struct dlg *dlgs;
static unsigned last;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

void *ShowMessageDlg(const char *pszCaption, const char *pszMessage, void *hWndParent)
{
	char dir[3800];
	struct dlg *d = malloc(sizeof *d);
	FILE *f;
	(void)hWndParent;
	if (!d || stub_dir(dir, sizeof dir, "EXTDLG_DIR", ".spfi/extdlg") || make_dirs(dir)) { free(d); return NULL; }
	pthread_mutex_lock(&lock);
	snprintf(d->path, sizeof d->path, "%s/%d-%u.dlg", dir, (int)getpid(), ++last);
	pthread_mutex_unlock(&lock);
	if (!(f = fopen(d->path, "w"))) { free(d); return NULL; }
	fprintf(f, "%s\n%s\n", pszCaption ? pszCaption : "", pszMessage ? pszMessage : "");
	fclose(f);
	pthread_mutex_lock(&lock);
	d->next = dlgs;
	dlgs = d;
	pthread_mutex_unlock(&lock);
	return d;
}

void HideMessageDlg(void *pDlg)
{
	struct dlg **p, *d;
	pthread_mutex_lock(&lock);
	for (p = &dlgs; (d = *p); p = &d->next)
		if (d == pDlg) {
			*p = d->next;
			unlink(d->path);
			free(d);
			break;
		}
	pthread_mutex_unlock(&lock);
}
