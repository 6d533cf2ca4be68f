using System;
using System.Windows.Forms;

namespace NotDoc
{
    static class Program
    {
        /// <summary>
        /// Точка входа: главная форма программы проверки ЭЦП ЭД.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // These two settings must run before the first form is created, so they stay ahead of
            // Run.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FNotDoc());
        }
    }
}
