using System;

namespace NORNELIN.Interop
{
    /// <summary>
    /// Тип токена
    /// </summary>
    public enum TokenType
    {
        /// <summary>
        /// eToken
        /// </summary>
        eToken = 0,
        /// <summary>
        /// iKey
        /// </summary>
        iKey = 1,

        /// <summary>
        /// Touch Memory
        /// </summary>
        TouchMemory = 2,

        /// <summary>
        /// Файл хранилища ключей
        /// </summary>
        Mem = 3
    }

    /// <summary>
    /// Маска ключей в токене
    /// </summary>
    [Flags]
    public enum TokenKeyInfo
    {
        /// <summary>
        /// Регистрационный номер
        /// </summary>
        GET_REG_NUM = 1,
        /// <summary>
        /// Личный ключ
        /// </summary>
        GET_P_KEY = 2,
        /// <summary>
        /// Транспортный ключ
        /// </summary>
        GET_T_KEY = 4
    }

    /// <summary>
    /// Маска ключей для удаления
    /// </summary>
    [Flags]
    public enum TokenMask
    {
        /// <summary>
        /// Личный ключ
        /// </summary>
        CLR_P_KEY = 1,

        /// <summary>
        /// Транспортный ключ
        /// </summary>
        CLR_T_KEY = 2,

        /// <summary>
        /// Пароль ОС
        /// </summary>
        CLR_OS_PSW = 4,

        /// <summary>
        /// БД
        /// </summary>
        CLR_DB = 8
    }
}
