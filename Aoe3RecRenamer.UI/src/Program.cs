using System;
using System.Windows.Forms;

namespace Aoe3RecRenamer.UI {
    /// <summary>
    /// Starts the application.
    /// </summary>
    static class Program {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
