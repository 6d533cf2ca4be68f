/*
 * Gathers basic facts about the local machine into a text report in a chosen folder, then exports
 * registry branches described by XML files into padded text listings. The constructor derives a
 * default folder from the current directory and probes it by writing and deleting a test file. The
 * report button repeats that probe on the folder box text, then collects the OS name, bitness,
 * system directory, IP addresses, processor and memory. Running the report sets itsX64 and
 * exportFolder. Once the report file is written, it shows one pair of export sections, chosen by
 * whether a registry key exists, and locks the folder choice. Each export button picks its x86 or
 * x64 variant by itsX64; every variant walks an XML file, builds key paths from nested elements
 * and writes one padded line per value to exportFolder.
 */
namespace SettingsReader
{
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Management;
    using System.Net;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Xml;

    /// <summary>
    /// Логика взаимодействия для MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Set only by the report handler from Environment.Is64BitOperatingSystem; until then it
        /// stays false. The export handlers read it to choose between the plain base key and the
        /// Wow6432Node base key, and between the "x86" and "x64" output file names.
        /// </summary>
        private bool itsX64 = false;
        /// <summary>
        /// Folder that every output file name is appended to directly, so it is kept with a
        /// trailing backslash. The constructor replaces this value, and the report handler
        /// overwrites it with the folder box text; the export methods write here, while their
        /// success messages quote Folder.Text.
        /// </summary>
        private string exportFolder = @"C:\";

