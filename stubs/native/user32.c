/* Заглушка user32.dll (Windows): SetForegroundWindow, ShowWindow, RegisterWindowMessage.
   Окна здесь не Win32: для ненулевого дескриптора ответ как у ОС для существующего окна. */
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <pthread.h>

int SetForegroundWindow(void *hWnd) { return hWnd != NULL; }

/* ShowWindow возвращает, было ли окно видимо до вызова: считаем его видимым */
int ShowWindow(void *hWnd, int nCmdShow) { (void)nCmdShow; return hWnd != NULL; }

/* Каждому имени свой номер от 0xC000, одному имени один номер (без учёта регистра, как в Windows) */
static char **names;
static unsigned count;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

unsigned RegisterWindowMessage(const char *name)
{
	unsigned i, id = 0;
	if (name == NULL || *name == 0) return 0;
	pthread_mutex_lock(&lock);
	for (i = 0; i < count && !id; i++)
		if (strcasecmp(names[i], name) == 0) id = 0xC000 + i;
	if (!id && count < 0x4000) {
		char **n = realloc(names, (count + 1) * sizeof *n);
		if (n) { names = n; names[count] = strdup(name); id = 0xC000 + count++; }
	}
	pthread_mutex_unlock(&lock);
	return id;
}
