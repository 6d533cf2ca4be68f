/*
 * Sets up and drives the TransportParam program for the tests. The first use of Tp makes a temp
 * folder and points MSGMGR_DIR and BASIC_DIR at its msg and basic subfolders. Seed rebuilds the
 * Router, Crypt_Doc and Nodes keys, clears the basic folder and the log, can build the mainframe
 * route table, and resets the program's static fields. The other helpers open the main form, find
 * controls by name, select a route row and fill in the SetRoute dialog. Each of them pumps the
 * message loop so that the form's handlers run before the test reads results.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using TransportParam_2_0;
using Xunit;

namespace ClientApps.Tests.TransportParam
{
    // Подготовка для TransportParam: реестр с маршрутами, папки заглушек MsgMgr и Basic, форма
    static class Tp
    {
        /// <summary>
        /// Set on first use of the class, so both environment variables exist before Seed reaches
        /// any of the program's code.
        /// </summary>
        public static readonly string Dir = MakeDirs();
        public static string Basic => Path.Combine(Dir, "basic");

        static string MakeDirs()
        {
            string d = Path.Combine(Path.GetTempPath(), "tp008-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            Environment.SetEnvironmentVariable("MSGMGR_DIR", Path.Combine(d, "msg"));
            Environment.SetEnvironmentVariable("BASIC_DIR", Path.Combine(d, "basic"));
            return d;
        }

        public static string Log
        {
            // Gives empty text when no log was written, so Contains checks fail rather than throw.
            get { string p = Path.Combine(Dir, "msg", "msgmgr.log"); return File.Exists(p) ? File.ReadAllText(p) : ""; }
        }

        public static RegistryKey Router => Registry.LocalMachine.OpenSubKey(@"SOFTWARE\VELVERO\Router", true);
        /// <summary>
        /// OpenSubKey gives null for a missing route, which the tests use to check deletes.
        /// </summary>
        public static RegistryKey Route(string name) => Router.OpenSubKey(name, true);

        // Маршруты всех типов; mf - папка соединения с ЦВК (список RRTPROC - та же папка, что таблица TBROUTER)
        public static void Seed(bool routes = true, bool mf = false)
        {
            // Passing false to the delete lets Seed run on a clean machine as well as after
            // earlier tests.
            foreach (string k in new[] { "Router", "Crypt_Doc", "Nodes" })
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\VELVERO\" + k, false);
            RegistryKey r = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\VELVERO\Router");
            r.SetValue("QueueManager", "QM1");
            r.SetValue("OptimizedRoute", ":MQ_Main");
            // unchecked lets a value with the top bit set be stored as a negative int DWORD.
            r.SetValue("MQTransportType", unchecked((int)0xC0000001));
            if (routes)
            {
                // File_In gets an undeclared value and a nested subkey, so the form's tooltip for
                // undeclared values has something to list.
                Add(r, "File_In", 0, "Path", @"C:\in\a.dat", "RemCall", 0, "Extra", "x").CreateSubKey(@"Sub\Deep").SetValue("v", 1);
                Add(r, "Pcomm", 1, "Path", "SYS1.OUT", "recfm", "FB", "lrecl", 80, "Blksize", 800);
                Add(r, "MQ_Main", 2, "QueueManager", "QM2", "PutQueue", "PUT.Q", "MQTransportType", unchecked((int)0x80000002), "WaitInterval", 30);
                // Path names a registry value, created just below, whose text the form shows as
                // the node id.
                Add(r, "Reg_Node", 3, "Path", @"HKEY_LOCAL_MACHINE\SOFTWARE\VELVERO\Nodes\NodeID");
                Registry.LocalMachine.CreateSubKey(@"SOFTWARE\VELVERO\Nodes").SetValue("NodeID", "NODE42");
                Add(r, "Dir_Arch", 4, "Path", @"C:\arch", "WaitInterval", 5);
                Add(r, "Dataset", 5, "DatasetName", "A.B.C", "Lrecl", 80);
                Add(r, "Ext", 16, "DllName", "my.dll", "Path", "p16");
                Add(r, "Notify", 2053, "DllName", "KC_AdmNotify.dll", "PlaySound", 1, "StartSound", "start.wav");
                // A value that starts with a colon refers to another route by name.
                Add(r, "DocSign", 2054, "DllName", "DocSignc.dll", "Options", 5, "ArchiveIn", ":Dir_Arch", "Path", ":File_In");
                Registry.LocalMachine.CreateSubKey(@"SOFTWARE\VELVERO\Crypt_Doc").SetValue("PK_source", 8);
                Add(r, "WinCrypt", 2055, "DllName", "WinCrypt.dll", "Options", 2);
                Add(r, "RegAuth", 2058, "DllName", "RegAuth.dll");
                Add(r, "KeyDB", 2064, "DllName", "keydb.dll", "SchemaName", "SCH");
                // Type 2065 has no panel of its own; the form shows it on the Route999 panel.
                Add(r, "Other", 2065, "DllName", "other.dll", "Schema", "S1");
            }
            if (Directory.Exists(Basic))
                Directory.Delete(Basic, true);
            File.Delete(Path.Combine(Dir, "msg", "msgmgr.log"));
            if (mf)
            {
                Directory.CreateDirectory(Path.Combine(Basic, "Remote_RouteTable", "TBROUTER"));
                // The relative link target resolves inside Remote_RouteTable; waiting for ln makes
                // sure the link exists before a form opens.
                Process.Start("ln", "-s TBROUTER " + Path.Combine(Basic, "Remote_RouteTable", "RRTPROC")).WaitForExit();
            }
            // Clears static state left by the previous test. RegistryManager(true) matches Open's
            // default edit mode; the view-mode test swaps it for false.
            Program.UseMF = false;
            Program.buffer = null;
            Program.RemM = new RemoteManager();
            Program.rM = new RegistryManager(true);
        }

        static RegistryKey Add(RegistryKey r, string name, int type, params object[] values)
        {
            RegistryKey k = r.CreateSubKey(name);
            k.SetValue("TransferType", type);
            // Values alternate between name and value, so an odd count would throw on the missing
            // value.
            for (int i = 0; i < values.Length; i += 2)
                k.SetValue((string)values[i], values[i + 1]);
            return k;
        }

        public static Form1 Open(bool edit = true)
        {
            Form1 f = new Form1(edit);
            f.Show();
            // DoEvents lets the form run its load handlers before the test reads controls.
            Application.DoEvents();
            return f;
        }

        /// <summary>
        /// Searches nested containers and takes the first match; a missing name throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static T C<T>(Form f, string name) where T : Control => (T)(object)f.Controls.Find(name, true)[0];

        // Выбор маршрута в списке, как щелчком мыши
        public static void Select(DataGridView g, string name)
        {
            // Compares names without case, since the grid may show route names lower-cased.
            DataGridViewRow row = g.Rows.Cast<DataGridViewRow>().First(x => string.Equals((string)x.Cells[0].Value, name, StringComparison.OrdinalIgnoreCase));
            // Setting CurrentCell moves the selection and raises the grid's events much as a click
            // does.
            g.CurrentCell = row.Cells[0];
            row.Selected = true;
            Application.DoEvents();
        }

        // Открытый диалог SetRoute: имя, тип и ОК
        public static void SetRoute(string name, string type)
        {
            // Uses the most recently opened SetRoute dialog; a null name or type leaves that field
            // as the dialog filled it.
            Form d = Application.OpenForms.Cast<Form>().Last(x => x is SetRoute);
            if (name != null) C<TextBox>(d, "RouteNameText").Text = name;
            if (type != null) C<TextBox>(d, "RouteTypeText").Text = type;
            C<Button>(d, "OkButton").PerformClick();
            Application.DoEvents();
        }

        public static object Value(string route, string name) => Route(route).GetValue(name);
    }
}
