/*
 * Opens registry keys under HKEY_LOCAL_MACHINE and subkeys of keys already open. GetKeyWithCheck
 * turns an absent key into an error box plus an exception, while OpenSubKey and IsKeyExist turn
 * failures into null or false.
 */
using System;
using Microsoft.Win32;
using ZenroTo.Core.Event;

namespace ZenroTo.Core.RegistryHelper {
	public static class RegGetter {
		public static RegistryKey GetKeyWithCheck(string key, bool writable = false) {
			RegistryKey rk_base = OpenLocalMachineKey(key, writable);
			if (rk_base == null) {
				Logging.Instance.WriteErrorWithBox(string.Format(Properties.Resources.E_REG_KEY_NOT_FOUND,key));
				// Thrown after the box so callers stop. It carries no inner exception, so
				// GetOrOpenEx rethrows it as is.
				throw new NullReferenceException();
			}
			return rk_base;
		}
		  
		public static bool IsKeyExist(RegistryKey baseKey, string name, bool writable = false) {
			if (baseKey == null)
				throw new ArgumentNullException(name);

			var key = OpenSubKey(baseKey, name, writable);
			return key != null;
		}

		public static RegistryKey OpenSubKey(RegistryKey key, string name, bool writable) {
			if (key == null)
				throw new ArgumentNullException(name);
			try {
				// Errors such as denied access become null, so IsKeyExist reports them as a
				// missing key.
				return key.OpenSubKey(name, writable);
			} catch (Exception) {
				return null;
			}
		}

		private static RegistryKey OpenLocalMachineKey(string name, bool writable) {
			try {
				return Registry.LocalMachine.OpenSubKey(name, writable);
			} catch (Exception ex) {
				// Rethrows the wrapped exception when there is one, and the original otherwise.
				if (ex.InnerException == null) throw;
				throw ex.InnerException;
			}
		}

		/// <summary>
		/// The error flag makes any call a compile error.
		/// </summary>
		[Obsolete("Not used anymore, use GetValueEx", true)]
		public static object GetRegValue(RegistryKey key, string name) {
			if (key == null)
				return null;
			var value = key.GetValue(name);
			if (value == null)
				Logging.Instance.WriteErrorWithBox(string.Format(Properties.Resources.E_REG_VALUE_NOT_FOUND, name, key));
			return value;
		}
	}
}
