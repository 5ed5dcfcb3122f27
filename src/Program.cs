/*
 * The start: one instance runs; a second start hands its arguments to the running one over a
 * loopback socket whose port is kept in a file in the temp folder, and exits. The running
 * instance handles forwarded arguments on the window's thread.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Modio.Core;

namespace Modio
{
    public static class Program
    {
        static readonly string InstanceFile = Path.Combine(Path.GetTempPath(), "modio-" + Environment.UserName + ".instance");

        [STAThread]
        public static void Main(string[] args)
        {
            if (HandToRunningInstance(args))
                return;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Windows shows an unhandled error and lets the user go on; Mono would end the program.
            Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e)
            {
                if (new ThreadExceptionDialog(e.Exception).ShowDialog() == DialogResult.Abort)
                    Application.Exit();
            };

            Globals.Initialize();
            // Signed in before the window's start tab loads the news feed, which names the user.
            Globals.UserManager.LoginFromCache();
            Form1 form = new Form1();
            TcpListener listener = ListenForArguments(form);
            form.Shown += delegate { Globals.ArgumentsRecieved(args); };
            Application.Run(form);

            listener.Stop();
            try
            {
                File.Delete(InstanceFile);
            }
            catch { }
            Globals.Deinitialize();
        }

        /// <summary>
        /// Sends the arguments to the instance already running; false when none answers.
        /// </summary>
        static bool HandToRunningInstance(string[] args)
        {
            try
            {
                int port = int.Parse(File.ReadAllText(InstanceFile).Trim());
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, port);
                    byte[] data = Encoding.UTF8.GetBytes(string.Join("\n", args));
                    client.GetStream().Write(data, 0, data.Length);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        static TcpListener ListenForArguments(Form1 form)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            File.WriteAllText(InstanceFile, ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
            Thread thread = new Thread(delegate()
            {
                while (true)
                {
                    try
                    {
                        using (TcpClient client = listener.AcceptTcpClient())
                        using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8))
                        {
                            string[] args = reader.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                            form.BeginInvoke(new MethodInvoker(delegate
                            {
                                if (form.WindowState == FormWindowState.Minimized)
                                    form.WindowState = FormWindowState.Normal;
                                form.Activate();
                                Globals.ArgumentsRecieved(args);
                            }));
                        }
                    }
                    catch
                    {
                        return;
                    }
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return listener;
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
