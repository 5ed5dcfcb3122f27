using System;
using System.Windows.Forms;

using Modio;
using Modio.Pages;
using static Modio.Core.Globals;
using Modio.IO;
using Modio.Binary;
using Modio.Core.Controls;
using Modio.Core;
using Modio.Core.Managers;
using static Modio.Core.Controls.CoreGridView;
using Modio.Core.Xbox;
using System.Drawing;
namespace Modio.Pages
{
    partial class NewTabPage : Modio.Core.Controls.TabControl.TabPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new System.Windows.Forms.Panel();
            grdRssItems = new CoreGridView();
            panel2 = new System.Windows.Forms.Panel();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            coreLabel3 = new Modio.Core.Controls.CoreLabel();
            coreLabel2 = new Modio.Core.Controls.CoreLabel();
            coreLabel1 = new Modio.Core.Controls.CoreLabel();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            deviceExplorer1 = new Modio.Core.Controls.CoreSaveChooser();
            pupNotLoggedIn = new Modio.Core.Controls.CorePopupPanel();
            usernameBox = new Modio.Core.Controls.CoreTextBox();
            passwordBox = new Modio.Core.Controls.CoreTextBox();
            signUpButton = new Modio.Core.Controls.CoreButton();
            signInButton = new Modio.Core.Controls.CoreButton();
            coreLabel5 = new Modio.Core.Controls.CoreLabel();
            pupLoggedIn = new Modio.Core.Controls.CorePopupPanel();
            usertitleLabel = new Modio.Core.Controls.CoreLabel();
            usernameLabel = new Modio.Core.Controls.CoreLabel();
            signOutButton = new Modio.Core.Controls.CoreButton();
            corePageSelector1 = new Modio.Core.Controls.CorePageView();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            pupNotLoggedIn.SuspendLayout();
            pupLoggedIn.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(this.grdRssItems);
            panel1.Location = new System.Drawing.Point(3, 42);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(46, 65);
            panel1.TabIndex = 8;
            // 
            // grdRssItems
            // 
            this.grdRssItems.AccentText = "";
            this.grdRssItems.AutoScroll = true;
            this.grdRssItems.BottomButtonMode = global::Modio.Core.Controls.CoreGridView.CoreGridViewCanvas.BottomButtonModes.Hidden;
            this.grdRssItems.BottomButtonModeText = "Load More";
            this.grdRssItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdRssItems.LeftToolbarMode = false;
            this.grdRssItems.Location = new System.Drawing.Point(0, 0);
            this.grdRssItems.Name = "grdRssItems";
            this.grdRssItems.Selectable = false;
            this.grdRssItems.SelectedIndex = -1;
            this.grdRssItems.Size = new System.Drawing.Size(46, 65);
            this.grdRssItems.TabIndex = 8;
            this.grdRssItems.ItemChosen += new Modio.Core.Controls.CoreGridView.OnItemChosenEvent(grdRssItems_ItemChosen);
            // 
            // panel2
            // 
            panel2.Controls.Add(flowLayoutPanel1);
            panel2.Controls.Add(coreLabel1);
            panel2.Dock = System.Windows.Forms.DockStyle.Top;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(603, 33);
            panel2.TabIndex = 1;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            flowLayoutPanel1.Controls.Add(coreLabel3);
            flowLayoutPanel1.Controls.Add(coreLabel2);
            flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            flowLayoutPanel1.Location = new System.Drawing.Point(198, 1);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(409, 30);
            flowLayoutPanel1.TabIndex = 13;
            flowLayoutPanel1.WrapContents = false;
            // 
            // coreLabel3
            // 
            coreLabel3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            coreLabel3.BackColor = Color.Transparent;
            coreLabel3.Cursor = Cursors.Hand;
            coreLabel3.DisplayType = Core.Controls.CoreLabel.DisplayTypes.Normal;
            coreLabel3.GrayMode = false;
            coreLabel3.Location = new Point(315, 3);
            coreLabel3.Name = "coreLabel3";
            coreLabel3.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            coreLabel3.Size = new Size(91, 21);
            coreLabel3.TabIndex = 8;
            coreLabel3.Text = "Upgrade to VIP";
            coreLabel3.TextAlign = ContentAlignment.MiddleRight;
            coreLabel3.Visible = false;
            coreLabel3.Click += new System.EventHandler(this.coreLabel3_Click_1);
            // 
            // coreLabel2
            // 
            coreLabel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            coreLabel2.BackColor = Color.Transparent;
            coreLabel2.Cursor = Cursors.Hand;
            coreLabel2.DisplayType = Core.Controls.CoreLabel.DisplayTypes.Normal;
            coreLabel2.GrayMode = false;
            coreLabel2.Location = new Point(54, 3);
            coreLabel2.Name = "coreLabel2";
            coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            coreLabel2.Size = new Size(255, 21);
            coreLabel2.TabIndex = 6;
            coreLabel2.Text = "Login Status";
            coreLabel2.TextAlign = ContentAlignment.MiddleRight;
            coreLabel2.Click += new System.EventHandler(this.coreLabel2_Click);
            // 
            // coreLabel1
            // 
            coreLabel1.BackColor = Color.Transparent;
            coreLabel1.DisplayType = Core.Controls.CoreLabel.DisplayTypes.SuperBig;
            coreLabel1.Dock = DockStyle.Left;
            coreLabel1.GrayMode = false;
            coreLabel1.Location = new Point(0, 0);
            coreLabel1.Name = "coreLabel1";
            coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.SingleLineResize;
            coreLabel1.Size = new Size(185, 33);
            coreLabel1.TabIndex = 5;
            coreLabel1.Text = "New Tab Page";
            coreLabel1.TextAlign = ContentAlignment.TopLeft;
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            label1.Cursor = Cursors.Hand;
            label1.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label1.ForeColor = Color.Gray;
            label1.Location = new Point(536, 383);
            label1.Name = "label1";
            label1.Size = new Size(59, 16);
            label1.TabIndex = 11;
            label1.Text = "Settings";
            label1.TextAlign = ContentAlignment.MiddleRight;
            label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label2.Cursor = Cursors.Hand;
            label2.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label2.ForeColor = Color.Gray;
            label2.Location = new Point(8, 383);
            label2.Name = "label2";
            label2.Size = new Size(123, 16);
            label2.TabIndex = 12;
            label2.Text = "Games you can mod";
            label2.TextAlign = ContentAlignment.MiddleLeft;
            label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // deviceExplorer1
            // 
            this.deviceExplorer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.deviceExplorer1.Location = new System.Drawing.Point(55, 42);
            this.deviceExplorer1.Name = "deviceExplorer1";
            this.deviceExplorer1.Size = new System.Drawing.Size(167, 111);
            this.deviceExplorer1.TabIndex = 0;
            this.deviceExplorer1.FileChosen += new Modio.Core.Controls.CoreSaveChooser.FileChosenEvent(this.deviceExplorer1_FileChosen);
            this.deviceExplorer1.SectionChanged += new Modio.Core.Controls.CoreSaveChooser.SectionChangedEvent(this.deviceExplorer1_SectionChanged);
            // 
            // pupNotLoggedIn
            // 
            this.pupNotLoggedIn.ArrowPosition = global::Modio.Core.Controls.CorePopupPanel.ArrowPositions.Right;
            this.pupNotLoggedIn.Controls.Add(this.usernameBox);
            this.pupNotLoggedIn.Controls.Add(this.passwordBox);
            this.pupNotLoggedIn.Controls.Add(this.signUpButton);
            this.pupNotLoggedIn.Controls.Add(this.signInButton);
            this.pupNotLoggedIn.Controls.Add(this.coreLabel5);
            this.pupNotLoggedIn.Location = new System.Drawing.Point(342, 260);
            this.pupNotLoggedIn.Name = "pupNotLoggedIn";
            this.pupNotLoggedIn.Size = new System.Drawing.Size(166, 119);
            this.pupNotLoggedIn.TabIndex = 10;
            // 
            // usernameBox
            // 
            this.usernameBox.BackColor = System.Drawing.Color.White;
            this.usernameBox.CustomMax = ((long)(9223372036854775807));
            this.usernameBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.usernameBox.ForeColor = System.Drawing.Color.Gray;
            this.usernameBox.Location = new System.Drawing.Point(3, 39);
            this.usernameBox.MinNumber = ((long)(0));
            this.usernameBox.Name = "usernameBox";
            this.usernameBox.Placeholder = "Username or Email";
            this.usernameBox.Size = new System.Drawing.Size(160, 23);
            this.usernameBox.TabIndex = 1;
            this.usernameBox.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            this.usernameBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.usernameBox_KeyPress);
            // 
            // passwordBox
            // 
            this.passwordBox.BackColor = System.Drawing.Color.White;
            this.passwordBox.CustomMax = ((long)(9223372036854775807));
            this.passwordBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.passwordBox.ForeColor = System.Drawing.Color.Gray;
            this.passwordBox.Location = new System.Drawing.Point(3, 65);
            this.passwordBox.MinNumber = ((long)(0));
            this.passwordBox.Name = "passwordBox";
            this.passwordBox.Placeholder = "Password";
            this.passwordBox.Size = new System.Drawing.Size(160, 23);
            this.passwordBox.TabIndex = 2;
            this.passwordBox.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            this.passwordBox.UseSystemPasswordChar = true;
            this.passwordBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.usernameBox_KeyPress);
            // 
            // signUpButton
            // 
            this.signUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.signUpButton.BackColor = System.Drawing.Color.Transparent;
            this.signUpButton.Icon = null;
            this.signUpButton.Location = new System.Drawing.Point(86, 91);
            this.signUpButton.Name = "signUpButton";
            this.signUpButton.Size = new System.Drawing.Size(77, 25);
            this.signUpButton.TabIndex = 4;
            this.signUpButton.Text = "Sign Up";
            this.signUpButton.Click += new System.EventHandler(this.signUpButton_Click);
            // 
            // signInButton
            // 
            this.signInButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.signInButton.BackColor = System.Drawing.Color.Transparent;
            this.signInButton.Icon = null;
            this.signInButton.Location = new System.Drawing.Point(3, 91);
            this.signInButton.Name = "signInButton";
            this.signInButton.Size = new System.Drawing.Size(77, 25);
            this.signInButton.TabIndex = 3;
            this.signInButton.Text = "Sign In";
            this.signInButton.Click += new System.EventHandler(this.signInButton_Click);
            // 
            // coreLabel5
            // 
            this.coreLabel5.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel5.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.SuperBig;
            this.coreLabel5.GrayMode = false;
            this.coreLabel5.Location = new System.Drawing.Point(3, 3);
            this.coreLabel5.Name = "coreLabel5";
            this.coreLabel5.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel5.Size = new System.Drawing.Size(160, 30);
            this.coreLabel5.TabIndex = 3;
            this.coreLabel5.Text = "Sign In";
            this.coreLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pupLoggedIn
            // 
            this.pupLoggedIn.ArrowPosition = global::Modio.Core.Controls.CorePopupPanel.ArrowPositions.Right;
            this.pupLoggedIn.Controls.Add(this.usertitleLabel);
            this.pupLoggedIn.Controls.Add(this.usernameLabel);
            this.pupLoggedIn.Controls.Add(this.signOutButton);
            this.pupLoggedIn.Location = new System.Drawing.Point(170, 260);
            this.pupLoggedIn.Name = "pupLoggedIn";
            this.pupLoggedIn.Size = new System.Drawing.Size(166, 102);
            this.pupLoggedIn.TabIndex = 9;
            // 
            // usertitleLabel
            // 
            this.usertitleLabel.BackColor = System.Drawing.Color.Transparent;
            this.usertitleLabel.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Big;
            this.usertitleLabel.GrayMode = false;
            this.usertitleLabel.Location = new System.Drawing.Point(3, 38);
            this.usertitleLabel.Name = "usertitleLabel";
            this.usertitleLabel.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.usertitleLabel.Size = new System.Drawing.Size(160, 23);
            this.usertitleLabel.TabIndex = 4;
            this.usertitleLabel.Text = "User Title";
            this.usertitleLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // usernameLabel
            // 
            this.usernameLabel.BackColor = System.Drawing.Color.Transparent;
            this.usernameLabel.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.SuperBig;
            this.usernameLabel.GrayMode = false;
            this.usernameLabel.Location = new System.Drawing.Point(3, 3);
            this.usernameLabel.Name = "usernameLabel";
            this.usernameLabel.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.usernameLabel.Size = new System.Drawing.Size(160, 36);
            this.usernameLabel.TabIndex = 3;
            this.usernameLabel.Text = "Username";
            this.usernameLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // signOutButton
            // 
            this.signOutButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.signOutButton.BackColor = System.Drawing.Color.Transparent;
            this.signOutButton.Icon = null;
            this.signOutButton.Location = new System.Drawing.Point(3, 74);
            this.signOutButton.Name = "signOutButton";
            this.signOutButton.Size = new System.Drawing.Size(160, 25);
            this.signOutButton.TabIndex = 1;
            this.signOutButton.Text = "Sign Out";
            this.signOutButton.Click += new System.EventHandler(this.signOutButton_Click);
            // 
            // corePageSelector1
            // 
            this.corePageSelector1.DisplayMode = Modio.Core.Controls.CorePageView.DisplayModes.Bottom;
            this.corePageSelector1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.corePageSelector1.Location = new System.Drawing.Point(0, 33);
            this.corePageSelector1.Name = "corePageSelector1";
            this.corePageSelector1.SelectedIndex = -1;
            this.corePageSelector1.Size = new System.Drawing.Size(603, 374);
            this.corePageSelector1.TabIndex = 7;
            this.corePageSelector1.Text = "corePageSelector1";
            // 
            // NewTabPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanPin = false;
            this.Controls.Add(label2);
            this.Controls.Add(label1);
            this.Controls.Add(this.deviceExplorer1);
            this.Controls.Add(this.pupNotLoggedIn);
            this.Controls.Add(this.pupLoggedIn);
            this.Controls.Add(panel1);
            this.Controls.Add(this.corePageSelector1);
            this.Controls.Add(panel2);
            this.Name = "NewTabPage";
            this.Size = new System.Drawing.Size(603, 407);
            this.Title = "New Tab";
            this.Load += new System.EventHandler(this.NewTabPage_Load);
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            flowLayoutPanel1.ResumeLayout(false);
            this.pupNotLoggedIn.ResumeLayout(false);
            this.pupNotLoggedIn.PerformLayout();
            this.pupLoggedIn.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private CoreLabel usernameLabel;
        private CoreLabel coreLabel5;
        private CoreTextBox usernameBox;
        private CoreTextBox passwordBox;
        private CoreButton signUpButton;
        private CoreButton signInButton;
        private CoreButton signOutButton;
        private CoreLabel coreLabel1;
        private CoreLabel coreLabel2;
        private CorePopupPanel pupLoggedIn;
        private CoreLabel usertitleLabel;
        private CorePopupPanel pupNotLoggedIn;
        private CorePageView corePageSelector1;
        private CoreGridView grdRssItems;
        private Panel panel1;
        private CoreSaveChooser deviceExplorer1;
        private Panel panel2;
        private Label label1;
        private Label label2;
        private FlowLayoutPanel flowLayoutPanel1;
        private CoreLabel coreLabel3;

    }
}
