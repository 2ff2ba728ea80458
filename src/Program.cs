using System;
using System.Windows.Forms;

namespace GUI
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Both calls must come before any form is created, or they throw or have no effect.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Form1 receives the raw command-line arguments. Application.Run returns when that
            // form closes.
            Application.Run(new Form1(args));
        }
    }
}
