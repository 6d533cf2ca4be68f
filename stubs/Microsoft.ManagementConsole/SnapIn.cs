// Заглушка Microsoft.ManagementConsole (MMC 3.0): атрибуты оснастки, SnapIn, NamespaceSnapInBase,
// SnapInImageList и SnapInInstaller — только то, чего касается оснастка.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Drawing;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace Microsoft.ManagementConsole
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SnapInSettingsAttribute : Attribute
    {
        public SnapInSettingsAttribute(string guid) { Guid = new Guid(guid); }
        public Guid Guid { get; private set; }
        public string DisplayName { get; set; }
        public string Vendor { get; set; }
        public string Description { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SnapInAboutAttribute : Attribute
    {
        /// <summary>
        /// This stub drops the resourceModule argument, so the Id properties below point to
        /// nothing. In MMC 3.0 those ids select resources (version text, icon, folder bitmaps) in
        /// that module.
        /// </summary>
        public SnapInAboutAttribute(string resourceModule) { }
        public bool ApplicationBaseRelative { get; set; }
        public int VersionId { get; set; }
        public int IconId { get; set; }
        public int SmallFolderBitmapId { get; set; }
        public int SmallFolderSelectedBitmapId { get; set; }
    }

    /// <summary>Список изображений оснастки (индексы — ImageIndex узлов)</summary>
    public sealed class SnapInImageList
    {
        private readonly List<Icon> _icons = new List<Icon>();
        public int Count { get { return _icons.Count; } }
        public Icon this[int index] { get { return _icons[index]; } }
        public void Add(Icon icon) { _icons.Add(icon); }
        public void RemoveAt(int index) { _icons.RemoveAt(index); }
    }

    public abstract class NamespaceSnapInBase
    {
        private readonly SnapInImageList _small = new SnapInImageList();
        private readonly SnapInImageList _large = new SnapInImageList();
        public SnapInImageList SmallImages { get { return _small; } }
        public SnapInImageList LargeImages { get { return _large; } }
    }

    public abstract class SnapIn : NamespaceSnapInBase
    {
        public ScopeNode RootNode { get; set; }

        protected virtual void OnInitialize() { }

        protected virtual void OnShutdown(AsyncStatus status) { }

        // Вызовы хоста (mmc)
        internal void Initialize() { OnInitialize(); }

        internal void Shutdown() { OnShutdown(new AsyncStatus()); }
    }

    /// <summary>
    /// Установщик оснастки (InstallUtil): регистрирует каждый класс SnapIn своей сборки
    /// в HKLM\SOFTWARE\Microsoft\MMC\SnapIns\FX:{guid} по его SnapInSettingsAttribute
    /// </summary>
    public class SnapInInstaller : Installer
    {
        private const string SnapInsKey = @"SOFTWARE\Microsoft\MMC\SnapIns";

        private IEnumerable<Type> SnapIns()
        {
            return GetType().Assembly.GetTypes().Where(t => typeof(SnapIn).IsAssignableFrom(t) && t.IsDefined(typeof(SnapInSettingsAttribute), false));
        }

        private static SnapInSettingsAttribute Settings(Type type)
        {
            return (SnapInSettingsAttribute)type.GetCustomAttributes(typeof(SnapInSettingsAttribute), false)[0];
        }

        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            foreach (Type type in SnapIns())
            {
                SnapInSettingsAttribute settings = Settings(type);
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(SnapInsKey + @"\FX:{" + settings.Guid + "}"))
                {
                    key.SetValue("NameString", settings.DisplayName ?? type.Name);
                    key.SetValue("Provider", settings.Vendor ?? string.Empty);
                    key.SetValue("Description", settings.Description ?? string.Empty);
                    key.SetValue("Type", type.AssemblyQualifiedName);
                    key.SetValue("ApplicationBase", Path.GetDirectoryName(type.Assembly.Location));
                    key.SetValue("ModuleName", Path.GetFileName(type.Assembly.Location));
                    key.Flush();
                }
            }
        }

        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
            foreach (Type type in SnapIns())
            {
                Registry.LocalMachine.DeleteSubKeyTree(SnapInsKey + @"\FX:{" + Settings(type).Guid + "}", false);
            }
        }
    }
}
