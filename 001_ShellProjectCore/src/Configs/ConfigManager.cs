/*
 * Copies user-scoped settings from the .config file beside the given assembly into an
 * ApplicationSettingsBase, then saves and reloads them. Only writable properties declared in that
 * assembly's module are looked up. Each entry found has its XML text converted to the property
 * type and stored. An absent userSettings group changes nothing, while a missing section or any
 * other failure reloads the stored values and logs the error. Once the argument check passes, the
 * settings are saved and reloaded on every path.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using ZenroTo.Core.Event;

namespace ZenroTo.Core.Configs {
	public static class ConfigManager {
		public static void UpdateConfigFromFolder(ApplicationSettingsBase settings, string sectionName, Assembly assembly) {
			if (settings == null ||
				String.IsNullOrEmpty(sectionName) ||
				assembly == null)
				throw new ArgumentNullException("Invalid Argument in ConfigManager.UpdateConfigFromFolder(...)");

			string assemblyPath = assembly.Location;

			PropertyInfo[] properties = settings.GetType().GetProperties();
			List<string> propertyNames = new List<string>();
			foreach (var propertyInfo in properties) {
				// Compares module file names, so properties inherited from ApplicationSettingsBase
				// in another assembly are skipped.
				if (propertyInfo.Module.Name == Path.GetFileName(assemblyPath))
					if (propertyInfo.CanWrite)
						propertyNames.Add(propertyInfo.Name);
			}

			try {
				System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(assemblyPath);
				var section = config.GetSectionGroup("userSettings");
				if (section != null) {
					var sect = section.Sections[sectionName];
					if (sect != null) {
						ClientSettingsSection csec = (ClientSettingsSection) sect;
						foreach (var propertyName in propertyNames) {
							var item = csec.Settings.Get(propertyName);
							if (item != null) {
								string resultStr = item.Value.ValueXml.InnerText;
								Type propType = settings.Properties[propertyName].PropertyType;

								if (!String.IsNullOrEmpty(resultStr)) {
									// Converts with the current culture; for example, the text
									// "42" for an int property becomes 42.
									var convertedValue = Convert.ChangeType(resultStr, propType);
									if (convertedValue != null)
										settings[propertyName] = convertedValue;
									else
										Logging.Instance.Put(new InvalidCastException(
											String.Format("Cann't cast {0} to {1}", propertyName, propType.ToString())));
								} else
									Logging.Instance.Put(new ArgumentNullException(
										String.Format("{0} Is Null Or Empty in {1}", propertyName, config.FilePath)));
							}
						}
					} else
						throw new ArgumentNullException(
							String.Format("Cann't find 'userSettings' section in {0}", config.FilePath));
				}
			} catch (Exception ex) {
				// Drops any values already copied in memory before the failure, so the Save below
				// writes the stored values back.
				settings.Reload();
				Logging.Instance.Put(ex);
			}

			settings.Save();
			settings.Reload();
		}
	}
}
