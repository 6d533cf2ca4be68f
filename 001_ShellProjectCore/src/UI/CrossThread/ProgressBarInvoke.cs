/*
 * Extension methods that set a ProgressBar's Value or Maximum, or increment it, from any thread.
 * Each checks InvokeRequired and, off the UI thread, calls itself again through Control.Invoke.
 * That second call runs on the owning thread and takes the direct branch.
 */
using System.Windows.Forms;

namespace ZenroTo.Core.UI.CrossThread
{
    public static class ProgressBarInvoke
    {
        private delegate void SetValueCallback(ProgressBar progressBar, int value);
        public static void ValueSetInvoke(this ProgressBar progressBar, int value)
        {
            // A null bar makes the call a no-op instead of throwing.
            if (progressBar == null)
            {
                return;
            }
            if (progressBar.InvokeRequired)
            {
                var d = new SetValueCallback(ValueSetInvoke);
                // Invoke blocks the calling thread until the UI thread has run the delegate, and
                // it rethrows any exception from the setter to the caller.
                progressBar.Invoke(d, new object[] { progressBar, value });
            }
            else
            {
                progressBar.Value = value;
            }
        }

        private delegate void IncrementCallback(ProgressBar progressBar, int value);
        public static void IncrementInvoke(this ProgressBar progressBar, int value)
        {
            if (progressBar == null)
            {
                return;
            }
            if (progressBar.InvokeRequired)
            {
                var d = new IncrementCallback(IncrementInvoke);
                progressBar.Invoke(d, new object[] { progressBar, value });
            }
            else
            {
                // Increment clamps to Minimum..Maximum, so Value 95 with Maximum 100 plus 10 gives
                // 100.
                progressBar.Increment(value);
            }
        }

        private delegate void SetMaximumCallback(ProgressBar progressBar, int value);
        public static void MaximumSetInvoke(this ProgressBar progressBar, int value)
        {
            if (progressBar == null)
            {
                return;
            }
            if (progressBar.InvokeRequired)
            {
                var d = new SetMaximumCallback(MaximumSetInvoke);
                progressBar.Invoke(d, new object[] { progressBar, value });
            }
            else
            {
                // Setting Maximum below the current Value also lowers Value to the new Maximum.
                progressBar.Maximum = value;
            }
        }
    }
}
