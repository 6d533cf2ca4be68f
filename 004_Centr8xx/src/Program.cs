/*
 * Sets up the Windows Forms and DevExpress look and feel, then passes a newly created FormMain and
 * three handlers to SingleInstanceAppStarter.Start. The startup and shutdown handlers each write
 * one log line with the application caption, and the next-instance handler does nothing.
 */
namespace RegCenterApp
{
    using System;
    using System.Windows.Forms;
    using DevExpress.LookAndFeel;
    using Microsoft.VisualBasic.ApplicationServices;
    using RegCenterApp.SingleInstance;


    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, so it stays ahead of the skin setup and the
            // FormMain construction below.
            Application.SetCompatibleTextRenderingDefault(false);

            UserLookAndFeel.Default.SetSkinStyle("DevExpress Style");


            SingleInstanceAppStarter.Start(new FormMain(),
                                            new StartupEventHandler(StartInstance),
                                            new StartupNextInstanceEventHandler(StartNewInstance),
                                            new ShutdownEventHandler(ShutdownInstance));
        }

        /// <summary>
        /// Left empty, so a repeated launch reaching this handler changes nothing in the running
        /// form.
        /// </summary>
        private static void StartNewInstance(object sender, StartupNextInstanceEventArgs e)
        {
        }

        private static void ShutdownInstance(object sender, EventArgs e)
        {
            Common.WriteMessageToLog(Const.LogLevel.AppDefault, RegCenterConst.appCaption + " остановлена");
        }

        private static void StartInstance(object sender, StartupEventArgs e)
        {
            Common.WriteMessageToLog(Const.LogLevel.AppDefault, RegCenterConst.appCaption + " запущена");
        }
    }
}
