/*
 * A small modal dialog with a message, a two-item carrier list and OK, which maps the chosen list
 * item to a TokenType.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NORNELIN.Interop;

namespace RegCenterApp {
    /// <summary>
    /// Выбор типа носителя ключа (как в формах заявок)
    /// </summary>
    public class FormSelectTokenType : XtraForm {
        private LabelControl lblMessage;
        private ComboBoxEdit cmbTokenType;
        private SimpleButton btnOK;

        public FormSelectTokenType() : this("Вставьте носитель, выберите его тип и нажмите ОК.") {
        }

        public FormSelectTokenType(string message) {
            InitializeComponent();
            lblMessage.Text = message;
        }

        public TokenType GetSelectedTokenType() {
            // Only index 1, "iKey 1000", gives iKey; index 0 and any other index, including -1
            // when nothing is selected, give eToken.
            switch (cmbTokenType.SelectedIndex) {
                case 1:
                    return TokenType.iKey;
                default:
                    return TokenType.eToken;
            }
        }

        private void InitializeComponent() {
            lblMessage = new LabelControl();
            cmbTokenType = new ComboBoxEdit();
            btnOK = new SimpleButton();
            SuspendLayout();
            lblMessage.Location = new Point(12, 12);
            lblMessage.Name = "lblMessage";
            cmbTokenType.EditValue = "eToken Pro";
            cmbTokenType.Location = new Point(12, 60);
            cmbTokenType.Name = "cmbTokenType";
            cmbTokenType.Properties.Items.AddRange(new object[] { "eToken Pro", "iKey 1000" });
            cmbTokenType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cmbTokenType.Size = new Size(124, 20);
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(372, 58);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(96, 24);
            btnOK.Text = "ОК";
            AcceptButton = btnOK;
            ClientSize = new Size(480, 94);
            Controls.Add(lblMessage);
            Controls.Add(cmbTokenType);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormSelectTokenType";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = RegCenterConst.appCaption;
            ResumeLayout(false);
        }
    }
}
