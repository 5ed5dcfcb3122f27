/*
 * Lets the user pick a disc image, opens it as an ISO filesystem and hands it to the explorer
 * control for browsing. The filesystem stays open while the page lives and is closed when the page
 * is disposed.
 */
using System;
using System.Windows.Forms;
using Modio.Core.Controls;
using Modio.Core.Controls.TabControl;
using TabPage = Modio.Core.Controls.TabControl.TabPage;
using Modio.Core.IO;
using Modio.Core.IO.Filesystems;

namespace Modio.Pages
{
    public partial class ISOExplorer : TabPage
    {
        public ISOExplorer()
        {
            InitializeComponent();
        }

        private void coreButton1_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Title = "Open Xbox ISO...";

                // Show the dialog
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // Any failure while opening or loading, such as an unreadable image, is caught
                    // below and shown in a message box.
                    ISOFilesystem fs = new ISOFilesystem(ofd.FileName);
                    coreExplorer1.LoadFilesystem(fs);
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show("Unable to open the ISO: " + ex.Message, "Error");
            }
        }

        protected override void Dispose()
        {
            base.Dispose();

            // Close may throw if the filesystem is already closed, and that exception is swallowed
            // so disposal still finishes.
            try
            {
                // Close the filesystem
                if (coreExplorer1.IsFilesystemLoaded)
                    coreExplorer1.fs.Close();
            }

            // Filesystem is already closed
            catch
            {
                // ignore
            }
        }
    }
}
