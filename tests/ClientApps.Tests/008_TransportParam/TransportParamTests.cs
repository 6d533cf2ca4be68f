/*
 * Drives the TransportParam program through its real forms. Main and Launch are called by
 * reflection, and the work inside a running message loop is done from WinForms timers that wait
 * until the expected form and rows exist. Other tests open the form straight through Tp and act on
 * it between DoEvents calls. Every test seeds the registry first and runs inside a ModalCloser
 * that answers Yes and collects the texts of message boxes. Results are read from registry values,
 * from files under the basic folder for mainframe routes, and from the program's log.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using TransportParam_2_0;
using Xunit;

namespace ClientApps.Tests.TransportParam
{
    // Формы, реестр и Application.Exit программы: без параллельного запуска с другими тестами
    [CollectionDefinition("TransportParam", DisableParallelization = true)]
    public class TransportParamCollection { }

    [Collection("TransportParam")]
    public class TransportParamTests
    {
        /// <summary>
        /// Main and Launch are non-public statics, so they are reached by reflection; exceptions
        /// thrown inside them arrive wrapped in TargetInvocationException.
        /// </summary>
        static void Launch() => typeof(Program).GetMethod("Launch", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        /// <summary>
        /// Only the test of the already-running message goes through Main; the others call Launch.
        /// </summary>
        static void Main() => typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

        [Fact]
        public void Start_NormalMode_ListsRoutes_AndExits()
        {
            // Every modal box raised during the test is answered Yes, and its text is kept for the
            // checks.
            using var a = new ModalCloser(DialogResult.Yes);
            Tp.Seed();
            Form1 seen = null;
            string[] rows = null;
            // The form exists only once Main runs its message loop, so the checks are scheduled
            // from a timer that ticks inside that loop.
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                seen = Application.OpenForms.OfType<Form1>().LastOrDefault();
                if (seen == null) return;
                // Names are lower-cased so the ordering check below ignores case.
                rows = seen.dataGridView1.Rows.Cast<DataGridViewRow>().Select(x => ((string)x.Cells[0].Value)?.ToLower()).ToArray();
                // A null cell means a row is not filled in yet.
                if (rows.Length == 0 || rows.Contains(null)) return;   // список ещё заполняется
                t.Stop();
                var extra = new Timer { Interval = 1000 };          // форма второй копии, если та всё же запустилась
                extra.Tick += (s2, e2) => { extra.Stop(); Application.OpenForms.OfType<Form1>().Where(x => x != seen).ToList().ForEach(x => x.Close()); };
                extra.Start();
                // Called from inside the first instance's loop, so Main must report the running
                // copy and return. Only then is the first form closed, which lets the outer Main
                // finish.
                Main();                                             // вторая копия при работающей первой
                seen.Close();
            };
            t.Start();
            // Returns only after the form closes and the loop ends, so the assertions below run
            // after all the timer work.
            Main();
            Assert.NotNull(seen);
            Assert.Contains("TransportParam уже запущена!", a.All);
            Assert.DoesNotContain("Режим просмотра", seen.Text);
            // One row for each of the 13 routes that Tp.Seed adds, in name order ignoring case.
            Assert.Equal(13, rows.Length);
            Assert.Equal(rows.OrderBy(x => x, StringComparer.OrdinalIgnoreCase), rows);
            Assert.Contains("TransportParam запущена в обычном режиме", Tp.Log);
            Assert.Contains("завершен выходом пользователя", Tp.Log);
        }

        [Fact]
        public void Exit_WithUnsavedChanges_SavesThem()
        {
            using var a = new ModalCloser(DialogResult.Yes);
            Tp.Seed();
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                Form1 f = Application.OpenForms.OfType<Form1>().LastOrDefault();
                // Waits until Dir_Arch is listed so the edit lands on a filled list.
                if (f == null || f.dataGridView1.Rows.Cast<DataGridViewRow>().All(x => !"Dir_Arch".Equals((string)x.Cells[0].Value, StringComparison.OrdinalIgnoreCase))) return;
                t.Stop();
                Tp.Select(f.dataGridView1, "Dir_Arch");
                Tp.C<TextBox>(f, "Path4").Text = @"C:\unsaved";
                // Exit asks about the pending edit, and Yes saves it before the program ends, so
                // the value is in the registry once Launch returns.
                Tp.C<Button>(f, "button_Exit").PerformClick();
            };
            t.Start();
            Launch();
            Assert.Equal(@"C:\unsaved", Tp.Value("Dir_Arch", "Path"));
            Assert.Contains("завершен выходом пользователя", Tp.Log);

            t = new Timer { Interval = 200 };                       // на вкладке "Маршрутизатор" - его параметры
            t.Tick += (s, e) =>
            {
                Form1 f = Application.OpenForms.OfType<Form1>().LastOrDefault();
                if (f == null) return;
                t.Stop();
                Tp.C<TabControl>(f, "tabControl1").SelectedIndex = 1;
                Tp.C<TextBox>(f, "RInputQueue").Text = "RQ.IN";
                Tp.C<Button>(f, "button_Exit").PerformClick();
            };
            t.Start();
            Launch();
            Assert.Equal("RQ.IN", Tp.Router.GetValue("InputQueue"));
            // The Dataset route was never edited, so leaving through Exit writes nothing new for
            // it.
            Assert.Null(Tp.Value("Dataset", "SecondaryUnitCount"));
        }

        [Fact]
        public void Start_WithoutRouterKey_ShowsErrorAndLogs()
        {
            using var a = new ModalCloser(DialogResult.Yes);
            Tp.Seed();
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\VELVERO\Router");
            Launch();
            // VELVERO есть, Router нет: права на запись есть, форма не строится - общая ошибка запуска (как в Windows)
            Assert.Contains("Ошибка запуска", a.All);
            Assert.Contains("завершен в связи с критическими ошибками", Tp.Log);
            // The failure leaves no main form open.
            Assert.Empty(Application.OpenForms.OfType<Form1>());
        }

        [Fact]
        public void ShowsEachTypeOnItsPanel_WithUndeclaredValuesTooltip()
        {
            using var a = new ModalCloser(DialogResult.Yes);
            Tp.Seed();
            Form1 f = Tp.Open();
            // Each tuple names a route, the panel its type must show and one control with its
            // expected text. Type 2065 shows on Route999, and DocSign's archive combo shows the
            // route name without its colon.
            var panels = new[] { ("File_In", "Route0", "Path0", @"C:\in\a.dat"), ("Pcomm", "Route1", "Recfm1", "FB"), ("MQ_Main", "Route2", "QueueManager2", "QM2"),
                ("Reg_Node", "Route3", "NodeIDVal3", "NODE42"), ("Dir_Arch", "Route4", "WaitInterval4", "5"), ("Dataset", "Route5", "DatasetName", "A.B.C"),
                ("Ext", "Route16", "DllName16", "my.dll"), ("Notify", "Route2053", "StartSound", "start.wav"), ("DocSign", "Route2054", "ArchiveIn", "dir_arch"),
                ("WinCrypt", "Route2055", "DllName2055", "WinCrypt.dll"), ("RegAuth", "Route2058", "DllName2058", "RegAuth.dll"),
                ("KeyDB", "Route2064", "SchemaName2064", "SCH"), ("Other", "Route999", "Schema999", "S1") };
            foreach (var (route, panel, control, text) in panels)
            {
                Tp.Select(f.dataGridView1, route);
                Assert.True(Tp.C<Panel>(f, panel).Visible, route);
                // Compared ignoring case because combos list route names lower-cased.
                Assert.Equal(text, Tp.C<Control>(f, control).Text, StringComparer.OrdinalIgnoreCase);
            }
            Tp.Select(f.dataGridView1, "File_In");
            // toolTip1 is private and read by reflection; the tooltip sits on the File_In panel
            // and names the undeclared Extra value and the Sub subkey.
            string tip = ((ToolTip)typeof(Form1).GetField("toolTip1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).GetToolTip(Tp.C<Panel>(f, "Route0"));
            Assert.Contains("параметр Extra", tip);
            Assert.Contains("подключ sub", tip, StringComparison.OrdinalIgnoreCase);
            Tp.Select(f.dataGridView1, "DocSign");
            Assert.Equal(1, Tp.C<ComboBox>(f, "Carrier2054").SelectedIndex);   // Crypt_Doc\PK_source = 8
            f.Close();
        }

        /// <summary>
        /// Clicks save and pumps messages so the write is done before the registry is read.
        /// </summary>
        static void Save(Form1 f) { Tp.C<Button>(f, "button_SaveRouteSettings").PerformClick(); Application.DoEvents(); }

        [Fact]
        public void EditAndSave_WritesValuesAndDropsDefaults()
        {
            using var a = new ModalCloser(DialogResult.Yes);
            Tp.Seed();
            Form1 f = Tp.Open();
            Tp.Select(f.dataGridView1, "File_In");
            Tp.C<TextBox>(f, "Path0").Text = @"D:\new";
            // The seeded RemCall 0 is removed rather than overwritten once the box is checked.
            Tp.C<CheckBox>(f, "RemCall0").Checked = true;
            Save(f);
            Assert.Equal(@"D:\new", Tp.Value("File_In", "Path"));
            Assert.Null(Tp.Value("File_In", "RemCall"));          // 1 - по умолчанию, не пишется
            Assert.Equal("x", Tp.Value("File_In", "Extra"));       // необъявленное значение сохранено

            Tp.Select(f.dataGridView1, "DocSign");
            // A chosen route is saved with a leading colon, while Отключено removes the value.
            Tp.C<ComboBox>(f, "ArchiveOut").SelectedItem = "dir_arch";
            Tp.C<ComboBox>(f, "ArchiveIn").SelectedItem = "Отключено";
            // The carrier combo writes to Crypt_Doc\PK_source, outside the route's own key; index
            // 2 stores 16.
            Tp.C<ComboBox>(f, "Carrier2054").SelectedIndex = 2;
            Save(f);
            Assert.Equal(":dir_arch", Tp.Value("DocSign", "ArchiveOut"));
            Assert.Null(Tp.Value("DocSign", "ArchiveIn"));
            Assert.Equal(16, Registry.LocalMachine.OpenSubKey(@"SOFTWARE\VELVERO\Crypt_Doc").GetValue("PK_source"));

            Tp.Select(f.dataGridView1, "Reg_Node");
            // The node id goes to the value that Path points to, not into the route key.
            Tp.C<TextBox>(f, "NodeIDVal3").Text = "NODE43";
            Save(f);
            Assert.Equal("NODE43", Registry.LocalMachine.OpenSubKey(@"SOFTWARE\VELVERO\Nodes").GetValue("NodeID"));
            Tp.C<TextBox>(f, "Path3").Text = @"HKEY_LOCAL_MACHINE\SOFTWARE\VELVERO\NewNodes\Deep\NodeID";   // разделов узла ещё нет
            Save(f);
            // Keys missing along the path are created.
            Assert.Equal("NODE43", Registry.LocalMachine.OpenSubKey(@"SOFTWARE\VELVERO\NewNodes\Deep").GetValue("NodeID"));
            Tp.C<TextBox>(f, "Path3").Text = @"HKEY_LOCAL_MACHINE\TPNode\NodeID";                             // один уровень
            Save(f);
            Assert.Equal("NODE43", Registry.LocalMachine.OpenSubKey("TPNode").GetValue("NodeID"));
            Tp.C<TextBox>(f, "Path3").Text = @"HKEY_LOCAL_MACHINE\SOFTWARE\VELVERO\Nodes\\NodeID";           // пустой последний раздел: значение узла удаляется
            Save(f);
            Assert.Null(Registry.LocalMachine.OpenSubKey(@"SOFTWARE\VELVERO\Nodes").GetValue("NodeID"));
            // Path itself is saved as typed, double backslash included.
            Assert.Equal(@"HKEY_LOCAL_MACHINE\SOFTWARE\VELVERO\Nodes\\NodeID", Tp.Value("Reg_Node", "Path"));

            Tp.Select(f.dataGridView1, "Dataset");
            // The seeded Dataset route has no RemCall value, so the box shows checked; unchecking
            // it writes 0 explicitly.
            Assert.True(Tp.C<CheckBox>(f, "RemCall5").Checked);
            Tp.C<CheckBox>(f, "RemCall5").Checked = false;
            Tp.C<TextBox>(f, "Secondary5").Text = "7";
            Save(f);
            // The Secondary5 text is stored as a number, here 7.
            Assert.Equal(7, Tp.Value("Dataset", "SecondaryUnitCount"));
            Assert.Equal(0, Tp.Value("Dataset", "RemCall"));

            Tp.Select(f.dataGridView1, "Other");
            Tp.C<TextBox>(f, "Schema999").Text = "S2";
            Save(f);
            Assert.Equal("S2", Tp.Value("Other", "Schema"));
            // A type without its own panel keeps its stored TransferType of 2065 when saved.
            Assert.Equal(2065, Tp.Value("Other", "TransferType"));

            Tp.Select(f.dataGridView1, "WinCrypt");
            // These three choices together give the default, so the seeded Options of 2 is
            // removed.
            Tp.C<CheckBox>(f, "Encrypt2055").Checked = true;
            Tp.C<CheckBox>(f, "Decrypt2055").Checked = true;
            Tp.C<RadioButton>(f, "PC2055").Checked = true;
            Save(f);
            Assert.Null(Tp.Value("WinCrypt", "Options"));          // 5 - по умолчанию
            Assert.Contains("Изменен маршрут", Tp.Log);
            f.Close();
        }

        [Fact]
        public void Reg3_RejectsPathOutsideRegistry_AcceptsCurrentConfig()
        {
            using var a = new ModalCloser(DialogResult.Yes);
            Tp.Seed();
            Form1 f = Tp.Open();
            Tp.Select(f.dataGridView1, "Reg_Node");
            // A path outside the registry brings an error box, and the stored Path stays as
            // seeded.
            Tp.C<TextBox>(f, "Path3").Text = @"C:\not\registry";
            Save(f);
            Assert.Contains("Путь некорректен", a.All);
            Assert.Equal(@"HKEY_LOCAL_MACHINE\SOFTWARE\VELVERO\Nodes\NodeID", Tp.Value("Reg_Node", "Path"));
            // HKEY_CURRENT_CONFIG is accepted as a hive, and an empty node id does not stop the
            // Path from being saved.
            Tp.C<TextBox>(f, "Path3").Text = @"HKEY_CURRENT_CONFIG\Soft\Id";
            Tp.C<TextBox>(f, "NodeIDVal3").Text = "";
            Save(f);
            Assert.Equal(@"HKEY_CURRENT_CONFIG\Soft\Id", Tp.Value("Reg_Node", "Path"));
            f.Close();
        }

        [Fact]
        public void AddFirstRoute_ChangeType_Delete()
        {
            using var a = new ModalCloser(DialogResult.Yes);
            // No routes are seeded, so the first route is added to an empty list.
            Tp.Seed(routes: false);
            Form1 f = Tp.Open();
            Tp.C<Button>(f, "button_AddRoute").PerformClick();
            Form d = Application.OpenForms.Cast<Form>().Last(x => x is SetRoute);
            Tp.C<TextBox>(d, "RouteTypeText").Text = "4";
            Assert.False(Tp.C<Button>(d, "OkButton").Enabled);   // без имени ОК недоступна
            // Only the name is typed here; the type 4 entered above stays.
            Tp.SetRoute("First", null);
            Assert.Equal(4, Tp.Value("First", "TransferType"));
            // The route key's default value gets the description of its type.
            Assert.Equal("Чтение/запись файлов в каталог", Tp.Route("First").GetValue(null));
            Assert.True(Tp.C<Panel>(f, "Route4").Visible);

            Tp.C<Button>(f, "button_AddRoute").PerformClick();
            // Type 7 is refused as reserved, and a name that differs only in case from an existing
            // one is refused as a duplicate; neither creates a key.
            Tp.SetRoute("Reserved", "7");
            Assert.Contains("зарезервированы", a.All);
            Tp.C<Button>(f, "button_AddRoute").PerformClick();
            Tp.SetRoute("FIRST", "0");
            Assert.Contains("уже есть", a.All);
            Assert.Null(Tp.Route("Reserved"));

            // A subkey is planted so the type change can be seen to clear everything under the
            // route.
            Tp.Route("First").CreateSubKey(@"A\B");
            Tp.Select(f.dataGridView1, "First");
            Tp.C<Button>(f, "button_ChangeTypeOfRoute").PerformClick();
            Tp.SetRoute(null, "2053");
            Assert.Equal(2053, Tp.Value("First", "TransferType"));
            Assert.Null(Tp.Route("First").OpenSubKey("A"));
            Assert.True(Tp.C<Panel>(f, "Route2053").Visible);

            Tp.C<Button>(f, "button_AddRoute").PerformClick();
            Tp.SetRoute("Second", "0");
            Tp.C<Button>(f, "button_DeleteRoute").PerformClick();   // удаляется только что добавленный
            Assert.Null(Tp.Route("Second"));
            Assert.Equal("First", (string)Assert.Single(f.dataGridView1.Rows.Cast<DataGridViewRow>()).Cells[0].Value, StringComparer.OrdinalIgnoreCase);
            // The last route gets a nested subkey again, so the delete has to remove a tree that
            // is not empty.
            Tp.Route("First").CreateSubKey(@"A\B");
            Tp.C<Button>(f, "button_DeleteRoute").PerformClick();
            Assert.Null(Tp.Route("First"));
            Assert.Equal(0, f.dataGridView1.Rows.Count);
            Tp.C<Button>(f, "button_ChangeTypeOfRoute").PerformClick();   // пустой список: без исключений и диалогов
            // The copy handler is called directly, since the context menu needs a row; with no
            // rows it opens no dialog.
            typeof(Form1).GetMethod("toolStripMenuItem_CopyRoute_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), x => x is SetRoute);
            Assert.Contains("Маршрут с именем First создан", Tp.Log);
            Assert.Contains("Тип маршрута First изменен", Tp.Log);
            Assert.Contains("успешно удален", Tp.Log);
            f.Close();
        }

        [Fact]
        public void ContextMenu_CopyPasteContents_AndCopyUnderNewName()
        {
            using var a = new ModalCloser(DialogResult.Yes);
            Tp.Seed();
            Form1 f = Tp.Open();
            // contextRoutePC is private and reached by reflection; its items are then clicked as a
            // user would.
            var items = (ContextMenuStrip)typeof(Form1).GetField("contextRoutePC", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
            Tp.Select(f.dataGridView1, "File_In");
            items.Items["toolStripMenuItem_CopyRoute"].PerformClick();
            // Copying under a new name keeps the values and the type, and the list grows from 13
            // rows to 14.
            Tp.SetRoute("File_Copy", null);
            Assert.Equal(@"C:\in\a.dat", Tp.Value("File_Copy", "Path"));
            Assert.Equal(0, Tp.Value("File_Copy", "TransferType"));
            Assert.Equal(14, f.dataGridView1.Rows.Count);

            Tp.Select(f.dataGridView1, "Dir_Arch");
            // Dir_Arch has type 4 and Ext type 16, so the paste is refused with a message.
            items.Items["toolStripMenuItem_CopyContents"].PerformClick();
            Tp.Select(f.dataGridView1, "Ext");
            items.Items["toolStripMenuItem_PasteContents"].PerformClick();
            Assert.Contains("не совпадают", a.All);
            Tp.Select(f.dataGridView1, "File_Copy");
            Tp.C<TextBox>(f, "Path0").Text = @"E:\copied";
            Save(f);
            // Copying after Save takes the saved contents, and pasting onto File_In, also type 0,
            // overwrites its Path.
            items.Items["toolStripMenuItem_CopyContents"].PerformClick();
            Tp.Select(f.dataGridView1, "File_In");
            items.Items["toolStripMenuItem_PasteContents"].PerformClick();
            Assert.Equal(@"E:\copied", Tp.Value("File_In", "Path"));
            Assert.Contains("Создан дубликат маршрута", Tp.Log);
            f.Close();
        }

        [Fact]
        public void TypeSwitches_UpdateNodeSoundsAndSecurityFlags()
        {
            using var a = new ModalCloser(DialogResult.Yes);
            Tp.Seed();
            Form1 f = Tp.Open();
            Tp.Select(f.dataGridView1, "Reg_Node");
            // The node value is changed behind the form; UpdateNode3 reads it again.
            Registry.LocalMachine.OpenSubKey(@"SOFTWARE\VELVERO\Nodes", true).SetValue("NodeID", "FRESH");
            Tp.C<Button>(f, "UpdateNode3").PerformClick();
            Assert.Equal("FRESH", Tp.C<TextBox>(f, "NodeIDVal3").Text);

            Tp.Select(f.dataGridView1, "Notify");
            // panel1 is enabled only while AllowSounds is checked.
            Assert.True(Tp.C<Panel>(f, "panel1").Enabled);
            Tp.C<CheckBox>(f, "AllowSounds").Checked = false;
            Assert.False(Tp.C<Panel>(f, "panel1").Enabled);
            Tp.C<CheckBox>(f, "AllowSounds").Checked = true;
            Tp.C<TextBox>(f, "StopSound").Text = "stop.wav";
            Save(f);
            Assert.Equal("stop.wav", Tp.Value("Notify", "StopSound"));
            // PlaySound stays 1 after the box is turned off and on again.
            Assert.Equal(1, Tp.Value("Notify", "PlaySound"));

            Tp.Select(f.dataGridView1, "MQ_Main");
            // From the seeded 0x80000002 the form shows Auth on and Crypt off but enabled.
            Assert.True(Tp.C<CheckBox>(f, "Auth2").Checked);
            Assert.True(Tp.C<CheckBox>(f, "Crypt2").Enabled);
            Assert.False(Tp.C<CheckBox>(f, "Crypt2").Checked);
            Tp.C<CheckBox>(f, "Crypt2").Checked = true;
            // Zip becomes available once Crypt is on.
            Assert.True(Tp.C<CheckBox>(f, "Zip2").Enabled);
            Save(f);
            // With Crypt added the stored value becomes 0xC0000002; clearing Auth also clears
            // Crypt, leaving 2.
            Assert.Equal(unchecked((int)0xC0000002), Tp.Value("MQ_Main", "MQTransportType"));
            Tp.C<CheckBox>(f, "Auth2").Checked = false;
            Assert.False(Tp.C<CheckBox>(f, "Crypt2").Checked);
            Save(f);
            Assert.Equal(2, Tp.Value("MQ_Main", "MQTransportType"));
            f.Close();
        }

        [Fact]
        public void RouterTab_ShowsAndSavesMQSettings()
        {
            using var a = new ModalCloser(DialogResult.Yes);
            Tp.Seed();
            Form1 f = Tp.Open();
            var tabs = Tp.C<TabControl>(f, "tabControl1");
            // Index 1 is the router tab; DoEvents lets its fields load.
            tabs.SelectedIndex = 1;
            Application.DoEvents();
            // The seeded OptimizedRoute :MQ_Main appears as the route name without its colon.
            Assert.Equal("mq_main", ((string)Tp.C<ComboBox>(f, "ROptimization").SelectedItem).ToLower());
            Assert.Equal("QM1", Tp.C<TextBox>(f, "RMQManager").Text);
            // RCrypt reflects the seeded 0xC0000001.
            Assert.True(Tp.C<CheckBox>(f, "RCrypt").Checked);
            Tp.C<CheckBox>(f, "RAuth").Checked = false;
            // Clearing RAuth disables RCrypt, and the saved type drops to 1.
            Assert.False(Tp.C<CheckBox>(f, "RCrypt").Enabled);
            Tp.C<TextBox>(f, "RShortInterval").Text = "20";
            // An empty queue manager removes the value rather than storing an empty string.
            Tp.C<TextBox>(f, "RMQManager").Text = "";
            Tp.C<ComboBox>(f, "ROptimization").SelectedItem = "dir_arch";
            Tp.C<Button>(f, "SaveRouter").PerformClick();
            RegistryKey r = Tp.Router;
            Assert.Equal(20, r.GetValue("ShortRetryInterval"));
            Assert.Null(r.GetValue("QueueManager"));
            Assert.Equal(1, r.GetValue("MQTransportType"));
            Assert.Equal(":dir_arch", r.GetValue("OptimizedRoute"));
            // Отключено removes OptimizedRoute.
            Tp.C<ComboBox>(f, "ROptimization").SelectedItem = "Отключено";
            Tp.C<Button>(f, "SaveRouter").PerformClick();
            Assert.Null(Tp.Router.GetValue("OptimizedRoute"));
            Assert.Contains("Параметры маршрутизатора изменены", Tp.Log);
            tabs.SelectedIndex = 0;                                 // список строится заново на видимой форме
            Assert.Equal(13, f.dataGridView1.Rows.Count);
            // The rebuilt list shows all 13 routes, with Dataset in the group box and its panel
            // visible.
            Assert.Equal("dataset", Tp.C<GroupBox>(f, "groupBox1").Text);
            Assert.True(Tp.C<Panel>(f, "Route5").Visible);
            f.Close();
        }

        [Fact]
        public void MainframeTab_OverBasic_AddShowSaveChangeDelete()
        {
            using var a = new ModalCloser(DialogResult.Yes);
            // mf creates the mainframe route table folder, which gives the form a third tab.
            Tp.Seed(mf: true);
            Form1 f = Tp.Open();
            var tabs = Tp.C<TabControl>(f, "tabControl1");
            Assert.Equal(3, tabs.TabPages.Count);
            tabs.SelectedIndex = 2;
            Application.DoEvents();
            // Opening the third tab switches the program into mainframe mode.
            Assert.True(Program.UseMF);
            string table = Path.Combine(Tp.Basic, "Remote_RouteTable", "TBROUTER");
            Tp.C<Button>(f, "button_AddMFRoute").PerformClick();
            Tp.SetRoute("DIRA", "4");
            // Each mainframe route is one file in TBROUTER named after the route.
            Assert.True(File.Exists(Path.Combine(table, "DIRA")));
            Tp.Select(f.dataGridView2, "DIRA");
            Assert.True(Tp.C<Panel>(f, "Route4").Visible, a.All);
            Tp.C<TextBox>(f, "Path4").Text = "MF.PATH";
            Tp.C<TextBox>(f, "WaitInterval4").Text = "9";
            Tp.C<Button>(f, "button_SaveMFRouteSettings").PerformClick();
            Assert.Contains("Изменен маршрут с именем DIRA", Tp.Log);
            // A new RemoteManager reads the file apart from the form's copy; string fields come
            // back padded with NUL characters, hence TrimEnd.
            Program.RemM = new RemoteManager();
            Assert.True(Program.RemM.SetConnection(""));
            var route = (PCDirTP)Program.RemM.GetMFRoute("DIRA");
            Assert.Equal("MF.PATH", route.Path.TrimEnd('\0'));
            Assert.Equal(9, route.WaitInterval);
            Tp.C<Button>(f, "button_AddMFRoute").PerformClick();
            Tp.SetRoute("MQB", "2");
            // Both added routes are listed from the table folder.
            Assert.Equal(new[] { "DIRA", "MQB" }, Program.RemM.ExtractMFRoutes());
            // Leaving the tab and coming back reloads the mainframe list.
            tabs.SelectedIndex = 0;
            tabs.SelectedIndex = 2;
            Assert.Equal(2, f.dataGridView2.Rows.Count);
            Tp.Select(f.dataGridView2, "MQB");
            Assert.True(Tp.C<Panel>(f, "Route2").Visible);
            Tp.Select(f.dataGridView2, "DIRA");

            Tp.C<Button>(f, "button_ChangeTypeOfMFRoute").PerformClick();
            Tp.SetRoute(null, "2058");
            // After the change to 2058 the file reads back as PCAuthTP.
            Assert.IsType<PCAuthTP>(Program.RemM.GetMFRoute("DIRA"));
            // After DIRA is deleted the selection moves to MQB without a read error for the
            // removed file.
            Tp.C<Button>(f, "button_DeleteMFRoute").PerformClick();
            Assert.False(File.Exists(Path.Combine(table, "DIRA")));
            Assert.DoesNotContain("Ошибка чтения маршрута", a.All);
            Assert.Equal("MQB", Tp.C<GroupBox>(f, "groupBox1").Text);
            Assert.True(Tp.C<Panel>(f, "Route2").Visible);
            Tp.C<Button>(f, "button_AddMFRoute").PerformClick();
            Tp.SetRoute("REG3", "3");
            Tp.Select(f.dataGridView2, "REG3");
            Tp.C<TextBox>(f, "Path3").Text = "MF.REG";
            Tp.C<Button>(f, "button_SaveMFRouteSettings").PerformClick();
            Assert.Contains("Изменен маршрут с именем REG3", Tp.Log);
            // A type 3 route reads back as PCUndefTP with its Path saved.
            Assert.Equal("MF.REG", ((PCUndefTP)Program.RemM.GetMFRoute("REG3")).Path.TrimEnd('\0'));
            // 2064: имена схемы, подсистемы и плана - в EBCDIC на ЦВК и обратно
            Program.RemM.SendToMF(new MFKeyDBP("KDB", "", 1, "keydb.dll", "SCH", "DB2P", "PLAN1"), "KDB", true);
            // One raw byte of the written file, at offset 8 + TPConstants.LARGE, is compared with
            // 0xE2; reading the route back then gives the three names again.
            Assert.Equal(0xE2, File.ReadAllBytes(Path.Combine(table, "KDB"))[8 + TPConstants.LARGE]);
            var kdb = (MFKeyDBP)Program.RemM.GetMFRoute("KDB");
            Assert.Equal(new[] { "SCH", "DB2P", "PLAN1" }, new[] { kdb.SchemaName, kdb.SubsysName, kdb.PlanName }.Select(x => x.TrimEnd('\0')));
            f.Close();

            // Seeding without mf deletes the basic folder, so a new form shows only two tabs.
            Tp.Seed();
            f = Tp.Open();
            Assert.Equal(2, Tp.C<TabControl>(f, "tabControl1").TabPages.Count);
            f.Close();
        }

        [Fact]
        public void OpenInRegedit_WritesLastKey()
        {
            using var a = new ModalCloser(DialogResult.Yes);
            Tp.Seed();
            Form1 f = Tp.Open();
            Tp.Select(f.dataGridView1, "Ext");
            // regButton stores the selected route's key as LastKey under HKCU; the route part is
            // lower-cased there, hence the compare that ignores case.
            Tp.C<Button>(f, "regButton").PerformClick();
            string last = (string)Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Applets\Regedit").GetValue("LastKey");
            Assert.Equal(@"HKEY_LOCAL_MACHINE\SOFTWARE\VELVERO\Router\ext", last, StringComparer.OrdinalIgnoreCase);
            f.Close();
        }

        [Fact]
        public void ViewMode_HidesEditing_AndRightClickShowsNoMenu()
        {
            using var a = new ModalCloser(DialogResult.Yes);
            Tp.Seed();
            // A RegistryManager made with false goes with the view-mode form.
            Program.rM = new RegistryManager(false);
            Form1 f = Tp.Open(edit: false);
            Assert.Contains("Режим просмотра", f.Text);
            Assert.False(Tp.C<Button>(f, "button_AddRoute").Visible);
            Tp.Select(f.dataGridView1, "File_In");
            Assert.False(Tp.C<TextBox>(f, "Path0").Enabled);
            // The private right-click handler is invoked directly on a row in view mode and must
            // not throw.
            Assert.Null(Record.Exception(() => typeof(Form1).GetMethod("dataGridView1_CellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(f, new object[] { f.dataGridView1, new DataGridViewCellMouseEventArgs(0, 0, 1, 1, new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0)) })));
            f.Close();
        }
    }
}
