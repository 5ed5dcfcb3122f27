using Microsoft.VisualBasic;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Modio.Core;
using Modio.Tools.Gamesave;
using Modio.Core.IO;
using Modio.Core.Controls;
using System.Drawing;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Collections.Generic;

namespace Modio.Tools.Gamesave
{
    public partial class GTAV : Tool
    {
        #region Fields

        private IContainer components;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem extractToolStripMenuItem;
        private CoreIndentedBox coreIndentedBox3;
        private CoreCheckBox michaelStatCb;
        private CoreTextBox michaelMoneyBox;
        private CoreLabel coreLabel1;
        private CoreIndentedBox coreIndentedBox1;
        private CoreCheckBox franklinStatCb;
        private CoreTextBox franklinMoneyBox;
        private CoreLabel coreLabel2;
        private CoreIndentedBox coreIndentedBox2;
        private CoreCheckBox trevorStatCb;
        private CoreTextBox trevorMoneyBox;
        private CoreLabel coreLabel3;

        #endregion Fields

        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.extractToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.coreIndentedBox3 = new Modio.Core.Controls.CoreIndentedBox();
            this.michaelMoneyBox = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.michaelStatCb = new Modio.Core.Controls.CoreCheckBox();
            this.coreIndentedBox1 = new Modio.Core.Controls.CoreIndentedBox();
            this.franklinStatCb = new Modio.Core.Controls.CoreCheckBox();
            this.franklinMoneyBox = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel2 = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox2 = new Modio.Core.Controls.CoreIndentedBox();
            this.trevorStatCb = new Modio.Core.Controls.CoreCheckBox();
            this.trevorMoneyBox = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel3 = new Modio.Core.Controls.CoreLabel();
            this.contextMenuStrip1.SuspendLayout();
            this.coreIndentedBox3.SuspendLayout();
            this.coreIndentedBox1.SuspendLayout();
            this.coreIndentedBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.extractToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(110, 26);
            // 
            // extractToolStripMenuItem
            // 
            this.extractToolStripMenuItem.Name = "extractToolStripMenuItem";
            this.extractToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.extractToolStripMenuItem.Text = "Extract";
            // 
            // coreIndentedBox3
            // 
            this.coreIndentedBox3.AutoScroll = true;
            this.coreIndentedBox3.Controls.Add(this.michaelStatCb);
            this.coreIndentedBox3.Controls.Add(this.michaelMoneyBox);
            this.coreIndentedBox3.Controls.Add(this.coreLabel1);
            this.coreIndentedBox3.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox3.Name = "coreIndentedBox3";
            this.coreIndentedBox3.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox3.ShowText = true;
            this.coreIndentedBox3.Size = new System.Drawing.Size(214, 101);
            this.coreIndentedBox3.TabIndex = 8;
            this.coreIndentedBox3.Title = "Michael";
            // 
            // michaelMoneyBox
            // 
            this.michaelMoneyBox.BackColor = System.Drawing.Color.White;
            this.michaelMoneyBox.CustomMax = ((long)(9223372036854775807));
            this.michaelMoneyBox.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.michaelMoneyBox.ForeColor = System.Drawing.Color.Gray;
            this.michaelMoneyBox.Location = new System.Drawing.Point(90, 33);
            this.michaelMoneyBox.MinNumber = 0;
            this.michaelMoneyBox.Name = "michaelMoneyBox";
            this.michaelMoneyBox.Placeholder = "";
            this.michaelMoneyBox.Size = new System.Drawing.Size(106, 23);
            this.michaelMoneyBox.TabIndex = 7;
            this.michaelMoneyBox.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(26, 33);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.Size = new System.Drawing.Size(58, 21);
            this.coreLabel1.TabIndex = 8;
            this.coreLabel1.Text = "Money :";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // michaelStatCb
            // 
            this.michaelStatCb.BackColor = System.Drawing.Color.Transparent;
            this.michaelStatCb.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.michaelStatCb.Checked = false;
            this.michaelStatCb.Location = new System.Drawing.Point(90, 62);
            this.michaelStatCb.Name = "michaelStatCb";
            this.michaelStatCb.Size = new System.Drawing.Size(106, 23);
            this.michaelStatCb.TabIndex = 9;
            this.michaelStatCb.Text = "Increase Stats";
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.franklinStatCb);
            this.coreIndentedBox1.Controls.Add(this.franklinMoneyBox);
            this.coreIndentedBox1.Controls.Add(this.coreLabel2);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 110);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(214, 101);
            this.coreIndentedBox1.TabIndex = 9;
            this.coreIndentedBox1.Title = "Franklin";
            // 
            // franklinStatCb
            // 
            this.franklinStatCb.BackColor = System.Drawing.Color.Transparent;
            this.franklinStatCb.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.franklinStatCb.Checked = false;
            this.franklinStatCb.Location = new System.Drawing.Point(90, 62);
            this.franklinStatCb.Name = "franklinStatCb";
            this.franklinStatCb.Size = new System.Drawing.Size(106, 23);
            this.franklinStatCb.TabIndex = 9;
            this.franklinStatCb.Text = "Increase Stats";
            // 
            // franklinMoneyBox
            // 
            this.franklinMoneyBox.BackColor = System.Drawing.Color.White;
            this.franklinMoneyBox.CustomMax = ((long)(9223372036854775807));
            this.franklinMoneyBox.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.franklinMoneyBox.ForeColor = System.Drawing.Color.Gray;
            this.franklinMoneyBox.Location = new System.Drawing.Point(90, 33);
            this.franklinMoneyBox.MinNumber = 0;
            this.franklinMoneyBox.Name = "franklinMoneyBox";
            this.franklinMoneyBox.Placeholder = "";
            this.franklinMoneyBox.Size = new System.Drawing.Size(106, 23);
            this.franklinMoneyBox.TabIndex = 7;
            this.franklinMoneyBox.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new System.Drawing.Point(26, 33);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.Size = new System.Drawing.Size(58, 21);
            this.coreLabel2.TabIndex = 8;
            this.coreLabel2.Text = "Money :";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreIndentedBox2
            // 
            this.coreIndentedBox2.AutoScroll = true;
            this.coreIndentedBox2.Controls.Add(this.trevorStatCb);
            this.coreIndentedBox2.Controls.Add(this.trevorMoneyBox);
            this.coreIndentedBox2.Controls.Add(this.coreLabel3);
            this.coreIndentedBox2.Location = new System.Drawing.Point(3, 217);
            this.coreIndentedBox2.Name = "coreIndentedBox2";
            this.coreIndentedBox2.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox2.ShowText = true;
            this.coreIndentedBox2.Size = new System.Drawing.Size(214, 101);
            this.coreIndentedBox2.TabIndex = 10;
            this.coreIndentedBox2.Title = "Trevor";
            // 
            // trevorStatCb
            // 
            this.trevorStatCb.BackColor = System.Drawing.Color.Transparent;
            this.trevorStatCb.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.trevorStatCb.Checked = false;
            this.trevorStatCb.Location = new System.Drawing.Point(90, 62);
            this.trevorStatCb.Name = "trevorStatCb";
            this.trevorStatCb.Size = new System.Drawing.Size(106, 23);
            this.trevorStatCb.TabIndex = 9;
            this.trevorStatCb.Text = "Increase Stats";
            // 
            // trevorMoneyBox
            // 
            this.trevorMoneyBox.BackColor = System.Drawing.Color.White;
            this.trevorMoneyBox.CustomMax = ((long)(9223372036854775807));
            this.trevorMoneyBox.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.trevorMoneyBox.ForeColor = System.Drawing.Color.Gray;
            this.trevorMoneyBox.Location = new System.Drawing.Point(90, 33);
            this.trevorMoneyBox.MinNumber = 0;
            this.trevorMoneyBox.Name = "trevorMoneyBox";
            this.trevorMoneyBox.Placeholder = "";
            this.trevorMoneyBox.Size = new System.Drawing.Size(106, 23);
            this.trevorMoneyBox.TabIndex = 7;
            this.trevorMoneyBox.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
            // 
            // coreLabel3
            // 
            this.coreLabel3.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel3.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel3.GrayMode = false;
            this.coreLabel3.Location = new System.Drawing.Point(26, 33);
            this.coreLabel3.Name = "coreLabel3";
            this.coreLabel3.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel3.Size = new System.Drawing.Size(58, 21);
            this.coreLabel3.TabIndex = 8;
            this.coreLabel3.Text = "Money :";
            this.coreLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GTAV
            // 
            this.Controls.Add(this.coreIndentedBox2);
            this.Controls.Add(this.coreIndentedBox1);
            this.Controls.Add(this.coreIndentedBox3);
            this.Name = "GTAV";
            this.Size = new System.Drawing.Size(221, 322);
            this.contextMenuStrip1.ResumeLayout(false);
            this.coreIndentedBox3.ResumeLayout(false);
            this.coreIndentedBox3.PerformLayout();
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.coreIndentedBox2.ResumeLayout(false);
            this.coreIndentedBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Methods
    }
}
