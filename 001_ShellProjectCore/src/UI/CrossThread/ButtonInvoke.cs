/*
 * Sets a button's Enabled state from any thread, calling itself again through Control.Invoke when
 * off the UI thread; a null button is ignored.
 */
using System.Windows.Forms;

namespace ZenroTo.Core.UI.CrossThread {
	public static class ButtonInvoke {
		private delegate void SetEnableCallback(Button button, bool enable);

		public static void EnableSetInvoke(this Button button, bool enable) {
			if (button==null)
				return;
			if (button.InvokeRequired) {
				SetEnableCallback d = EnableSetInvoke;
				button.Invoke(d, new object[] {button, enable});
			} else {
				button.Enabled = enable;
			}
		}
	}
}
