using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using ZenroTo.Common.ControlSnapIn.BaseClasses;
using ZenroTo.Common.ControlSnapIn.Service;

namespace ZenroTo.Common.ControlSnapIn.PKS
{
    /// <summary>
    /// Разделы реестра оснастки ПК "Связь"
    /// </summary>
    public static class Config
    {
        private const string BaseBTCKeyName = @"SOFTWARE\VELVERO";

        /// <summary>
        /// Имена обработчиков службы (REG_MULTI_SZ в разделе параметров)
        /// </summary>
        private const string HandlersValueName = "Handlers";

        /// <summary>
        /// HKLM\SOFTWARE\VELVERO: его подразделы ITS_* отмечают установленные службы
        /// </summary>
        public static RegistryKey GetBaseBTCKey()
        {
            // Opened read-only. The result is null if the key is absent.
            return Registry.LocalMachine.OpenSubKey(BaseBTCKeyName);
        }

        /// <summary>
        /// Раздел параметров оснастки (раздел её службы), открытый для записи; null, если службы нет
        /// </summary>
        public static RegistryKey GetOptionsKey()
        {
            // Opens a new writable handle on each call. The result is null when the service key is
            // absent.
            return Registry.LocalMachine.OpenSubKey(string.Format(@"{0}\{1}", BaseBTCKeyName, TypeOfService.ITS_PKS), true);
        }

        /// <summary>
        /// Обработчики службы
        /// </summary>
        public static IEnumerable<Handler> GetHandlers()
        {
            // A missing key, or a value that is not REG_MULTI_SZ, gives an empty list.
            string[] names = GetOptionsKey()?.GetValue(HandlersValueName) as string[] ?? new string[0];
            // ToList builds each Handler, and so calls the service, only once instead of on every
            // enumeration.
            return names.Select(name => new Handler(name)).ToList();
        }
    }
}
