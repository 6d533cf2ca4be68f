// Параметры оснастки ПК "Связь" (Settings.settings); ConfigManager обновляет их из SnapIn.PKS.40.dll.config
namespace ZenroTo.Common.ControlSnapIn.PKS.Properties
{
    using System.Configuration;

    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        /// <summary>
        /// Модули ПК "Связь" через ";"
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("Ядро ПК \"Связь\"")]
        public string Modules
        {
            get { return (string)this["Modules"]; }
            set { this["Modules"] = value; }
        }
    }
}
