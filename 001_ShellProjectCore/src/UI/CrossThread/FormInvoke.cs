/*
 * Closes, shows or hides a form from any thread. Each method calls itself again through
 * Control.Invoke when off the form's UI thread, and a null form does nothing. Invoke blocks the
 * caller until the UI thread has run the call.
 */
using System.Windows.Forms;

namespace ZenroTo.Core.UI.CrossThread {
	public static class FormInvoke {
		private delegate void CloseFormCallback(Form form);

		private delegate void ShowCallback(Form form);

		private delegate void SetVisibleCallback(Form form, bool visible);

		public static void CloseInvoke(this Form form) {
			if (form == null)
				return;
			if (form.InvokeRequired) {
				CloseFormCallback d = CloseInvoke;
				form.Invoke(d, new object[] {form});
			} else {
				form.Close();
			}
		}

		public static void ShowInvoke(this Form form) {
			if (form == null)
				return;
			if (form.InvokeRequired) {
				ShowCallback d = ShowInvoke;
				form.Invoke(d, new object[] {form});
			} else {
				form.Show();
			}
		}

		public static void ShowDialogInvoke(this Form form) {
			if (form == null)
				return;
			if (form.InvokeRequired) {
				// ShowCallback fits here too, since both methods take just the form; the calling
				// thread stays blocked until the dialog closes.
				ShowCallback d = ShowDialogInvoke;
				form.Invoke(d, new object[] {form});
			} else {
				form.ShowDialog();
			}
		}

		public static void VisibleInvokeSet(this Form form, bool visible) {
			if (form == null)
				return;
			if (form.InvokeRequired) {
				SetVisibleCallback d = VisibleInvokeSet;
				form.Invoke(d, new object[] {form, visible});
			} else {
				form.Visible = visible;
			}
		}
	}
}
