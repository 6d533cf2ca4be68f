using System.Configuration.Install;
using System.ComponentModel;

namespace ZenroTo.Common.ControlSnapIn.PKS
{
    /// <summary>
    /// Обеспечивает невнешнее исопльзование InstallUtil.exe
    /// ORIGINAL
    ///                     installutil SnapIn.PKS.dll
    ///
    /// WORKAROUND
    ///              installutil /AssemblyName=SnapIn.PKS.40 /AssemblyPath="{0}\MCC\SnapIn.PKS.dll" /AssemblyConfigFile="{0}\MCC\BinSnapIn.config"
    /// </summary>
    [RunInstaller(true)]
    public class InstallUtilSupport : Microsoft.ManagementConsole.SnapInInstaller
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public InstallUtilSupport()
            : base()
        { }
    }
}
