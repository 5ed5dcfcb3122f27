/*
 * Edits four characters in a 3000-byte buffer built from three 1000-byte title-specific blocks.
 * AfterOpen wraps the buffer in a big-endian CoreIO, and the nested ScaredCitadelSave reads each
 * Character at a fixed offset. Selecting an entry in the combo box copies that character's fields
 * into the text boxes, and each TextChanged handler writes its parsed value straight back into the
 * same Character object. BeforeSave writes every character back into the same CoreIO and splits
 * the result into the three blocks again. AfterOpen must run before any handler, because each
 * handler dereferences save or selectedCharacter.
 */
using Modio.Core.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Modio.Core.IO;

namespace Modio.Tools.Profile
{
    public class ScaredCitadel : ProfileTool
    {
        public ScaredCitadel()
            : base("58411236", "Scared Citadel", false)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null until AfterOpen runs. It keeps one CoreIO for both reading and writing, so bytes
        /// outside the character fields go back out unchanged.
        /// </summary>
        ScaredCitadelSave save;
        /// <summary>
        /// A reference to an entry in save.Characters rather than a copy, so a handler's assignment
        /// changes what Save later writes.
        /// </summary>
        ScaredCitadelSave.Character selectedCharacter;

        /// <summary>
        /// Setting SelectedIndex to 0 raises SelectedIndexChanged, which fills the boxes with the
        /// first character.
        /// </summary>
        public override void AfterOpen()
        {
            this.save = new ScaredCitadelSave(new CoreIO(GetProfileSpecificBuffer(), EndianStyle.BigEndian));
            this.ccbCharacters.SelectedIndex = 0;
        }
        public override void BeforeSave()
        {
            // The three ranges start at 0, 1000 and 2000. These are the same places where
            // GetProfileSpecificBuffer put blocks 1, 2 and 3, so each block goes back to its own
            // slot.
            byte[] temp = this.save.Save();
            this.SetTitleSpecifc(1, temp.Get(0, 1000));
            this.SetTitleSpecifc(2, temp.Get(1000, 1000));
            this.SetTitleSpecifc(3, temp.Get(2000, 1000));
        }
        /// <summary>
        /// 0xBB8 is 3000, which is three copies of 0x3E8 (1000). The destination offsets 0, 0x3E8
        /// and 0x7D0 are 0, 1000 and 2000, so each 1000-byte block lands in its own slot. BlockCopy
        /// throws if a block is shorter than 1000 bytes.
        /// </summary>
        private byte[] GetProfileSpecificBuffer()
        {
            byte[] buff = new byte[0xBB8];
            Buffer.BlockCopy(GetTitleSpecific(1), 0, buff, 0x00, 0x3E8);
            Buffer.BlockCopy(GetTitleSpecific(2), 0, buff, 0x3E8, 0x3E8);
            Buffer.BlockCopy(GetTitleSpecific(3), 0, buff, 0x7D0, 0x3E8);
            return buff;
        }

        /// <summary>
        /// True while the selection handler fills the boxes. Without it, setting each box's Text
        /// would raise TextChanged and parse the half-filled form back into the character.
        /// </summary>
        bool loading;

        /// <summary>
        /// The combo's four items are listed in the same order as the offsets in adds, so
        /// SelectedIndex indexes Characters directly.
        /// </summary>
        private void coreComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.loading = true;
            this.selectedCharacter = this.save.Characters[this.ccbCharacters.SelectedIndex];
            this.txtXP.Text = this.selectedCharacter.xp.ToString();
            this.txtLevel.Text = this.selectedCharacter.level.ToString();
            this.txtGold.Text = this.selectedCharacter.gold.ToString();
            this.txtRed.Text = this.selectedCharacter.red.ToString();
            this.txtBlue.Text = this.selectedCharacter.blue.ToString();
            this.txtYellow.Text = this.selectedCharacter.yellow.ToString();
            this.txtAttack.Text = this.selectedCharacter.attack.ToString();
            this.txtDefense.Text = this.selectedCharacter.defense.ToString();
            this.txtDexterity.Text = this.selectedCharacter.dexterity.ToString();
            this.txtPower.Text = this.selectedCharacter.power.ToString();
            this.txtSkill.Text = this.selectedCharacter.skill.ToString();
            this.loading = false;
        }

