using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TransportParam_2_0
{
    /// <summary>
    /// Журнал программы: записи через MsgMgr.dll (Program.WriteLog) и сообщения об ошибках.
    /// Тип: 0 - информация, 1 - ошибка, 2 - предупреждение.
    /// </summary>
    static class ApplicationLogRecord
    {
        // Тип записи MsgMgr в файле регистрации: 1 - информация, 5 - ошибка, 6 - предупреждение
        private static readonly byte[] LogTypes = { 1, 5, 6 };

        /// <summary>
        /// The type indexes LogTypes: 0 → 1, 1 → 5, 2 → 6. A type above 2 throws
        /// IndexOutOfRangeException. Nothing is written while Program.log is false.
        /// </summary>
        public static void SendLog(byte type, uint code, string text)
        {
            if (!Program.log)
                return;
            // Текст записи - единственная строка подстановки (ANSI)
            IntPtr mes = Marshal.StringToHGlobalAnsi(text);
            try
            {
                Program.WriteLog(LogTypes[type], code, mes, 1);
            }
            finally
            {
                // Runs even when WriteLog throws, so the unmanaged ANSI copy of the text is always
                // released.
                Marshal.FreeHGlobal(mes);
            }
        }

        /// <summary>
        /// Uses the same type codes as SendLog, but any value other than 1 or 2 shows the
        /// information icon. Program.log is not checked here.
        /// </summary>
        public static void ShowErrorMessage(byte type, uint code, string caption, string text)
        {
            MessageBoxIcon icon = MessageBoxIcon.Information;
            if (type == 1)
                icon = MessageBoxIcon.Error;
            else if (type == 2)
                icon = MessageBoxIcon.Warning;
            MessageBox.Show(text, caption, MessageBoxButtons.OK, icon);
        }
    }
}
