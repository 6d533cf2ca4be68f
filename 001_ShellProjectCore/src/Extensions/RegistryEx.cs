/*
 * Extension methods for reading the registry that report problems through Logging error boxes.
 * GetOrOpenEx opens a key under HKEY_LOCAL_MACHINE only when the caller holds none yet. The
 * GetValueEx overloads read a value and show an error box when it is missing or has the wrong
 * type.
 */
using Microsoft.Win32;
using System;
using ZenroTo.Core.Event;

namespace ZenroTo.Core.Extensions {
	public static class RegistryEx {
		public static RegistryKey GetOrOpenEx(this RegistryKey registryKey, string strRegistryKey, bool writable = false) {
			// A key that is already open is returned unchanged and the path is ignored; only a
			// null key leads to opening.
			if (registryKey != null) return registryKey;
			try {
				registryKey = Core.RegistryHelper.RegGetter.GetKeyWithCheck(strRegistryKey, writable);
			} catch (Exception ex) {
				if (ex.InnerException == null) throw;
				throw ex.InnerException;
			}
			return registryKey;
		}

		public static bool IsKeyExistEx(this RegistryKey baseKey, string name, bool writable = false) {
			if (baseKey == null)
				throw new ArgumentNullException(name);

			var key = Core.RegistryHelper.RegGetter.OpenSubKey(baseKey, name, writable);
			return key != null;
		}

		public static object GetValueEx(this RegistryKey key, string name) {
			// A null key returns null without any box.
			if (key == null)
				return null;
			var value = key.GetValue(name);
			if (value == null)
				Logging.Instance.WriteErrorWithBox(string.Format(Core.Properties.Resources.E_REG_VALUE_NOT_FOUND, name, key));
			return value;
		}

		public static T GetValueEx<T>(this RegistryKey key, string name, object defaultvalue) {
			if (key == null)
				return default(T);

			var value = key.GetValue(name, defaultvalue);

			if (value == null)
				Logging.Instance.WriteErrorWithBox(
					string.Format(Core.Properties.Resources.E_REG_VALUE_NOT_FOUND, name, key));

			// Both boxes show when the value is missing and defaultvalue is null. For example, T
			// int with a stored DWORD 5 gives 5, while a stored string "5" shows the format box
			// and gives 0.
			if (value is T)
				return (T) value;

			Logging.Instance.WriteErrorWithBox(string.Format(Core.Properties.Resources.E_REG_VALUE_INVALID_FORMAT, name,
				key, typeof (T).ToString()
				));
			return default(T);
		}
	}
}
