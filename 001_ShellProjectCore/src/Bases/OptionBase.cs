/*
 * Wraps one named registry value under a given key as an option with a display name and a unique
 * name. Reads go through GetValueEx, so a missing value shows an error box. Read failures end in
 * an empty string or default(T), and write failures are only logged. LazyOptionsExtension lets
 * callers hold options as Lazy<OptionBase> and read or write them in one call.
 */
using System;
using Microsoft.Win32;
using ZenroTo.Core.Extensions;
using ZenroTo.Core.Event;

namespace ZenroTo.Core.Bases {
	public class OptionBase {
		protected string UniqueName;
		protected string Name;
		protected RegistryValueKind Kind;
		protected RegistryKey OptionsKey;

		protected OptionBase(RegistryKey key, string name, string uniqueName) {
			UniqueName = uniqueName;
			OptionsKey = key;
			Name = name;
			try {
				// A missing value throws here, and the catch leaves Kind at its default.
				Kind = OptionsKey.GetValueKind(name);
			} catch {}
		}

		public RegistryValueKind GetKind() {
			return Kind;
		}

		public string GetName() {
			return Name;
		}

		public string Get() {
			try {
				// A missing value comes back as null, and ToString then throws into the catch, so
				// the caller gets an empty string.
				return OptionsKey.GetValueEx(Name).ToString();
			} catch (Exception ex) {
				Logging.Instance.Put(ex);
				return string.Empty;
			}
		}

		public T Get<T>() {
			try {
				// The cast unboxes, so T must match the stored type exactly: a DWORD read as long
				// falls to default(T), with nothing logged.
				return (T) OptionsKey.GetValueEx(Name);
			} catch (Exception) {
				return default(T);
			}
		}

		public void Set<T>(T value) {
			try {
				OptionsKey.SetValue(Name, value);
			} catch (Exception ex) {
				Logging.Instance.Put(ex);
			}
		}

		public override string ToString() {
			throw new NotImplementedException("Do not use this, for prevent errors");
		}

		public string GetUniqueName() {
			return UniqueName;
		}
	}

	public static class LazyOptionsExtension {
		public static T GetValue<T>(this Lazy<OptionBase> type) {
			try {
				return type.Value.Get<T>();
			} catch (Exception ex) {
				Logging.Instance.Put(ex);
				return default(T);
			}
		}

		public static void SetValue<T>(this Lazy<OptionBase> type, T value) {
			try {
				type.Value.Set(value);
			} catch (Exception ex) {
				Logging.Instance.Put(ex);
			}
		}
	}
}
