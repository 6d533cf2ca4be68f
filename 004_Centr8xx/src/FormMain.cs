/*
 * Builds the main window in code as a column of five buttons. Each button except Exit opens a
 * modal dialog owned by this form and disposes it when it closes. Exit closes the window.
 */
namespace RegCenterApp
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using NORNELIN.Interop;

    /// <summary>
    /// Главное окно программы: заявки на ключи и локальная база сертификатов
    /// </summary>
    public class FormMain : XtraForm
    {
        private SimpleButton btnReqARMSEC;
        private SimpleButton btnReqARMOTHER;
        private SimpleButton btnReqEnc;
        private SimpleButton btnCertDB;
        private SimpleButton btnExit;

        public FormMain()
        {
            this.InitializeComponent();
        }

        private void btnReqARMSEC_Click(object sender, EventArgs e)
        {
            // Both signing-request buttons open the same FormReqSign and differ only in the
            // NodeType they pass, ARMSEC here and OPER below.
            using (FormReqSign f = new FormReqSign(NodeType.ARMSEC)) f.ShowDialog(this);
        }

        private void btnReqARMOTHER_Click(object sender, EventArgs e)
        {
            using (FormReqSign f = new FormReqSign(NodeType.OPER)) f.ShowDialog(this);
        }

        private void btnReqEnc_Click(object sender, EventArgs e)
        {
            using (FormReqEnc f = new FormReqEnc()) f.ShowDialog(this);
        }

        private void btnCertDB_Click(object sender, EventArgs e)
        {
            using (FormCertDB f = new FormCertDB()) f.ShowDialog(this);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Buttons sit 30 px apart by row, e.g. row 4 gives y = 12 + 120 = 132, and with height 24
        /// it ends at 156, inside the 162-pixel client height. TabIndex = row gives tab order from
        /// top to bottom.
        /// </summary>
        private SimpleButton AddButton(string text, int row, EventHandler click)
        {
            SimpleButton b = new SimpleButton();
            b.Location = new Point(12, 12 + row * 30);
            b.Size = new Size(296, 24);
            b.TabIndex = row;
            b.Text = text;
            b.Click += click;
            this.Controls.Add(b);
            return b;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.btnReqARMSEC = this.AddButton(RegCenterConst.frmReqSignStrARMSEC, 0, this.btnReqARMSEC_Click);
            this.btnReqARMOTHER = this.AddButton(RegCenterConst.frmReqSignStrARMOTHER, 1, this.btnReqARMOTHER_Click);
            this.btnReqEnc = this.AddButton("Заявка на ключ шифрования", 2, this.btnReqEnc_Click);
            this.btnCertDB = this.AddButton("Локальная база сертификатов", 3, this.btnCertDB_Click);
            this.btnExit = this.AddButton("Выход", 4, this.btnExit_Click);
            this.ClientSize = new Size(320, 162);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = RegCenterConst.appCaption;
            this.ResumeLayout(false);
        }
    }
}
