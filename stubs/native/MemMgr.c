/* Заглушка MemMgr.dll (менеджер памяти ПК Связь): MemoryFree освобождает память,
   выделенную заглушкой MsgMgr (malloc) под тексты GetMessageDescription/GetFacilityDescription. */
#include <stdlib.h>

int MemoryFree(void *memory)
{
    if (memory == NULL) return 0;
    free(memory);
    return 1;
}
