/* Общее для нативных заглушек: папка данных, заданная переменной окружения
   (по умолчанию - папка под домашней папкой пользователя), и создание папок по пути. */
#ifndef STUBDIR_H
#define STUBDIR_H
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <errno.h>
#include <pwd.h>
#include <unistd.h>
#include <sys/stat.h>

/* Папка из переменной env, иначе $HOME/def; 0 - успешно */
static inline int stub_dir(char *out, size_t n, const char *env, const char *def)
{
    const char *v = getenv(env), *home;
    if (v && *v)
        return snprintf(out, n, "%s", v) < (int)n ? 0 : -1;
    home = getenv("HOME");
    if (!home || !*home) {
        struct passwd *pw = getpwuid(getuid());
        home = pw ? pw->pw_dir : "/tmp";
    }
    return snprintf(out, n, "%s/%s", home, def) < (int)n ? 0 : -1;
}

/* Создаёт папку path со всеми недостающими родительскими (как mkdir -p) */
static inline int make_dirs(const char *path)
{
    char buf[4096];
    char *p;
    if (snprintf(buf, sizeof buf, "%s", path) >= (int)sizeof buf) return -1;
    for (p = buf + 1; *p; p++)
        if (*p == '/') {
            *p = 0;
            if (mkdir(buf, 0777) != 0 && errno != EEXIST) return -1;
            *p = '/';
        }
    return mkdir(buf, 0777) != 0 && errno != EEXIST ? -1 : 0;
}
#endif
