using System;
using System.Windows.Forms;
using Program;

namespace ImpDeaData {
    static class Program {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            // Must come before any window is created, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmWiz(new AppCtrl()));
        }
    }
}
