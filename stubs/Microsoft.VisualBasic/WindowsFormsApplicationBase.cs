// Заглушка Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase (среда Visual Basic,
// которой нет в Mono из Debian): Startup, цикл сообщений главной формы, Shutdown; второй экземпляр
// (IsSingleInstance) узнаёт о первом по заблокированному файлу и завершается, не открывая форму.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.ApplicationServices
{
    public delegate void StartupEventHandler(object sender, StartupEventArgs e);
    public delegate void StartupNextInstanceEventHandler(object sender, StartupNextInstanceEventArgs e);
    public delegate void ShutdownEventHandler(object sender, EventArgs e);

    public class StartupEventArgs : CancelEventArgs
    {
        public StartupEventArgs(ReadOnlyCollection<string> args) { CommandLine = args; }
        public ReadOnlyCollection<string> CommandLine { get; }
    }

    public class StartupNextInstanceEventArgs : EventArgs
    {
        public StartupNextInstanceEventArgs(ReadOnlyCollection<string> args, bool bringToForeground)
        {
            CommandLine = args;
            BringToForeground = bringToForeground;
        }
        public ReadOnlyCollection<string> CommandLine { get; }
        public bool BringToForeground { get; set; }
    }

    public class WindowsFormsApplicationBase
    {
        public event StartupEventHandler Startup;
        public event StartupNextInstanceEventHandler StartupNextInstance;
        public event ShutdownEventHandler Shutdown;

        protected bool IsSingleInstance { get; set; }
        protected Form MainForm { get; set; }

        /// <summary>Файл, который держит заблокированным первый экземпляр (по имени сборки программы).</summary>
        protected virtual string InstanceLockPath =>
            Path.Combine(Path.GetTempPath(), GetType().Assembly.GetName().Name + "-" + Environment.UserName + ".instance");

        public void Run(string[] commandLine)
        {
            var args = new ReadOnlyCollection<string>(commandLine ?? new string[0]);
            FileStream instanceLock = null;
            if (IsSingleInstance)
            {
                try
                {
                    // FileShare.None ловит второй экземпляр в этом процессе, Lock (fcntl) — в другом
                    instanceLock = new FileStream(InstanceLockPath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                    instanceLock.Lock(0, 1);
                }
                catch (IOException)
                {
                    instanceLock?.Dispose();
                    return;
                }
            }
            try
            {
                var e = new StartupEventArgs(args);
                Startup?.Invoke(this, e);
                if (e.Cancel || MainForm == null) return;
                Application.Run(MainForm);
                Shutdown?.Invoke(this, EventArgs.Empty);
            }
            finally
            {
                instanceLock?.Dispose();
            }
        }
    }
}
