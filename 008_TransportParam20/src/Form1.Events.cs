/*
 * Event handlers for the main form. On close, the form asks the remote manager to cancel stream
 * optimization if a connection exists, and it logs the end of the session. Changing the transport
 * type shows or hides three option controls and enables the matching save button. A button opens
 * the registry editor at this route's settings.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TransportParam_2_0
{
    public partial class Form1 : Form
    {
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Cancellation is attempted only when a connection exists. A negative return code
            // means failure, and its absolute value becomes the logged error code: for example, rc
            // = -5 is reported as code 5.
            if (Program.RemM.HasConnection)
            {
                int rc = RemoteManager.CancelStreamOptimization(Program.RemM.refPath, Program.RemM.RemoteConnect, 0);
                if (rc < 0)
                {
                    ApplicationLogRecord.ShowErrorMessage(2, (uint)Math.Abs(rc), "Ошибка окончания соединения", "Произошёл разрыв соединения с мейнфреймом. Подробнее об этой ошибке см. в документации по Basic.dll");
                    ApplicationLogRecord.SendLog(2, (uint)Math.Abs(rc), "Не удалось отключиться от мейнфрейма. При выходе произошел разрыв соединения.");
                }
            }
            // The session-end record is written whether cancellation succeeded, failed or never
            // ran.
            ApplicationLogRecord.SendLog(0, 1, "Сеанс работы TransportParam завершен выходом пользователя");
        }

        private void dataGridView1_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        private void RMQTransportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 hides the authentication, encryption and compression options, and any other
            // index shows them.
            if (RMQTransportType.SelectedIndex == 0) {
                RAuth.Visible = false;
                RCrypt.Visible = false;
                RZip.Visible = false;
            }
            else {
                RAuth.Visible = true;
                RCrypt.Visible = true;
                RZip.Visible = true;
            }
            // This marks unsaved edits and enables only the save button for the current storage
            // mode, which Program.UseMF selects.
            changed = true;
            if (Program.UseMF)
                button_SaveMFRouteSettings.Enabled = true;
            else
                button_SaveRouteSettings.Enabled = true;
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void regButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Program.RouteName is appended so the editor opens at this route's own subkey.
                string regPath = Microsoft.Win32.Registry.LocalMachine.Name + @"\SOFTWARE\VELVERO\Router\";
                // Regedit reopens at the key stored in its LastKey value, so that value must be
                // written before the editor starts.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Applets\Regedit"))
                {
                    key.SetValue("LastKey", regPath + Program.RouteName, RegistryValueKind.String);
                }
                System.Diagnostics.ProcessStartInfo proc = new System.Diagnostics.ProcessStartInfo();
                // The runas verb requests elevation. Any exception is swallowed by the empty
                // catch, including the one thrown when the prompt is declined.
                proc.Verb = "runas";
                proc.FileName = "regedit.exe";
                System.Diagnostics.Process.Start(proc);
            }
            catch { }
        }

        private void Path3_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