        /// <summary>
        /// Edits only change the in-memory Character. Nothing reaches the buffer until BeforeSave
        /// calls save.Save. The whole text must parse as an Int32.
        /// </summary>
        private void txtXP_TextChanged(object sender, EventArgs e)
        {
            if (this.loading) return;
            this.selectedCharacter.xp = int.Parse(this.txtXP.Text);
        }
        /// <summary>
        /// The fields filled through byte.Parse take whole numbers from 0 to 255. This one and the
        /// eight handlers below all follow the same pattern.
        /// </summary>
        private void txtLevel_TextChanged(object sender, EventArgs e)
        {
            if (this.loading) return;
            this.selectedCharacter.level = byte.Parse(this.txtLevel.Text);
        }
        private void txtGold_TextChanged(object sender, EventArgs e)
        {
            if (this.loading) return;
            this.selectedCharacter.gold = int.Parse(this.txtGold.Text);
        }
        private void txtRed_TextChanged(object sender, EventArgs e)
        {
            if (this.loading) return;
            this.selectedCharacter.red = byte.Parse(this.txtRed.Text);
        }
        private void txtBlue_TextChanged(object sender, EventArgs e)
        {
            if (this.loading) return;
            this.selectedCharacter.blue = byte.Parse(this.txtBlue.Text);
        }
        private void txtYellow_TextChanged(object sender, EventArgs e)
        {
            if (this.loading) return;
            this.selectedCharacter.yellow = byte.Parse(this.txtYellow.Text);
        }
        private void txtAttack_TextChanged(object sender, EventArgs e)
        {
            if (this.loading) return;
            this.selectedCharacter.attack = byte.Parse(this.txtAttack.Text);
        }
        private void txtDefense_TextChanged(object sender, EventArgs e)
        {
            if (this.loading) return;
            this.selectedCharacter.defense = byte.Parse(this.txtDefense.Text);
        }
        private void txtDexterity_TextChanged(object sender, EventArgs e)
        {
            if (this.loading) return;
            this.selectedCharacter.dexterity = byte.Parse(this.txtDexterity.Text);
        }
        private void txtPower_TextChanged(object sender, EventArgs e)
        {
            if (this.loading) return;
            this.selectedCharacter.power = byte.Parse(this.txtPower.Text);
        }
        private void txtSkill_TextChanged(object sender, EventArgs e)
        {
            if (this.loading) return;
            this.selectedCharacter.skill = byte.Parse(this.txtSkill.Text);
        }
        /// <summary>
        /// Each Max button fills the box beside it with that field's maximum.
        /// </summary>
        private void coreButton1_Click(object sender, EventArgs e)
        {
            this.txtXP.Text = int.MaxValue.ToString();
        }
        private void coreButton2_Click(object sender, EventArgs e)
        {
            this.txtLevel.Text = byte.MaxValue.ToString();
        }
        private void coreButton3_Click(object sender, EventArgs e)
        {
            this.txtGold.Text = int.MaxValue.ToString();
        }
        private void coreButton6_Click(object sender, EventArgs e)
        {
            this.txtRed.Text = byte.MaxValue.ToString();
        }
        private void coreButton5_Click(object sender, EventArgs e)
        {
            this.txtBlue.Text = byte.MaxValue.ToString();
        }
        private void coreButton4_Click(object sender, EventArgs e)
        {
            this.txtYellow.Text = byte.MaxValue.ToString();
        }
        private void coreButton9_Click(object sender, EventArgs e)
        {
            this.txtAttack.Text = byte.MaxValue.ToString();
        }
        private void coreButton8_Click(object sender, EventArgs e)
        {
            this.txtDefense.Text = byte.MaxValue.ToString();
        }
        private void coreButton7_Click(object sender, EventArgs e)
        {
            this.txtDexterity.Text = byte.MaxValue.ToString();
        }
        private void coreButton11_Click(object sender, EventArgs e)
        {
            this.txtPower.Text = byte.MaxValue.ToString();
        }
        private void coreButton10_Click(object sender, EventArgs e)
        {
            this.txtSkill.Text = byte.MaxValue.ToString();
        }


        #region "Scared CItadel Structs"
        /// <summary>
        /// Holds the shared CoreIO and the four parsed characters. Parse runs once, from the
        /// constructor. Save writes the list back at the same offsets it was read from.
        /// </summary>
        public class ScaredCitadelSave
        {
            /// <summary>
            /// Field layout relative to the start offset: xp is an Int32 at +0x64, followed by
            /// single bytes for level, attack, defense, dexterity, power and skill at +0x68 to
            /// +0x6D. Then comes a gap of 0x14B bytes, gold as an Int32 at +0x1B9, and red, blue
            /// and yellow at +0x1BD to +0x1BF. The record therefore spans 0x1C0 (448) bytes.
            /// </summary>
            public class Character
            {
                public byte red;
                public byte blue;
                public byte yellow;
                public byte level;
                public int xp;
                public int gold;
                public byte skill;

                //stats
                public byte attack;
                public byte defense;
                public byte dexterity;
                public byte power;
              
