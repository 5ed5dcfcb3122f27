using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Modio.Core.IO;
using Modio.Core.Xbox;
using Modio.Core.Xbox.STFSBackend;
using Modio.Tools;
using Xunit;

namespace Modio.Tests
{
    /// <summary>
    /// Drives a tool as the program does: a package is made for it, opened as FilePage opens it
    /// (ToolList.GetTools, a ToolShell, then the package closed), the tool's controls are read and
    /// set, and the edit is saved with the shell's Save button.
    /// </summary>
    public static class ToolDriver
    {
        public const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// A saved-game package of the title holding the files given as name, data, name, data...
        /// </summary>
        public static string SavedGame(uint titleId, params object[] namesAndData)
        {
            Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
            for (int i = 0; i < namesAndData.Length; i += 2)
                files.Add((string)namesAndData[i], (byte[])namesAndData[i + 1]);
            return TestPackages.Create(titleId, ContentTypes.SavedGame, files);
        }

        /// <summary>
        /// The data of the named file in the package.
        /// </summary>
        public static byte[] Data(string path, string name)
        {
            Package package = new Package(path);
            byte[] data = package.Filesystem.GetFileData(name);
            package.Close();
            return data;
        }

        public static Tool Open(string path, bool vip = false)
        {
            return Open<Tool>(path, vip);
        }

        /// <summary>
        /// The package's one tool of type T, opened by its ToolShell. A VIP-only tool (vip) must be
        /// refused to the guest by the shell; it is then opened as the shell opens it, behind that gate.
        /// A package given is shared, as a profile's tabs share theirs.
        /// </summary>
        public static T Open<T>(string path, bool vip = false, Package package = null) where T : Tool
        {
            package = package ?? new Package(path);
            T tool = ToolList.GetTools(package).OfType<T>().Single();
            ToolShell shell = new ToolShell(tool, package, null);
            if (vip)
            {
                Assert.Contains("VIP member", shell.Controls[0].Text);
                typeof(Tool).GetMethod("Open", All).Invoke(tool, new object[] { package });
            }
            package.Close();
            Assert.True(vip || tool.Parent == shell, string.Join(" ", shell.Controls.Cast<Control>().Select(c => c.Text)));
            return tool;
        }

        /// <summary>
        /// Clicks the shell's Save button (a message box it shows, a failed save's, fails the
        /// test), or runs what the button runs for a tool opened behind the VIP gate.
        /// </summary>
        public static void Save(Tool tool)
        {
            if (tool.Parent is ToolShell)
                Assert.Null(MessageShown(() => Click(tool.Parent.Controls.OfType<Panel>().Single().Controls[0])));
            else
                typeof(Tool).GetMethod("Save", All).Invoke(tool, null);
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, All).GetValue(owner);
        }

        public static string Text(Tool tool, string field)
        {
            return Get<Control>(tool, field).Text;
        }

        public static void Set(Tool tool, string field, string text)
        {
            Get<Control>(tool, field).Text = text;
        }

        public static void Click(Tool tool, string field)
        {
            Click(Get<Control>(tool, field));
        }

        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", All).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Runs the action while a timer closes any message box it shows on this thread, and
        /// returns the text of the last one (null if none showed).
        /// </summary>
        public static string MessageShown(Action action)
        {
            string text = null;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired && f.GetType().Name == "MessageBoxForm").ToArray())
                    {
                        text = (string)form.GetType().GetField("msgbox_text", All).GetValue(form);
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return text;
        }

        /// <summary>
        /// A folder, not yet made, that stands in for the desktop, where some tools write their dumps.
        /// </summary>
        public static string Desktop()
        {
            string path = TestPackages.TempPath("");
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", path);
            return path;
        }

        /// <summary>
        /// Writes each text as its length (an int) and its ASCII characters.
        /// </summary>
        public static void Str(CoreIO io, params string[] texts)
        {
            foreach (string text in texts)
            {
                io.Writer.Write(text.Length);
                io.Writer.WriteAsciiString(text);
            }
        }

        /// <summary>
        /// The big-endian int at the offset.
        /// </summary>
        public static int Int(byte[] data, int offset)
        {
            return data[offset] << 24 | data[offset + 1] << 16 | data[offset + 2] << 8 | data[offset + 3];
        }

        /// <summary>
        /// Sends what background work reports back to this thread, where DoEvents runs it. Mono's
        /// own window context sends it to the thread of the process's first window, which may be
        /// another test's. A test that sets it puts the context it had back at its end, for xunit.
        /// </summary>
        public class ThisThread : System.Threading.SynchronizationContext
        {
            readonly Control control = new Control();

            public ThisThread()
            {
                control.CreateControl();
            }

            public override void Post(System.Threading.SendOrPostCallback callback, object state)
            {
                control.BeginInvoke(callback, state);
            }
        }
    }
}
