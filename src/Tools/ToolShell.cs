/*
 * Hosts one tool inside a package's page. The tool constructor refuses a VIP-only tool to anyone
 * but a signed-in VIP member, then opens the package for the tool and shows it above a Save
 * button; a failed open shows the error instead. Save stamps the device profile's ID when the tool
 * asks for it, runs the tool's Save and, for a package from a device, raises
 * TransferToDeviceRequested. The message constructor shows only a text and a button that opens
 * the list of available tools.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Modio.Core;
using Modio.Core.Controls;
using Modio.Core.Xbox;
using Modio.Pages;
using ManagedDevice = Modio.Core.Managers.DeviceManager.ManagedDevice;

namespace Modio.Tools
{
    public class ToolShell : UserControl
    {
        public delegate void SavedEvent();
        public event SavedEvent TransferToDeviceRequested;

        private Tool tool;
        private Package package;
        private ManagedDevice.Profile fromDeviceProfile;
        private CoreButton saveButton;

        public ToolShell(string message)
        {
            ShowMessage(message, "View Available Tools", availableToolsButton_Click);
        }

        public ToolShell(Tool tool, Package package, ManagedDevice.Profile fromDeviceProfile)
        {
            this.tool = tool;
            this.package = package;
            this.fromDeviceProfile = fromDeviceProfile;

            if (tool.VipOnly && !(Globals.UserManager.IsLoggedIn && Globals.UserManager.User.IsVip))
            {
                ShowMessage("You must be a VIP member to use the " + tool.ToolName + " modifier.", "Become a VIP", vipButton_Click);
                return;
            }

            try
            {
                tool.Open(package);
            }
            catch (Exception ex)
            {
                ShowMessage("This save could not be opened: " + ex.Message, "View Available Tools", availableToolsButton_Click);
                return;
            }

            saveButton = new CoreButton();
            saveButton.Text = "Save";
            saveButton.Size = new Size(100, 30);
            saveButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            saveButton.Click += new EventHandler(saveButton_Click);

            Panel bottomPanel = new Panel();
            bottomPanel.Dock = DockStyle.Bottom;
            bottomPanel.Height = 40;
            bottomPanel.BackColor = Color.Transparent;
            saveButton.Location = new Point(bottomPanel.Width - saveButton.Width - 5, 5);
            bottomPanel.Controls.Add(saveButton);

            tool.Dock = DockStyle.Fill;
            // The tool is added first so that the bottom panel is docked before the tool fills
            // the rest.
            Controls.Add(tool);
            Controls.Add(bottomPanel);
        }

        private void ShowMessage(string message, string buttonText, EventHandler buttonClick)
        {
            CoreLabel messageLabel = new CoreLabel();
            messageLabel.Text = message;
            messageLabel.TextAlign = ContentAlignment.MiddleCenter;
            messageLabel.Location = new Point(0, 20);
            messageLabel.Size = new Size(Width, 40);
            messageLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            CoreButton button = new CoreButton();
            button.Text = buttonText;
            button.Size = new Size(200, 30);
            button.Location = new Point((Width - button.Width) / 2, 70);
            button.Anchor = AnchorStyles.Top;
            button.Click += buttonClick;

            Controls.Add(messageLabel);
            Controls.Add(button);
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (tool.WriteProfileId && fromDeviceProfile != null)
                    package.ProfileId = fromDeviceProfile.ProfileId;

                tool.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to save the changes: " + ex.Message, "Error Saving");
                return;
            }

            saveButton.DisplayConfirmationText("Saved!");

            if (fromDeviceProfile != null && TransferToDeviceRequested != null)
                TransferToDeviceRequested();
        }

        private void availableToolsButton_Click(object sender, EventArgs e)
        {
            Globals.MainForm.tabControl1.TabPages.Add(new AvailableTools());
        }

        private void vipButton_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example/vip");
        }
    }
}
