using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

using Microsoft.Win32;

namespace TransportParam_2_0 {
    // Глобальные переменные - параметры работы программы
    static class Program {
        // Если   true, то работаем в контексте модулей MF
        // Если   false, то значения параметров коллекции MF - не обслуживаются, вкладка MF - удалена из интерфейса
        public static Boolean UseMF = false;          

        public static bool log = true;                // Признак ведения журнала
        /// <summary>
        /// Lists hold object because routes are of different classes, PCUndefTP and its subclasses.
        /// </summary>
        public static List<object> PCRouteCollection = new List<object>();    // Коллекция маршрутов ПЦ (описание - RouteCollection.cs)
        public static List<object> MFRouteCollection = new List<object>();    // Коллекция маршрутов МФ (описание - RouteCollection.cs)
        public static RegistryManager rM;             // Объект для работы с реестром (описание - RegistryManager.cs)
        public static RemoteManager RemM = new RemoteManager();  // Объект для работы c параметрами удаленных маршрутов (описание - RemoteHosting.cs)
        public static RouteComparer rC;               // Объект для сравнения маршрутов  (описание - RouteComparer.cs)
        
        // Имя и тип модуля. Устанавливаются из запускающих dll-ок
        public static string RouteName = "";
        public static int RouteType = 0; 

        // Буфер для выполнения копирования
        public static Object buffer;   

        // Вброс сообщения в системный журнал
        [DllImport("MsgMgr.dll", SetLastError = true)]
        public static extern Int32 WriteLog(Byte TypeID, UInt32 Code, IntPtr ref_mes, Byte Count);    

        /// <summary>
        /// Главная точка входа для приложения. Запуск формы программы
        /// </summary>
        [STAThread]
        static void Main() {

            // Защита от повторного запуска
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName("TransportParam");
            FileStream instance = LockInstance();   // под Mono все программы - mono-sgen
            // The count includes this process, so more than one means another copy. Under Mono
            // every program is named mono-sgen, so the name check misses there and the file lock
            // decides.
            if (processes.Length > 1 || instance == null) {
                MessageBox.Show("TransportParam уже запущена!");
                return;
            }
            // Иначе можно работать
            Application.EnableVisualStyles();
            Launch();
            // The lock is released only after Launch returns, and Launch catches its own
            // exceptions, so this line is reached.
            instance.Close();
        }

        // Файл во временной папке, заблокированный работающей копией программы; null - он уже занят
        private static FileStream LockInstance() {
            FileStream instance = null;
            try {
                // The file name is per user, so each user may run one copy. FileShare.None plus
                // Lock makes a second open or lock fail with IOException.
                instance = new FileStream(Path.Combine(Path.GetTempPath(), "TransportParam-" + Environment.UserName + ".instance"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                instance.Lock(0, 1);
                return instance;
            }
            catch (IOException) {
                // The file may have opened but not locked, so close it rather than keep the
                // handle.
                if (instance != null) instance.Close();
                return null;
            }
        }

        private static void Launch() {
            try {
                Boolean WriteAllowed; // Признак, можно ли писать в реестр
                // This check decides whether Form1 opens editable (true) or in view mode (false).
                WriteAllowed = RegistryManager.GetRegistryRights();

                // Если писать можно
                if (WriteAllowed) {
                    rM = new RegistryManager(WriteAllowed);
                    Form1 mainForm = new Form1(true);
                    ApplicationLogRecord.SendLog(0, 2233466880, "TransportParam запущена в обычном режиме");
                    Application.Run(mainForm);
                }
                // Иначе - если писать нельзя
                else {
                    // Определяем, действительно ли нет прав записи
                    rM = new RegistryManager(WriteAllowed);
                    // View mode is offered only when both keys could be opened, otherwise there is
                    // nothing to show.
                    if (rM.RouterKey != null && rM.VELVEROKey != null) {
                        MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                        DialogResult result = MessageBox.Show("Нет прав на изменение ветви HKEY_LOCAL_MACHINE\\SOFTWARE\\VELVERO\\Router. Запустить в режиме просмотра?", "Запуск в режиме просмотра", buttons, MessageBoxIcon.Warning);
                        if (result == DialogResult.Yes) {
                            Form1 mainForm = new Form1(false);
                            ApplicationLogRecord.SendLog(0, 2233466880, "TransportParam запущена в режиме просмотра");
                            Application.Run(mainForm);
                        }
                        else {   // Нет - выходим
                            Application.Exit();
                        }
                    }
                    // Иначе - если и просматривать тоже нельзя - выходим
                    else {
                        ApplicationLogRecord.ShowErrorMessage(1, 3897688065, "Недоступен реестр", "Невозможно открыть или создать раздел реестра HKLM\\SOFTWARE\\VELVERO\\Router");
                        ApplicationLogRecord.SendLog(1, 3897688065, "Сеанс работы TransportParam аварийно завершен из-за недоступности реестра");
                        Application.Exit();
                    }
                }
            }
            // При возникновении каких-либо ошибок выходим
            catch (Exception) {
                ApplicationLogRecord.ShowErrorMessage(1, 3897688066, "Ошибка запуска", "Обнаружена ошибка при работе с программой. Возможно, на данном компьютере не установлено необходимое ПО");
                ApplicationLogRecord.SendLog(1, 3897688066, "Сеанс работы TransportParam завершен в связи с критическими ошибками. Возможная причина - отсутствие необходимого ПО");
            }
        }
    }

}