        /// <summary>
        /// Инициализация компонентов и определение текущего каталога данного приложения.
        /// Результат работы функции сохраняется в строковой переменной exportFolder.
        /// </summary>
        public MainWindow()
        {
            // Must run first so that Folder and the other named controls exist before the
            // constructor assigns Folder.Text at the end.
            this.InitializeComponent();
            // This is the process working directory, which can differ from the directory holding
            // the executable when the program is started from elsewhere.
            exportFolder = System.IO.Directory.GetCurrentDirectory();
            // Drops the last path segment and appends the data folder: "D:\App\Bin" gives
            // "D:\App", then "D:\App\DATA\SOFTOUTDIR\". For a root such as "C:\", LastIndexOf
            // finds index 2, so the result is "C:\DATA\SOFTOUTDIR\". The value ends with a
            // backslash so file names can be appended to it.
            exportFolder = exportFolder.Substring(0, exportFolder.LastIndexOf(@"\")) + @"\DATA\SOFTOUTDIR\";

            try // Проверка существования target-каталога
            {
                // Writes and then deletes a file under the same name the report uses, so any
                // failure (missing folder, no rights, bad path) surfaces here instead of at report
                // time. A report file already present under that name is overwritten and then
                // removed by this check.
                var lines = new[] { "Test line #1." };
                System.IO.File.WriteAllLines(exportFolder + "СПФИ. System information.txt", lines);
                System.IO.File.Delete(exportFolder + "СПФИ. System information.txt");
            }
            catch (Exception)
            {
                // Any exception from the write or the delete lands here; the message names the
                // folder that failed, and the user still gets a usable default below.
                System.Windows.MessageBox.Show(("Каталог " + exportFolder + "\r\nне существует!" + Environment.NewLine + Environment.NewLine + "Пожалуйста, выберите другой каталог."), "Модуль выгрузки параметров", System.Windows.MessageBoxButton.OK, MessageBoxImage.Exclamation);
                // Falls back to the root of drive C, keeping the trailing backslash so later
                // concatenations such as exportFolder + file name still form a valid path.
                exportFolder = "C:\\";
            }

            // The text box, not the field, is what the report handler reads later, so the user can
            // overwrite this suggestion before creating the report.
            this.Folder.Text = exportFolder;
        }

        /// <summary>
        /// Обработка события MouseMove на кнопке "Сформировать отчет".
        /// Меняет цвет границы на выделеный.
        /// </summary>
        private void CreateReport_MouseMove(object sender, MouseEventArgs e)
        {
            // Highlights the report button border while the pointer is over it; the MouseLeave
            // handler below restores gray.
            this.colorReport.Color = System.Windows.Media.Colors.LightSkyBlue;
        }

        /// <summary>
        /// Обработка события MouseLeave на кнопке "Сформировать отчет".
        /// Возвращает цвет границы кнопки в обычное состояние.
        /// </summary>
        private void CreateReport_MouseLeave(object sender, MouseEventArgs e)
        {
            // Restores the normal gray border that the MouseMove handler replaced.
            this.colorReport.Color = System.Windows.Media.Colors.Gray;
        }

        /// <summary>
        /// Обработка событий нажатия кнопки "..." для выбора требуемого каталога.
        /// Результат работы функции сохраняется в поле Folder.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Uses the Windows Forms folder picker from within this WPF window; on Cancel or close
            // nothing changes.
            System.Windows.Forms.FolderBrowserDialog fdb = new System.Windows.Forms.FolderBrowserDialog();
            System.Windows.Forms.DialogResult dr = fdb.ShowDialog();
            if (dr == System.Windows.Forms.DialogResult.OK)
            {
                // Makes the chosen path end with a backslash, because the report handler appends
                // the file name with no separator: "D:\Out" becomes "D:\Out\", while a drive root
                // "D:\" is kept as is. Only Folder.Text changes here; exportFolder is updated when
                // the report runs.
                if (fdb.SelectedPath.Substring(fdb.SelectedPath.Length - 1, 1) != @"\")
                    this.Folder.Text = fdb.SelectedPath + "\\";
                else
                    this.Folder.Text = fdb.SelectedPath;
            }
        }

        /// <summary>
        /// Обработка события MouseEnter на кнопке "Сформировать отчет".
        /// </summary>
        private void CreateReport_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Обработка события нажатия кнопки "Сформировать отчет".
        /// Результат работы функции сохраняется в файл *.txt по указанному пути.
        /// Формируются переменные с системной информацией компьюьера,
        /// после чего сохраняются в файл *.txt в целевой каталог.
        /// </summary>
        private void CreateReport_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Each report field starts empty; if its collection step fails, it stays empty, and
            // the report still gets all six lines in the fixed order.
            string computerName = ""; // Имя ПК
            string osVersion = ""; // Версия ОС
            string systemDirectory = ""; // Системный каталог
            string ipAddresses = ""; // IP адреса
            string processor = ""; // Процессор
            string ramSize = ""; // Объем ОЗУ
            // Becomes true only for the server branch with major version 5 and a nonzero minor;
            // when true, the WMI processor and memory queries are skipped.
            bool serverOS = false;

            // An empty folder box is replaced with the drive C root, and the box itself shows that
            // substitution.
            if (Folder.Text == "")
            {
                Folder.Text = "C:\\";
            }

            bool folderWritable = false;
            // The box text is used exactly as typed, so it must end with a backslash for the
            // report to land inside the folder; the picker guarantees that, typed text does not.
            string reportFile = Folder.Text + "СПФИ. System information.txt";
            // Updated before any validation, so the export methods use this text even if the
            // checks below reject it and return.
            exportFolder = Folder.Text;
            // A minimal shape check only: the text must contain both a backslash and a colon.
            // "D:\Out\" passes, "Out" or "\\share\dir" fails; whether the folder exists is left to
            // the probe below.
            if (!exportFolder.Contains(@"\") || !exportFolder.Contains(@":"))
            {
                System.Windows.MessageBox.Show("Проверьте правильность введенного каталога!", "Модуль выгрузки параметров", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            try // Проверка существования target-каталога
            {
                // Same write-then-delete probe as in the constructor, but each exception type gets
                // its own message; folderWritable becomes true only when both the write and the
                // delete succeed.
                var lines = new[] { "Test line #1." };
                System.IO.File.WriteAllLines(reportFile, lines);
                System.IO.File.Delete(exportFolder + "СПФИ. System information.txt");
                folderWritable = true;
            }
            catch (UnauthorizedAccessException)
            {
                System.Windows.MessageBox.Show("Недостаточно прав для записи в выбранный каталог!", "Модуль выгрузки параметров", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            catch (DirectoryNotFoundException)
            {
                System.Windows.MessageBox.Show("Выбранный каталог не существует!", "Модуль выгрузки параметров", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "Модуль выгрузки параметров", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
            }

            // Nothing is collected or written unless the probe succeeded; on failure the handler
            // ends after its message, with the interface left unchanged.
            if(folderWritable == true)
            {
                try
                {
                    // Wraps the machine name in dashes, e.g. "------------ PC01 ------------", as
                    // the first line of the report.
                    computerName = "------------ " + Environment.MachineName + " ------------";
                    // Only the "work" result from GetProductType takes the workstation table;
                    // "domen", "server", "other" and any error text returned by that method all
                    // fall into the server table below.
                    if (GetProductType() == "work")
                    {
                        // Any platform or major/minor pair not listed in these tables leaves
                        // osVersion empty, so the report line then holds only the bitness suffix,
                        // e.g. " x64".
                        OperatingSystem os = Environment.OSVersion;
                        switch (os.Platform)
                        {
                            case PlatformID.Win32Windows:
                                // The Win32Windows family is told apart by the minor number alone:
                                // 0, 10 and 90 map to the three names, other values leave the
                                // field empty.
                                switch (os.Version.Minor)
                                {
                                    case 0:
                                        osVersion = "Windows 95";
                                        break;
                                    case 10:
                                        if (os.Version.Revision.ToString() == "2222A")
                                            osVersion = "Windows 98 Second Edition";
                                        else
                                            osVersion = "Windows 98";
                                        break;
                                    case 90:
                                        osVersion = "Windows Me";
                                        break;
                                }
                                break;

                            case PlatformID.Win32NT:
                                // The NT family is split by major version first and then by minor:
                                // for example 6.1 gives "Windows 7", while a major of 10 matches
                                // no case and leaves the field empty.
                                switch (os.Version.Major)
                                {
                                    case 3:
                                        osVersion = "Windows NT 3.51";
                                        break;
                                    case 4:
                                        osVersion = "Windows NT 4.0";
                                        break;
                                    case 5:
                                        // Major 5 with minor 0 is named Windows 2000; every other
                                        // minor of major 5 (5.1, 5.2) is reported as Windows XP in
                                        // this workstation branch.
                                        if (os.Version.Minor == 0)
                                            osVersion = "Windows 2000";
                                        else
                                            osVersion = "Windows XP";
                                        break;
                                    case 6:
                                        // Minors 0, 1 and 2 of major 6 are named; 6.3 or higher
                                        // matches none of them and leaves the field empty.
                                        if (os.Version.Minor == 0)
                                            osVersion = "Windows Vista";
                                        else if (os.Version.Minor == 1)
                                            osVersion = "Windows 7";
                                        else if (os.Version.Minor == 2)
                                            osVersion = "Windows 8";
                                        break;
                                }
                                break;
                        }
                    }
                    else
                    {
                        OperatingSystem osServer = Environment.OSVersion;
                        // The server table handles only the Win32NT platform; any other platform
                        // leaves osVersion empty.
                        switch (osServer.Platform)
                        {
                            case PlatformID.Win32NT:
                                switch (osServer.Version.Major)
                                {
                                    case 3:
                                        osVersion = "Windows NT 3.51";
                                        break;

                                    case 4:
                                        osVersion = "Windows NT 4.0";
                                        break;

                                    case 5:
                                        // Here 5.0 is Windows 2000 and any other minor of major 5
                                        // is Windows Server 2003, which also sets serverOS and so
                                        // skips the processor and memory queries later.
                                        if (osServer.Version.Minor == 0)
                                            osVersion = "Windows 2000";
                                        else
                                        {
                                            osVersion = "Windows Server 2003";
                                            serverOS = true;
                                        }
                                        break;

                                    case 6:
                                        // Major 6 maps minors 0, 1 and 2 to the three server
                                        // names; other minors leave the field empty.
                                        if (osServer.Version.Minor == 0)
                                            osVersion = "Windows Server 2008";
                                        else if (osServer.Version.Minor == 1)
                                            osVersion = "Windows Server 2008 R2";
                                        else if (osServer.Version.Minor == 2)
                                            osVersion = "Windows Server 2012";
                                        break;
                                }
                                break;
                        }
                    }
                }
                catch
                {
                    // Catches failures from both GetProductType and the version mapping;
                    // collection continues with whatever osVersion holds.
                    System.Windows.MessageBox.Show("Версия ОС не определена!", "Модуль выгрузки параметров", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                }

                try // Проверка разрядности ОС
                {
                    // Appends the bitness to the name, e.g. "Windows 7" becomes "Windows 7 x64",
                    // and records it in itsX64, which then selects the registry base path and the
                    // output file names for every export button.
                    if (!Environment.Is64BitOperatingSystem)
                    {
                        osVersion += " x86";
                        itsX64 = false;
                    }
                    else
                    {
                        osVersion += " x64";
                        itsX64 = true;
                    }
                }
                catch
                {
                    System.Windows.MessageBox.Show("Разрядность ОС не определена.", "Модуль выгрузки параметров", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                }

                try
                {
                    // Produces a line such as "Системный каталог: C:\Windows\system32"; on failure
                    // the line stays empty.
                    systemDirectory = "Системный каталог: " + Environment.SystemDirectory;
                }
                catch
                {
                    System.Windows.MessageBox.Show("Не удалось получить путь системного каталога.", "Модуль выгрузки параметров", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                }

                #region IP-адрес

                try
                {
                    // Resolves the local host name to its address list; each address is appended
                    // to a single line.
                    string hostname = Dns.GetHostName();
                    Console.WriteLine(@"Host Name: " + hostname);
                    IPHostEntry ipEntry = Dns.GetHostByName(hostname);
                    var i = 0;
                    // The pre-increment numbers the entries from 1, giving "IP #1: <first> IP #2:
                    // <second> " with a trailing space; with no addresses the line stays empty.
                    foreach (IPAddress ipadd in ipEntry.AddressList)
                    {
                        ipAddresses = ipAddresses + "IP #" + ++i + ": " + ipadd.ToString() + " ";
                    }
                }
                catch
                {
                    System.Windows.MessageBox.Show("Не удалось получить IP адрес компьютера.", "Модуль выгрузки параметров", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                }

                #endregion IP-адрес

                #region Процессор и ОЗУ

                // WMI queries run only when serverOS is false, which is every case except a server
                // 5.x other than 5.0.
                if (!serverOS)
                {
                    try
                    {
                        // Queries every Win32_Processor instance; with several processors their
                        // descriptions are concatenated into one report line, each beginning with
                        // its own prefix.
                        using (ManagementObjectSearcher mos = new ManagementObjectSearcher(@"root\CIMV2", "SELECT * FROM Win32_Processor"))
                        foreach (ManagementObject mo in mos.Get())
                        {
                            // Each instance adds "Процессор: <Name>. Ядер: <NumberOfCores>. ID:
                            // <ProcessorId>." to the same string.
                            processor += "Процессор: ";
                            processor = processor + mo["Name"] + ". ";
                            processor = processor + "Ядер: " + mo["NumberOfCores"] + ". ";
                            processor = processor + "ID: " + mo["ProcessorId"] + ".";
                        }
                    }
                    catch
                    {
                        System.Windows.MessageBox.Show("Не удалось получить информацию о процессоре.", "Модуль выгрузки параметров", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                    }

                    try
                    {
                        // Reads Win32_ComputerSystem, whose TotalPhysicalMemory is in bytes.
                        using (ManagementObjectSearcher win32Ram = new ManagementObjectSearcher(@"root\CIMV2", "SELECT * FROM Win32_ComputerSystem"))
                        foreach (ManagementObject computerSystem in win32Ram.Get())
                        {
                            // Bytes are divided by 1024 three times and rounded to two decimals:
                            // 8472825856 bytes gives 7.8909…, rounded to 7.89, so "ОЗУ: 7.89Gb",
                            // with the decimal separator of the current culture. Assignment, not
                            // appending, means the last instance returned wins.
                            ramSize = "ОЗУ: " + Convert.ToString(Math.Round(Convert.ToDouble(computerSystem["TotalPhysicalMemory"]) / 1024 / 1024 / 1024, 2)) + "Gb";
                        }
                    }
                    catch
                    {
                        System.Windows.MessageBox.Show("Не удалось получить размер ОЗУ.", "Модуль выгрузки параметров", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
                #endregion Процессор и ОЗУ

                // Fixed line order: machine name, OS, system directory, processor, memory, IP
                // addresses. WriteAllLines replaces the probe file of the same name.
                var lines = new[] { computerName, osVersion, systemDirectory, processor, ramSize, ipAddresses };
                try
                {
                    System.IO.File.WriteAllLines(reportFile, lines);
                    // The success message comes before the interface changes below; if those
                    // throw, the report file has already been written.
                    System.Windows.MessageBox.Show("Системная информация успешно записана в файл: " + Environment.NewLine + reportFile, "Модуль выгрузки параметров", System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);

                    #region Разблокировка интерфейса

                    // The registry path is chosen the same way the export methods choose their
                    // base key: plain SOFTWARE on x86, the Wow6432Node branch on x64.
                    if (itsX64 == false) // ОС х86
                    {
                        RegistryKey gateKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\VELVERO\ITS_GATE");
                        // A missing key shows the first pair of export sections (PKS and Router);
                        // a present key shows the second pair (GATE and RouterGate). Exactly one
                        // pair is made visible per run.
                        if (gateKey == null) // Если ключ реестра ПКС
                        {
                            this.PKSGrid.Visibility = Visibility.Visible;
                            this.RouterGrid.Visibility = Visibility.Visible;
                        }
                        else // Если ключ реестра ПТК
                        {
                            this.GATEGrid.Visibility = Visibility.Visible;
                            this.RouterGateGrid.Visibility = Visibility.Visible;
                        }
                        // Closes the key only when it was opened; OpenSubKey returns null for a
                        // missing key.
                        if (gateKey != null) gateKey.Close();
                    }
                    else
                    {
                        // Same decision as the x86 branch, but the key is looked up under the
                        // Wow6432Node branch.
                        RegistryKey gateKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\VELVERO\ITS_GATE");
                        if (gateKey == null) // Если ключ реестра ПКС
                        {
                            this.PKSGrid.Visibility = Visibility.Visible;
                            this.RouterGrid.Visibility = Visibility.Visible;
                        }
                        else // Если ключ реестра ПТК
                        {
                            this.GATEGrid.Visibility = Visibility.Visible;
                            this.RouterGateGrid.Visibility = Visibility.Visible;
                        }
                        if (gateKey != null) gateKey.Close();
                    }
                    // Enlarges the window so that the revealed sections fit, then grays out and
                    // disables the folder box and picker. This keeps Folder.Text, quoted by the
                    // export messages, equal to exportFolder, used by the export methods.
                    MainWindow1.Height = 230;
                    this.Folder.BorderBrush = Brushes.Gray;
                    this.chooseFolderRect.Stroke = Brushes.Gray;
                    this.Folder.IsEnabled = false;
                    this.chooseFolder.IsEnabled = false;

                    #endregion Разблокировка интерфейса
                }
                catch (Exception ex)
                {
                    // Covers the final write and the registry and interface steps above; the
                    // folder stays editable when this is reached.
                    System.Windows.MessageBox.Show(ex.Message, "Модуль выгрузки параметров", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
        }

        /// <summary>
        /// Получение признака рабочая станция или сервер
        /// </summary>
        /// <returns>Строка, указывающая на признак рабочая станция или сервер</returns>
        private string GetProductType()
        {
            // Maps the ProductOptions ProductType value to a short code: "WinNT" gives "work",
            // "LanmanNT" gives "domen", "ServerNT" gives "server", and anything else gives
            // "other". Errors are returned as their message text, which the caller treats like any
            // result other than "work".
            string productTypeResult = string.Empty;

            string keyPath = @"SYSTEM\CurrentControlSet\Control\ProductOptions";
            // The using block closes the key on every return path below, including the early error
            // returns.
            using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(keyPath))
            {
                if (regKey != null)
                {
                    try
                    {
                        // GetValue returns null for a missing value, so ToString then throws; the
                        // catch below turns that into the returned message text.
                        string productType = regKey.GetValue("ProductType").ToString();

                        switch (productType)
                        {
                            case "WinNT":
                                productTypeResult = "work";
                                break;

                            case "LanmanNT":
                                productTypeResult = "domen";
                                break;

                            case "ServerNT":
                                productTypeResult = "server";
                                break;
                            default:
                                productTypeResult = "other";
                                break;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        return ex.Message;
                    }
                    return productTypeResult;
                }
                else
                {
                    // A missing ProductOptions key yields this fixed text, which the report
                    // handler sends down the server branch.
                    return "не удалось найти указанный ключ";
                }
            }
        }

        #region Нажатия кнопок формирования отчета

        /// <summary>
        /// Обработка события нажатия кнопки "Сформировать" на секции ПК "Связь".
        /// Вызывает функцию экспорта ветки реестра, после чего в зависимости
        /// от разрядности ОС сохраняет ветку транспортира по определенному пути на диске.
        /// </summary>
        private void CreatePKS_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Picks the export variant by itsX64, which only the report handler sets. Each export
            // method shows its own error message and returns false, so nothing more is shown here
            // on failure.
            if (itsX64 == false) // Если целевая ОС - х86
            {
                if (exportPKSx86())
                {
                    // The code (char)34 inserts double quotes around the section name; the path
                    // shown is built from Folder.Text, which matches exportFolder once the report
                    // has locked the folder box.
                    System.Windows.MessageBox.Show("Ветка реестра ПК " + (char)34 + "Связь" + (char)34 + " успешно экспортирована в файл: " + Environment.NewLine + Folder.Text + "СПФИ. ITS_PKS x86.txt", "Сбор системной информации", System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            else // Если целевая ОС - х64
            {
                if (exportPKSx64())
                {
                    System.Windows.MessageBox.Show("Ветка реестра ПК " + (char)34 + "Связь" + (char)34 + " успешно экспортирована в файл: " + Environment.NewLine + Folder.Text + "СПФИ. ITS_PKS x64.txt", "Сбор системной информации", System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
        }

        /// <summary>
        /// Обработка события нажатия кнопки "Сформировать" на секции ПТК "Шлюз".
        /// Вызывает функцию экспорта ветки реестра, после чего в зависимости
        /// от разрядности ОС сохраняет ветку транспортира по определенному пути на диске.
        /// </summary>
        private void CreateGATE_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Same x86/x64 dispatch as the PKS handler, but calling the GATE export methods and
            // quoting their file names.
            if (itsX64 == false) // Если целевая ОС - х86
            {
                if (exportGATEx86())
                {
                    System.Windows.MessageBox.Show("Ветка реестра ПТК " + (char)34 + "Шлюз" + (char)34 + " успешно экспортирована в файл: " + Environment.NewLine + Folder.Text + "СПФИ. ITS_GATE x86.txt", "Сбор системной информации", System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            else // Если целевая ОС - х64
            {
                if (exportGATEx64())
                {
                    System.Windows.MessageBox.Show("Ветка реестра ПТК " + (char)34 + "Шлюз" + (char)34 + " успешно экспортирована в файл: " + Environment.NewLine + Folder.Text + "СПФИ. ITS_GATE x64.txt", "Сбор системной информации", System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
        }

        /// <summary>
        /// Меняет цвет границы кнопки, когда на ней курсор.
        /// </summary>
        private void CreatePKS_MouseMove(object sender, MouseEventArgs e)
        {
            // Highlights the PKS button border on hover; the matching MouseLeave handler restores
            // gray.
            this.colorPKS.Color = Colors.LightSkyBlue;
        }

        /// <summary>
        /// Hover highlight for the GATE button, paired with CreateGATE_MouseLeave.
        /// </summary>
        private void CreateGATE_MouseMove(object sender, MouseEventArgs e)
        {
            this.colorGATE.Color = Colors.LightSkyBlue;
        }

        /// <summary>
        /// Меняет цвет границы кнопки, когда на ней не курсор.
        /// </summary>
        private void CreatePKS_MouseLeave(object sender, MouseEventArgs e)
        {
            this.colorPKS.Color = Colors.Gray;
        }

        /// <summary>
        /// Restores the GATE button border after the pointer leaves.
        /// </summary>
        private void CreateGATE_MouseLeave(object sender, MouseEventArgs e)
        {
            this.colorGATE.Color = Colors.Gray;
        }

        #endregion

        #region Экспорт ветвей реестра

        #region ПКС *** выгружает из реестра ветку ПКС Связь, декодирует ее и записывает в файл ***

        /// <summary>
        /// Реализация экспорта ветки реестра ПК "Связь" для х86-систем.
        /// </summary>
        private bool exportPKSx86()
        {
            // The base key for the x86 layout; the path is extended and trimmed as the XML below
            // is walked.
            ModifyRegistry reg0 = new ModifyRegistry();
            reg0.SubKey = @"SOFTWARE\VELVERO";

            // Mirrors the currently open container elements, so each closing tag removes exactly
            // the segment its opening tag added.
            var elements = new Stack<string>();
            var lines = new List<string>();
            try
            {
                // Relative file name, resolved against the current working directory; a missing or
                // malformed file ends in the outer catch with its message.
                XmlTextReader xmlStreamReader = new XmlTextReader("PKS.xml");
                // With no resolver, external DTDs and entities referenced by the XML are not
                // fetched.
                xmlStreamReader.XmlResolver = null;
                bool FirstLine = false;
                // Three cases per node: a container element descends into a subkey, a self-closing
                // element produces one value line, and a closing tag matching the stack top climbs
                // back up. For example, <Net><Port/></Net> reads value Port from base\Net.
                while (xmlStreamReader.Read()) // Построчно анализируем данные в файле
                {
                    if (xmlStreamReader.NodeType == XmlNodeType.Element)
                    {
                        if (xmlStreamReader.IsEmptyElement == false) // Если прочитанный тэг не содержит в себе данных
                        {
                            // Appends the element name as a subkey segment: base "…\VELVERO" plus
                            // <Net> becomes "…\VELVERO\Net".
                            reg0.SubKey = reg0.SubKey + @"\" + xmlStreamReader.Name;
                            elements.Push(xmlStreamReader.Name);
                            // Marks that a header for the new key is still owed before its first
                            // value line.
                            FirstLine = true;
                        }
                        else // Если прочитанный тэг содержит в себе данные
                        {
                            // Если есть подключ реестра - дописать перед ним ф-ию "\\" из тега
                            if (FirstLine == true)
                            {
                                // Writes two blank lines, the full key path, and one more blank
                                // line, once per key and only before its first value. After
                                // returning from a child element to its parent, the flag stays
                                // false, so later parent values follow without a new header.
                                lines.Add("");
                                lines.Add("");
                                lines.Add(reg0.SubKey);
                                lines.Add("");
                                FirstLine = false;
                            }
                            string Val;
                            // An element literally named "default" reads the key's unnamed default
                            // value, passed as an empty name.
                            if (xmlStreamReader.Name != "default")
                            {
                                Val = reg0.Read(xmlStreamReader.Name);
                            }
                            else
                            {
                                Val = reg0.Read("");
                            }
                            int n;
                            // A null result counts as length 0; the padding loop then builds the
                            // column from spaces alone, since concatenating null with a string
                            // adds nothing.
                            if (Val != null)
                                n = Val.Length;
                            else
                                n = 0;
                            // Pads the value with spaces to 50 characters: a 4-character value
                            // "COM1" gets 46 spaces, while values of 50 or more characters are
                            // left as they are.
                            if (n < 50) // Выравнивание столбцов xml по longToFix символов в ширину
                            {
                                for (int longToFix = n; longToFix < 50; longToFix++)
                                {
                                    Val = Val + " ";
                                }
                            }
                            string Func = xmlStreamReader.Name;
                            if (Func != null)
                                n = Func.Length;
                            else
                                n = 0;
                            // Pads the element name to 30 characters in the same way, so the colon
                            // sits in column 31 for names shorter than 30.
                            if (n < 30) // Выравнивание столбцов xml по longToFix символов в ширину
                            {
                                for (int longToFix = n; longToFix < 30; longToFix++)
                                {
                                    Func = Func + " ";
                                }
                            }
                            // GetAttribute returns null when the attribute is absent; null is not
                            // equal to "", so such elements still get the bracketed form, with
                            // empty brackets.
                            string description = xmlStreamReader.GetAttribute("description");
                            if (description != "")
                            {
                                // A line reads as the name padded to 30, a colon, the value padded
                                // to 50, ten spaces, then the description in parentheses.
                                lines.Add(Func + ":" + Val + "          (" + description + ")");
                            }
                            else
                            {
                                lines.Add(Func + ":" + Val);
                            }
                        }
                    }
                    // Stack enumeration starts at the top, so First() is the most recently opened
                    // container; only a closing tag with that name climbs up a level.
                    if (xmlStreamReader.NodeType == XmlNodeType.EndElement && xmlStreamReader.Name == elements.First())
                    {
                        int z = xmlStreamReader.Name.Length;
                        // Removes the name plus its backslash: "base\ITS\Net" with z = 3 loses 4
                        // characters and becomes "base\ITS".
                        reg0.SubKey = reg0.SubKey.Substring(0, reg0.SubKey.Length - z - 1);
                        elements.Pop();
                    }
                }
                // Closed before writing; if an exception occurs earlier, control goes straight to
                // the outer catch.
                xmlStreamReader.Close();
                try
                {
                    // Overwrites any earlier export under this fixed name; true is returned only
                    // after the write completes.
                    System.IO.File.WriteAllLines(exportFolder + "СПФИ. ITS_PKS x86.txt", lines);
                    return true;
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message, "Модуль сбора сведений о системе", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Reached for a missing or unreadable XML file, malformed XML, or an exception
                // from the registry reads; the handler then shows no success message.
                System.Windows.MessageBox.Show(ex.Message, "Модуль сбора сведений о системе", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
        }

        /// <summary>
        /// Реализация экспорта ветки реестра ПК "Связь" для х64-систем.
        /// </summary>
        private bool exportPKSx64()
        {
            // Identical walk to exportPKSx86, but rooted under the Wow6432Node branch and written
            // to the "x64" file.
            ModifyRegistry reg0 = new ModifyRegistry();
            reg0.SubKey = @"SOFTWARE\Wow6432Node\VELVERO";

            // Container names open along the current path, popped as their closing tags arrive.
            var elements = new Stack<string>();
            var lines = new List<string>();
            try
            {
                // Reads the same PKS.xml layout as the x86 variant, so both variants list the same
                // names and differ only in the base key.
                XmlTextReader xmlStreamReader = new XmlTextReader("PKS.xml");
                xmlStreamReader.XmlResolver = null;
                bool FirstLine = false;
                while (xmlStreamReader.Read()) // Построчно анализируем данные в файле
                {
                    if (xmlStreamReader.NodeType == XmlNodeType.Element)
                    {
                        if (xmlStreamReader.IsEmptyElement == false) // Если прочитанный тэг не содержит в себе данных
                        {
                            // Descends one subkey level for each container element.
                            reg0.SubKey = reg0.SubKey + @"\" + xmlStreamReader.Name;
                            elements.Push(xmlStreamReader.Name);
                            FirstLine = true;
                        }
                        else // Если прочитанный тэг содержит в себе данные
                        {
                            // Если есть подключ реестра - дописать перед ним ф-ию "\\" из тега
                            if (FirstLine == true)
                            {
                                lines.Add("");
                                lines.Add("");
                                lines.Add(reg0.SubKey);
                                lines.Add("");
                                FirstLine = false;
                            }
                            string Val;
                            // The element name "default" selects the key's unnamed value.
                            if (xmlStreamReader.Name != "default")
                            {
                                Val = reg0.Read(xmlStreamReader.Name);
                            }
                            else
                            {
                                Val = reg0.Read("");
                            }
                            int n;
                            if (Val != null)
                                n = Val.Length;
                            else
                                n = 0;
                            // Same 50-character value column as the x86 variant.
                            if (n < 50) // Выравнивание столбцов xml по longToFix символов в ширину
                            {
                                for (int longToFix = n; longToFix < 50; longToFix++)
                                {
                                    Val = Val + " ";
                                }
                            }
                            string Func = xmlStreamReader.Name;
                            if (Func != null)
                                n = Func.Length;
                            else
                                n = 0;
                            // Same 30-character name column.
                            if (n < 30) // Выравнивание столбцов xml по longToFix символов в ширину
                            {
                                for (int longToFix = n; longToFix < 30; longToFix++)
                                {
                                    Func = Func + " ";
                                }
                            }
                            string description = xmlStreamReader.GetAttribute("description");
                            // Elements without the attribute get empty parentheses, as
                            // GetAttribute gives null there.
                            if (description != "")
                            {
                                lines.Add(Func + ":" + Val + "          (" + description + ")");
                            }
                            else
                            {
                                lines.Add(Func + ":" + Val);
                            }
                        }
                    }
                    // The path shrinks only when the closing tag matches the innermost open
                    // container.
                    if (xmlStreamReader.NodeType == XmlNodeType.EndElement && xmlStreamReader.Name == elements.First())
                    {
                        int z = xmlStreamReader.Name.Length;
                        // Cuts the last segment and its separating backslash from the path.
                        reg0.SubKey = reg0.SubKey.Substring(0, reg0.SubKey.Length - z - 1);
                        elements.Pop();
                    }
                }
                xmlStreamReader.Close();
                try
                {
                    // Fixed x64 file name, overwritten on each run.
                    System.IO.File.WriteAllLines(exportFolder + "СПФИ. ITS_PKS x64.txt", lines);
                    return true;
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message, "Модуль сбора сведений о системе", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading or walking the XML is shown here and reported to the
                // caller as false.
                System.Windows.MessageBox.Show(ex.Message, "Модуль сбора сведений о системе", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
        }

        #endregion ПКС *** выгружает из реестра ветку ПКС Связь, декодирует ее

        #region ГАТЭ *** выгружает из реестра ветку ПК Шлюз, декодирует ее и записывает в файл

        /// <summary>
        /// Реализация экспорта ветки реестра ПТК "Шлюз" для х86-систем.
        /// </summary>
        private bool exportGATEx86()
        {
            // GATE export for x86: same walk as exportPKSx86, but driven by GATE.xml and written
            // to the ITS_GATE file.
            ModifyRegistry reg0 = new ModifyRegistry();
            reg0.SubKey = @"SOFTWARE\VELVERO";

            // Tracks open container elements for trimming the key path.
            var elements = new Stack<string>();
            var lines = new List<string>();
            try
            {
                // Relative name, resolved against the current working directory at the time of the
                // click.
                XmlTextReader xmlStreamReader = new XmlTextReader("GATE.xml");
                xmlStreamReader.XmlResolver = null;
                bool FirstLine = false;
                while (xmlStreamReader.Read()) // Построчно анализируем данные в файле
                {
                    if (xmlStreamReader.NodeType == XmlNodeType.Element)
                    {
                        if (xmlStreamReader.IsEmptyElement == false) // Если прочитанный тэг не содержит в себе данных
                        {
                            // Extends the key path with the container element's name.
                            reg0.SubKey = reg0.SubKey + @"\" + xmlStreamReader.Name;
                            elements.Push(xmlStreamReader.Name);
                            FirstLine = true;
                        }
                        else // Если прочитанный тэг содержит в себе данные
                        {
                            // Если есть подключ реестра - дописать перед ним ф-ию "\\" из тега
                            if (FirstLine == true)
                            {
                                // Key header block written before the first value line of each
                                // newly entered key.
                                lines.Add("");
                                lines.Add("");
                                lines.Add(reg0.SubKey);
                                lines.Add("");
                                FirstLine = false;
                            }

                            string Val;
                            // "default" maps to the unnamed value of the current key.
                            if (xmlStreamReader.Name != "default")
                            {
                                Val = reg0.Read(xmlStreamReader.Name);
                            }
                            else
                            {
                                Val = reg0.Read("");
                            }

                            int n;
                            if (Val != null)
                                n = Val.Length;
                            else
                                n = 0;
                            // Pads values shorter than 50 characters with spaces.
                            if (n < 50) // Выравнивание столбцов xml по longToFix символов в ширину
                            {
                                for (int longToFix = n; longToFix < 50; longToFix++)
                                {
                                    Val = Val + " ";
                                }
                            }
                            string Func = xmlStreamReader.Name;
                            if (Func != null)
                                n = Func.Length;
                            else
                                n = 0;
                            // Pads names shorter than 30 characters with spaces.
                            if (n < 30) // Выравнивание столбцов xml по longToFix символов в ширину
                            {
                                for (int longToFix = n; longToFix < 30; longToFix++)
                                {
                                    Func = Func + " ";
                                }
                            }
                            string description = xmlStreamReader.GetAttribute("description");
                            // The bracketed description is added whenever the attribute is not
                            // exactly empty, which includes when it is absent.
                            if (description != "")
                            {
                                lines.Add(Func + ":" + Val + "          (" + description + ")");
                            }
                            else
                            {
                                lines.Add(Func + ":" + Val);
                            }
                        }
                    }
                    // Climbs one level when the closing tag matches the top of the stack.
                    if (xmlStreamReader.NodeType == XmlNodeType.EndElement && xmlStreamReader.Name == elements.First())
                    {
                        int z = xmlStreamReader.Name.Length;
                        reg0.SubKey = reg0.SubKey.Substring(0, reg0.SubKey.Length - z - 1);
                        elements.Pop();
                    }
                }
                xmlStreamReader.Close();
                try
                {
                    // Written only after the whole XML has been walked; returns true on success.
                    System.IO.File.WriteAllLines(exportFolder + "СПФИ. ITS_GATE x86.txt", lines);
                    return true;
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message, "Модуль сбора сведений о системе", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Errors from opening or reading GATE.xml end here with false.
                System.Windows.MessageBox.Show(ex.Message, "Модуль сбора сведений о системе", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
        }

        /// <summary>
        /// Реализация экспорта ветки реестра ПТК "Шлюз" для х64-систем.
        /// </summary>
        private bool exportGATEx64()
        {
            // GATE export for x64: the same as exportGATEx86 with the Wow6432Node base and the
            // "x64" file name.
            ModifyRegistry reg0 = new ModifyRegistry();
            reg0.SubKey = @"SOFTWARE\Wow6432Node\VELVERO";

            // Open container names for the current path.
            var elements = new Stack<string>();
            var lines = new List<string>();
            try
            {
                // Same GATE.xml layout as the x86 variant.
                XmlTextReader xmlStreamReader = new XmlTextReader("GATE.xml");
                xmlStreamReader.XmlResolver = null;
                bool FirstLine = false;
                while (xmlStreamReader.Read()) // Построчно анализируем данные в файле
                {
                    if (xmlStreamReader.NodeType == XmlNodeType.Element)
                    {
                        if (xmlStreamReader.IsEmptyElement == false) // Если прочитанный тэг не содержит в себе данных
                        {
                            // One subkey segment per container element.
                            reg0.SubKey = reg0.SubKey + @"\" + xmlStreamReader.Name;
                            elements.Push(xmlStreamReader.Name);
                            FirstLine = true;
                        }
                        else // Если прочитанный тэг содержит в себе данные
                        {
                            // Если есть подключ реестра - дописать перед ним ф-ию "\\" из тега
                            if (FirstLine == true)
                            {
                                // Header of blank lines and the full key path, emitted once per
                                // newly entered key.
                                lines.Add("");
                                lines.Add("");
                                lines.Add(reg0.SubKey);
                                lines.Add("");
                                FirstLine = false;
                            }
                            string Val;
                            // An element named "default" reads the key's unnamed value.
                            if (xmlStreamReader.Name != "default")
                            {
                                Val = reg0.Read(xmlStreamReader.Name);
                            }
                            else
                            {
                                Val = reg0.Read("");
                            }
                            int n;
                            if (Val != null)
                                n = Val.Length;
                            else
                                n = 0;
                            // Value column padded to 50 characters.
                            if (n < 50) // Выравнивание столбцов xml по longToFix символов в ширину
                            {
                                for (int longToFix = n; longToFix < 50; longToFix++)
                                {
                                    Val = Val + " ";
                                }
                            }
                            string Func = xmlStreamReader.Name;
                            if (Func != null)
                                n = Func.Length;
                            else
                                n = 0;
                            // Name column padded to 30 characters.
                            if (n < 30) // Выравнивание столбцов xml по longToFix символов в ширину
                            {
                                for (int longToFix = n; longToFix < 30; longToFix++)
                                {
                                    Func = Func + " ";
                                }
                            }
                            string description = xmlStreamReader.GetAttribute("description");
                            // A description in parentheses follows the value, ten spaces after the
                            // padded column.
                            if (description != "")
                            {
                                lines.Add(Func + ":" + Val + "          (" + description + ")");
                            }
                            else
                            {
                                lines.Add(Func + ":" + Val);
                            }
                        }
                    }
                    // Pops and trims only when the closing tag names the innermost container.
                    if (xmlStreamReader.NodeType == XmlNodeType.EndElement && xmlStreamReader.Name == elements.First())
                    {
                        int z = xmlStreamReader.Name.Length;
                        reg0.SubKey = reg0.SubKey.Substring(0, reg0.SubKey.Length - z - 1);
                        elements.Pop();
                    }
                }
                xmlStreamReader.Close();
                try
                {
                    // Overwrites the x64 GATE listing in exportFolder.
                    System.IO.File.WriteAllLines(exportFolder + "СПФИ. ITS_GATE x64.txt", lines);
                    return true;
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message, "Модуль сбора сведений о системе", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Failures before or during the XML walk are shown and returned as false.
                System.Windows.MessageBox.Show(ex.Message, "Модуль сбора сведений о системе", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
        }

        #endregion ГАТЭ *** выгружает из реестра ветку ПК Шлюз, декодирует ее и записывает в файл

        #region Router на ПКС *** выгружает из реестра ветку маршрутизатора, декодирует ее и записывает в файл

        /// <summary>
        /// Реализация экспорта ветки реестра ПТКСЗ с маршрутизатором для х86-систем.
        /// </summary>
        private bool exportROUTERx86()
        {
            // Router export for the PKS layout on x86: same walk as exportPKSx86, but it reads
            // RouterPKS.xml and takes values from Read16 instead of Read.
            ModifyRegistry reg0 = new ModifyRegistry();
            reg0.SubKey = @"SOFTWARE\VELVERO";

            // Open container names, used to trim the key path on closing tags.
            var elements = new Stack<string>();
            var lines = new List<string>();
            try
            {
                // Layout file for this export, resolved against the current working directory.
                XmlTextReader xmlStreamReader = new XmlTextReader("RouterPKS.xml");
                xmlStreamReader.XmlResolver = null;
                bool FirstLine = false;
                while (xmlStreamReader.Read()) // Построчно анализируем данные в файле
                {
                    if (xmlStreamReader.NodeType == XmlNodeType.Element)
                    {
                        if (xmlStreamReader.IsEmptyElement == false) // Если прочитанный тэг не содержит в себе данных
                        {
                            // Adds the container element's name as a new key level.
                            reg0.SubKey = reg0.SubKey + @"\" + xmlStreamReader.Name;
                            elements.Push(xmlStreamReader.Name);
                            FirstLine = true;
                        }
                        else // Если прочитанный тэг содержит в себе данные
                        {
                            // Если есть подключ реестра - дописать перед ним ф-ию "\\" из тега
                            if (FirstLine == true)
                            {
                                // Writes the key header block once, before the first value under a
                                // newly entered key.
                                lines.Add("");
                                lines.Add("");
                                lines.Add(reg0.SubKey);
                                lines.Add("");
                                FirstLine = false;
                            }
                            string Val;
                            // Values here come from Read16 instead of Read; "default" still
                            // selects the unnamed value.
                            if (xmlStreamReader.Name != "default")
                            {
                                Val = reg0.Read16(xmlStreamReader.Name);
                            }
                            else
                            {
                                Val = reg0.Read16("");
                            }
                            int n;
                            if (Val != null)
                                n = Val.Length;
                            else
                                n = 0;
                            // Pads the Read16 result to 50 characters; a null result becomes 50
                            // spaces.
                            if (n < 50) // Выравнивание столбцов xml по longToFix символов в ширину
                            {
                                for (int longToFix = n; longToFix < 50; longToFix++)
                                {
                                    Val = Val + " ";
                                }
                            }
                            string Func = xmlStreamReader.Name;
                            if (Func != null)
                                n = Func.Length;
                            else
                                n = 0;
                            // Pads the value name to 30 characters.
                            if (n < 30) // Выравнивание столбцов xml по longToFix символов в ширину
                            {
                                for (int longToFix = n; longToFix < 30; longToFix++)
                                {
                                    Func = Func + " ";
                                }
                            }
                            string description = xmlStreamReader.GetAttribute("description");
                            // Elements without a description attribute also take this branch,
                            // since null is not equal to "".
                            if (description != "")
                            {
                                lines.Add(Func + ":" + Val + "          (" + description + ")");
                            }
                            else
                            {
                                lines.Add(Func + ":" + Val);
                            }
                        }
                    }
                    // Matching closing tags remove one key level.
                    if (xmlStreamReader.NodeType == XmlNodeType.EndElement && xmlStreamReader.Name == elements.First())
                    {
                        int z = xmlStreamReader.Name.Length;
                        reg0.SubKey = reg0.SubKey.Substring(0, reg0.SubKey.Length - z - 1);
                        elements.Pop();
                    }
                }
                xmlStreamReader.Close();
                try
                {
                    // Written as the "Router x86" file; exportGateROUTERx86 writes the same file
                    // name, so running both into one folder leaves only the later listing.
                    System.IO.File.WriteAllLines(exportFolder + "СПФИ. Router x86.txt", lines);
                    return true;
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message, "Модуль сбора сведений о системе", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any read or XML error ends here and returns false.
                System.Windows.MessageBox.Show(ex.Message, "Модуль сбора сведений о системе", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
        }

        /// <summary>
        /// Реализация экспорта ветки реестра ПТКСЗ с маршрутизатором для х64-систем.
        /// </summary>
        private bool exportROUTERx64()
        {
            // x64 counterpart of exportROUTERx86: Wow6432Node base, RouterPKS.xml, Read16 values,
            // "Router x64" file.
            ModifyRegistry reg0 = new ModifyRegistry();
            reg0.SubKey = @"SOFTWARE\Wow6432Node\VELVERO";

            // Stack of open container names for the current path.
            var elements = new Stack<string>();
            var lines = new List<string>();
            try
            {
                // Same layout file as the x86 router export.
                XmlTextReader xmlStreamReader = new XmlTextReader("RouterPKS.xml");
                xmlStreamReader.XmlResolver = null;
                bool FirstLine = false;
                while (xmlStreamReader.Read()) // Построчно анализируем данные в файле
                {
                    if (xmlStreamReader.NodeType == XmlNodeType.Element)
                    {
                        if (xmlStreamReader.IsEmptyElement == false) // Если прочитанный тэг не содержит в себе данных
                        {
                            // One key level per container element.
                            reg0.SubKey = reg0.SubKey + @"\" + xmlStreamReader.Name;
                            elements.Push(xmlStreamReader.Name);
                            FirstLine = true;
                        }
                        else // Если прочитанный тэг содержит в себе данные
                        {
                            // Если есть подключ реестра - дописать перед ним ф-ию "\\" из тега
                            if (FirstLine == true)
                            {
                                // Header emitted before the first value of each newly entered key.
                                lines.Add("");
                                lines.Add("");
                                lines.Add(reg0.SubKey);
                                lines.Add("");
                                FirstLine = false;
                            }
                            string Val;
                            // "default" reads the unnamed value through Read16.
                            if (xmlStreamReader.Name != "default")
                            {
                                Val = reg0.Read16(xmlStreamReader.Name);
                            }
                            else
                            {
                                Val = reg0.Read16("");
                            }
                            int n;
                            if (Val != null)
                                n = Val.Length;
                            else
                                n = 0;
                            // Value column width of 50 characters.
                            if (n < 50) // Выравнивание столбцов xml по longToFix символов в ширину
                            {
                                for (int longToFix = n; longToFix < 50; longToFix++)
                                {
                                    Val = Val + " ";
                                }
                            }
                            string Func = xmlStreamReader.Name;
                            if (Func != null)
                                n = Func.Length;
                            else
                                n = 0;
                            // Name column width of 30 characters.
                            if (n < 30) // Выравнивание столбцов xml по longToFix символов в ширину
                            {
                                for (int longToFix = n; longToFix < 30; longToFix++)
                                {
                                    Func = Func + " ";
                                }
                            }
                            string description = xmlStreamReader.GetAttribute("description");
                            // Adds the parenthesised description, or empty parentheses when the
                            // attribute is absent.
                            if (description != "")
                            {
                                lines.Add(Func + ":" + Val + "          (" + description + ")");
                            }
                            else
                            {
                                lines.Add(Func + ":" + Val);
                            }
                        }
                    }
                    // Trims the key path when the innermost container closes.
                    if (xmlStreamReader.NodeType == XmlNodeType.EndElement && xmlStreamReader.Name == elements.First())
                    {
                        int z = xmlStreamReader.Name.Length;
                        reg0.SubKey = reg0.SubKey.Substring(0, reg0.SubKey.Length - z - 1);
                        elements.Pop();
                    }
                }
                xmlStreamReader.Close();
                try
                {
                    // Shares this file name with exportGateROUTERx64, so whichever runs last
                    // determines the contents.
                    System.IO.File.WriteAllLines(exportFolder + "СПФИ. Router x64.txt", lines);
                    return true;
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message, "Модуль сбора сведений о системе", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Errors from the XML walk or registry reads are shown and reported as false.
                System.Windows.MessageBox.Show(ex.Message, "Модуль сбора сведений о системе", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
        }

        #endregion Router на ПКС *** выгружает из реестра ветку ПКС Связь, декодирует ее и записывает в файл

        #region Router на ПТКСЗ *** выгружает из реестра ветку маршрутизатора, декодирует ее и записывает в файл

        /// <summary>
        /// Реализация экспорта ветки реестра ПТКСЗ с маршрутизатором для х86-систем.
        /// </summary>
        private bool exportGateROUTERx86()
        {
            // Router export for the GATE layout on x86: it reads RouterGATE.xml with Read16
            // values, rooted at the plain base key.
            ModifyRegistry reg0 = new ModifyRegistry();
            reg0.SubKey = @"SOFTWARE\VELVERO";

            // Open container names, popped on matching closing tags.
            var elements = new Stack<string>();
            var lines = new List<string>();
            try
            {
                // A different layout file from the PKS router export, but with the same output
                // file name.
                XmlTextReader xmlStreamReader = new XmlTextReader("RouterGATE.xml");
                xmlStreamReader.XmlResolver = null;
                bool FirstLine = false;
                while (xmlStreamReader.Read()) // Построчно анализируем данные в файле
                {
                    if (xmlStreamReader.NodeType == XmlNodeType.Element)
                    {
                        if (xmlStreamReader.IsEmptyElement == false) // Если прочитанный тэг не содержит в себе данных
                        {
                            // Extends the path by one key level.
                            reg0.SubKey = reg0.SubKey + @"\" + xmlStreamReader.Name;
                            elements.Push(xmlStreamReader.Name);
                            FirstLine = true;
                        }
                        else // Если прочитанный тэг содержит в себе данные
                        {
                            // Если есть подключ реестра - дописать перед ним ф-ию "\\" из тега
                            if (FirstLine == true)
                            {
                                // Once-per-key header of blank lines and the full path.
                                lines.Add("");
                                lines.Add("");
                                lines.Add(reg0.SubKey);
                                lines.Add("");
                                FirstLine = false;
                            }
                            string Val;
                            // "default" selects the unnamed value of the current key.
                            if (xmlStreamReader.Name != "default")
                            {
                                Val = reg0.Read16(xmlStreamReader.Name);
                            }
                            else
                            {
                                Val = reg0.Read16("");
                            }
                            int n;
                            if (Val != null)
                                n = Val.Length;
                            else
                                n = 0;
                            // Values are padded to 50 characters.
                            if (n < 50) // Выравнивание столбцов xml по longToFix символов в ширину
                            {
                                for (int longToFix = n; longToFix < 50; longToFix++)
                                {
                                    Val = Val + " ";
                                }
                            }
                            string Func = xmlStreamReader.Name;
                            if (Func != null)
                                n = Func.Length;
                            else
                                n = 0;
                            // Names are padded to 30 characters.
                            if (n < 30) // Выравнивание столбцов xml по longToFix символов в ширину
                            {
                                for (int longToFix = n; longToFix < 30; longToFix++)
                                {
                                    Func = Func + " ";
                                }
                            }
                            string description = xmlStreamReader.GetAttribute("description");
                            // The description is included in parentheses unless the attribute is
                            // exactly empty.
                            if (description != "")
                            {
                                lines.Add(Func + ":" + Val + "          (" + description + ")");
                            }
                            else
                            {
                                lines.Add(Func + ":" + Val);
                            }
                        }
                    }
                    // Climbs back up when the innermost container closes.
                    if (xmlStreamReader.NodeType == XmlNodeType.EndElement && xmlStreamReader.Name == elements.First())
                    {
                        int z = xmlStreamReader.Name.Length;
                        reg0.SubKey = reg0.SubKey.Substring(0, reg0.SubKey.Length - z - 1);
                        elements.Pop();
                    }
                }
                xmlStreamReader.Close();
                try
                {
                    // Same "Router x86" name as exportROUTERx86, so this listing replaces any
                    // earlier one in that folder.
                    System.IO.File.WriteAllLines(exportFolder + "СПФИ. Router x86.txt", lines);
                    return true;
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message, "Модуль сбора сведений о системе", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Failures in reading or walking RouterGATE.xml are shown and returned as false.
                System.Windows.MessageBox.Show(ex.Message, "Модуль сбора сведений о системе", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
        }

        /// <summary>
        /// x64 counterpart of exportGateROUTERx86: it reads RouterGATE.xml under the Wow6432Node
        /// base with Read16 values and writes the "Router x64" file.
        /// </summary>
        private bool exportGateROUTERx64()
        {
            ModifyRegistry reg0 = new ModifyRegistry();
            reg0.SubKey = @"SOFTWARE\Wow6432Node\VELVERO";

            // Open container names for the current path.
            var elements = new Stack<string>();
            var lines = new List<string>();
            try
            {
                // Layout file resolved against the current working directory.
                XmlTextReader xmlStreamReader = new XmlTextReader("RouterGATE.xml");
                xmlStreamReader.XmlResolver = null;
                var FirstLine = false;
                while (xmlStreamReader.Read()) // Построчно анализируем данные в файле
                {
                    if (xmlStreamReader.NodeType == XmlNodeType.Element)
                    {
                        if (xmlStreamReader.IsEmptyElement == false) // Если прочитанный тэг не содержит в себе данных
                        {
                            // One key level per container element.
                            reg0.SubKey = reg0.SubKey + @"\" + xmlStreamReader.Name;
                            elements.Push(xmlStreamReader.Name);
                            FirstLine = true;
                        }
                        else // Если прочитанный тэг содержит в себе данные
                        {
                            // Если есть подключ реестра - дописать перед ним ф-ию "\\" из тега
                            if (FirstLine == true)
                            {
                                // Header block for a newly entered key, before its first value
                                // line.
                                lines.Add("");
                                lines.Add("");
                                lines.Add(reg0.SubKey);
                                lines.Add("");
                                FirstLine = false;
                            }
                            
                            string Val;
                            // "default" maps to the unnamed value.
                            if (xmlStreamReader.Name != "default")
                            {
                                Val = reg0.Read16(xmlStreamReader.Name);
                            }
                            else
                            {
                                Val = reg0.Read16("");
                            }
                            int n;
                            if (Val != null)
                                n = Val.Length;
                            else
                                n = 0;
                            // Values padded to 50 characters.
                            if (n < 50) // Выравнивание столбцов xml по longToFix символов в ширину
                            {
                                for (int longToFix = n; longToFix < 50; longToFix++)
                                {
                                    Val = Val + " ";
                                }
                            }
                            string Func = xmlStreamReader.Name;
                            if (Func != null)
                                n = Func.Length;
                            else
                                n = 0;
                            // Names padded to 30 characters.
                            if (n < 30) // Выравнивание столбцов xml по longToFix символов в ширину
                            {
                                for (int longToFix = n; longToFix < 30; longToFix++)
                                {
                                    Func = Func + " ";
                                }
                            }
                            string description = xmlStreamReader.GetAttribute("description");
                            // A description in parentheses follows when the attribute is not
                            // exactly empty.
                            if (description != "")
                            {
                                lines.Add(Func + ":" + Val + "          (" + description + ")");
                            }
                            else
                            {
                                lines.Add(Func + ":" + Val);
                            }
                        }
                    }
                    // Pops when the closing tag matches the innermost open container.
                    if (xmlStreamReader.NodeType == XmlNodeType.EndElement && xmlStreamReader.Name == elements.First())
                    {
                        int z = xmlStreamReader.Name.Length;
                        reg0.SubKey = reg0.SubKey.Substring(0, reg0.SubKey.Length - z - 1);
                        elements.Pop();
                    }
                }
                xmlStreamReader.Close();
                try
                {
                    // Shares the "Router x64" file name with exportROUTERx64.
                    System.IO.File.WriteAllLines(exportFolder + "СПФИ. Router x64.txt", lines);
                    return true;
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message, "Модуль сбора сведений о системе", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any failure before the write returns false after showing its message.
                System.Windows.MessageBox.Show(ex.Message, "Модуль сбора сведений о системе", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
        }

        #endregion Router на ПТКСЗ *** выгружает из реестра ветку ПТКСЗ, декодирует ее и записывает в файл
        #endregion Экспорт ветвей реестра

        #region События Router и RouterGate

        /// <summary>
        /// Runs the router export for the section shown when the registry key is missing, choosing
        /// the variant by itsX64; errors are reported inside the export methods.
        /// </summary>
        private void CreateRouter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (itsX64 == false) // Если целевая ОС - х86
            {
                if (exportROUTERx86())
                {
                    System.Windows.MessageBox.Show("Ветка реестра " + (char)34 + "Router" + (char)34 + " успешно экспортирована в файл: " + Environment.NewLine + Folder.Text + "СПФИ. Router x86.txt", "Сбор системной информации", System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            else // Если целевая ОС - х64
            {
                if (exportROUTERx64())
                {
                    System.Windows.MessageBox.Show("Ветка реестра " + (char)34 + "Router" + (char)34 + " успешно экспортирована в файл: " + Environment.NewLine + Folder.Text + "СПФИ. Router x64.txt", "Сбор системной информации", System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
        }

        /// <summary>
        /// Restores the router button border once the pointer leaves.
        /// </summary>
        private void CreateRouter_MouseLeave(object sender, MouseEventArgs e)
        {
            this.colorRouter.Color = Colors.Gray;
        }

        /// <summary>
        /// Highlights the router button border while hovered.
        /// </summary>
        private void CreateRouter_MouseMove(object sender, MouseEventArgs e)
        {
            this.colorRouter.Color = Colors.LightSkyBlue;
        }

        /// <summary>
        /// Restores the second router button's border once the pointer leaves.
        /// </summary>
        private void CreateRouterGate_MouseLeave(object sender, MouseEventArgs e)
        {
            this.colorRouterGate.Color = Colors.Gray;
        }

        /// <summary>
        /// Highlights the second router button's border while hovered.
        /// </summary>
        private void CreateRouterGate_MouseMove(object sender, MouseEventArgs e)
        {
            this.colorRouterGate.Color = Colors.LightSkyBlue;
        }

        /// <summary>
        /// Runs the router export for the section shown when the registry key exists. Its success
        /// message names the same "Router" file as CreateRouter_MouseLeftButtonDown, because both
        /// export pairs use one file name per bitness.
        /// </summary>
        private void CreateRouterGate_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (itsX64 == false) // Если целевая ОС - х86
            {
                if (exportGateROUTERx86())
                {
                    System.Windows.MessageBox.Show("Ветка реестра " + (char)34 + "Router" + (char)34 + " успешно экспортирована в файл: " + Environment.NewLine + Folder.Text + "СПФИ. Router x86.txt", "Сбор системной информации", System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            else // Если целевая ОС - х64
            {
                if (exportGateROUTERx64())
                {
                    System.Windows.MessageBox.Show("Ветка реестра " + (char)34 + "Router" + (char)34 + " успешно экспортирована в файл: " + Environment.NewLine + Folder.Text + "СПФИ. Router x64.txt", "Сбор системной информации", System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
        }
        #endregion
    }
}
