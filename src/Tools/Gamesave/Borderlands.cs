/*
 * Loads a save through the tool's shared FileIo and checks a three-byte "WSG" tag and a fixed
 * 32-bit marker. It skips a length-prefixed block, then reads six 32-bit stat values and a counted
 * list of player settings. AfterOpen builds a BorderlandsSave, fills the text boxes and the
 * settings list, and BeforeSave parses the boxes back before calling Write. Write seeks to the
 * offset recorded during loading and overwrites the six values in the same order. Rows in the
 * settings list are added in array order, so a selected row's index is also its PlayerSettings
 * index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Modio.Core;
using Modio.Core.IO;
using Modio.Core.Controls;

namespace Modio.Tools.Gamesave
{
    public class Borderlands : Modio.Tools.Tool
    {
        public Borderlands()
            : base("545407E7", "Borderlands", false)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set only in AfterOpen, so BeforeSave and both list handlers need a file to have been
        /// opened first.
        /// </summary>
        private Borderlands.BorderlandsSave save;

        public override void AfterOpen()
        {
            save = new BorderlandsSave(FileIo);
            txtXP.Text = save.XP.ToString();
            txtLevel.Text = save.Level.ToString();
            txtMoney.Text = save.Money.ToString();
            txtSkill.Text = save.Skill.ToString();

            ListViewItem ite;

            // If loading failed before settings was allocated, PlayerSettings is null, Length
            // throws and the catch leaves the list empty.
            try
            {
                uint i = 0;
                for (i = 0; i < save.PlayerSettings.Length; i++)
                {
                    ite = new ListViewItem(save.PlayerSettings[i].key);
                    ite.SubItems.Add(save.PlayerSettings[i].value.ToString());
                    ite.SubItems.Add(save.PlayerSettings[i].unk1.ToString());
                    ite.SubItems.Add(save.PlayerSettings[i].unk2.ToString());
                    lstSettings.Items.Add(ite);
                }
            }
            catch { }
        }

        public override void BeforeSave()
        {
            // uint.Parse throws on empty, negative or larger-than-uint.MaxValue text, and Write is
            // then never reached; fields assigned before the failing one are still changed in
            // memory.
            save.XP = uint.Parse(txtXP.Text);
            save.Level = uint.Parse(txtLevel.Text);
            save.Money = uint.Parse(txtMoney.Text);
            save.Skill = uint.Parse(txtSkill.Text);
            save.Write();
        }

        public class BorderlandsSave
        {

            /// <summary>
            /// Shared stream whose Position both load and write move, so write seeks to stuffOffset
            /// instead of relying on where the stream was left.
            /// </summary>
            CoreIO io;


            uint unk;
            uint level;
            uint xp;
            uint skill;
            uint unk2;
            uint money;
            uint unk3;
            /// <summary>
            /// Raw bytes of the block whose Int32 length precedes it; the stat fields begin
            /// directly after it.
            /// </summary>
            byte[] characterData;

            public struct BorderlandsPlayerSetting
            {
                public string key;
                public uint value;
                public uint unk1;
                public uint unk2;
            }

            public uint XP
            {
                get
                {
                    return xp;
                }
                set
                {
                    xp = value;
                }
            }

            public uint Level
            {
                get
                {
                    return level;
                }
                set
                {
                    level = value;
                }
            }

            public uint Money
            {
                get
                {
                    return money;
                }
                set
                {
                    money = value;
                }
            }

            public uint Skill
            {
                get
                {
                    return skill;
                }
                set
                {
                    skill = value;
                }
            }

            private BorderlandsPlayerSetting[] settings;
            public BorderlandsPlayerSetting[] PlayerSettings
            {
                get
                {
                    return settings;
                }
                set
                {
                    settings = value;
                }
            }

            public BorderlandsSave(CoreIO io)
            {
                this.io = io;
                load();
            }

            /// <summary>
            /// Position of level, just after characterData. Example: the header is 3+4+4+4+4 = 19
            /// bytes, so with a block length of 100 this is 119.
            /// </summary>
            private long stuffOffset;

            private void load()
            {
                // Three bytes are read as ASCII and must match exactly; the four bytes after them
                // are skipped without being checked.
                if (io.Reader.ReadBytes(3).ToASCIIString() != "WSG")
                    throw new Exception("Invalid Borderlands magic detected.");

                io.Position += 4;

                if(io.Reader.ReadUInt32() != 0x504C5952)
                    throw new Exception("Player data was not found.");
                unk = io.Reader.ReadUInt32();
                int length = io.Reader.ReadInt32();
                characterData = io.Reader.ReadBytes(length);

                this.stuffOffset = io.Position;

                // This read order must match the write order in write, or values land in the wrong
                // fields.
                level = io.Reader.ReadUInt32();
                xp = io.Reader.ReadUInt32();
                skill = io.Reader.ReadUInt32();
                unk2 = io.Reader.ReadUInt32();
                money = io.Reader.ReadUInt32();
                unk3 = io.Reader.ReadUInt32();

                // Each setting is an Int32 length, that many ASCII bytes of key, then three UInt32
                // values. A failure here only shows a message, so the stats already read stay
                // usable and later array entries keep default values.
                try
                {
                    uint count = io.Reader.ReadUInt32();
                    int size = 0;
                    string tag = null;
                    settings = new BorderlandsPlayerSetting[count];
                    for (uint i = 0; i < count; i++)
                    {
                        size = io.Reader.ReadInt32();
                        tag = io.Reader.ReadAsciiString(size);
                        settings[i] = new BorderlandsPlayerSetting { key = tag, value = io.Reader.ReadUInt32(), unk1 = io.Reader.ReadUInt32(), unk2 = io.Reader.ReadUInt32() };
                    }
                }
                catch { MessageBox.Show("Failed to parse the last blocks."); }
      
            }

            public void Write()
            {
                write();
            }

            private void write()
            {
                // Overwrites exactly 24 bytes at stuffOffset. All the values are fixed width, so
                // the file length and the bytes around them stay unchanged.
                io.Position = stuffOffset;
                io.Writer.Write(level);
                io.Writer.Write(xp);
                io.Writer.Write(skill);
                io.Writer.Write(unk2);
                io.Writer.Write(money);
                io.Writer.Write(unk3);
            }

        }

        private void lstSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstSettings.SelectedItems.Count == 0)
                return;
            // The selected row's Index is used directly as the array index, which relies on
            // AfterOpen adding rows in array order.
            txtSettingValue.Text = save.PlayerSettings[lstSettings.SelectedItems[0].Index].value.ToString();
        }

        private void coreButton1_Click(object sender, EventArgs e)
        {
            if (lstSettings.SelectedItems.Count == 0)
                return;

            // Updates only the in-memory array entry; the list row's text is not refreshed, and a
            // non-numeric value throws before anything changes.
            save.PlayerSettings[lstSettings.SelectedItems[0].Index].value = uint.Parse(txtSettingValue.Text);
        }

        private System.ComponentModel.IContainer components = null;
        private CoreIndentedBox coreIndentedBox1;
        private CoreLabel coreLabel1;
        private CoreTextBox txtSkill;
        private CoreTextBox txtMoney;
        private CoreTextBox txtLevel;
        private CoreTextBox txtXP;
        private CoreLabel coreLabel4;
        private CoreLabel coreLabel3;
        private CoreLabel coreLabel2;
        private CorePageView corePageView1;
        private Panel pnlBasic;
        private Panel pnlAdvanced;
        private CoreButton coreButton1;
        private CoreTextBox txtSettingValue;
        private ListView lstSettings;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pnlAdvanced and corePageView1 start with Visible set to false, while pnlBasic with the
        /// four stat boxes is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.coreIndentedBox1 = new CoreIndentedBox();
            this.txtSkill = new CoreTextBox();
            this.txtMoney = new CoreTextBox();
            this.txtLevel = new CoreTextBox();
            this.txtXP = new CoreTextBox();
            this.coreLabel4 = new CoreLabel();
            this.coreLabel3 = new CoreLabel();
            this.coreLabel2 = new CoreLabel();
            this.coreLabel1 = new CoreLabel();
            this.corePageView1 = new CorePageView();
            this.pnlBasic = new Panel();
            this.pnlAdvanced = new Panel();
            this.coreButton1 = new CoreButton();
            this.txtSettingValue = new CoreTextBox();
            this.lstSettings = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.coreIndentedBox1.SuspendLayout();
            this.pnlBasic.SuspendLayout();
            this.pnlAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.txtSkill);
            this.coreIndentedBox1.Controls.Add(this.txtMoney);
            this.coreIndentedBox1.Controls.Add(this.txtLevel);
            this.coreIndentedBox1.Controls.Add(this.txtXP);
            this.coreIndentedBox1.Controls.Add(this.coreLabel4);
            this.coreIndentedBox1.Controls.Add(this.coreLabel3);
            this.coreIndentedBox1.Controls.Add(this.coreLabel2);
            this.coreIndentedBox1.Controls.Add(this.coreLabel1);
            this.coreIndentedBox1.Location = new Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new Size(220, 152);
            this.coreIndentedBox1.TabIndex = 0;
            this.coreIndentedBox1.Title = "Player";
            // 
            // txtSkill
            // 
            this.txtSkill.BackColor = Color.White;
            this.txtSkill.CustomMax = long.MaxValue;
            this.txtSkill.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtSkill.ForeColor = Color.Gray;
            this.txtSkill.Location = new Point(94, 120);
            this.txtSkill.MinNumber = 0;
            this.txtSkill.Name = "txtSkill";
            this.txtSkill.Placeholder = "";
            this.txtSkill.Size = new Size(117, 23);
            this.txtSkill.TabIndex = 7;
            this.txtSkill.TextInput = CoreTextBox.TextInputStyle.Normal;
            // 
            // txtMoney
            // 
            this.txtMoney.BackColor = Color.White;
            this.txtMoney.CustomMax = long.MaxValue;
            this.txtMoney.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtMoney.ForeColor = Color.Gray;
            this.txtMoney.Location = new Point(94, 91);
            this.txtMoney.MinNumber = 0;
            this.txtMoney.Name = "txtMoney";
            this.txtMoney.Placeholder = "";
            this.txtMoney.Size = new Size(117, 23);
            this.txtMoney.TabIndex = 6;
            this.txtMoney.TextInput = CoreTextBox.TextInputStyle.Normal;
            // 
            // txtLevel
            // 
            this.txtLevel.BackColor = Color.White;
            this.txtLevel.CustomMax = long.MaxValue;
            this.txtLevel.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtLevel.ForeColor = Color.Gray;
            this.txtLevel.Location = new Point(94, 62);
            this.txtLevel.MinNumber = 0;
            this.txtLevel.Name = "txtLevel";
            this.txtLevel.Placeholder = "";
            this.txtLevel.Size = new Size(117, 23);
            this.txtLevel.TabIndex = 5;
            this.txtLevel.TextInput = CoreTextBox.TextInputStyle.Normal;
            // 
            // txtXP
            // 
            this.txtXP.BackColor = Color.White;
            this.txtXP.CustomMax = long.MaxValue;
            this.txtXP.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtXP.ForeColor = Color.Gray;
            this.txtXP.Location = new Point(94, 33);
            this.txtXP.MinNumber = 0;
            this.txtXP.Name = "txtXP";
            this.txtXP.Placeholder = "";
            this.txtXP.Size = new Size(117, 23);
            this.txtXP.TabIndex = 4;
            this.txtXP.TextInput = CoreTextBox.TextInputStyle.Normal;
            // 
            // coreLabel4
            // 
            this.coreLabel4.BackColor = Color.Transparent;
            this.coreLabel4.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel4.GrayMode = false;
            this.coreLabel4.Location = new Point(26, 120);
            this.coreLabel4.Name = "coreLabel4";
            this.coreLabel4.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel4.OverrideGlobalFontColor = false;
            this.coreLabel4.Size = new Size(62, 23);
            this.coreLabel4.TabIndex = 3;
            this.coreLabel4.Text = "Skill :";
            this.coreLabel4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // coreLabel3
            // 
            this.coreLabel3.BackColor = Color.Transparent;
            this.coreLabel3.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel3.GrayMode = false;
            this.coreLabel3.Location = new Point(26, 91);
            this.coreLabel3.Name = "coreLabel3";
            this.coreLabel3.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel3.OverrideGlobalFontColor = false;
            this.coreLabel3.Size = new Size(62, 23);
            this.coreLabel3.TabIndex = 2;
            this.coreLabel3.Text = "Money : ";
            this.coreLabel3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = Color.Transparent;
            this.coreLabel2.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new Point(26, 62);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.OverrideGlobalFontColor = false;
            this.coreLabel2.Size = new Size(62, 23);
            this.coreLabel2.TabIndex = 1;
            this.coreLabel2.Text = "Level :";
            this.coreLabel2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = Color.Transparent;
            this.coreLabel1.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new Point(26, 33);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.OverrideGlobalFontColor = false;
            this.coreLabel1.Size = new Size(62, 23);
            this.coreLabel1.TabIndex = 0;
            this.coreLabel1.Text = "XP :";
            this.coreLabel1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // corePageView1
            // 
            this.corePageView1.DisplayMode = CorePageView.DisplayModes.Bottom;
            this.corePageView1.Location = new Point(30, 224);
            this.corePageView1.Name = "corePageView1";
            this.corePageView1.SelectedIndex = -1;
            this.corePageView1.Size = new Size(141, 80);
            this.corePageView1.TabIndex = 1;
            this.corePageView1.Text = "corePageView1";
            this.corePageView1.Visible = false;
            // 
            // pnlBasic
            // 
            this.pnlBasic.Controls.Add(this.coreIndentedBox1);
            this.pnlBasic.Location = new Point(3, 3);
            this.pnlBasic.Name = "pnlBasic";
            this.pnlBasic.Size = new Size(233, 164);
            this.pnlBasic.TabIndex = 2;
            // 
            // pnlAdvanced
            // 
            this.pnlAdvanced.Controls.Add(this.coreButton1);
            this.pnlAdvanced.Controls.Add(this.txtSettingValue);
            this.pnlAdvanced.Controls.Add(this.lstSettings);
            this.pnlAdvanced.Location = new Point(210, 226);
            this.pnlAdvanced.Name = "pnlAdvanced";
            this.pnlAdvanced.Size = new Size(168, 118);
            this.pnlAdvanced.TabIndex = 3;
            this.pnlAdvanced.Visible = false;
            // 
            // coreButton1
            // 
            this.coreButton1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.coreButton1.BackColor = Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new Point(64, 83);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new Size(101, 26);
            this.coreButton1.TabIndex = 2;
            this.coreButton1.Text = "Set Value";
            this.coreButton1.Click += new EventHandler(this.coreButton1_Click);
            // 
            // txtSettingValue
            // 
            this.txtSettingValue.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtSettingValue.BackColor = Color.White;
            this.txtSettingValue.CustomMax = long.MaxValue;
            this.txtSettingValue.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtSettingValue.ForeColor = Color.Gray;
            this.txtSettingValue.Location = new Point(8, 84);
            this.txtSettingValue.MinNumber = 0;
            this.txtSettingValue.Name = "txtSettingValue";
            this.txtSettingValue.Placeholder = "";
            this.txtSettingValue.Size = new Size(50, 23);
            this.txtSettingValue.TabIndex = 1;
            this.txtSettingValue.TextInput = CoreTextBox.TextInputStyle.Normal;
            // 
            // lstSettings
            // 
            this.lstSettings.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lstSettings.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.lstSettings.Location = new Point(3, 3);
            this.lstSettings.Name = "lstSettings";
            this.lstSettings.Size = new Size(162, 75);
            this.lstSettings.TabIndex = 0;
            this.lstSettings.UseCompatibleStateImageBehavior = false;
            this.lstSettings.View = View.Details;
            this.lstSettings.SelectedIndexChanged += new EventHandler(this.lstSettings_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Key";
            this.columnHeader1.Width = 182;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Value";
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "";
            // 
            // Borderlands
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlAdvanced);
            this.Controls.Add(this.pnlBasic);
            this.Controls.Add(this.corePageView1);
            this.Name = "Borderlands";
            this.Size = new Size(243, 175);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.pnlBasic.ResumeLayout(false);
            this.pnlAdvanced.ResumeLayout(false);
            this.pnlAdvanced.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
