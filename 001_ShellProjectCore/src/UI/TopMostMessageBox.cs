using System.Linq;
using System.Windows.Forms;
using ZenroTo.Wrapper.WinApi;

namespace ZenroTo.Core.UI
{
    /// <summary>
    /// Shows message boxes owned by a hidden top-most form so they appear above other windows. Each
    /// detail is added on its own line.
    /// </summary>
    public static class TopMostMessageBox
    {
        /// <summary>
        /// Открытие MessageBox TopMost 
        /// с возможностью задать детали
        /// </summary>
        public static void Show(string text, params string[] details)
        {
            InnerShow(MessageBoxIcon.None, text, details);
        }

        /// <summary>
        /// Открытие MessageBox TopMost 
        /// с возможностью задать детали
        /// </summary>
        public static void Show(string text, string caption, params string[] details)
        {
            // Show("a", "b") binds here, not to Show(text, params details): the overload with more
            // declared parameters wins, so "b" becomes the caption.
            InnerShow(MessageBoxIcon.None, text, caption, details);
        }

        /// <summary>
        /// Открытие MessageBox TopMost 
        /// с возможностью задать детали
        /// </summary>
        public static void Show(string text, MessageBoxIcon msgIcon, params string[] details)
        {
            InnerShow(msgIcon, text, details);
        }

        /// <summary>
        /// Открытие MessageBox TopMost 
        /// с возможностью задать детали
        /// </summary>
        public static void Show(string text, string caption, MessageBoxIcon msgIcon, params string[] details)
        {
            InnerShow(msgIcon, text, caption, details);
        }

        /// <summary>
        /// Открытие MessageBox TopMost 
        /// </summary>
        public static void Show(string text, string caption, MessageBoxIcon msgIcon, MessageBoxButtons buttons)
        {
            // Always shows a single OK button.
            InnerShow(msgIcon, text, caption);
        }

        /// <summary>
        /// ErrorIcon
        /// Открытие MessageBox TopMost 
        /// с возможностью задать детали
        /// </summary>
        public static void ShowError(string text, params string[] details)
        {
            // MessageBoxIcon.Hand is the same value as Error, Exclamation as Warning, and Asterisk
            // as Information.
            InnerShow(MessageBoxIcon.Hand, text, details);
        }

        /// <summary>
        /// ErrorIcon
        /// Открытие MessageBox TopMost 
        /// с возможностью задать детали
        /// </summary>
        public static void ShowError(string text, string caption, params string[] details)
        {
            InnerShow(MessageBoxIcon.Hand, text, caption, details);
        }

        /// <summary>
        /// ExclamationIcon
        /// Открытие MessageBox TopMost 
        /// с возможностью задать детали
        /// </summary>
        public static void ShowWarning(string text, params string[] details)
        {
            InnerShow(MessageBoxIcon.Exclamation, text, details);
        }

        /// <summary>
        /// ExclamationIcon
        /// Открытие MessageBox TopMost 
        /// с возможностью задать детали
        /// </summary>
        public static void ShowWarning(string text, string caption, params string[] details)
        {
            InnerShow(MessageBoxIcon.Exclamation, text, caption, details);
        }

        /// <summary>
        /// InformationIcon
        /// Открытие MessageBox TopMost 
        /// с возможностью задать детали
        /// </summary>
        public static void ShowInformation(string text, params string[] details)
        {
            InnerShow(MessageBoxIcon.Asterisk, text, details);
        }

        /// <summary>
        /// InformationIcon
        /// Открытие MessageBox TopMost 
        /// с возможностью задать детали
        /// </summary>
        public static void ShowInformation(string text, string caption, params string[] details)
        {
            InnerShow(MessageBoxIcon.Asterisk, text, caption, details);
        }

        /// <summary>
        /// Открытие MessageBox TopMost 
        /// с возможностью задать детали
        /// </summary>
        private static void InnerShow(MessageBoxIcon msgIcon, string text, params string[] details)
        {
            // Without a caption, the title is empty.
            InnerShow(msgIcon, text, "", details);
        }

        /// <summary>
        /// Открытие MessageBox TopMost 
        /// с возможностью задать детали
        /// </summary>
        private static void InnerShow(MessageBoxIcon msgIcon, string text, string caption, params string[] details)
        {
            // Text "Failed" with details {"a","b"} becomes "Failed\na\nb"; with no details the
            // text is unchanged.
            var fullText = details.Aggregate(text, (str, next) => string.Format("{0}\n{1}", str, next));
            // The form is never shown. It only owns the box, and its TopMost flag lifts the box
            // above other windows.
            using (var topMostForm = new Form { TopMost = true })
            {
                // Reading Handle creates the window so it can be brought to the foreground before
                // the box opens.
                WindowsNative.SetForegroundWindow(topMostForm.Handle);

                // Modal: blocks the calling thread, including a background worker, until OK is
                // pressed. The using block then disposes the owner form.
                MessageBox.Show(topMostForm, fullText, caption, MessageBoxButtons.OK, msgIcon);
            }
        }
    }
}
