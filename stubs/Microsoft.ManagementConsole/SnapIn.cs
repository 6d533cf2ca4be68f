// Заглушка Microsoft.ManagementConsole (MMC 3.0): атрибуты оснастки, SnapIn, NamespaceSnapInBase,
// SnapInImageList и SnapInInstaller — только то, чего касается оснастка.
using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Drawing;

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
        public SnapInAboutAttribute(string resourceModule) { ResourceModule = resourceModule; }
        public string ResourceModule { get; private set; }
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

    /// <summary>Установщик оснастки: регистрирует её для MMC (InstallUtil)</summary>
    public class SnapInInstaller : Installer
    {
    }
}
