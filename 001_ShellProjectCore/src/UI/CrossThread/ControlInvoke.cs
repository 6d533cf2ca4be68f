/*
 * Sets a control's Text from any thread by calling itself again through Control.Invoke, which
 * waits for the UI thread; a null control is ignored.
 */
using System.Windows.Forms;

namespace ZenroTo.Core.UI.CrossThread {
	public static class ControlInvoke {
		private delegate void SetTextCallback(Control control, string text);

		public static void TextSetInvoke(this Control control, string text) {
			if (control == null)
				return;
			if (control.InvokeRequired) {
				SetTextCallback d = TextSetInvoke;
				control.Invoke(d, new object[] {control, text});
			} else {
				control.Text = text;
			}
		}
	}
}
