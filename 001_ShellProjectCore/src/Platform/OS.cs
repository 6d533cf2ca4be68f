/*
 * Reports a 64-bit process when pointers are 8 bytes; the check runs once.
 */
using System;

namespace ZenroTo.Core.Platform {
	public static class OS {
		private static readonly bool _is64BitProcess = (IntPtr.Size == 8);

		public static bool Is64BitProcess() {
			return _is64BitProcess;
		}
	}
}
