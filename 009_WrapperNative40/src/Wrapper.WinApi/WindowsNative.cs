using System;
using System.Runtime.InteropServices;

namespace ZenroTo.Wrapper.WinApi
{
    /// <summary>
    /// Вызовы user32 для работы с окнами
    /// </summary>
    public static class WindowsNative
    {
        /// <summary>
        /// Режим показа окна (ShowWindow)
        /// </summary>
        public enum SW
        {
            SW_SHOWNORMAL = 1
        }

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ShowWindow(IntPtr hWnd, SW nCmdShow);
    }

    /// <summary>
    /// Регистрация оконных сообщений (user32)
    /// </summary>
    public static class MessagesNative
    {
        [DllImport("user32.dll", EntryPoint = "RegisterWindowMessage", CharSet = CharSet.Ansi)]
        public static extern uint Register(string lpString);
    }
}
