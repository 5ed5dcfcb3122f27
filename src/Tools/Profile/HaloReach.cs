/*
 * Edits the credit count stored in the first title-specific block and re-signs the blocks. The
 * parser reads the credits and an edit counter from block 1. The form shows the credits and can
 * add 1000 at a time. On save the credits are written back with the counter raised by one, and an
 * SHA-1 over all three blocks is stored in block 3.
 */
using Modio.Core.IO;
using Modio.Core.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Modio.Tools.Profile
{
    public class HaloReach : ProfileTool
    {
        private class HaloReachParser
        {
            public int credits;
            /// <summary>
            /// Read together with credits and written back one higher on save.
            /// </summary>
            private int timesEdited;

            public byte[] ts1, ts2, ts3;
            
            public HaloReachParser(byte[] ts1, byte[] ts2, byte[] ts3)
            {
                this.ts1 = ts1;
                this.ts2 = ts2;
                this.ts3 = ts3;
                Parse();
            }

            private void Parse()
            {
                CoreIO io = new CoreIO(ts1, EndianStyle.BigEndian);
                // Both are big-endian 32-bit integers: credits at 416, the counter right after at
                // 420.
                io.Position = 416;
                credits = io.Reader.ReadInt32();
                timesEdited = io.Reader.ReadInt32();
                io.Close();
            }

            public void Save()
            {
                CoreIO io = new CoreIO(ts1, EndianStyle.BigEndian);
                io.Position = 416;
                io.Writer.Write(credits);
                // The field itself is never incremented, so saving twice without reopening writes
                // the same counter value.
                io.Writer.Write(timesEdited + 1);
                io.Position = 0;
                // Block 1 is read back from the stream before hashing, so the hash covers the
                // newly written values.
                ts1 = io.Reader.ReadBytes((int)io.Length);
                io.Close();

                // Block 3 must be handled after block 1, or the stored hash would cover the old
                // credits.
                CoreIO io2 = new CoreIO(ts3, EndianStyle.BigEndian);
                io2.Position = 600;
                io2.Writer.Write(CalculateHash(ts1, ts2, ts3));
                io2.Position = 0;
                ts3 = io2.Reader.ReadBytes((int)io2.Length);
                io2.Close();
            }

            /// <summary>
            /// The 20-byte area at 600 in block 3 is filled with 0x99 before hashing, so the hash
            /// never covers its own earlier value; blocks are fed in the order 1, 2, 3.
            /// </summary>
            private byte[] CalculateHash(byte[] ts1, byte[] ts2, byte[] ts3)
            {
                for (int i = 0; i < 0x14; i++)
                    ts3[600 + i] = 0x99;
                SHA1CryptoServiceProvider hasher = new SHA1CryptoServiceProvider();
                hasher.TransformBlock(ts1, 0, ts1.Length, ts1, 0);
                hasher.TransformBlock(ts2, 0, ts2.Length, ts2, 0);
                hasher.TransformFinalBlock(ts3, 0, ts3.Length);
                return hasher.Hash;
            }
        }

        private IContainer components;
        private CoreIndentedBox coreIndentedBox1;
        private CoreLabel coreLabel1;
        private CoreTextBox txtCredits;
        private CoreButton btnAddDailyCredits;
        private CorePanel corePanel1;
        private CoreLabel coreLabel2;

        public HaloReach()
            : base("4D53085B", "Halo Reach", false)
        {
            InitializeComponent();
        }

        HaloReachParser reachParser;

        public override void AfterOpen()
        {
            base.AfterOpen();
            reachParser = new HaloReachParser(GetTitleSpecific(1), GetTitleSpecific(2), GetTitleSpecific(3));
            // The loaded credits become both the text box's MinNumber and its shown value.
            txtCredits.MinNumber = reachParser.credits;
            txtCredits.Text = reachParser.credits.ToString();
        }

        public override void BeforeSave()
        {
            // Convert.ToInt32 throws on empty or out-of-range text, which stops the save before
            // anything is written.
            reachParser.credits = Convert.ToInt32(txtCredits.Text);
            reachParser.Save();
            SetTitleSpecifc(1, reachParser.ts1);
            SetTitleSpecifc(2, reachParser.ts2);
            SetTitleSpecifc(3, reachParser.ts3);
        }

        private void txtCredits_TextChanged(object sender, EventArgs e)
        {

        }

        private void btnAddDailyCredits_Click(object sender, EventArgs e)
        {
            // The sum is only shown here; it reaches the save when BeforeSave parses the text box.
            int typed;
            if (int.TryParse(txtCredits.Text, out typed))
                reachParser.credits = typed;
            reachParser.credits += 1000;
            txtCredits.Text = reachParser.credits.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            coreIndentedBox1 = new CoreIndentedBox();
            txtCredits = new CoreTextBox();
            coreLabel1 = new CoreLabel();
            corePanel1 = new CorePanel();
            coreLabel2 = new CoreLabel();
            btnAddDailyCredits = new CoreButton();
            coreIndentedBox1.SuspendLayout();
            corePanel1.SuspendLayout();
            SuspendLayout();

            // coreIndentedBox1
            coreIndentedBox1.AutoScroll = true;
            coreIndentedBox1.Controls.Add(btnAddDailyCredits);
            coreIndentedBox1.Controls.Add(corePanel1);
            coreIndentedBox1.Controls.Add(txtCredits);
            coreIndentedBox1.Controls.Add(coreLabel1);
            coreIndentedBox1.Location = new Point(3, 3);
            coreIndentedBox1.Name = "coreIndentedBox1";
            coreIndentedBox1.Padding = new Padding(23, 30, 3, 3);
            coreIndentedBox1.ShowText = true;
            coreIndentedBox1.Size = new Size(337, 126);
            coreIndentedBox1.TabIndex = 0;
            coreIndentedBox1.Title = "Credits";

            // txtCredits
            txtCredits.BackColor = Color.White;
            txtCredits.CustomMax = long.MaxValue;
            txtCredits.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            txtCredits.ForeColor = Color.Gray;
            txtCredits.Location = new Point(107, 33);
            txtCredits.MinNumber = 0;
            txtCredits.Name = "txtCredits";
            txtCredits.Placeholder = "";
            txtCredits.Size = new Size(100, 23);
            txtCredits.TabIndex = 1;
            txtCredits.TextInput = CoreTextBox.TextInputStyle.Int32;
            txtCredits.TextChanged += txtCredits_TextChanged;

            // coreLabel1
            coreLabel1.BackColor = Color.Transparent;
            coreLabel1.DisplayType = CoreLabel.DisplayTypes.Normal;
            coreLabel1.GrayMode = false;
            coreLabel1.Location = new Point(26, 33);
            coreLabel1.Name = "coreLabel1";
            coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            coreLabel1.Size = new Size(75, 23);
            coreLabel1.TabIndex = 0;
            coreLabel1.Text = "Credits :";
            coreLabel1.TextAlign = ContentAlignment.TopLeft;

            // corePanel1
            corePanel1.Banner = null;
            corePanel1.Controls.Add(coreLabel2);
            corePanel1.Location = new Point(29, 62);
            corePanel1.Name = "corePanel1";
            corePanel1.Size = new Size(178, 58);
            corePanel1.TabIndex = 2;

            // coreLabel2
            coreLabel2.BackColor = Color.Transparent;
            coreLabel2.DisplayType = CoreLabel.DisplayTypes.Normal;
            coreLabel2.GrayMode = false;
            coreLabel2.Location = new Point(3, 3);
            coreLabel2.Name = "coreLabel2";
            coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            coreLabel2.Size = new Size(172, 52);
            coreLabel2.TabIndex = 0;
            coreLabel2.Text = "Note: Don't add over 1000 credits a day if you plan to go online";
            coreLabel2.TextAlign = ContentAlignment.TopLeft;

            // btnAddDailyCredits
            btnAddDailyCredits.BackColor = Color.Transparent;
            btnAddDailyCredits.Icon = null;
            btnAddDailyCredits.Location = new Point(213, 31);
            btnAddDailyCredits.Name = "btnAddDailyCredits";
            btnAddDailyCredits.Size = new Size(115, 26);
            btnAddDailyCredits.TabIndex = 3;
            btnAddDailyCredits.Text = "Add Daily Credits";
            btnAddDailyCredits.Click += btnAddDailyCredits_Click;

            // HaloReach
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(coreIndentedBox1);
            Name = "HaloReach";
            Size = new Size(345, 134);
            coreIndentedBox1.ResumeLayout(false);
            coreIndentedBox1.PerformLayout();
            corePanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
