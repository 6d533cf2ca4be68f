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
        public static void SendLog(byte type, uint code, string text)
        {
            if (!Program.log)
                return;
            // Строка подстановки передаётся массивом указателей на строки
            IntPtr str = Marshal.StringToHGlobalAnsi(text);
            IntPtr mes = Marshal.AllocHGlobal(IntPtr.Size);
            try
            {
                Marshal.WriteIntPtr(mes, str);
                Program.WriteLog(type, code, mes, 1);
            }
            finally
            {
                Marshal.FreeHGlobal(mes);
                Marshal.FreeHGlobal(str);
            }
        }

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
