using System;
using System.Runtime.InteropServices;

namespace NORNELIN.Interop
{
    /// <summary>
    /// Тип записи журнала (TypeID MsgMgr) для программ Центра регистрации - файл регистрации
    /// </summary>
    public enum MessageType : byte
    {
        /// <summary>
        /// Информационное сообщение в файле регистрации
        /// </summary>
        Informator = 1,
        /// <summary>
        /// Сообщение об ошибке в файле регистрации
        /// </summary>
        Error = 5
    }

    /// <summary>
    /// Тип записи журнала (TypeID MsgMgr) для NotDoc - системный журнал "Приложение"
    /// </summary>
    public enum MsgType : byte
    {
        /// <summary>
        /// Заголовок (информационное сообщение в файле регистрации)
        /// </summary>
        LOGTYPE_HEADER = 1,
        /// <summary>
        /// Успешно (информационное сообщение в системном журнале)
        /// </summary>
        LOGTYPE_SUCCESS = 2,
        /// <summary>
        /// Предупреждение в системный журнал
        /// </summary>
        LOGTYPE_WARNING = 3,
        /// <summary>
        /// Ошибка в системный журнал
        /// </summary>
        LOGTYPE_ERROR = 4
    }

    /// <summary>
    /// Журнал и тексты сообщений через MsgMgr.dll
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Запись текста в журнал регистрации MsgMgr
        /// </summary>
        /// <param name="type">Тип регистрации (TypeID, см. MsgMgrCall.WriteLogDumpEx)</param>
        /// <param name="text">Текст записи</param>
        public static void WriteLog(byte type, string text)
        {
            // Empty log name selects the default log, and the AppDomain name is the source. text
            // goes as a single substitution string (count 1), so it must not contain a semicolon,
            // which MsgMgr uses as the separator.
            MsgMgrCall.WriteLogDumpEx(string.Empty, AppDomain.CurrentDomain.FriendlyName, type, 0, 0, IntPtr.Zero, text, 1);
        }

        public static void WriteLog(MessageType type, string text)
        {
            // Informator writes TypeID 1 and Error writes TypeID 5.
            WriteLog((byte)type, text);
        }

        /// <summary>
        /// Текст сообщения по коду
        /// </summary>
        public static string GetErrorMessage(uint code)
        {
            IntPtr buff;
            // The library allocates buff. A nonzero result or a null pointer gives a generic text
            // instead, e.g. code 0xC0D50003 becomes "Ошибка 0xC0D50003".
            if (MsgMgrCall.GetMessageDescription(out buff, code, IntPtr.Zero, 0, 1) != 0 || buff == IntPtr.Zero)
                return "Ошибка 0x" + code.ToString("X8");
            string text = Marshal.PtrToStringAnsi(buff);
            // Copy to a managed string before freeing. The buffer belongs to the library and is
            // released through MemMgr, not by the GC.
            MemMgrCall.MemoryFree(buff);
            return text;
        }

        /// <summary>
        /// Запись кода в системный журнал
        /// </summary>
        /// <param name="code">Код записи</param>
        /// <param name="pmes">Строки подстановки (0 - нет)</param>
        /// <param name="count">Количество строк подстановки</param>
        public static void WriteEventLog(uint code, int pmes, byte count)
        {
            MsgMgrCall.WriteEventLog(code, new IntPtr(pmes), count);
        }

        /// <summary>
        /// Копирует length байт из памяти pointer + start в buffer
        /// </summary>
        public static void GetBytesFromPointer(IntPtr pointer, int start, ref byte[] buffer, int length)
        {
            // A buffer longer than length is reused, and its bytes past length are left as they
            // were.
            if (buffer == null || buffer.Length < length) buffer = new byte[length];
            Marshal.Copy(pointer + start, buffer, 0, length);
        }
    }
}
