/*
 * Tells the user that a newer version is out, from Globals.UpdateInformation (filled by the news
 * feed): its version, the update notes and a link to more information. When the feed names an
 * update download, "Update Now" downloads it into the cache folder (the temp folder is emptied on
 * exit), starts it and closes Modio so it can replace the program.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Modio.Core;
using Modio.Core.Controls;

namespace Modio.Pages
{
    public class UpdatePage : Modio.Core.Controls.TabControl.TabPage
    {
        private CoreLabel titleLabel;
        private RichTextBox infoBox;
        private CoreButton updateButton;
        private CoreButton moreInfoButton;

        public UpdatePage()
        {
            Globals.UpdateInformationStruct update = Globals.UpdateInformation;

            this.Title = "Update Available";
            this.SingleInstance = true;
            this.CanReopen = false;
            this.Size = new Size(500, 300);

            titleLabel = new CoreLabel();
            titleLabel.DisplayType = CoreLabel.DisplayTypes.Big;
            titleLabel.Text = "Modio " + update.Version.ToString(System.Globalization.CultureInfo.InvariantCulture) + " is available (you have " + Globals.Version.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")";
            titleLabel.SetBounds(6, 6, 488, 30);
            titleLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            infoBox = new RichTextBox();
            infoBox.ReadOnly = true;
            infoBox.BorderStyle = BorderStyle.None;
            infoBox.Text = update.UpdateInfo ?? "";
            infoBox.SetBounds(6, 42, 488, 214);
            infoBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            updateButton = new CoreButton();
            updateButton.Text = "Update Now";
            updateButton.Enabled = update.AutoUpdate && !string.IsNullOrEmpty(update.AutoUpdateUrl);
            updateButton.SetBounds(6, 264, 125, 26);
            updateButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            updateButton.Click += new EventHandler(updateButton_Click);

            moreInfoButton = new CoreButton();
            moreInfoButton.Text = "More Information";
            moreInfoButton.Enabled = !string.IsNullOrEmpty(update.UpdateInfoUrl);
            moreInfoButton.SetBounds(137, 264, 125, 26);
            moreInfoButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            moreInfoButton.Click += new EventHandler(moreInfoButton_Click);

            this.Controls.Add(titleLabel);
            this.Controls.Add(infoBox);
            this.Controls.Add(updateButton);
            this.Controls.Add(moreInfoButton);
        }

        private void moreInfoButton_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(Globals.UpdateInformation.UpdateInfoUrl);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to open the page: " + ex.Message, "Error");
            }
        }

        private void updateButton_Click(object sender, EventArgs e)
        {
            updateButton.Enabled = false;
            updateButton.Text = "Downloading...";
            Application.DoEvents();
            try
            {
                string url = Globals.UpdateInformation.AutoUpdateUrl;
                string[] segments = new Uri(url).Segments;
                string name = segments[segments.Length - 1];
                string filename = Temp.CacheDirectoryPath + "\\" + (name.Trim('/') == "" ? "ModioUpdate.exe" : name);

                System.IO.File.WriteAllBytes(filename, Misc.DownloadData(url));

                Process.Start(filename);
                Application.Exit();
            }
            catch (Exception ex)
            {
                updateButton.Enabled = true;
                updateButton.Text = "Update Now";
                MessageBox.Show("Unable to update Modio: " + ex.Message, "Error Updating");
            }
        }
    }
}
