/*
 * Reports whether the current Windows identity is in the built-in Administrators role. A failure
 * is rethrown as its inner exception when it has one.
 */
using System;
using System.Security.Principal;

namespace ZenroTo.Core.Security {
	public class Identity {
		public static bool IsAnAdministrator() {
			try {
				using (WindowsIdentity id = WindowsIdentity.GetCurrent()) {
					WindowsPrincipal principal = new WindowsPrincipal(id);
					return principal.IsInRole(WindowsBuiltInRole.Administrator);
				}
			} catch (Exception ex) {
				if (ex.InnerException == null) throw;
				throw ex.InnerException;
			}
		}
	}
}
