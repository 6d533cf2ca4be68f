/*
 * UI helpers: two methods let the user pick a token type in a modal dialog, and one maps a status
 * code to a message box icon, logs a message and shows it.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NORNELIN.Interop;

namespace RegCenterApp {
    public static class Common {

        /// <summary>
        /// Returns the dialog's selection after it closes; the finally block disposes the form even
        /// if construction or ShowDialog throws.
        /// </summary>
        public static TokenType GetTokenTypeFromForm(string message) {
            FormSelectTokenType f = null;
            try {
                f = new FormSelectTokenType(message);
                f.ShowDialog();

                return f.GetSelectedTokenType();
            } finally {
                if (f != null) f.Dispose();
            }
        }

        public static TokenType GetTokenTypeFromForm() {
            FormSelectTokenType f = null;
            try {
                f = new FormSelectTokenType();
                f.ShowDialog();

                return f.GetSelectedTokenType();
            } finally {
                if (f != null) f.Dispose();
            }
        }

        public static void ShowErrorMessage(uint code, string caption, string prefixMessage, string logMessage = "") {
            MessageBoxIcon icon;

            // Only the top two bits of the 32-bit code choose the icon, so the shift yields 0 to
            // 3; for example 0x80000005 >> 30 is 2, giving Warning.
            switch (code >> 30) {
                case 0:
                    icon = MessageBoxIcon.Information;
                    break;
                case 1:
                    icon = MessageBoxIcon.Information;
                    break;
                case 2:
                    icon = MessageBoxIcon.Warning;
                    break;
                case 3:
                    icon = MessageBoxIcon.Error;
                    break;
                default:
                    icon = MessageBoxIcon.Error;
                    break;
            }

            //сообщение в лог-файл
            string lMessage = string.Empty;
            // The log text falls back to prefixMessage when no separate log text is passed.
            if (string.IsNullOrEmpty(logMessage)) lMessage = prefixMessage;
            else lMessage = logMessage;

            // Zero is logged as information and shown as is; any other code is logged as an error,
            // and the box appends the text GetErrorMessage returns for that code.
            if (code == 0) {
                //запишем в лог-файл
                NORNELIN.Interop.Common.WriteLog(MessageType.Informator, lMessage);
                XtraMessageBox.Show(prefixMessage, caption, MessageBoxButtons.OK, icon);
            } else {
                //запишем в лог-файл
                NORNELIN.Interop.Common.WriteLog(MessageType.Error, lMessage);
                XtraMessageBox.Show(prefixMessage + "\n\n" + NORNELIN.Interop.Common.GetErrorMessage(code), caption, MessageBoxButtons.OK, icon);
            }
        }

        public static void WriteMessageToLog(byte messageType, string message) {
            NORNELIN.Interop.Common.WriteLog(messageType, message);
        }
    }
}
