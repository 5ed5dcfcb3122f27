/*
 * Edits the XP and money values held in the first of a profile's title-specific blobs for Trials
 * Fusion. TrialsFusionProfile reads those values at fixed big-endian offsets when it is built and
 * writes them back in Write. AfterOpen loads them into the text boxes, and BeforeSave parses the
 * boxes, writes the values and stores the updated blob as title-specific entry 1.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Modio.Core.IO;
using Modio.Core.Xbox;

namespace Modio.Tools.Profile
{
    public class TrialsFusion : ProfileTool
    {
        public class TrialsFusionProfile
        {
            private int xp;
            public int XP
            {
                get { return xp; }
                set { xp = value; }
            }

            /// <summary>
            /// Money is stored twice: money1 at 0xD2 and money2 at 0xDA, 4 bytes past the end of
            /// money1.
            /// </summary>
            private int money1;
            private int money2;

            public int Money
            {
                get { return money1; }
                // Setting Money writes both copies so they stay equal; reading it returns only the
                // first copy.
                set { money1 = money2 = value; }
            }

            private CoreIO io;

            public TrialsFusionProfile(byte[] ts1, byte[] ts2, byte[] ts3)
            {
                // Only ts1 is wrapped and parsed, and io keeps that buffer, so Write and GetTS
                // work on the same bytes.
                io = new CoreIO(ts1, EndianStyle.BigEndian);
                io.Position = 0xC2;
                xp = io.Reader.ReadInt32();
                io.Position = 0xD2;
                money1 = io.Reader.ReadInt32();
                // After the 4-byte read at 0xD2 the position is 0xD6, so skipping 4 bytes lands on
                // 0xDA.
                io.Position += 0x4;
                money2 = io.Reader.ReadInt32();
            }

            /// <summary>
            /// Must run before GetTS, or edited values won't reach the returned bytes; it reuses
            /// the constructor's offsets.
            /// </summary>
            public void Write()
            {
                io.Position = 0xC2;
                io.Writer.Write(xp);
                io.Position = 0xD2;
                io.Writer.Write(money1);
                io.Position += 0x4;
                io.Writer.Write(money2);
            }

            public byte[] GetTS()
            {
                return io.ToArray();
            }
        }

        private TrialsFusionProfile profile;

        public TrialsFusion() : base("58411401", "Trials Fusion", false)
        {
            InitializeComponent();
        }

        public override void AfterOpen()
        {
            profile = new TrialsFusionProfile(GetTitleSpecific(1), GetTitleSpecific(2), GetTitleSpecific(3));
            txtXP.Text = profile.XP.ToString();
            txtMoney.Text = profile.Money.ToString();
        }

        public override void BeforeSave()
        {
            // int.Parse throws FormatException on non-numeric text and OverflowException beyond
            // the Int32 range, before anything is written.
            profile.XP = int.Parse(txtXP.Text);
            profile.Money = int.Parse(txtMoney.Text);
            profile.Write();
            SetTitleSpecifc(1, profile.GetTS());
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox1;
        private Modio.Core.Controls.CoreLabel coreLabel1;
        private Modio.Core.Controls.CoreTextBox txtMoney;
        private Modio.Core.Controls.CoreTextBox txtXP;
        private Modio.Core.Controls.CoreLabel coreLabel2;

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
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel2 = new Modio.Core.Controls.CoreLabel();
            this.txtXP = new Modio.Core.Controls.CoreTextBox();
            this.txtMoney = new Modio.Core.Controls.CoreTextBox();
            this.coreIndentedBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.txtMoney);
            this.coreIndentedBox1.Controls.Add(this.txtXP);
            this.coreIndentedBox1.Controls.Add(this.coreLabel2);
            this.coreIndentedBox1.Controls.Add(this.coreLabel1);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(258, 100);
            this.coreIndentedBox1.TabIndex = 0;
            this.coreIndentedBox1.Title = "General";
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(26, 33);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.OverrideGlobalFontColor = false;
            this.coreLabel1.Size = new System.Drawing.Size(75, 23);
            this.coreLabel1.TabIndex = 0;
            this.coreLabel1.Text = "XP :";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new System.Drawing.Point(26, 62);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.OverrideGlobalFontColor = false;
            this.coreLabel2.Size = new System.Drawing.Size(75, 23);
            this.coreLabel2.TabIndex = 1;
            this.coreLabel2.Text = "Money :";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtXP
            // 
            this.txtXP.BackColor = System.Drawing.Color.White;
            this.txtXP.CustomMax = long.MaxValue;
            this.txtXP.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtXP.ForeColor = System.Drawing.Color.Gray;
            this.txtXP.Location = new System.Drawing.Point(107, 33);
            this.txtXP.MinNumber = 0;
            this.txtXP.Name = "txtXP";
            this.txtXP.Placeholder = "";
            this.txtXP.Size = new System.Drawing.Size(145, 23);
            this.txtXP.TabIndex = 2;
            this.txtXP.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            // 
            // txtMoney
            // 
            this.txtMoney.BackColor = System.Drawing.Color.White;
            this.txtMoney.CustomMax = long.MaxValue;
            this.txtMoney.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtMoney.ForeColor = System.Drawing.Color.Gray;
            this.txtMoney.Location = new System.Drawing.Point(107, 62);
            this.txtMoney.MinNumber = 0;
            this.txtMoney.Name = "txtMoney";
            this.txtMoney.Placeholder = "";
            this.txtMoney.Size = new System.Drawing.Size(145, 23);
            this.txtMoney.TabIndex = 3;
            this.txtMoney.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            // 
            // TrialsFusion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "TrialsFusion";
            this.Size = new System.Drawing.Size(268, 111);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
