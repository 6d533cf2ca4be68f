/*
 * Validates a service type before use: it must be one of four ITS values and have a subkey of the
 * same name under the given registry key.
 */
using System;
using Microsoft.Win32;

using ZenroTo.Core.Event;
using ZenroTo.Core.RegistryHelper;
using ZenroTo.Common.ControlSnapIn.Properties;

namespace ZenroTo.Common.ControlSnapIn.Service
{
    public static class ToSManager
    {
        public static bool Check(RegistryKey baseBTCKey, TypeOfService serviceType)
        {
            try
            {
                if (serviceType != TypeOfService.ITS_PKS && 
                    serviceType != TypeOfService.ITS_CN &&
                    serviceType != TypeOfService.ITS_ARM &&
                    serviceType != TypeOfService.ITS_GATE)
                {
                    throw new Exception(Resources.E_TOS_Invalid);
                }
                if (!RegGetter.IsKeyExist(baseBTCKey, serviceType.ToString(), false))
                {
                    throw new Exception(Resources.E_TOS_NotFound);
                }
            }
            catch (Exception ex)
            {
                // Either failure is reported through Logging together with the key path, the base
                // key followed by a backslash and the service name, and becomes a false result
                // rather than an exception.
                Logging.Instance.WriteErrorWithBox(ex.Message, string.Format(@"{0}\{1}", baseBTCKey, serviceType));
                return false;
            }
            return true;
        } 
    }
}
