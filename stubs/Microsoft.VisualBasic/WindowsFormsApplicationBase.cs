// Заглушка Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase (среда Visual Basic,
// которой нет в Mono из Debian): Startup, цикл сообщений главной формы, Shutdown; второй экземпляр
// (IsSingleInstance) узнаёт о первом по заблокированному файлу и завершается, не открывая форму.
using System;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.ApplicationServices
{
    public delegate void StartupEventHandler(object sender, StartupEventArgs e);
    public delegate void StartupNextInstanceEventHandler(object sender, StartupNextInstanceEventArgs e);
    public delegate void ShutdownEventHandler(object sender, EventArgs e);

    public class StartupEventArgs : EventArgs { }

    public class StartupNextInstanceEventArgs : EventArgs { }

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
                Startup?.Invoke(this, new StartupEventArgs());
                if (MainForm == null) return;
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
