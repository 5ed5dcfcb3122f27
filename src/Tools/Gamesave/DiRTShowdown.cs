/*
 * Loads the SECUINFO and RACEHISTORY entries, looked up by their EGOEngineStringEncode names, into
 * a DiRT3.DiRTSave in Showdown mode and shows its race-history XP in one text box. On save, the
 * edited XP is put back into the save object and Write is called. Both buffers are then stored
 * under the same encoded names.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Modio;
using Modio.Extensions;

using Modio.Core.Controls;

namespace Modio.Tools.Gamesave
{
    public class DiRTShowdown : Tool
    {
        private DiRT3.DiRTSave save;

        private System.ComponentModel.IContainer components;
        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox1;
        private Modio.Core.Controls.CoreTextBox txtXP;
        private Modio.Core.Controls.CoreButton coreButton1;
        private Modio.Core.Controls.CoreLabel coreLabel3;
        
        public DiRTShowdown()
            : base("434D0845", "DiRT Showdown", true, true)
        {
            InitializeComponent();
        }

        public override void AfterOpen()
        {
            this.save = new DiRT3.DiRTSave(Package.Filesystem.GetFileData("SECUINFO".EGOEngineStringEncode()), Package.Filesystem.GetFileData("RACEHISTORY".EGOEngineStringEncode()), DiRT3.DiRTSave.DiRTGame.Showdown);

            this.txtXP.Text = this.save.raceHistory.xp.ToString();
        }

        public override void BeforeSave()
        {
            // Int32.Parse throws FormatException if the box is empty or holds no valid number.
            this.save.raceHistory.xp = Int32.Parse(this.txtXP.Text);

            this.save.Write();

            Package.Filesystem.SetFileData("SECUINFO".EGOEngineStringEncode(), this.save.GetSecuInfo());
            Package.Filesystem.SetFileData("RACEHISTORY".EGOEngineStringEncode(), this.save.GetRaceHistory());

        }

        private void coreButton1_Click(object sender, EventArgs e)
        {
            this.txtXP.Text = Int32.MaxValue.ToString();
        }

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
            this.coreIndentedBox1 = new Modio.Core.Controls.CoreIndentedBox();
            this.txtXP = new Modio.Core.Controls.CoreTextBox();
            this.coreButton1 = new Modio.Core.Controls.CoreButton();
            this.coreLabel3 = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.txtXP);
            this.coreIndentedBox1.Controls.Add(this.coreButton1);
            this.coreIndentedBox1.Controls.Add(this.coreLabel3);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(292, 63);
            this.coreIndentedBox1.TabIndex = 4;
            this.coreIndentedBox1.Title = "Player";
            // 
            // txtXP
            // 
            this.txtXP.BackColor = System.Drawing.Color.White;
            this.txtXP.CustomMax = ((long)(999));
            this.txtXP.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtXP.ForeColor = System.Drawing.Color.Gray;
            this.txtXP.Location = new System.Drawing.Point(86, 33);
            this.txtXP.MinNumber = 0;
            this.txtXP.Name = "txtXP";
            this.txtXP.Placeholder = "";
            this.txtXP.Size = new System.Drawing.Size(121, 23);
            this.txtXP.TabIndex = 0;
            this.txtXP.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
            // 
            // coreButton1
            // 
            this.coreButton1.BackColor = System.Drawing.Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new System.Drawing.Point(212, 32);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new System.Drawing.Size(74, 26);
            this.coreButton1.TabIndex = 2;
            this.coreButton1.Text = "Max XP";
            this.coreButton1.Click += new System.EventHandler(this.coreButton1_Click);
            // 
            // coreLabel3
            // 
            this.coreLabel3.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel3.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel3.GrayMode = false;
            this.coreLabel3.Location = new System.Drawing.Point(26, 33);
            this.coreLabel3.Name = "coreLabel3";
            this.coreLabel3.OverflowMode = Modio.GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel3.OverrideGlobalFontColor = false;
            this.coreLabel3.Size = new System.Drawing.Size(54, 23);
            this.coreLabel3.TabIndex = 3;
            this.coreLabel3.Text = "XP :";
            this.coreLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DiRTShowdown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "DiRTShowdown";
            this.Size = new System.Drawing.Size(302, 72);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
