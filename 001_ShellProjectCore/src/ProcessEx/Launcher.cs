/*
 * Keeps one running instance per registry key by storing the process ID under it. If the stored
 * PID belongs to a dead or foreign process, the current process takes over. If it belongs to a
 * live copy of this program, that copy is brought to the front and the current process ends
 * itself. A hung copy is killed after the current PID is stored. DeregisterLaunch removes the
 * value.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;

using ZenroTo.Core.Extensions;
using ZenroTo.Wrapper.WinApi;

namespace ZenroTo.Core.ProcessEx {
	public static class Launcher {
		public static bool RegisterLaunch(RegistryKey place) {
			if (!InnerIsLaunched(place)) {
				return InnerRegisterLaunch(place);
			} else {
				int pid = InnerLaunchedPid(place);
				if (pid > 0) {
					try {
						var process = Process.GetProcessById(pid);
						if (process.MainModule.FileName != Process.GetCurrentProcess().MainModule.FileName) // PID занят другой программой
							return InnerRegisterLaunch(place);
						if (process.Responding || Type.GetType("Mono.Runtime") != null) { // Mono: Responding всегда false
							IntPtr hWnd = process.MainWindowHandle;
							if (hWnd != IntPtr.Zero) {
								WindowsNative.ShowWindow(hWnd, WindowsNative.SW.SW_SHOWNORMAL);
								WindowsNative.SetForegroundWindow(hWnd);
							}
							Process.GetCurrentProcess().Kill();
						} else {
							// Stores the new PID before killing the hung process, then waits up to
							// 5 seconds for it to exit.
							bool registered = InnerRegisterLaunch(place);
							process.Kill();
							process.WaitForExit(5000);
							return registered;
						}
					} catch (ArgumentException) { // процесса с этим PID нет: прежний запуск завершился сбоем
						return InnerRegisterLaunch(place);
					} catch {}
				}
			}
			// Any other failure while checking the process ends here with false.
			return false;
		}

		public static bool DeregisterLaunch(RegistryKey place) {
			return InnerDeregisterLaunch(place);
		}

		private static bool InnerRegisterLaunch(RegistryKey key) {
			try {
				key.SetValue(Core.Properties.Resources.LaunchedPid, Process.GetCurrentProcess().Id);
			} catch(Exception){
				return false;
			}
			return true;
		}

		private static bool InnerDeregisterLaunch(RegistryKey key) {
			try {
				key.DeleteValue(Core.Properties.Resources.LaunchedPid);
			} catch (Exception) {
				return false;
			}
			return true;
		}

		private static int InnerLaunchedPid(RegistryKey key) {
			// A missing value yields the default 0 with no error box; a value not stored as an int
			// shows the format box and also gives 0.
			return key.GetValueEx<int>(Core.Properties.Resources.LaunchedPid, 0);
		}

		private static bool InnerIsLaunched(RegistryKey key) {
			return InnerLaunchedPid(key) > 0;
		}
	}
}
