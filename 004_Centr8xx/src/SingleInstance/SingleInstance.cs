/*
 * Lets a form run as the main form of a single-instance Windows Forms application through the
 * Visual Basic application framework.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using System.Windows.Forms;

namespace RegCenterApp.SingleInstance {
    class SingleInstanceApp : WindowsFormsApplicationBase {

        public SingleInstanceApp() {
        }

        public SingleInstanceApp(System.Windows.Forms.Form f) {
            this.IsSingleInstance = true;
            MainForm = f;
        }
    }
}
