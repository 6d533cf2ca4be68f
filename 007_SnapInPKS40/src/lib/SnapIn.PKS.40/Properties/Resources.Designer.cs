// Строки оснастки ПК "Связь" (Resources.resx)
namespace ZenroTo.Common.ControlSnapIn.PKS.Properties
{
    using System.Globalization;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static CultureInfo Culture { get; set; }

        internal static ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new ResourceManager("ZenroTo.Common.ControlSnapIn.PKS.Properties.Resources", typeof(Resources).Assembly)); }
        }

        internal static string LogSnapInName => ResourceManager.GetString("LogSnapInName", Culture);
        internal static string PKSFullName => ResourceManager.GetString("PKSFullName", Culture);
        internal static string PKSDisplayName => ResourceManager.GetString("PKSDisplayName", Culture);
        internal static string WorkerNodeName => ResourceManager.GetString("WorkerNodeName", Culture);
        internal static string ModuleNodeMame => ResourceManager.GetString("ModuleNodeMame", Culture);
    }
}
