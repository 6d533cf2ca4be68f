/*
 * Prepares the shared ground for the snap-in tests. The first access to SnapIn fills HKLM from the
 * seed's values.xml files, sets the saved module list to a placeholder, then builds and
 * initializes one SnapInPKS for the whole process. Start first copies the seed service store into
 * a new temp folder and points CSMMCCN_DIR at it, and only then touches the snap-in. Tests call
 * Start from their constructors, so each test gets a new store while the registry and the snap-in
 * are shared.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Win32;
using ZenroTo.Common.ControlSnapIn.PKS;
using PksSettings = ZenroTo.Common.ControlSnapIn.PKS.Properties.Settings;

namespace ClientApps.Tests.SnapIn
{
    /// <summary>
    /// Реестр и хранилище CSMMCCN из 007_SnapInPKS40/seed; одна оснастка на процесс (IconLoader статичен)
    /// </summary>
    internal static class PksSetup
    {
        /// <summary>
        /// Walks up from the test binaries until a folder holds ClientApps.slnx, so the solution
        /// file must sit somewhere above the build output.
        /// </summary>
        public static readonly string Root = FindRoot(AppContext.BaseDirectory);
        private static readonly string Seed = Path.Combine(Root, "007_SnapInPKS40", "seed");
        private static readonly Lazy<SnapInPKS> snapIn = new Lazy<SnapInPKS>(Create);

        public static int RegisteredPid { get; private set; }

        public static SnapInPKS SnapIn
        {
            get { return snapIn.Value; }
        }

        /// <summary>
        /// Оснастка создана (реестр заполнен), хранилище службы — свежее: все обработчики остановлены
        /// </summary>
        public static void Start()
        {
            NewService();
            snapIn.Value.ToString();
        }

        public static RegistryKey OptionsKey
        {
            get { return Registry.LocalMachine.OpenSubKey(@"SOFTWARE\VELVERO\ITS_PKS", true); }
        }

        private static string FindRoot(string dir)
        {
            // TrimEnd drops the trailing slash that BaseDirectory carries; without it
            // GetDirectoryName would return the same folder again.
            return File.Exists(Path.Combine(dir, "ClientApps.slnx")) ? dir : FindRoot(Path.GetDirectoryName(dir.TrimEnd('/')));
        }

        private static SnapInPKS Create()
        {
            string machine = Path.Combine(Seed, "registry", "LocalMachine");
            foreach (string file in Directory.GetFiles(machine, "values.xml", SearchOption.AllDirectories))
            {
                // The key path is the values.xml folder taken relative to LocalMachine, with
                // slashes turned into backslashes, e.g. LocalMachine/SOFTWARE/X/values.xml creates
                // SOFTWARE\X.
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Path.GetDirectoryName(file).Substring(machine.Length + 1).Replace('/', '\\')))
                {
                    foreach (XElement value in XDocument.Load(file).Root.Elements("value"))
                    {
                        string type = (string)value.Attribute("type");
                        // A type of int becomes a DWORD and string-array becomes a multi-string of
                        // the string children; any other type, or none, becomes a plain string.
                        key.SetValue((string)value.Attribute("name"), type == "int" ? int.Parse(value.Value)
                            : type == "string-array" ? (object)value.Elements("string").Select(s => s.Value).ToArray() : value.Value);
                    }
                }
            }
            PksSettings.Default.Modules = "-";
            PksSettings.Default.Save();
            var created = new SnapInPKS();
            // Read between the constructor and Initialize, so it captures the id the snap-in
            // registered while it was being constructed.
            RegisteredPid = (int)OptionsKey.GetValue("LaunchedPid", 0);
            created.Initialize();
            return created;
        }

        private static void NewService()
        {
            string dir = Path.Combine(Path.GetTempPath(), "csmmccn-snapin-" + Guid.NewGuid().ToString("N"));
            foreach (string file in Directory.GetFiles(Path.Combine(Seed, "csmmccn"), "*", SearchOption.AllDirectories))
            {
                string target = dir + file.Substring(Seed.Length + "csmmccn".Length + 1);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            Environment.SetEnvironmentVariable("CSMMCCN_DIR", dir);
        }
    }
}
