/*
 * Builds a fixed-size modal dialog in code, with one label and one OK button, and shows the
 * executing assembly's product name and version.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace NotDoc
{
    /// <summary>
    /// Окно "О программе": название и версия программы.
    /// </summary>
    public class AboutProgramForm : Form
    {
        public AboutProgramForm()
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            Text = "О программе";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 110);
            Label lInfo = new Label();
            lInfo.Name = "lInfo";
            lInfo.SetBounds(12, 12, 336, 50);
            // The product name comes from the assembly's AssemblyProductAttribute and the version
            // from its assembly name, one per line.
            lInfo.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(asm, typeof(AssemblyProductAttribute))).Product
                + "\nВерсия " + asm.GetName().Version;
            Button bOk = new Button();
            bOk.Text = "OK";
            bOk.DialogResult = DialogResult.OK;
            bOk.SetBounds(273, 75, 75, 25);
            Controls.Add(lInfo);
            Controls.Add(bOk);
            // One button serves as both Accept and Cancel, so Enter and Esc each close the dialog
            // with DialogResult.OK.
            AcceptButton = bOk;
            CancelButton = bOk;
        }
    }
}
