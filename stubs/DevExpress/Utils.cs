// Заглушка DevExpress.LookAndFeel и DevExpress.Utils (DevExpress WinForms): тема оформления,
// DefaultBoolean, форматы отображения и окно ожидания WaitDialogForm на System.Windows.Forms.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public void SetSkinStyle(string skinName) { }
    }
}

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True }

    public enum FormatType { DateTime }

    public class FormatInfo
    {
        public string FormatString { get; set; } = string.Empty;
        public FormatType FormatType { get; set; }
    }

    /// <summary>Окно «Пожалуйста, подождите»: показывается и прорисовывается сразу, до блокирующего вызова за ним.</summary>
    public class WaitDialogForm : Form
    {
        public WaitDialogForm(string caption, string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(260, 50);
            Controls.Add(new Label { Text = caption, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            Show();
            Refresh();
        }
    }
}