                /// <summary>
                /// Reads from io's current position, so the caller must set Position first. The
                /// reads leave Position just past yellow.
                /// </summary>
                public Character(CoreIO io)
                {
                    io.Position += 0x64;
                    this.xp = io.Reader.ReadInt32();
                    this.level = io.Reader.ReadByte();
                    this.attack = io.Reader.ReadByte();
                    this.defense = io.Reader.ReadByte();
                    this.dexterity = io.Reader.ReadByte();
                    this.power = io.Reader.ReadByte();
                    this.skill = io.Reader.ReadByte();
                    io.Position += 0x14B;
                    this.gold = io.Reader.ReadInt32();
                    this.red = io.Reader.ReadByte();
                    this.blue = io.Reader.ReadByte();
                    this.yellow = io.Reader.ReadByte();
                }
                /// <summary>
                /// Mirrors the constructor step for step. Any field added or retyped must change in
                /// both places with the same order and width, because the Write overload picks 4
                /// bytes for int and 1 byte for byte.
                /// </summary>
                public void Save(CoreIO io)
                {
                    io.Position += 0x64;
                    io.Writer.Write(this.xp);
                    io.Writer.Write(this.level);
                    io.Writer.Write(this.attack);
                    io.Writer.Write(this.defense);
                    io.Writer.Write(this.dexterity);
                    io.Writer.Write(this.power);
                    io.Writer.Write(this.skill);
                    io.Position += 0x14B;
                    io.Writer.Write(this.gold);
                    io.Writer.Write(this.red);
                    io.Writer.Write(this.blue);
                    io.Writer.Write(this.yellow);
                }
            }


            CoreIO io;
            public byte[] profileBuffer;
            public List<Character> Characters = new List<Character>();
            /// <summary>
            /// The starts are 0x219 (537) bytes apart, which is wider than the 448-byte record, so
            /// the characters never overlap. The last one ends at 0x6D1 + 0x1C0 = 0x891, inside the
            /// 0xBB8 buffer.
            /// </summary>
            long[] adds = { 0x86, 0x29F, 0x4B8, 0x6D1 }; // character starts

