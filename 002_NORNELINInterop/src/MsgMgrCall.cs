using System;
using System.Runtime.InteropServices;

namespace NORNELIN.Interop
{
    /// <summary>
    /// P/Invoke entry points of MsgMgr.dll, all stdcall with ANSI strings. A nonzero Int32 result
    /// is a MsgMgr error code, not a Win32 error. None of the imports set SetLastError, so
    /// Marshal.GetLastWin32Error says nothing about these calls. Buffers returned through out
    /// IntPtr are allocated by the library and must be freed with MemMgrCall.MemoryFree after the
    /// text has been copied out, as Common.GetErrorMessage does. Substitution strings are joined by
    /// semicolons, so a single string containing a semicolon is split into several. WriteLogDumpEx
    /// takes them as a managed string, while WriteEventLog and the formatting calls take a raw
    /// pointer, where IntPtr.Zero with count 0 means none. WriteLogDumpEx takes a 16-bit code while
    /// the others take 32 bits, so codes above 0xFFFF cannot be written through it. Its TypeID
    /// values cover both MessageType (1 and 5) and MsgType (1 to 4).
    /// </summary>
    internal static class MsgMgrCall
    {
        /// <summary>
        /// Вывод формата сообщения на экран
        /// </summary>
        /// <param name="Code">Код сообщения</param>
        /// <param name="pmes">Строки подстановки (MessageStrings.MsgList)</param>
        /// <param name="Count">Количество строк подстановки</param>
        /// <param name="Flags">Параметры вывода 
        ///Frm_MessageTxt - только текст сообщения (может принимать код = 0)
        ///Frm_MessageCode - шестнадцатиричный код ошибки + текст сообщения
        ///Frm_MessageEnum - код ошибки (в десятиричном формате) + текст сообщения
        ///Frm_MessageAlias + текст сообщения - будет выдано Alias ошибки
        ///Frm_MessageFac + текст сообщения - будет выдано сообщение от фонда, в котором определена ошибка
        ///Или сочетание этих флагов</param>
        /// <param name="Handle">Окно для модальности</param>
        /// <param name="Caption">Заголовок сообщения</param>
        /// <returns>
        /// Код нажатой кнопки сообщения (1-ok, 2-cancel, 3-abort, 4-retry, 5-ignore, 6-yes, 7-no)
        /// </returns>
        [DllImport("MsgMgr.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 FormatedMessageBox(UInt32 Code, IntPtr pmes, byte Count, Int32 Flags, IntPtr Handle, string Caption);

        /// <summary>
        /// Запись только в системный журнал ошибок
        /// </summary>
        /// <param name="LogName">Вид журнала регистрации ("" - по умолчанию)</param>
        /// <param name="SourceName">Источник файла регистрации (SourceName = WinDIR)</param>
        /// <param name="Code">Код записи</param>
        /// <param name="DumpSize">Размер дампа</param>
        /// <param name="Dump">Указатель дампа</param>
        /// <param name="pmes">Строки подстановки (MessageStrings.MsgList), значения выводятся через точку с запятой - текст подстановки не должен содержать точку с запятой</param>
        /// <param name="Count">Количество строк подстановки</param>
        /// <returns>
        /// Код ошибки (0 - успешно, 832 - Error_MemoryAllocated)
        /// </returns>
        [DllImport("MsgMgr.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 WriteEventLogDumpEx(string LogName, string SourceName, UInt32 Code, UInt32 DumpSize, IntPtr Dump, string pmes, byte Count);

        /// <summary>
        /// Запись в журнал регистрации и в системный журнал ошибок
        /// </summary>
        /// <param name="LogName">Вид журнала регистрации ("" - по умолчанию)</param>
        /// <param name="SourceName">Источник файла регистрации (SourceName = WinDIR)</param>
        /// <param name="TypeID">Тип регистрации (1 - информвционное сообщение в журнале регистрации, 2 - информвционное сообщение всистемном журнале, 3 - предупреждение в системный журнал, 4 - сообщение об ошибке в системный журнал, 5 - сообщение об ошибке в файл регистрации, 6 - предупреждение в файл регистрации)</param>
        /// <param name="Code">Код записи</param>
        /// <param name="DumpSize">Размер дампа</param>
        /// <param name="Dump">Указатель дампа</param>
        /// <param name="pmes">Строки подстановки (MessageStrings.MsgList), значения выводятся через точку с запятой - текст подстановки не должен содержать точку с запятой</param>
        /// <param name="Count">Количество строк подстановки</param>
        /// <returns>
        /// Код ошибки (0 - успешно, 832 - Error_MemoryAllocated)
        /// </returns>
        [DllImport("MsgMgr.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 WriteLogDumpEx(string LogName, string SourceName, Byte TypeID, UInt16 Code, UInt32 DumpSize, IntPtr Dump, string pmes, byte Count);

        /// <summary>
        /// Запись только в системный журнал ошибок
        /// </summary>
        /// <param name="Code">Код записи</param>
        /// <param name="pmes">Строки подстановки (MessageStrings.MsgList), значения выводятся через точку с запятой - текст подстановки не должен содержать точку с запятой</param>
        /// <param name="Count">Количество строк подстановки</param>
        /// <returns>
        /// Код ошибки (0 - успешно, 832 - Error_MemoryAllocated)
        /// </returns>
        [DllImport("MsgMgr.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 WriteEventLog(UInt32 Code, IntPtr pmes, byte Count);

        /// <summary>
        /// Получение сообщения может быть выделена литерная часть
        /// </summary>
        /// <param name="Buff">Строка сообщения(Delphi выделяет)</param>
        /// <param name="Code">Код записи</param>
        /// <param name="pmes">Строки подстановки (MessageStrings.MsgList)</param>
        /// <param name="Count">Количество строк подстановки</param>
        /// <param name="OptFlag">Включить текст Alias ошибки в строку сообщения (0 - только текст сообщения; 1 - ранее определенные параметры в текст сообщения: Код ошибки, Литерная часть кода ошибки; 2 - Литерная часть кода ошибки в текст сообщения; 3 - Код ошибки, Литерная часть кода ошибки в текст сообщения; 4 - текст Alias ошибки в текст сообщения)</param>
        /// <returns>
        /// Код ошибки (0 - успешно, 832 - Error_MemoryAllocated)
        /// </returns>
        [DllImport("MsgMgr.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 GetMessageDescription(out IntPtr Buff, UInt32 Code, IntPtr pmes, byte Count, byte OptFlag);

        /// <summary>
        /// Получение названия фонда
        /// </summary>
        /// <param name="Buff">Строка сообщения(Delphi выделяет)</param>
        /// <param name="Facility">Идентификатор фонда</param>
        /// <param name="OptFlag">Включить идентификатор фонда в строку сообщения (0 - только текст сообщения; 1 - текст сообщения и Идентификатор фонда</param>
        /// <returns>
        /// Код ошибки (0 - успешно, 832 - Error_MemoryAllocated)
        /// </returns>
        [DllImport("MsgMgr.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 GetFacilityDescription(out IntPtr Buff, UInt16 Facility, Byte OptFlag);
    }
}
