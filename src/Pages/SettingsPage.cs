/*
 * A settings tab that reads stored preferences into checkboxes, writes each change straight back
 * to Globals, and shows and manages the attached storage device and the title-information cache.
 * The constructor builds the controls and then moves the panels into a left-side page view, one
 * page per section. On Load the page subscribes to device changes, fills the device section once,
 * and copies settings in while loadingValues is set, so the change handlers stay silent. Dispose
 * removes the device subscription. Each settings handler, the rename button and the cache button
 * act at once; nothing is buffered.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Modio.Core;
using Modio.Core.Controls;
using Modio.Core.Controls.TabControl;
using Modio.Core.Data;
using Modio.Forms;
using System.IO;
using Modio.Core.NGC;
using Modio.Core.Managers;
using System.Management;
using Modio.WinUSB;

namespace Modio.Pages
{
    class SettingsPage : Modio.Core.Controls.TabControl.TabPage
    {
        CoreLabel lblVersion;
        CoreLabel coreLabel3;
        CoreLabel coreLabel2;
        CoreCheckBox chkAskWhereToDownloadTo;
        CoreCheckBox chkOpenWithModio;
        CorePageView coreSettingsTabControl2;
        CoreLabel coreLabel6;
        CoreCheckBox chkAutomaticallySignIn;
        CoreLabel coreLabel1;
        CoreLabel coreLabel8;
        CoreLabel coreLabel7;

        public SettingsPage()
        {
            InitializeComponent();
            // Pages appear in the order they are added, so General Settings is listed first even
            // though its panel is panel2.
            coreSettingsTabControl2.AddTab(panel2, "General Settings");
            coreSettingsTabControl2.AddTab(panel1, "User Settings");
            coreSettingsTabControl2.AddTab(panel3, "Device Settings");
            coreSettingsTabControl2.AddTab(panel4, "Cached Files");
            // Non-moderators never get the Admin Tools page; panel5 and its News Feed Editor
            // button are disposed instead.
            if (Globals.UserManager.User.IsMod)
                coreSettingsTabControl2.AddTab(panel5, "Admin Tools");
            else
                panel5.Dispose();
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.coreIndentedBox1 = new Modio.Core.Controls.CoreIndentedBox();
            this.coreLabel4 = new Modio.Core.Controls.CoreLabel();
            this.chkAutomaticallyUpdateModio = new Modio.Core.Controls.CoreCheckBox();
            this.chkAutomaticallySignIn = new Modio.Core.Controls.CoreCheckBox();
            this.coreLabel6 = new Modio.Core.Controls.CoreLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.coreIndentedBox2 = new Modio.Core.Controls.CoreIndentedBox();
            this.coreLabel11 = new Modio.Core.Controls.CoreLabel();
            this.chkAutomaticallyOpenModioChat = new Modio.Core.Controls.CoreCheckBox();
            this.chkOpenWithModio = new Modio.Core.Controls.CoreCheckBox();
            this.coreLabel3 = new Modio.Core.Controls.CoreLabel();
            this.chkAskWhereToDownloadTo = new Modio.Core.Controls.CoreCheckBox();
            this.coreLabel2 = new Modio.Core.Controls.CoreLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.coreIndentedBox3 = new Modio.Core.Controls.CoreIndentedBox();
            this.infoLabel = new Modio.Core.Controls.CoreLabel();
            this.coreLabel10 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel9 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel5 = new Modio.Core.Controls.CoreLabel();
            this.coreButton1 = new Modio.Core.Controls.CoreButton();
            this.deviceNameBox = new Modio.Core.Controls.CoreTextBox();
            this.deviceStatusLabel = new Modio.Core.Controls.CoreLabel();
            this.coreLabel8 = new Modio.Core.Controls.CoreLabel();
            this.lblVersion = new Modio.Core.Controls.CoreLabel();
            this.coreLabel7 = new Modio.Core.Controls.CoreLabel();
            this.coreSettingsTabControl2 = new Modio.Core.Controls.CorePageView();
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.coreIndentedBox4 = new Modio.Core.Controls.CoreIndentedBox();
            this.coreLabel14 = new Modio.Core.Controls.CoreLabel();
            this.coreButton2 = new Modio.Core.Controls.CoreButton();
            this.lblTitleInfoSize = new Modio.Core.Controls.CoreLabel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.coreIndentedBox5 = new Modio.Core.Controls.CoreIndentedBox();
            this.coreButton3 = new Modio.Core.Controls.CoreButton();
            this.coreLabel13 = new Modio.Core.Controls.CoreLabel();
            this.panel1.SuspendLayout();
            this.coreIndentedBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.coreIndentedBox2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.coreIndentedBox3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.coreIndentedBox4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.coreIndentedBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.coreIndentedBox1);
            this.panel1.Location = new System.Drawing.Point(563, 38);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(124, 199);
            this.panel1.TabIndex = 2;
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.coreLabel4);
            this.coreIndentedBox1.Controls.Add(this.chkAutomaticallyUpdateModio);
            this.coreIndentedBox1.Controls.Add(this.chkAutomaticallySignIn);
            this.coreIndentedBox1.Controls.Add(this.coreLabel6);
            this.coreIndentedBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.coreIndentedBox1.Location = new System.Drawing.Point(0, 0);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(124, 199);
            this.coreIndentedBox1.TabIndex = 8;
            this.coreIndentedBox1.Title = "User Settings";
            this.coreIndentedBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.coreIndentedBox1_Paint);
            // 
            // coreLabel4
            // 
            this.coreLabel4.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel4.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel4.GrayMode = false;
            this.coreLabel4.Location = new System.Drawing.Point(40, 141);
            this.coreLabel4.Name = "coreLabel4";
            this.coreLabel4.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel4.OverrideGlobalFontColor = false;
            this.coreLabel4.Size = new System.Drawing.Size(304, 39);
            this.coreLabel4.TabIndex = 9;
            this.coreLabel4.Text = "Modio will automatically download and install the latest version whenever an upda" +
    "te is available.";
            this.coreLabel4.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // chkAutomaticallyUpdateModio
            // 
            this.chkAutomaticallyUpdateModio.BackColor = System.Drawing.Color.Transparent;
            this.chkAutomaticallyUpdateModio.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.chkAutomaticallyUpdateModio.Checked = false;
            this.chkAutomaticallyUpdateModio.Location = new System.Drawing.Point(26, 112);
            this.chkAutomaticallyUpdateModio.Name = "chkAutomaticallyUpdateModio";
            this.chkAutomaticallyUpdateModio.Size = new System.Drawing.Size(188, 23);
            this.chkAutomaticallyUpdateModio.TabIndex = 8;
            this.chkAutomaticallyUpdateModio.Text = "Automatically update Modio";
            this.chkAutomaticallyUpdateModio.CheckedChanged += new System.EventHandler(this.coreCheckBox1_CheckedChanged);
            // 
            // chkAutomaticallySignIn
            // 
            this.chkAutomaticallySignIn.BackColor = System.Drawing.Color.Transparent;
            this.chkAutomaticallySignIn.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.chkAutomaticallySignIn.Checked = false;
            this.chkAutomaticallySignIn.Location = new System.Drawing.Point(26, 33);
            this.chkAutomaticallySignIn.Name = "chkAutomaticallySignIn";
            this.chkAutomaticallySignIn.Size = new System.Drawing.Size(227, 23);
            this.chkAutomaticallySignIn.TabIndex = 6;
            this.chkAutomaticallySignIn.Text = "Automatically sign in";
            this.chkAutomaticallySignIn.CheckedChanged += new System.EventHandler(this.coreCheckBox4_CheckedChanged);
            // 
            // coreLabel6
            // 
            this.coreLabel6.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel6.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel6.GrayMode = false;
            this.coreLabel6.Location = new System.Drawing.Point(40, 62);
            this.coreLabel6.Name = "coreLabel6";
            this.coreLabel6.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel6.OverrideGlobalFontColor = false;
            this.coreLabel6.Size = new System.Drawing.Size(304, 44);
            this.coreLabel6.TabIndex = 7;
            this.coreLabel6.Text = "Modio will automatically sign you in if you were signed in when you last closed M" +
    "odio.";
            this.coreLabel6.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.coreLabel6.Click += new System.EventHandler(this.coreLabel6_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.coreIndentedBox2);
            this.panel2.Location = new System.Drawing.Point(165, 38);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(219, 298);
            this.panel2.TabIndex = 3;
            // 
            // coreIndentedBox2
            // 
            this.coreIndentedBox2.AutoScroll = true;
            this.coreIndentedBox2.Controls.Add(this.coreLabel11);
            this.coreIndentedBox2.Controls.Add(this.chkAutomaticallyOpenModioChat);
            this.coreIndentedBox2.Controls.Add(this.chkOpenWithModio);
            this.coreIndentedBox2.Controls.Add(this.coreLabel3);
            this.coreIndentedBox2.Controls.Add(this.chkAskWhereToDownloadTo);
            this.coreIndentedBox2.Controls.Add(this.coreLabel2);
            this.coreIndentedBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.coreIndentedBox2.Location = new System.Drawing.Point(0, 0);
            this.coreIndentedBox2.Name = "coreIndentedBox2";
            this.coreIndentedBox2.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox2.ShowText = true;
            this.coreIndentedBox2.Size = new System.Drawing.Size(219, 298);
            this.coreIndentedBox2.TabIndex = 4;
            this.coreIndentedBox2.Title = "General Settings";
            // 
            // coreLabel11
            // 
            this.coreLabel11.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel11.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel11.GrayMode = false;
            this.coreLabel11.Location = new System.Drawing.Point(40, 231);
            this.coreLabel11.Name = "coreLabel11";
            this.coreLabel11.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel11.OverrideGlobalFontColor = false;
            this.coreLabel11.Size = new System.Drawing.Size(304, 39);
            this.coreLabel11.TabIndex = 5;
            this.coreLabel11.Text = "When Modio opens it will automatically open and connect to the Chat";
            this.coreLabel11.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // chkAutomaticallyOpenModioChat
            // 
            this.chkAutomaticallyOpenModioChat.BackColor = System.Drawing.Color.Transparent;
            this.chkAutomaticallyOpenModioChat.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.chkAutomaticallyOpenModioChat.Checked = false;
            this.chkAutomaticallyOpenModioChat.Location = new System.Drawing.Point(26, 202);
            this.chkAutomaticallyOpenModioChat.Name = "chkAutomaticallyOpenModioChat";
            this.chkAutomaticallyOpenModioChat.Size = new System.Drawing.Size(224, 23);
            this.chkAutomaticallyOpenModioChat.TabIndex = 4;
            this.chkAutomaticallyOpenModioChat.Text = "Automatically open Modio Chat";
            this.chkAutomaticallyOpenModioChat.CheckedChanged += new System.EventHandler(this.chkAutomaticallyOpenModioChat_CheckedChanged);
            // 
            // chkOpenWithModio
            // 
            this.chkOpenWithModio.BackColor = System.Drawing.Color.Transparent;
            this.chkOpenWithModio.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.chkOpenWithModio.Checked = false;
            this.chkOpenWithModio.Location = new System.Drawing.Point(26, 33);
            this.chkOpenWithModio.Name = "chkOpenWithModio";
            this.chkOpenWithModio.Size = new System.Drawing.Size(141, 23);
            this.chkOpenWithModio.TabIndex = 0;
            this.chkOpenWithModio.Text = "Open with Modio";
            this.chkOpenWithModio.CheckedChanged += new System.EventHandler(this.coreCheckBox2_CheckedChanged);
            // 
            // coreLabel3
            // 
            this.coreLabel3.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel3.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel3.GrayMode = false;
            this.coreLabel3.Location = new System.Drawing.Point(40, 157);
            this.coreLabel3.Name = "coreLabel3";
            this.coreLabel3.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel3.OverrideGlobalFontColor = false;
            this.coreLabel3.Size = new System.Drawing.Size(304, 39);
            this.coreLabel3.TabIndex = 3;
            this.coreLabel3.Text = "Modio will ask you to choose where to save gamesaves downloaded from the sharer." +
    "";
            this.coreLabel3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // chkAskWhereToDownloadTo
            // 
            this.chkAskWhereToDownloadTo.BackColor = System.Drawing.Color.Transparent;
            this.chkAskWhereToDownloadTo.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.chkAskWhereToDownloadTo.Checked = false;
            this.chkAskWhereToDownloadTo.Location = new System.Drawing.Point(26, 128);
            this.chkAskWhereToDownloadTo.Name = "chkAskWhereToDownloadTo";
            this.chkAskWhereToDownloadTo.Size = new System.Drawing.Size(171, 23);
            this.chkAskWhereToDownloadTo.TabIndex = 1;
            this.chkAskWhereToDownloadTo.Text = "Ask where to download to";
            this.chkAskWhereToDownloadTo.CheckedChanged += new System.EventHandler(this.coreCheckBox3_CheckedChanged);
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new System.Drawing.Point(40, 62);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.OverrideGlobalFontColor = false;
            this.coreLabel2.Size = new System.Drawing.Size(304, 60);
            this.coreLabel2.TabIndex = 2;
            this.coreLabel2.Text = "Saves time and effort by adding the ability to right click files in Windows and o" +
    "pen them directly in Modio. ";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.coreIndentedBox3);
            this.panel3.Location = new System.Drawing.Point(46, 80);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(316, 129);
            this.panel3.TabIndex = 10;
            // 
            // coreIndentedBox3
            // 
            this.coreIndentedBox3.AutoScroll = true;
            this.coreIndentedBox3.Controls.Add(this.infoLabel);
            this.coreIndentedBox3.Controls.Add(this.coreLabel10);
            this.coreIndentedBox3.Controls.Add(this.coreLabel9);
            this.coreIndentedBox3.Controls.Add(this.coreLabel5);
            this.coreIndentedBox3.Controls.Add(this.coreButton1);
            this.coreIndentedBox3.Controls.Add(this.deviceNameBox);
            this.coreIndentedBox3.Controls.Add(this.deviceStatusLabel);
            this.coreIndentedBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.coreIndentedBox3.Location = new System.Drawing.Point(0, 0);
            this.coreIndentedBox3.Name = "coreIndentedBox3";
            this.coreIndentedBox3.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox3.ShowText = true;
            this.coreIndentedBox3.Size = new System.Drawing.Size(316, 129);
            this.coreIndentedBox3.TabIndex = 8;
            this.coreIndentedBox3.Title = "Storage Device Settings";
            this.coreIndentedBox3.Paint += new System.Windows.Forms.PaintEventHandler(this.coreIndentedBox3_Paint);
            // 
            // infoLabel
            // 
            this.infoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.infoLabel.BackColor = System.Drawing.Color.Transparent;
            this.infoLabel.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.infoLabel.GrayMode = false;
            this.infoLabel.Location = new System.Drawing.Point(81, 91);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.infoLabel.OverrideGlobalFontColor = false;
            this.infoLabel.Size = new System.Drawing.Size(222, 23);
            this.infoLabel.TabIndex = 14;
            this.infoLabel.Text = "N/A";
            this.infoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreLabel10
            // 
            this.coreLabel10.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel10.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel10.GrayMode = false;
            this.coreLabel10.Location = new System.Drawing.Point(26, 91);
            this.coreLabel10.Name = "coreLabel10";
            this.coreLabel10.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel10.OverrideGlobalFontColor = false;
            this.coreLabel10.Size = new System.Drawing.Size(49, 23);
            this.coreLabel10.TabIndex = 13;
            this.coreLabel10.Text = "Info :";
            this.coreLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreLabel9
            // 
            this.coreLabel9.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel9.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel9.GrayMode = false;
            this.coreLabel9.Location = new System.Drawing.Point(26, 33);
            this.coreLabel9.Name = "coreLabel9";
            this.coreLabel9.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel9.OverrideGlobalFontColor = false;
            this.coreLabel9.Size = new System.Drawing.Size(49, 23);
            this.coreLabel9.TabIndex = 12;
            this.coreLabel9.Text = "Status :";
            this.coreLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreLabel5
            // 
            this.coreLabel5.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel5.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel5.GrayMode = false;
            this.coreLabel5.Location = new System.Drawing.Point(26, 62);
            this.coreLabel5.Name = "coreLabel5";
            this.coreLabel5.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel5.OverrideGlobalFontColor = false;
            this.coreLabel5.Size = new System.Drawing.Size(49, 23);
            this.coreLabel5.TabIndex = 11;
            this.coreLabel5.Text = "Name :";
            this.coreLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreButton1
            // 
            this.coreButton1.BackColor = System.Drawing.Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new System.Drawing.Point(239, 62);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new System.Drawing.Size(54, 23);
            this.coreButton1.TabIndex = 10;
            this.coreButton1.Text = "Set";
            this.coreButton1.Click += new System.EventHandler(this.coreButton1_Click_1);
            // 
            // deviceNameBox
            // 
            this.deviceNameBox.BackColor = System.Drawing.Color.White;
            this.deviceNameBox.CustomMax = ((long)(9223372036854775807));
            this.deviceNameBox.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.deviceNameBox.ForeColor = System.Drawing.Color.Gray;
            this.deviceNameBox.Location = new System.Drawing.Point(81, 62);
            this.deviceNameBox.MaxLength = 26;
            this.deviceNameBox.MinNumber = 0;
            this.deviceNameBox.Name = "deviceNameBox";
            this.deviceNameBox.Placeholder = "Device name";
            this.deviceNameBox.Size = new System.Drawing.Size(152, 23);
            this.deviceNameBox.TabIndex = 9;
            this.deviceNameBox.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            // 
            // deviceStatusLabel
            // 
            this.deviceStatusLabel.BackColor = System.Drawing.Color.Transparent;
            this.deviceStatusLabel.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.deviceStatusLabel.GrayMode = false;
            this.deviceStatusLabel.Location = new System.Drawing.Point(81, 33);
            this.deviceStatusLabel.Name = "deviceStatusLabel";
            this.deviceStatusLabel.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.deviceStatusLabel.OverrideGlobalFontColor = false;
            this.deviceStatusLabel.Size = new System.Drawing.Size(201, 23);
            this.deviceStatusLabel.TabIndex = 8;
            this.deviceStatusLabel.Text = "No device found.";
            this.deviceStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreLabel8
            // 
            this.coreLabel8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.coreLabel8.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel8.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Small;
            this.coreLabel8.GrayMode = false;
            this.coreLabel8.Location = new System.Drawing.Point(130, 661);
            this.coreLabel8.Name = "coreLabel8";
            this.coreLabel8.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel8.OverrideGlobalFontColor = false;
            this.coreLabel8.Size = new System.Drawing.Size(187, 15);
            this.coreLabel8.TabIndex = 9;
            this.coreLabel8.Text = null;
            this.coreLabel8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblVersion
            // 
            this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Big;
            this.lblVersion.GrayMode = false;
            this.lblVersion.Location = new System.Drawing.Point(603, 476);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.lblVersion.OverrideGlobalFontColor = false;
            this.lblVersion.Size = new System.Drawing.Size(124, 20);
            this.lblVersion.TabIndex = 4;
            this.lblVersion.Text = "Verison ?";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblVersion.Click += new System.EventHandler(this.lblVersion_Click);
            // 
            // coreLabel7
            // 
            this.coreLabel7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.coreLabel7.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel7.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Small;
            this.coreLabel7.GrayMode = false;
            this.coreLabel7.Location = new System.Drawing.Point(598, 661);
            this.coreLabel7.Name = "coreLabel7";
            this.coreLabel7.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel7.OverrideGlobalFontColor = false;
            this.coreLabel7.Size = new System.Drawing.Size(187, 15);
            this.coreLabel7.TabIndex = 8;
            this.coreLabel7.Text = "Settings are saved automatically";
            this.coreLabel7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // coreSettingsTabControl2
            // 
            this.coreSettingsTabControl2.DisplayMode = Modio.Core.Controls.CorePageView.DisplayModes.Left;
            this.coreSettingsTabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.coreSettingsTabControl2.Location = new System.Drawing.Point(0, 38);
            this.coreSettingsTabControl2.Name = "coreSettingsTabControl2";
            this.coreSettingsTabControl2.SelectedIndex = -1;
            this.coreSettingsTabControl2.Size = new System.Drawing.Size(728, 461);
            this.coreSettingsTabControl2.TabIndex = 7;
            this.coreSettingsTabControl2.Text = "coreSettingsTabControl2";
            this.coreSettingsTabControl2.Click += new System.EventHandler(this.coreSettingsTabControl2_Click);
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.SuperBig;
            this.coreLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(0, 0);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.OverrideGlobalFontColor = false;
            this.coreLabel1.Size = new System.Drawing.Size(728, 38);
            this.coreLabel1.TabIndex = 4;
            this.coreLabel1.Text = "Settings";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.coreIndentedBox4);
            this.panel4.Location = new System.Drawing.Point(79, 331);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(354, 92);
            this.panel4.TabIndex = 11;
            // 
            // coreIndentedBox4
            // 
            this.coreIndentedBox4.AutoScroll = true;
            this.coreIndentedBox4.Controls.Add(this.coreLabel14);
            this.coreIndentedBox4.Controls.Add(this.coreButton2);
            this.coreIndentedBox4.Controls.Add(this.lblTitleInfoSize);
            this.coreIndentedBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.coreIndentedBox4.Location = new System.Drawing.Point(0, 0);
            this.coreIndentedBox4.Name = "coreIndentedBox4";
            this.coreIndentedBox4.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox4.ShowText = true;
            this.coreIndentedBox4.Size = new System.Drawing.Size(354, 92);
            this.coreIndentedBox4.TabIndex = 8;
            this.coreIndentedBox4.Title = "Cached Files";
            // 
            // coreLabel14
            // 
            this.coreLabel14.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel14.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel14.GrayMode = false;
            this.coreLabel14.Location = new System.Drawing.Point(26, 33);
            this.coreLabel14.Name = "coreLabel14";
            this.coreLabel14.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel14.OverrideGlobalFontColor = false;
            this.coreLabel14.Size = new System.Drawing.Size(139, 23);
            this.coreLabel14.TabIndex = 12;
            this.coreLabel14.Text = "Game Title Information :";
            this.coreLabel14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreButton2
            // 
            this.coreButton2.BackColor = System.Drawing.Color.Transparent;
            this.coreButton2.Icon = null;
            this.coreButton2.Location = new System.Drawing.Point(288, 33);
            this.coreButton2.Name = "coreButton2";
            this.coreButton2.Size = new System.Drawing.Size(53, 23);
            this.coreButton2.TabIndex = 10;
            this.coreButton2.Text = "Clear";
            this.coreButton2.Click += new System.EventHandler(this.coreButton2_Click);
            // 
            // lblTitleInfoSize
            // 
            this.lblTitleInfoSize.BackColor = System.Drawing.Color.Transparent;
            this.lblTitleInfoSize.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.lblTitleInfoSize.GrayMode = false;
            this.lblTitleInfoSize.Location = new System.Drawing.Point(171, 33);
            this.lblTitleInfoSize.Name = "lblTitleInfoSize";
            this.lblTitleInfoSize.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.lblTitleInfoSize.OverrideGlobalFontColor = false;
            this.lblTitleInfoSize.Size = new System.Drawing.Size(111, 23);
            this.lblTitleInfoSize.TabIndex = 8;
            this.lblTitleInfoSize.Text = null;
            this.lblTitleInfoSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.coreIndentedBox5);
            this.panel5.Location = new System.Drawing.Point(351, 378);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(354, 92);
            this.panel5.TabIndex = 12;
            // 
            // coreIndentedBox5
            // 
            this.coreIndentedBox5.AutoScroll = true;
            this.coreIndentedBox5.Controls.Add(this.coreButton3);
            this.coreIndentedBox5.Controls.Add(this.coreLabel13);
            this.coreIndentedBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.coreIndentedBox5.Location = new System.Drawing.Point(0, 0);
            this.coreIndentedBox5.Name = "coreIndentedBox5";
            this.coreIndentedBox5.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox5.ShowText = true;
            this.coreIndentedBox5.Size = new System.Drawing.Size(354, 92);
            this.coreIndentedBox5.TabIndex = 8;
            this.coreIndentedBox5.Title = "Admin Tools";
            // 
            // coreButton3
            // 
            this.coreButton3.BackColor = System.Drawing.Color.Transparent;
            this.coreButton3.Icon = null;
            this.coreButton3.Location = new System.Drawing.Point(26, 33);
            this.coreButton3.Name = "coreButton3";
            this.coreButton3.Size = new System.Drawing.Size(159, 23);
            this.coreButton3.TabIndex = 10;
            this.coreButton3.Text = "News Feed Editor";
            this.coreButton3.Click += new System.EventHandler(this.coreButton3_Click);
            // 
            // coreLabel13
            // 
            this.coreLabel13.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel13.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel13.GrayMode = false;
            this.coreLabel13.Location = new System.Drawing.Point(171, 33);
            this.coreLabel13.Name = "coreLabel13";
            this.coreLabel13.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel13.OverrideGlobalFontColor = false;
            this.coreLabel13.Size = new System.Drawing.Size(111, 23);
            this.coreLabel13.TabIndex = 8;
            this.coreLabel13.Text = null;
            this.coreLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SettingsPage
            // 
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.coreLabel8);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.coreLabel7);
            this.Controls.Add(this.coreSettingsTabControl2);
            this.Controls.Add(this.coreLabel1);
            this.Image = global::Modio.Properties.Resources.wrench;
            this.Name = "SettingsPage";
            this.Size = new System.Drawing.Size(728, 499);
            this.Title = "Settings";
            this.Load += new System.EventHandler(this.SettingsPage_Load);
            this.panel1.ResumeLayout(false);
            this.coreIndentedBox1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.coreIndentedBox2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.coreIndentedBox3.ResumeLayout(false);
            this.coreIndentedBox3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.coreIndentedBox4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.coreIndentedBox5.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        Panel panel1;
        Panel panel2;
        CoreIndentedBox coreIndentedBox1;
        CoreIndentedBox coreIndentedBox2;
        CoreLabel coreLabel4;
        CoreCheckBox chkAutomaticallyUpdateModio;
        Panel panel3;
        CoreIndentedBox coreIndentedBox3;
        CoreTextBox deviceNameBox;
        CoreLabel deviceStatusLabel;
        CoreButton coreButton1;
        CoreLabel coreLabel5;
        CoreLabel coreLabel9;
        CoreLabel infoLabel;
        CoreLabel coreLabel10;
        CoreLabel coreLabel11;
        CoreCheckBox chkAutomaticallyOpenModioChat;
        Panel panel4;
        CoreIndentedBox coreIndentedBox4;
        CoreLabel coreLabel14;
        CoreButton coreButton2;
        CoreLabel lblTitleInfoSize;
        Panel panel5;
        CoreIndentedBox coreIndentedBox5;
        CoreButton coreButton3;
        CoreLabel coreLabel13;

        /// <summary>
        /// True only while code sets checkbox states itself, so the CheckedChanged handlers return
        /// early instead of writing the same value back to Globals.
        /// </summary>
        bool loadingValues = false;

        private void SettingsPage_Load(object sender, EventArgs e)
        {
            // Subscribe first, then call the handler once by hand, because the event only fires on
            // later changes.
            Globals.DeviceManager.Changed += DeviceManager_Changed;
            DeviceManager_Changed();

            lblVersion.Text = "Version " + 5.3;
            this.lblVersion.BringToFront();

            // The guard must wrap every assignment below; otherwise each assignment would run its
            // handler, and the open-with handler could raise the administrator prompt during load.
            this.loadingValues = true;

            chkOpenWithModio.Checked = Globals.Setting_OpenWithModio;
            chkAskWhereToDownloadTo.Checked = Globals.Setting_AskDownload;
            chkAutomaticallySignIn.Checked = Globals.Setting_AutoSignIn;
            chkAutomaticallyUpdateModio.Checked = Globals.Setting_AutoUpdate;
            chkAutomaticallyOpenModioChat.Checked = Globals.Setting_AutoOpenChat;

            this.loadingValues = false;

            setCacheInformation();
        }

        void setCacheInformation()
        {
            try
            {
                // Any failure, such as a missing directory, falls to the catch and shows "?"
                // rather than a size.
                this.lblTitleInfoSize.Text = Misc.SizeToString(Misc.CalculateFolderSize(TitleInfoManager.TitleInfo.TitleInfoDirectory, false));
            }
            catch
            {
                this.lblTitleInfoSize.Text = "?";
            }
        }

        protected override void Dispose()
        {
            base.Dispose();

            // Without this, DeviceManager would keep calling into a page whose controls are gone.
            Globals.DeviceManager.Changed -= DeviceManager_Changed;
        }

        void DeviceManager_Changed()
        {
            if (Globals.DeviceManager.IsDeviceLoaded)
            {
                deviceStatusLabel.Text = "Found and functioning properly.";
                deviceNameBox.Enabled = true;
                // The name box is enabled and filled only when a device is loaded, so the Set
                // button has text to apply.
                deviceNameBox.Text = Globals.DeviceManager.Device.FriendlyName;
                // Produces text of the form "<used> used out of a total <total>", with both values
                // formatted by Misc.SizeToString.
                infoLabel.Text = Misc.SizeToString(Globals.DeviceManager.Device.fs.GetUsedSpace()) + " used out of a total " + Misc.SizeToString(Globals.DeviceManager.Device.fs.GetTotalSpace());
            }
            else
            {
                deviceStatusLabel.Text = "No device found.";
                // Disabling and clearing the box keeps a stale name from showing after the device
                // goes away.
                deviceNameBox.Enabled = false;
                deviceNameBox.Text = "";
                infoLabel.Text = "N/A";
            }
        }

        private void coreButton1_Click(object sender, EventArgs e)
        {
            // Flips the page view between Bottom and Left layouts; any other mode becomes Bottom.
            coreSettingsTabControl2.DisplayMode = coreSettingsTabControl2.DisplayMode == CorePageView.DisplayModes.Bottom ? CorePageView.DisplayModes.Left : CorePageView.DisplayModes.Bottom;
        }

        internal override bool TabClosingAllowed()
        {
            return true;
        }

        private void coreCheckBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.loadingValues)
                return;

            // The setter may throw when the process lacks rights; any exception leads to the
            // restart prompt.
            try
            {
                Globals.Setting_OpenWithModio = chkOpenWithModio.Checked;
            }
            catch
            {
                if (MessageBox.Show("Changing this setting requires Modio to be run as an administrator, would you like to restart Modio with these permissions?", "Open with Modio", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                    try
                    {
                        // On success control returns at once; if the relaunch throws, execution
                        // falls through to the resync below.
                        Program.RunAsAdmin();
                        return;
                    }
                    catch
                    { }
            }


            // Reread the stored value after every attempt, so the box shows what Globals actually
            // holds whether the write worked, failed or was declined.
            this.loadingValues = true;
            chkOpenWithModio.Checked = Globals.Setting_OpenWithModio;
            this.loadingValues = false;
        }

        private void lblVersion_Click(object sender, EventArgs e)
        {
            // Clicking the version label forces a full garbage collection.
            GC.Collect();
        }

        private void coreIndentedBox1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void coreLabel6_Click(object sender, EventArgs e)
        {

        }

        private void coreCheckBox4_CheckedChanged(object sender, EventArgs e)
        {
            if (loadingValues)
                return;
            // Written as soon as the box changes, which is what the "Settings are saved
            // automatically" label promises.
            Globals.Setting_AutoSignIn = this.chkAutomaticallySignIn.Checked;
        }

        private void coreCheckBox3_CheckedChanged(object sender, EventArgs e)
        {
            if (loadingValues)
                return;

            Globals.Setting_AskDownload = this.chkAskWhereToDownloadTo.Checked;
        }

        private void coreCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (loadingValues)
                return;

            Globals.Setting_AutoUpdate = this.chkAutomaticallyUpdateModio.Checked;
        }

        private void coreIndentedBox3_Paint(object sender, PaintEventArgs e)
        {

        }

        private void coreButton1_Click_1(object sender, EventArgs e)
        {
            // Without a loaded device the click does nothing and shows no confirmation; the name
            // is capped at 26 characters by the box's MaxLength.
            if (Globals.DeviceManager.IsDeviceLoaded)
            {
                Globals.DeviceManager.Device.FriendlyName = deviceNameBox.Text;

                coreButton1.DisplayConfirmationText("Done!");
            }
        }

        private void chkAutomaticallyOpenModioChat_CheckedChanged(object sender, EventArgs e)
        {
            if (loadingValues)
                return;

            Globals.Setting_AutoOpenChat = this.chkAutomaticallyOpenModioChat.Checked;
        }

        private void coreSettingsTabControl2_Click(object sender, EventArgs e)
        {

        }

        private void coreButton3_Click(object sender, EventArgs e)
        {
            // Each click adds another editor tab to the main form; existing ones are not reused.
            Globals.MainForm.tabControl1.TabPages.Add(new NewsFeedEditorPage());
        }

        private void coreButton2_Click(object sender, EventArgs e)
        {
            try
            {
                // No, Cancel or closing the dialog all abort; only Yes goes on to delete.
                if (MessageBox.Show(string.Format("Are you sure you want to remove all Title Information cache?{0}{0}Location: {1}", Environment.NewLine, TitleInfoManager.TitleInfo.TitleInfoDirectory), "Are you sure?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                DirectoryInfo TitleInfoDirectory = new DirectoryInfo(TitleInfoManager.TitleInfo.TitleInfoDirectory);

                // Only files directly in the directory are removed; subfolders stay. If one delete
                // throws, the remaining files are skipped and the error is swallowed.
                foreach (FileInfo file in TitleInfoDirectory.GetFiles())
                    file.Delete();
            }
            catch
            {

            }

            // Runs on every path except the declined prompt, so the size label reflects whatever
            // was actually removed.
            setCacheInformation();
        }
    }
}
