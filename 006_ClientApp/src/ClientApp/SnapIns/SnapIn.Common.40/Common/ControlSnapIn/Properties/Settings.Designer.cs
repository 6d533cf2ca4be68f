// Параметры оснасток (Settings.settings): ожидания команд, схема значков, списки для конвертеров свойств
// Списки конвертеров — значения через ";" (см. SplitToArray)
namespace ZenroTo.Common.ControlSnapIn.Properties
{
    using System.Configuration;

    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        [ApplicationScopedSetting, DefaultSettingValue("10000")]
        public int CommndTimeout => (int)this["CommndTimeout"];

        [ApplicationScopedSetting, DefaultSettingValue("500")]
        public int UiWaitingRunInterval => (int)this["UiWaitingRunInterval"];

        [ApplicationScopedSetting, DefaultSettingValue("500")]
        public int UiWaitingStopInterval => (int)this["UiWaitingStopInterval"];

        [ApplicationScopedSetting, DefaultSettingValue("500")]
        public int UiWaitingSuspendInterval => (int)this["UiWaitingSuspendInterval"];

        [ApplicationScopedSetting, DefaultSettingValue("500")]
        public int UiWaitingResumeInterval => (int)this["UiWaitingResumeInterval"];

        [ApplicationScopedSetting, DefaultSettingValue("fdt_et.dll;fdt_ik.dll;fdt_tm.dll;fdt_mem.dll")]
        public string ConverterKeyUnit_toReg => (string)this["ConverterKeyUnit_toReg"];

        [ApplicationScopedSetting, DefaultSettingValue("eToken;iKey;Touch Memory;Ключи в памяти")]
        public string ConverterKeyUnit_toGrid => (string)this["ConverterKeyUnit_toGrid"];

        [ApplicationScopedSetting, DefaultSettingValue("Сервер;Клиент")]
        public string ConverterMQMTypeNames => (string)this["ConverterMQMTypeNames"];

        [ApplicationScopedSetting, DefaultSettingValue("TCP;LU62;NETBIOS;SPX")]
        public string ConverterProtocolOfChannelNames => (string)this["ConverterProtocolOfChannelNames"];

        [ApplicationScopedSetting, DefaultSettingValue("CLNTCONN;SVRCONN")]
        public string ConverterTypeOfChannelNames => (string)this["ConverterTypeOfChannelNames"];

        [ApplicationScopedSetting, DefaultSettingValue("1414;1415;1416")]
        public string ConverterTypePortNames => (string)this["ConverterTypePortNames"];

        [ApplicationScopedSetting, DefaultSettingValue("fdt_et.dll;fdt_ik.dll;fdt_tm.dll;fdt_mem.dll")]
        public string ConverterTokenDllNames => (string)this["ConverterTokenDllNames"];

        [ApplicationScopedSetting, DefaultSettingValue("eToken;iKey;Touch Memory;Ключи в памяти")]
        public string ConverterTokenTypeNames => (string)this["ConverterTokenTypeNames"];

        [ApplicationScopedSetting, DefaultSettingValue("Не открывать;Открывать")]
        public string ConverterOpenNewDayNames => (string)this["ConverterOpenNewDayNames"];

        [ApplicationScopedSetting, DefaultSettingValue("Не запрашивать;Запрашивать")]
        public string ConverterQueryBaseOfKeysNames => (string)this["ConverterQueryBaseOfKeysNames"];

        [ApplicationScopedSetting, DefaultSettingValue("Вручную;Автоматически")]
        public string ConverterServiceRun => (string)this["ConverterServiceRun"];

        [ApplicationScopedSetting, DefaultSettingValue("Ручной;Автоматический")]
        public string ConverterAutoRun => (string)this["ConverterAutoRun"];

        [ApplicationScopedSetting, DefaultSettingValue("Нет;Да")]
        public string ConverterYesNo => (string)this["ConverterYesNo"];

        [ApplicationScopedSetting, DefaultSettingValue("XML;БД")]
        public string ConverterTypeStatistic => (string)this["ConverterTypeStatistic"];

        [ApplicationScopedSetting, DefaultSettingValue("COM-порт;IP-сеть")]
        public string ConverterUseIp => (string)this["ConverterUseIp"];

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool UiHighContrastScheme
        {
            get { return (bool)this["UiHighContrastScheme"]; }
            set { this["UiHighContrastScheme"] = value; }
        }
    }
}
