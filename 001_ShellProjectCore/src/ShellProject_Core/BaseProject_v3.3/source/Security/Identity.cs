using System;
using System.Security.Principal;

namespace ZenroTo.Core.Security {
	public class Identity {
		public static bool IsAnAdministrator() {
			try {
				WindowsIdentity id = WindowsIdentity.GetCurrent();
				WindowsPrincipal principal = new WindowsPrincipal(id);
				return principal.IsInRole(WindowsBuiltInRole.Administrator);
			} catch (Exception ex) {
				throw ex.InnerException;
			}
		}
	}
}
