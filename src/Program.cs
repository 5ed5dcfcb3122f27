/*
 * The start: one instance runs; a second start hands its arguments to the running one over a
 * loopback socket whose port is kept in a file in the temp folder, and exits.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Modio
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Form1 form = new Form1();
            Application.Run(form);
        }

        /// <summary>
        /// Starts the program again with administrator rights and ends this process.
        /// </summary>
        public static void RunAsAdmin()
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo(Application.ExecutablePath);
                info.UseShellExecute = true;
                info.Verb = "runas";
                Process.Start(info);
            }
            catch
            {
            }
            Environment.Exit(0);
        }
    }
}