            public ScaredCitadelSave(CoreIO io)
            {
                this.io = io;
                this.Parse();
            }
            /// <summary>
            /// Sets Position absolutely before each Character, because each Character only skips
            /// forward from wherever the previous read stopped.
            /// </summary>
            private void Parse()
            {
                for (int i = 0; i < adds.Length; i++)
                {
                    io.Position = adds[i];
                    Characters.Add(new Character(io));
                } 
            }
            /// <summary>
            /// Characters.Count always equals adds.Length, because only Parse adds entries, one per
            /// offset. That keeps adds[i] in range.
            /// </summary>
            public byte[] Save()
            {
                for (int i = 0; i < Characters.Count; i++)
                {
                    io.Position = adds[i];
                    Characters[i].Save(io);
                }
                return io.ToArray();
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer container when there is one, then lets the base class release the
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout in four boxes: the character picker, General, Potions and Stats. It
        /// hooks each value box's TextChanged to its handler and the combo's SelectedIndexChanged
        /// to the loader.
        /// </summary>
        private void InitializeComponent()
        {
            this.coreIndentedBox1 = new Modio.Core.Controls.CoreIndentedBox();
            this.ccbCharacters = new Modio.Core.Controls.CoreComboBox();
            this.coreIndentedBox2 = new Modio.Core.Controls.CoreIndentedBox();
            this.coreButton3 = new Modio.Core.Controls.CoreButton();
            this.txtGold = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel3 = new Modio.Core.Controls.CoreLabel();
            this.coreButton2 = new Modio.Core.Controls.CoreButton();
            this.coreButton1 = new Modio.Core.Controls.CoreButton();
            this.txtLevel = new Modio.Core.Controls.CoreTextBox();
            this.txtXP = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel2 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox3 = new Modio.Core.Controls.CoreIndentedBox();
            this.coreButton4 = new Modio.Core.Controls.CoreButton();
            this.txtYellow = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel4 = new Modio.Core.Controls.CoreLabel();
            this.coreButton5 = new Modio.Core.Controls.CoreButton();
            this.coreButton6 = new Modio.Core.Controls.CoreButton();
            this.txtBlue = new Modio.Core.Controls.CoreTextBox();
            this.txtRed = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel5 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel6 = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox4 = new Modio.Core.Controls.CoreIndentedBox();
            this.coreButton10 = new Modio.Core.Controls.CoreButton();
            this.txtSkill = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel10 = new Modio.Core.Controls.CoreLabel();
            this.coreButton11 = new Modio.Core.Controls.CoreButton();
            this.txtPower = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel11 = new Modio.Core.Controls.CoreLabel();
            this.coreButton7 = new Modio.Core.Controls.CoreButton();
            this.txtDexterity = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel7 = new Modio.Core.Controls.CoreLabel();
            this.coreButton8 = new Modio.Core.Controls.CoreButton();
            this.coreButton9 = new Modio.Core.Controls.CoreButton();
            this.txtDefense = new Modio.Core.Controls.CoreTextBox();
            this.txtAttack = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel8 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel9 = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox1.SuspendLayout();
            this.coreIndentedBox2.SuspendLayout();
            this.coreIndentedBox3.SuspendLayout();
            this.coreIndentedBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.ccbCharacters);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(276, 63);
            this.coreIndentedBox1.TabIndex = 0;
            this.coreIndentedBox1.Title = "Characters";
            // 
            // ccbCharacters
            // 
            this.ccbCharacters.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ccbCharacters.FormattingEnabled = true;
            this.ccbCharacters.Items.AddRange(new object[] {
            "Warrior",
            "Ranger",
            "Mage",
            "Sharman"});
            this.ccbCharacters.Location = new System.Drawing.Point(26, 33);
            this.ccbCharacters.Name = "ccbCharacters";
            this.ccbCharacters.Size = new System.Drawing.Size(234, 21);
            this.ccbCharacters.TabIndex = 0;
            this.ccbCharacters.SelectedIndexChanged += new System.EventHandler(this.coreComboBox1_SelectedIndexChanged);
            // 
            // coreIndentedBox2
            // 
            this.coreIndentedBox2.AutoScroll = true;
            this.coreIndentedBox2.Controls.Add(this.coreButton3);
            this.coreIndentedBox2.Controls.Add(this.txtGold);
            this.coreIndentedBox2.Controls.Add(this.coreLabel3);
            this.coreIndentedBox2.Controls.Add(this.coreButton2);
            this.coreIndentedBox2.Controls.Add(this.coreButton1);
            this.coreIndentedBox2.Controls.Add(this.txtLevel);
            this.coreIndentedBox2.Controls.Add(this.txtXP);
            this.coreIndentedBox2.Controls.Add(this.coreLabel2);
            this.coreIndentedBox2.Controls.Add(this.coreLabel1);
            this.coreIndentedBox2.Location = new System.Drawing.Point(3, 72);
            this.coreIndentedBox2.Name = "coreIndentedBox2";
            this.coreIndentedBox2.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox2.ShowText = true;
            this.coreIndentedBox2.Size = new System.Drawing.Size(276, 120);
            this.coreIndentedBox2.TabIndex = 1;
            this.coreIndentedBox2.Title = "General";
            // 
            // coreButton3
            // 
            this.coreButton3.BackColor = System.Drawing.Color.Transparent;
            this.coreButton3.Icon = null;
            this.coreButton3.Location = new System.Drawing.Point(214, 90);
            this.coreButton3.Name = "coreButton3";
            this.coreButton3.Size = new System.Drawing.Size(46, 26);
            this.coreButton3.TabIndex = 8;
            this.coreButton3.Text = "Max";
            this.coreButton3.Click += new System.EventHandler(this.coreButton3_Click);
            // 
            // txtGold
            // 
            this.txtGold.BackColor = System.Drawing.Color.White;
            this.txtGold.CustomMax = 9223372036854775807L;
            this.txtGold.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtGold.ForeColor = System.Drawing.Color.Gray;
            this.txtGold.Location = new System.Drawing.Point(78, 91);
            this.txtGold.MinNumber = 0;
            this.txtGold.Name = "txtGold";
            this.txtGold.Placeholder = "";
            this.txtGold.Size = new System.Drawing.Size(130, 23);
            this.txtGold.TabIndex = 7;
            this.txtGold.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
            this.txtGold.TextChanged += new System.EventHandler(this.txtGold_TextChanged);
            // 
            // coreLabel3
            // 
            this.coreLabel3.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel3.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel3.GrayMode = false;
            this.coreLabel3.Location = new System.Drawing.Point(26, 91);
            this.coreLabel3.Name = "coreLabel3";
            this.coreLabel3.OverflowMode = Modio.GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel3.Size = new System.Drawing.Size(46, 23);
            this.coreLabel3.TabIndex = 6;
            this.coreLabel3.Text = "Gold:";
            this.coreLabel3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreButton2
            // 
            this.coreButton2.BackColor = System.Drawing.Color.Transparent;
            this.coreButton2.Icon = null;
            this.coreButton2.Location = new System.Drawing.Point(214, 61);
            this.coreButton2.Name = "coreButton2";
            this.coreButton2.Size = new System.Drawing.Size(46, 26);
            this.coreButton2.TabIndex = 5;
            this.coreButton2.Text = "Max";
            this.coreButton2.Click += new System.EventHandler(this.coreButton2_Click);
            // 
            // coreButton1
            // 
            this.coreButton1.BackColor = System.Drawing.Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new System.Drawing.Point(214, 31);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new System.Drawing.Size(46, 26);
            this.coreButton1.TabIndex = 4;
            this.coreButton1.Text = "Max";
            this.coreButton1.Click += new System.EventHandler(this.coreButton1_Click);
            // 
            // txtLevel
            // 
            this.txtLevel.BackColor = System.Drawing.Color.White;
            this.txtLevel.CustomMax = 9223372036854775807L;
            this.txtLevel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtLevel.ForeColor = System.Drawing.Color.Gray;
            this.txtLevel.Location = new System.Drawing.Point(78, 62);
            this.txtLevel.MinNumber = 0;
            this.txtLevel.Name = "txtLevel";
            this.txtLevel.Placeholder = "";
            this.txtLevel.Size = new System.Drawing.Size(130, 23);
            this.txtLevel.TabIndex = 3;
            this.txtLevel.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int8;
            this.txtLevel.TextChanged += new System.EventHandler(this.txtLevel_TextChanged);
            // 
            // txtXP
            // 
            this.txtXP.BackColor = System.Drawing.Color.White;
            this.txtXP.CustomMax = 9223372036854775807L;
            this.txtXP.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtXP.ForeColor = System.Drawing.Color.Gray;
            this.txtXP.Location = new System.Drawing.Point(78, 33);
            this.txtXP.MinNumber = 0;
            this.txtXP.Name = "txtXP";
            this.txtXP.Placeholder = "";
            this.txtXP.Size = new System.Drawing.Size(130, 23);
            this.txtXP.TabIndex = 2;
            this.txtXP.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
            this.txtXP.TextChanged += new System.EventHandler(this.txtXP_TextChanged);
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new System.Drawing.Point(26, 62);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = Modio.GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.Size = new System.Drawing.Size(46, 23);
            this.coreLabel2.TabIndex = 1;
            this.coreLabel2.Text = "Level:";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(26, 33);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = Modio.GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.Size = new System.Drawing.Size(46, 23);
            this.coreLabel1.TabIndex = 0;
            this.coreLabel1.Text = "XP:";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreIndentedBox3
            // 
            this.coreIndentedBox3.AutoScroll = true;
            this.coreIndentedBox3.Controls.Add(this.coreButton4);
            this.coreIndentedBox3.Controls.Add(this.txtYellow);
            this.coreIndentedBox3.Controls.Add(this.coreLabel4);
            this.coreIndentedBox3.Controls.Add(this.coreButton5);
            this.coreIndentedBox3.Controls.Add(this.coreButton6);
            this.coreIndentedBox3.Controls.Add(this.txtBlue);
            this.coreIndentedBox3.Controls.Add(this.txtRed);
            this.coreIndentedBox3.Controls.Add(this.coreLabel5);
            this.coreIndentedBox3.Controls.Add(this.coreLabel6);
            this.coreIndentedBox3.Location = new System.Drawing.Point(3, 198);
            this.coreIndentedBox3.Name = "coreIndentedBox3";
            this.coreIndentedBox3.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox3.ShowText = true;
            this.coreIndentedBox3.Size = new System.Drawing.Size(276, 127);
            this.coreIndentedBox3.TabIndex = 2;
            this.coreIndentedBox3.Title = "Potions";
            // 
            // coreButton4
            // 
            this.coreButton4.BackColor = System.Drawing.Color.Transparent;
            this.coreButton4.Icon = null;
            this.coreButton4.Location = new System.Drawing.Point(214, 91);
            this.coreButton4.Name = "coreButton4";
            this.coreButton4.Size = new System.Drawing.Size(46, 26);
            this.coreButton4.TabIndex = 17;
            this.coreButton4.Text = "Max";
            this.coreButton4.Click += new System.EventHandler(this.coreButton4_Click);
            // 
            // txtYellow
            // 
            this.txtYellow.BackColor = System.Drawing.Color.White;
            this.txtYellow.CustomMax = 9223372036854775807L;
            this.txtYellow.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtYellow.ForeColor = System.Drawing.Color.Gray;
            this.txtYellow.Location = new System.Drawing.Point(78, 91);
            this.txtYellow.MinNumber = 0;
            this.txtYellow.Name = "txtYellow";
            this.txtYellow.Placeholder = "";
            this.txtYellow.Size = new System.Drawing.Size(130, 23);
            this.txtYellow.TabIndex = 16;
            this.txtYellow.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int8;
            this.txtYellow.TextChanged += new System.EventHandler(this.txtYellow_TextChanged);
            // 
            // coreLabel4
            // 
            this.coreLabel4.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel4.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel4.GrayMode = false;
            this.coreLabel4.Location = new System.Drawing.Point(26, 91);
            this.coreLabel4.Name = "coreLabel4";
            this.coreLabel4.OverflowMode = Modio.GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel4.Size = new System.Drawing.Size(46, 23);
            this.coreLabel4.TabIndex = 15;
            this.coreLabel4.Text = "Yellow:";
            this.coreLabel4.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreButton5
            // 
            this.coreButton5.BackColor = System.Drawing.Color.Transparent;
            this.coreButton5.Icon = null;
            this.coreButton5.Location = new System.Drawing.Point(214, 62);
            this.coreButton5.Name = "coreButton5";
            this.coreButton5.Size = new System.Drawing.Size(46, 26);
            this.coreButton5.TabIndex = 14;
            this.coreButton5.Text = "Max";
            this.coreButton5.Click += new System.EventHandler(this.coreButton5_Click);
            // 
            // coreButton6
            // 
            this.coreButton6.BackColor = System.Drawing.Color.Transparent;
            this.coreButton6.Icon = null;
            this.coreButton6.Location = new System.Drawing.Point(214, 32);
            this.coreButton6.Name = "coreButton6";
            this.coreButton6.Size = new System.Drawing.Size(46, 26);
            this.coreButton6.TabIndex = 13;
            this.coreButton6.Text = "Max";
            this.coreButton6.Click += new System.EventHandler(this.coreButton6_Click);
            // 
            // txtBlue
            // 
            this.txtBlue.BackColor = System.Drawing.Color.White;
            this.txtBlue.CustomMax = 9223372036854775807L;
            this.txtBlue.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtBlue.ForeColor = System.Drawing.Color.Gray;
            this.txtBlue.Location = new System.Drawing.Point(78, 62);
            this.txtBlue.MinNumber = 0;
            this.txtBlue.Name = "txtBlue";
            this.txtBlue.Placeholder = "";
            this.txtBlue.Size = new System.Drawing.Size(130, 23);
            this.txtBlue.TabIndex = 12;
            this.txtBlue.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int8;
            this.txtBlue.TextChanged += new System.EventHandler(this.txtBlue_TextChanged);
            // 
            // txtRed
            // 
            this.txtRed.BackColor = System.Drawing.Color.White;
            this.txtRed.CustomMax = 9223372036854775807L;
            this.txtRed.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtRed.ForeColor = System.Drawing.Color.Gray;
            this.txtRed.Location = new System.Drawing.Point(78, 33);
            this.txtRed.MinNumber = 0;
            this.txtRed.Name = "txtRed";
            this.txtRed.Placeholder = "";
            this.txtRed.Size = new System.Drawing.Size(130, 23);
            this.txtRed.TabIndex = 11;
            this.txtRed.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int8;
            this.txtRed.TextChanged += new System.EventHandler(this.txtRed_TextChanged);
            // 
            // coreLabel5
            // 
            this.coreLabel5.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel5.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel5.GrayMode = false;
            this.coreLabel5.Location = new System.Drawing.Point(26, 62);
            this.coreLabel5.Name = "coreLabel5";
            this.coreLabel5.OverflowMode = Modio.GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel5.Size = new System.Drawing.Size(46, 23);
            this.coreLabel5.TabIndex = 10;
            this.coreLabel5.Text = "Blue:";
            this.coreLabel5.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel6
            // 
            this.coreLabel6.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel6.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel6.GrayMode = false;
            this.coreLabel6.Location = new System.Drawing.Point(26, 33);
            this.coreLabel6.Name = "coreLabel6";
            this.coreLabel6.OverflowMode = Modio.GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel6.Size = new System.Drawing.Size(46, 23);
            this.coreLabel6.TabIndex = 9;
            this.coreLabel6.Text = "Red:";
            this.coreLabel6.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreIndentedBox4
            // 
            this.coreIndentedBox4.AutoScroll = true;
            this.coreIndentedBox4.Controls.Add(this.coreButton10);
            this.coreIndentedBox4.Controls.Add(this.txtSkill);
            this.coreIndentedBox4.Controls.Add(this.coreLabel10);
            this.coreIndentedBox4.Controls.Add(this.coreButton11);
            this.coreIndentedBox4.Controls.Add(this.txtPower);
            this.coreIndentedBox4.Controls.Add(this.coreLabel11);
            this.coreIndentedBox4.Controls.Add(this.coreButton7);
            this.coreIndentedBox4.Controls.Add(this.txtDexterity);
            this.coreIndentedBox4.Controls.Add(this.coreLabel7);
            this.coreIndentedBox4.Controls.Add(this.coreButton8);
            this.coreIndentedBox4.Controls.Add(this.coreButton9);
            this.coreIndentedBox4.Controls.Add(this.txtDefense);
            this.coreIndentedBox4.Controls.Add(this.txtAttack);
            this.coreIndentedBox4.Controls.Add(this.coreLabel8);
            this.coreIndentedBox4.Controls.Add(this.coreLabel9);
            this.coreIndentedBox4.Location = new System.Drawing.Point(3, 331);
            this.coreIndentedBox4.Name = "coreIndentedBox4";
            this.coreIndentedBox4.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox4.ShowText = true;
            this.coreIndentedBox4.Size = new System.Drawing.Size(276, 178);
            this.coreIndentedBox4.TabIndex = 3;
            this.coreIndentedBox4.Title = "Stats";
            // 
            // coreButton10
            // 
            this.coreButton10.BackColor = System.Drawing.Color.Transparent;
            this.coreButton10.Icon = null;
            this.coreButton10.Location = new System.Drawing.Point(214, 147);
            this.coreButton10.Name = "coreButton10";
            this.coreButton10.Size = new System.Drawing.Size(46, 26);
            this.coreButton10.TabIndex = 32;
            this.coreButton10.Text = "Max";
            this.coreButton10.Click += new System.EventHandler(this.coreButton10_Click);
            // 
            // txtSkill
            // 
            this.txtSkill.BackColor = System.Drawing.Color.White;
            this.txtSkill.CustomMax = 9223372036854775807L;
            this.txtSkill.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtSkill.ForeColor = System.Drawing.Color.Gray;
            this.txtSkill.Location = new System.Drawing.Point(78, 149);
            this.txtSkill.MinNumber = 0;
            this.txtSkill.Name = "txtSkill";
            this.txtSkill.Placeholder = "";
            this.txtSkill.Size = new System.Drawing.Size(130, 23);
            this.txtSkill.TabIndex = 31;
            this.txtSkill.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int8;
            this.txtSkill.TextChanged += new System.EventHandler(this.txtSkill_TextChanged);
            // 
            // coreLabel10
            // 
            this.coreLabel10.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel10.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel10.GrayMode = false;
            this.coreLabel10.Location = new System.Drawing.Point(26, 149);
            this.coreLabel10.Name = "coreLabel10";
            this.coreLabel10.OverflowMode = Modio.GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel10.Size = new System.Drawing.Size(46, 23);
            this.coreLabel10.TabIndex = 30;
            this.coreLabel10.Text = "Skill:";
            this.coreLabel10.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreButton11
            // 
            this.coreButton11.BackColor = System.Drawing.Color.Transparent;
            this.coreButton11.Icon = null;
            this.coreButton11.Location = new System.Drawing.Point(214, 118);
            this.coreButton11.Name = "coreButton11";
            this.coreButton11.Size = new System.Drawing.Size(46, 26);
            this.coreButton11.TabIndex = 29;
            this.coreButton11.Text = "Max";
            this.coreButton11.Click += new System.EventHandler(this.coreButton11_Click);
            // 
            // txtPower
            // 
            this.txtPower.BackColor = System.Drawing.Color.White;
            this.txtPower.CustomMax = 9223372036854775807L;
            this.txtPower.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtPower.ForeColor = System.Drawing.Color.Gray;
            this.txtPower.Location = new System.Drawing.Point(78, 120);
            this.txtPower.MinNumber = 0;
            this.txtPower.Name = "txtPower";
            this.txtPower.Placeholder = "";
            this.txtPower.Size = new System.Drawing.Size(130, 23);
            this.txtPower.TabIndex = 28;
            this.txtPower.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int8;
            this.txtPower.TextChanged += new System.EventHandler(this.txtPower_TextChanged);
            // 
            // coreLabel11
            // 
            this.coreLabel11.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel11.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel11.GrayMode = false;
            this.coreLabel11.Location = new System.Drawing.Point(26, 120);
            this.coreLabel11.Name = "coreLabel11";
            this.coreLabel11.OverflowMode = Modio.GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel11.Size = new System.Drawing.Size(46, 23);
            this.coreLabel11.TabIndex = 27;
            this.coreLabel11.Text = "Power";
            this.coreLabel11.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreButton7
            // 
            this.coreButton7.BackColor = System.Drawing.Color.Transparent;
            this.coreButton7.Icon = null;
            this.coreButton7.Location = new System.Drawing.Point(214, 89);
            this.coreButton7.Name = "coreButton7";
            this.coreButton7.Size = new System.Drawing.Size(46, 26);
            this.coreButton7.TabIndex = 26;
            this.coreButton7.Text = "Max";
            this.coreButton7.Click += new System.EventHandler(this.coreButton7_Click);
            // 
            // txtDexterity
            // 
            this.txtDexterity.BackColor = System.Drawing.Color.White;
            this.txtDexterity.CustomMax = 9223372036854775807L;
            this.txtDexterity.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtDexterity.ForeColor = System.Drawing.Color.Gray;
            this.txtDexterity.Location = new System.Drawing.Point(78, 91);
            this.txtDexterity.MinNumber = 0;
            this.txtDexterity.Name = "txtDexterity";
            this.txtDexterity.Placeholder = "";
            this.txtDexterity.Size = new System.Drawing.Size(130, 23);
            this.txtDexterity.TabIndex = 25;
            this.txtDexterity.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int8;
            this.txtDexterity.TextChanged += new System.EventHandler(this.txtDexterity_TextChanged);
            // 
            // coreLabel7
            // 
            this.coreLabel7.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel7.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel7.GrayMode = false;
            this.coreLabel7.Location = new System.Drawing.Point(26, 91);
            this.coreLabel7.Name = "coreLabel7";
            this.coreLabel7.OverflowMode = Modio.GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel7.Size = new System.Drawing.Size(46, 23);
            this.coreLabel7.TabIndex = 24;
            this.coreLabel7.Text = "Dexterity:";
            this.coreLabel7.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreButton8
            // 
            this.coreButton8.BackColor = System.Drawing.Color.Transparent;
            this.coreButton8.Icon = null;
            this.coreButton8.Location = new System.Drawing.Point(214, 60);
            this.coreButton8.Name = "coreButton8";
            this.coreButton8.Size = new System.Drawing.Size(46, 26);
            this.coreButton8.TabIndex = 23;
            this.coreButton8.Text = "Max";
            this.coreButton8.Click += new System.EventHandler(this.coreButton8_Click);
            // 
            // coreButton9
            // 
            this.coreButton9.BackColor = System.Drawing.Color.Transparent;
            this.coreButton9.Icon = null;
            this.coreButton9.Location = new System.Drawing.Point(214, 30);
            this.coreButton9.Name = "coreButton9";
            this.coreButton9.Size = new System.Drawing.Size(46, 26);
            this.coreButton9.TabIndex = 22;
            this.coreButton9.Text = "Max";
            this.coreButton9.Click += new System.EventHandler(this.coreButton9_Click);
            // 
            // txtDefense
            // 
            this.txtDefense.BackColor = System.Drawing.Color.White;
            this.txtDefense.CustomMax = 9223372036854775807L;
            this.txtDefense.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtDefense.ForeColor = System.Drawing.Color.Gray;
            this.txtDefense.Location = new System.Drawing.Point(78, 62);
            this.txtDefense.MinNumber = 0;
            this.txtDefense.Name = "txtDefense";
            this.txtDefense.Placeholder = "";
            this.txtDefense.Size = new System.Drawing.Size(130, 23);
            this.txtDefense.TabIndex = 21;
            this.txtDefense.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int8;
            this.txtDefense.TextChanged += new System.EventHandler(this.txtDefense_TextChanged);
            // 
            // txtAttack
            // 
            this.txtAttack.BackColor = System.Drawing.Color.White;
            this.txtAttack.CustomMax = 9223372036854775807L;
            this.txtAttack.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtAttack.ForeColor = System.Drawing.Color.Gray;
            this.txtAttack.Location = new System.Drawing.Point(78, 33);
            this.txtAttack.MinNumber = 0;
            this.txtAttack.Name = "txtAttack";
            this.txtAttack.Placeholder = "";
            this.txtAttack.Size = new System.Drawing.Size(130, 23);
            this.txtAttack.TabIndex = 20;
            this.txtAttack.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int8;
            this.txtAttack.TextChanged += new System.EventHandler(this.txtAttack_TextChanged);
            // 
            // coreLabel8
            // 
            this.coreLabel8.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel8.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel8.GrayMode = false;
            this.coreLabel8.Location = new System.Drawing.Point(26, 62);
            this.coreLabel8.Name = "coreLabel8";
            this.coreLabel8.OverflowMode = Modio.GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel8.Size = new System.Drawing.Size(46, 23);
            this.coreLabel8.TabIndex = 19;
            this.coreLabel8.Text = "Defense:";
            this.coreLabel8.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel9
            // 
            this.coreLabel9.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel9.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel9.GrayMode = false;
            this.coreLabel9.Location = new System.Drawing.Point(26, 33);
            this.coreLabel9.Name = "coreLabel9";
            this.coreLabel9.OverflowMode = Modio.GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel9.Size = new System.Drawing.Size(46, 23);
            this.coreLabel9.TabIndex = 18;
            this.coreLabel9.Text = "Attack:";
            this.coreLabel9.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // ScaredCitadel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreIndentedBox4);
            this.Controls.Add(this.coreIndentedBox3);
            this.Controls.Add(this.coreIndentedBox2);
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "ScaredCitadel";
            this.Size = new System.Drawing.Size(287, 520);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox2.ResumeLayout(false);
            this.coreIndentedBox2.PerformLayout();
            this.coreIndentedBox3.ResumeLayout(false);
            this.coreIndentedBox3.PerformLayout();
            this.coreIndentedBox4.ResumeLayout(false);
            this.coreIndentedBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private CoreIndentedBox coreIndentedBox1;
        private CoreComboBox ccbCharacters;
        private CoreIndentedBox coreIndentedBox2;
        private CoreButton coreButton2;
        private CoreButton coreButton1;
        private CoreTextBox txtLevel;
        private CoreTextBox txtXP;
        private CoreLabel coreLabel2;
        private CoreLabel coreLabel1;
        private CoreIndentedBox coreIndentedBox3;
        private CoreButton coreButton3;
        private CoreTextBox txtGold;
        private CoreLabel coreLabel3;
        private CoreButton coreButton4;
        private CoreTextBox txtYellow;
        private CoreLabel coreLabel4;
        private CoreButton coreButton5;
        private CoreButton coreButton6;
        private CoreTextBox txtBlue;
        private CoreTextBox txtRed;
        private CoreLabel coreLabel5;
        private CoreLabel coreLabel6;
        private CoreIndentedBox coreIndentedBox4;
        private CoreButton coreButton7;
        private CoreTextBox txtDexterity;
        private CoreLabel coreLabel7;
        private CoreButton coreButton8;
        private CoreButton coreButton9;
        private CoreTextBox txtDefense;
        private CoreTextBox txtAttack;
        private CoreLabel coreLabel8;
        private CoreLabel coreLabel9;
        private CoreButton coreButton10;
        private CoreTextBox txtSkill;
        private CoreLabel coreLabel10;
        private CoreButton coreButton11;
        private CoreTextBox txtPower;
        private CoreLabel coreLabel11;
    }
}
