/*
 * Reduces any run of trailing backslashes to exactly one, or strips them all; RemoveEndSlash
 * passes null through.
 */
namespace ZenroTo.Core.Extensions {
	public static class StringEx {
		public static string AddEndSlash(this string str) {
			return string.Format("{0}\\", str.TrimEnd(new[] {'\\'}));
		}

		public static string RemoveEndSlash(this string str) {
			return str?.TrimEnd(new[] {'\\'});
		}
	}
}
