/*
 * Runs a form as a single-instance application, attaching the caller's startup, next-instance and
 * shutdown handlers before Run starts it with the process command-line arguments.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using System.Windows.Forms;

namespace RegCenterApp.SingleInstance {
    public class SingleInstanceAppStarter {
        private static SingleInstanceApp app = null;
        public static void Start(System.Windows.Forms.Form f,
                                 StartupEventHandler handlerStart,
                                 StartupNextInstanceEventHandler handlerStartNI,
                                 ShutdownEventHandler handlerShut) {
            // A new application object is built only when none is stored yet and a form is given;
            // otherwise the stored one is reused.
            if (!((app != null)||(f == null)))
                app = new SingleInstanceApp(f);

            app.Startup += handlerStart;
            app.StartupNextInstance += handlerStartNI;
            app.Shutdown += handlerShut;
            app.Run(Environment.GetCommandLineArgs());
        }
    }
}
