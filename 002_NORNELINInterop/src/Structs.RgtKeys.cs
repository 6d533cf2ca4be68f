using System.Runtime.InteropServices;

namespace NORNELIN.Interop
{
    /// <summary>
    /// Тип узла
    /// </summary>
    public enum NodeType : uint
    {
        /// <summary>
        /// Оператор
        /// </summary>
        OPER = 0,

        /// <summary>
        /// Шлюз
        /// </summary>
        GATE = 1,

        /// <summary>
        /// Сервер приложений
        /// </summary>
        ARMSEC = 2,

        /// <summary>
        /// Неизвестный
        /// </summary>
        UNKNOWN = 3
    }

    #region Структуры

    /// <summary>
    /// With Pack = 1 there is no padding, so this struct is exactly 3 bytes: year, then month, then
    /// day.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct KEY_DATE
    {
        public byte year; /* Гггг */
        public byte month; /* Мм */
        public byte day; /* Дд */
    }

    /// <summary>
    /// The struct is 6 bytes: issue fills bytes 0 to 2 and expiry fills bytes 3 to 5. Reordering
    /// the fields or changing Pack would shift these offsets.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct KEY_HEAD
    {
        public KEY_DATE issue; /* Выдан */
        public KEY_DATE expiry; /* Действителен до */
    }
    #endregion
}
