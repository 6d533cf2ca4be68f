/* Структуры драйверов ключевых носителей FDT_* (заглушка stubs/native/FDT.c).
   Размеры совпадают со структурами NORNELIN.Interop (Structs.Token.cs), выравнивание 1 байт. */
#ifndef FDT_H
#define FDT_H
#include <stdint.h>

#define FDT_REG_LEN     5   /* регистрационный номер: группа (3 цифры) и номер (2) */
#define FDT_SERIAL_LEN  32  /* серийный номер сертификата ключа */
#define FDT_KEY_LEN     32  /* закрытый ключ */
#define FDT_SC_LEN      16  /* счётчик секрета личного ключа */
#define FDT_PSW_LEN     32  /* пароль */
#define FDT_DB_LEN      32  /* идентификатор БД */

#pragma pack(push, 1)
typedef struct { unsigned char data[FDT_REG_LEN]; } REG_NUMBER;
typedef struct {
    unsigned char serial[FDT_SERIAL_LEN];
    unsigned char data[FDT_KEY_LEN];
    unsigned char sc[FDT_SC_LEN];
} KEY_PERSONAL;
typedef struct {
    unsigned char serial[FDT_SERIAL_LEN];
    unsigned char data[FDT_KEY_LEN];
} KEY_TRANSPORT;
typedef struct { unsigned char data[FDT_PSW_LEN]; } PSW;
typedef struct { unsigned char data[FDT_DB_LEN]; } DB_ID;
#pragma pack(pop)

/* Маска ReadKeys (TokenKeyInfo) и ClearData (TokenMask) */
#define GET_REG_NUM 1
#define GET_P_KEY   2
#define GET_T_KEY   4
#define CLR_P_KEY   1
#define CLR_T_KEY   2
#define CLR_OS_PSW  4
#define CLR_DB      8

/* Коды возврата: 0 - успешно; важность в старших двух битах (3 - ошибка, 2 - предупреждение) */
#define FDT_OK              0u
#define FDT_E_NOT_INSERTED  0xC0F10001u  /* носитель не вставлен (нет папки носителя) */
#define FDT_E_NO_DATA       0xC0F10002u  /* на носителе нет ключа или данных */
#define FDT_E_BAD_PSW       0xC0F10003u  /* неверный пароль ключей */
#define FDT_E_IO            0xC0F10004u  /* ошибка чтения/записи носителя */
#define FDT_E_PARAM         0xC0F10005u  /* неверный аргумент */
#define FDT_W_NO_PSW        0x80F10006u  /* пароль ключей не задан */
#endif
