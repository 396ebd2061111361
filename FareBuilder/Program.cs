/*
 * Reads an optional first argument into the static AutoStart flag, then runs the main form while
 * exposing it through GUI, which Galileo reads for its logging switch during the run.
 */
using System;
using System.Windows.Forms;

namespace FareBuilder
{
    static class Program
    {
        public static bool AutoStart = false;
        public static FB_Form GUI;
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Trims and lowercases first, so " AutoStart " also sets the flag; any further
            // arguments are ignored.
            if (args.Length > 0 && args[0].Trim().ToLower() == "autostart")
            {
                AutoStart = true;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using (FB_Form f = new FB_Form())
            {
                GUI = f;
                Application.Run(f);
            }
            GUI = null;
        }
    }
}
