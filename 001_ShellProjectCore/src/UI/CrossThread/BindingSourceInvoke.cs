/*
 * Runs BindingSource changes on the UI thread of a given control. When called from another thread,
 * each method calls itself again through Control.Invoke, which blocks until the UI thread has run
 * it; on the UI thread it acts directly. Null arguments do nothing, and every exception is
 * swallowed.
 */
using System;
using System.Windows.Forms;

namespace ZenroTo.Core.UI.CrossThread {
	public static class BindingSourceInvoke {

		/// <summary>
		/// Delegate types matching the methods' own signatures, so the methods can pass themselves
		/// to Control.Invoke.
		/// </summary>
		private delegate void AddCallback(BindingSource bs, Control invokeTarget, object value);
		private delegate void MoveLastCallback(BindingSource bs, Control invokeTarget);
		private delegate void UpdateCallback(BindingSource bs, Control invokeTarget, object oldValue, object newValue);

		public static void AddInvoke(this BindingSource bs, Control invokeTarget, object value) {
			try {
				if (bs == null || invokeTarget == null)
					return;
				if (invokeTarget.InvokeRequired) {
					AddCallback d = AddInvoke;
					invokeTarget.Invoke(d, new object[] { bs, invokeTarget, value });
				} else {
					bs.Add(value);
				}
			} catch { }
		}

		public static void MoveLastInvoke(this BindingSource bs, Control invokeTarget) {
			if (bs == null || invokeTarget == null)
				return;
			try {
				if (invokeTarget.InvokeRequired) {
					MoveLastCallback d = MoveLastInvoke;
					invokeTarget.Invoke(d, new object[] { bs, invokeTarget });
				} else {
					bs.MoveLast();
				}
			} catch {}
		}

		public static void UpdateInvoke(this BindingSource bs, Control invokeTarget, object oldValue, object newValue) {
			if (bs == null || invokeTarget == null)
				return;
			try {
				if (invokeTarget.InvokeRequired) {
					UpdateCallback d = UpdateInvoke;
					invokeTarget.Invoke(d, new object[] { bs, invokeTarget, oldValue, newValue });
				} else {
					// An oldValue not in the list gives index -1, and the catch swallows the
					// failing write, so the list is left as it was.
					int index = bs.List.IndexOf(oldValue);
					bs.List[index] = newValue;
				}
			} catch {}
		}
	}
}
