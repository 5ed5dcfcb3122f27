/*
 * Defines three editor tools that open a little-endian save through AssassinsCreedSave and work on
 * its nested blocks. Each save class starts from the second block's inner blocks and uses
 * FindSettingsBlock and ReadBlocks to follow a chain of fixed IDs down to each character's money
 * settings block. It keeps every intermediate byte array in a field along the way. AfterOpen
 * builds the save object and fills the controls; BeforeSave moves control values into the settings
 * blocks and calls Write, which embeds each changed child back into its parent from the innermost
 * level outward. The third tool only loads the save, shows the block tree, and reports where two
 * saves' block trees first differ.
 */
using Modio;
using Modio.Core;
using Modio.Core.IO;
using Modio.Core.Controls;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System;


namespace Modio.Tools.Gamesave
{
    /// <summary>
    /// Edits the money of two characters on a Basic tab and shows every block as a tree on an
    /// Advanced tab.
    /// </summary>
    public class AssassinsCreedIII : Tool
    {
        /// <summary>
        /// Created in AfterOpen, so it is null until a file has been opened; BeforeSave
        /// dereferences it.
        /// </summary>
        private AssassinsCreedIIISave save;

        /// <summary>
        /// Keeps the chain of blocks from the second block down to each money block so that Write
        /// can rebuild the chain in reverse.
        /// </summary>
        public class AssassinsCreedIIISave
        {
            CoreIO io;
            public AssassinsCreedSave baseSave;

            /// <summary>
            /// Parsed from the two money blocks; the UI reads and sets their value field.
            /// </summary>
            public AssassinsCreedSave.AssassinsCreedSettingsBlock char1Settings;
            public AssassinsCreedSave.AssassinsCreedSettingsBlock char2Settings;

            /// <summary>
            /// block1 and block2 are shared ancestors above both characters; each remaining pair
            /// holds one level of one character's path.
            /// </summary>
            byte[] block1;
            byte[] block2;
            byte[] char1CharacterBlock;
            byte[] char2CharacterBlock;
            byte[] char1Inventory;
            byte[] char2Inventory;
            byte[] char1MoneyBlock;
            byte[] char2MoneyBlock;

            public AssassinsCreedIIISave(CoreIO io)
            {
                this.io = io;
                load();
            }

            private void load()
            {
                baseSave = new AssassinsCreedSave(io, AssassinsCreedSave.AssassinsCreedMagic.AC3);
                // Each step looks up a block ID among the inner blocks of the level above; a count
                // of 1 takes the first match, and an empty result means the ID is absent.
                byte[][] blocks = baseSave.FindSettingsBlock(baseSave.GetSecondBlockInnerBlocks(), 0xF486014E, 1);
                if (blocks.Length == 0)
                    throw new Exception("Block not found.");
                block1 = blocks[0];

                blocks = baseSave.FindSettingsBlock(baseSave.ReadBlocks(block1), 0xC332E2BF, 1);
                if (blocks.Length == 0)
                    throw new Exception("Block not found.");
                block2 = blocks[0];

                // Requests up to 14 matches of one ID and tells the characters apart only by
                // position: the 14th match is character 1 and the 9th is character 2, so fewer
                // than 14 matches aborts.
                blocks = baseSave.FindSettingsBlock(baseSave.ReadBlocks(block2), 0x642A8C18, 14);
                if (blocks.Length < 14)
                    throw new Exception("Characeter out of range.");
                char1CharacterBlock = blocks[13];
                char2CharacterBlock = blocks[8];

                byte[][] inv1 = baseSave.FindSettingsBlock(baseSave.ReadBlocks(char1CharacterBlock), 0x303EB186, 1);
                byte[][] inv2 = baseSave.FindSettingsBlock(baseSave.ReadBlocks(char2CharacterBlock), 0x303EB186, 1);
                if (inv1.Length == 0)
                    throw new Exception("Block not found.");
                if (inv2.Length == 0)
                    throw new Exception("Block not found.");
                char1Inventory = inv1[0];
                char2Inventory = inv2[0];

                // Element 0 is taken here before any check, so the length tests below measure the
                // money block's own byte count.
                byte[] char1Money = baseSave.FindSettingsBlock(baseSave.ReadBlocks(char1Inventory), 0xF77B9912, 1)[0];
                byte[] char2Money = baseSave.FindSettingsBlock(baseSave.ReadBlocks(char2Inventory), 0xF77B9912, 1)[0];
                if (char1Money.Length == 0)
                    throw new Exception("Block not found.");
                if (char2Money.Length == 0)
                    throw new Exception("Block not found.");
                char1MoneyBlock = char1Money;
                // Each money block gets its own little-endian CoreIO before it is parsed as a
                // settings block.
                char1Settings = new AssassinsCreedSave.AssassinsCreedSettingsBlock(new CoreIO(char1Money, EndianStyle.LittleEndian));

                char2MoneyBlock = char2Money;
                char2Settings = new AssassinsCreedSave.AssassinsCreedSettingsBlock(new CoreIO(char2Money, EndianStyle.LittleEndian));
            }

            /// <summary>
            /// Rebuilds the save bottom-up: settings, then money block into inventory, inventory
            /// into character block, characters into block2, block2 into block1, and block1 into
            /// the second block. Each SetBlocks call writes the child into a parent passed by ref,
            /// so a parent is embedded only after all its children are updated.
            /// </summary>
            public void Write()
            {
                char2MoneyBlock = char2Settings.Write();
                char1MoneyBlock = char1Settings.Write();

                if (!baseSave.SetBlocks(ref char2Inventory, char2MoneyBlock, 0, false))
                    throw new Exception("");
                if (!baseSave.SetBlocks(ref char1Inventory, char1MoneyBlock, 0, false))
                    throw new Exception("");

                if (!baseSave.SetBlocks(ref char2CharacterBlock, char2Inventory, 0, false))
                    throw new Exception("Couldn't replace character 2 inventory block data");
                if (!baseSave.SetBlocks(ref char1CharacterBlock, char1Inventory, 0, false))
                    throw new Exception("Couldn't replace character 1 inventory block data");
                // Positions 13 and 8 match the indices where load found the character blocks;
                // block2 is passed by ref both times, so the second call works on the result of
                // the first.
                if (!baseSave.SetBlocks(ref block2, char1CharacterBlock, 13, false))
                    throw new Exception("Couldn't replace character 2 block data");
                if (!baseSave.SetBlocks(ref block2, char2CharacterBlock, 8, false))
                    throw new Exception("Couldn't replace character 1 block data");

                if (!baseSave.SetBlocks(ref block1, block2, 0, false))
                    throw new Exception("Couldn't replace main block with new block data");

                // This outermost call is the only one with the last argument true. SetSecondBlock
                // stores the rebuilt array before baseSave.Write runs.
                var newSec = baseSave.GetSecondBlock();
                if (!baseSave.SetBlocks(ref newSec, block1, 0, true))
                    throw new Exception("Couldn't replace main second block");

                baseSave.SetSecondBlock(newSec);

                baseSave.Write();
            }
        }

        private System.ComponentModel.IContainer components;
        private CoreIndentedBox coreIndentedBox1;
        private CoreTextBox txtConorMoney;
        private CoreLabel coreLabel2;
        private CoreButton coreButton2;
        private CoreButton coreButton1;
        private CoreLabel coreLabel1;
        private CoreTextBox txtHaythamMoney;
        private CorePageView corePageView1;
        private System.Windows.Forms.Panel pnlAdvanced;
        private System.Windows.Forms.TreeView treeView1;
        private Panel pnlBasic;

        /// <summary>
        /// Both panels are laid out as ordinary controls by the designer and then handed to
        /// corePageView1 as tabs.
        /// </summary>
        public AssassinsCreedIII()
            : base("555308ae", "Assassins Creed III", false)
        {
            InitializeComponent();
            EndianStyle = Core.IO.EndianStyle.LittleEndian;
            corePageView1.AddTab(pnlBasic, "Basic");
            corePageView1.AddTab(pnlAdvanced, "Advanced");
        }
        /// <summary>
        /// An exception from the save constructor propagates out and leaves the save field
        /// unchanged, so the text boxes and tree are not filled.
        /// </summary>
        public override void AfterOpen()
        {
            save = new AssassinsCreedIIISave(FileIo);
            txtHaythamMoney.Text = save.char1Settings.value.ToString();
            txtConorMoney.Text = save.char2Settings.value.ToString();
            save.baseSave.AttachTreeView(treeView1);
        }

        /// <summary>
        /// Int32.Parse throws on empty text or on values above 2147483647, and in that case Write
        /// is not reached.
        /// </summary>
        public override void BeforeSave()
        {
            save.char1Settings.value = Int32.Parse(txtHaythamMoney.Text);
            save.char2Settings.value = Int32.Parse(txtConorMoney.Text);
            save.Write();
        }

        /// <summary>
        /// 999999999 fits in Int32, so the Int32.Parse in BeforeSave accepts it.
        /// </summary>
        private void coreButton1_Click(object sender, EventArgs e)
        {
            txtHaythamMoney.Text = "999999999";
        }

        private void coreButton2_Click(object sender, EventArgs e)
        {
            txtConorMoney.Text = "999999999";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        /// <summary>
        /// Designer layout; pnlBasic and pnlAdvanced sit at arbitrary positions here until the
        /// constructor adds them as tabs.
        /// </summary>
        private void InitializeComponent()
        {
            this.coreIndentedBox1 = new Modio.Core.Controls.CoreIndentedBox();
            this.coreButton2 = new Modio.Core.Controls.CoreButton();
            this.coreLabel2 = new Modio.Core.Controls.CoreLabel();
            this.txtConorMoney = new Modio.Core.Controls.CoreTextBox();
            this.coreButton1 = new Modio.Core.Controls.CoreButton();
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.txtHaythamMoney = new Modio.Core.Controls.CoreTextBox();
            this.corePageView1 = new Modio.Core.Controls.CorePageView();
            this.pnlAdvanced = new System.Windows.Forms.Panel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.pnlBasic = new System.Windows.Forms.Panel();
            this.coreIndentedBox1.SuspendLayout();
            this.pnlAdvanced.SuspendLayout();
            this.pnlBasic.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.coreButton2);
            this.coreIndentedBox1.Controls.Add(this.coreLabel2);
            this.coreIndentedBox1.Controls.Add(this.txtConorMoney);
            this.coreIndentedBox1.Controls.Add(this.coreButton1);
            this.coreIndentedBox1.Controls.Add(this.coreLabel1);
            this.coreIndentedBox1.Controls.Add(this.txtHaythamMoney);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(300, 94);
            this.coreIndentedBox1.TabIndex = 2;
            this.coreIndentedBox1.Title = "General";
            // 
            // coreButton2
            // 
            this.coreButton2.BackColor = System.Drawing.Color.Transparent;
            this.coreButton2.Icon = null;
            this.coreButton2.Location = new System.Drawing.Point(250, 61);
            this.coreButton2.Name = "coreButton2";
            this.coreButton2.Size = new System.Drawing.Size(38, 26);
            this.coreButton2.TabIndex = 7;
            this.coreButton2.Text = "Max";
            this.coreButton2.Click += new System.EventHandler(this.coreButton2_Click);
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
            this.coreLabel2.Size = new System.Drawing.Size(67, 23);
            this.coreLabel2.TabIndex = 6;
            this.coreLabel2.Text = "Conor : ";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtConorMoney
            // 
            this.txtConorMoney.BackColor = System.Drawing.Color.White;
            this.txtConorMoney.CustomMax = 9223372036854775807L;
            this.txtConorMoney.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtConorMoney.ForeColor = System.Drawing.Color.Gray;
            this.txtConorMoney.Location = new System.Drawing.Point(99, 62);
            this.txtConorMoney.MinNumber = 0;
            this.txtConorMoney.Name = "txtConorMoney";
            this.txtConorMoney.Placeholder = "";
            this.txtConorMoney.Size = new System.Drawing.Size(145, 23);
            this.txtConorMoney.TabIndex = 5;
            this.txtConorMoney.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
            // 
            // coreButton1
            // 
            this.coreButton1.BackColor = System.Drawing.Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new System.Drawing.Point(250, 32);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new System.Drawing.Size(38, 26);
            this.coreButton1.TabIndex = 4;
            this.coreButton1.Text = "Max";
            this.coreButton1.Click += new System.EventHandler(this.coreButton1_Click);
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
            this.coreLabel1.Size = new System.Drawing.Size(67, 23);
            this.coreLabel1.TabIndex = 1;
            this.coreLabel1.Text = "Haytham : ";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtHaythamMoney
            // 
            this.txtHaythamMoney.BackColor = System.Drawing.Color.White;
            this.txtHaythamMoney.CustomMax = 9223372036854775807L;
            this.txtHaythamMoney.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtHaythamMoney.ForeColor = System.Drawing.Color.Gray;
            this.txtHaythamMoney.Location = new System.Drawing.Point(99, 33);
            this.txtHaythamMoney.MinNumber = 0;
            this.txtHaythamMoney.Name = "txtHaythamMoney";
            this.txtHaythamMoney.Placeholder = "";
            this.txtHaythamMoney.Size = new System.Drawing.Size(145, 23);
            this.txtHaythamMoney.TabIndex = 0;
            this.txtHaythamMoney.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
            // 
            // corePageView1
            // 
            this.corePageView1.DisplayMode = Modio.Core.Controls.CorePageView.DisplayModes.Top;
            this.corePageView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.corePageView1.Location = new System.Drawing.Point(0, 0);
            this.corePageView1.Name = "corePageView1";
            this.corePageView1.SelectedIndex = -1;
            this.corePageView1.Size = new System.Drawing.Size(482, 258);
            this.corePageView1.TabIndex = 3;
            this.corePageView1.Text = "corePageView1";
            // 
            // pnlAdvanced
            // 
            this.pnlAdvanced.Controls.Add(this.treeView1);
            this.pnlAdvanced.Location = new System.Drawing.Point(281, 38);
            this.pnlAdvanced.Name = "pnlAdvanced";
            this.pnlAdvanced.Size = new System.Drawing.Size(119, 75);
            this.pnlAdvanced.TabIndex = 4;
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(119, 75);
            this.treeView1.TabIndex = 1;
            // 
            // pnlBasic
            // 
            this.pnlBasic.Controls.Add(this.coreIndentedBox1);
            this.pnlBasic.Location = new System.Drawing.Point(97, 119);
            this.pnlBasic.Name = "pnlBasic";
            this.pnlBasic.Size = new System.Drawing.Size(312, 100);
            this.pnlBasic.TabIndex = 5;
            // 
            // AssassinsCreedIII
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBasic);
            this.Controls.Add(this.pnlAdvanced);
            this.Controls.Add(this.corePageView1);
            this.Name = "AssassinsCreedIII";
            this.Size = new System.Drawing.Size(482, 258);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.pnlAdvanced.ResumeLayout(false);
            this.pnlBasic.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
    /// <summary>
    /// Edits a single money value that is written identically into three character settings blocks.
    /// </summary>
    public class AssassinsCreedLiberations : Tool
    {
        private AssassinsCreedLiberationsSave save;

        public class AssassinsCreedLiberationsSave
        {
            CoreIO io;
            public AssassinsCreedSave baseSave;

            /// <summary>
            /// The three characters whose money blocks all receive the same value.
            /// </summary>
            AssassinsCreedSave.AssassinsCreedSettingsBlock char1;
            AssassinsCreedSave.AssassinsCreedSettingsBlock char2;
            AssassinsCreedSave.AssassinsCreedSettingsBlock char3;

            /// <summary>
            /// block1 and block2 are shared ancestors. block3 to block5 are character blocks,
            /// block6, block8 and block10 are the blocks found under them, and block7, block9 and
            /// block11 are the money blocks below those.
            /// </summary>
            byte[] block1;
            byte[] block2;
            byte[] block3;
            byte[] block4;
            byte[] block5;
            byte[] block6;
            byte[] block7;
            byte[] block8;
            byte[] block9;
            byte[] block10;
            byte[] block11;

            /// <summary>
            /// Reads char1 only. SetMoney makes all three equal, but in a freshly loaded save the
            /// other two may hold different values that are not shown.
            /// </summary>
            public int GetMoney()
            {
                return char1.value;
            }

            public void SetMoney(int money)
            {
                char1.value = money;
                char2.value = money;
                char3.value = money;
            }

            public AssassinsCreedLiberationsSave(CoreIO io)
            {
                this.io = io;
                load();
            }

            private void load()
            {
                baseSave = new AssassinsCreedSave(io, AssassinsCreedSave.AssassinsCreedMagic.AC3);

                byte[][] blocks = baseSave.FindSettingsBlock(baseSave.GetSecondBlockInnerBlocks(), 0xF486014E, 1);
                if (blocks.Length == 0)
                    throw new Exception("Block not found.");
                block1 = blocks[0];

                blocks = baseSave.FindSettingsBlock(baseSave.ReadBlocks(block1), 0xC332E2BF, 1);
                if (blocks.Length == 0)
                    throw new Exception("Block not found.");
                block2 = blocks[0];

                // Of the four matches, positions 0, 2 and 3 are used as characters; position 1 is
                // never written back.
                blocks = baseSave.FindSettingsBlock(baseSave.ReadBlocks(block2), 0x642A8C18, 4);
                if (blocks.Length < 4)
                    throw new Exception("Characeter out of range.");
                block3 = blocks[0];
                block4 = blocks[2];
                block5 = blocks[3];
                char1 = loadCharBlock(block3, ref block6, ref block7);
                char2 = loadCharBlock(block4, ref block8, ref block9);
                char3 = loadCharBlock(block5, ref block10, ref block11);
            }

            /// <summary>
            /// Descends two levels below a character block and stores both arrays through ref so
            /// that Write can embed them again. Returns the parsed money settings.
            /// </summary>
            private AssassinsCreedSave.AssassinsCreedSettingsBlock loadCharBlock(byte[] data, ref byte[] mainBlock, ref byte[] subBlock)
            {
                byte[][] inv1 = baseSave.FindSettingsBlock(baseSave.ReadBlocks(data), 0x303EB186, 1);
                if (inv1.Length == 0)
                    throw new Exception("Block not found.");
                mainBlock = inv1[0];

                inv1 = baseSave.FindSettingsBlock(baseSave.ReadBlocks(mainBlock), 0xF77B9912, 1);
                if (inv1.Length == 0)
                    throw new Exception("Block not found.");

                subBlock = inv1[0];
                return new AssassinsCreedSave.AssassinsCreedSettingsBlock(new CoreIO(subBlock, EndianStyle.LittleEndian));
            }

            /// <summary>
            /// Same bottom-up rebuild as AssassinsCreedIIISave.Write, done one level at a time for
            /// all three characters before block2 is touched.
            /// </summary>
            public void Write()
            {
                block7 = char1.Write();
                block9 = char2.Write();
                block11 = char3.Write();

                if (!baseSave.SetBlocks(ref block6, block7, 0, false))
                    throw new Exception("Could not replace characters block data");
                if (!baseSave.SetBlocks(ref block8, block9, 0, false))
                    throw new Exception("Could not replace characters block data");
                if (!baseSave.SetBlocks(ref block10, block11, 0, false))
                    throw new Exception("Could not replace characters block data");

                if (!baseSave.SetBlocks(ref block3, block6, 0, false))
                    throw new Exception("Could not replace characters block data");
                if (!baseSave.SetBlocks(ref block4, block8, 0, false))
                    throw new Exception("Could not replace characters block data");
                if (!baseSave.SetBlocks(ref block5, block10, 0, false))
                    throw new Exception("Could not replace characters block data");

                // block2 is updated in place three times, at the positions where load found the
                // character blocks.
                if (!baseSave.SetBlocks(ref block2, block3, 0, false))
                    throw new Exception("Could not replace characters block data");
                if (!baseSave.SetBlocks(ref block2, block4, 2, false))
                    throw new Exception("Couldn't replace characters block data");
                if (!baseSave.SetBlocks(ref block2, block5, 3, false))
                    throw new Exception("Couldn't replace character block with block 2");

                if (!baseSave.SetBlocks(ref block1, block2, 0, false))
                    throw new Exception("Couldn't replace main block");

                byte[] bytes = baseSave.GetSecondBlock();
                if (!baseSave.SetBlocks(ref bytes, block1, 0, true))
                    throw new Exception("Couldn't replace main second block");

                baseSave.SetSecondBlock(bytes);

                baseSave.Write();
            }
        }
        private System.ComponentModel.IContainer components;
        CoreIndentedBox coreIndentedBox1;
        CoreButton coreButton1;
        CoreLabel coreLabel1;
        CoreTextBox txtMoney;
        /// <summary>
        /// Shows only a money text box and a Max button, with no tabs or tree view.
        /// </summary>
        public AssassinsCreedLiberations()
            : base("584113FC", "AC: Liberations HD", false)
        {
            InitializeComponent();
            EndianStyle = Core.IO.EndianStyle.LittleEndian;
        }
        public override void AfterOpen()
        {
            save = new AssassinsCreedLiberationsSave(FileIo);
            txtMoney.Text = save.GetMoney().ToString();
        }
        /// <summary>
        /// One parsed value is set on all three characters before the save is rebuilt.
        /// </summary>
        public override void BeforeSave()
        {
            save.SetMoney(Int32.Parse(txtMoney.Text));
            save.Write();
        }
        private void coreButton1_Click(object sender, EventArgs e)
        {
            txtMoney.Text = "999999999";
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
            this.coreButton1 = new Modio.Core.Controls.CoreButton();
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.txtMoney = new Modio.Core.Controls.CoreTextBox();
            this.coreIndentedBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.coreButton1);
            this.coreIndentedBox1.Controls.Add(this.coreLabel1);
            this.coreIndentedBox1.Controls.Add(this.txtMoney);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(300, 70);
            this.coreIndentedBox1.TabIndex = 3;
            this.coreIndentedBox1.Title = "General";
            // 
            // coreButton1
            // 
            this.coreButton1.BackColor = System.Drawing.Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new System.Drawing.Point(250, 32);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new System.Drawing.Size(38, 26);
            this.coreButton1.TabIndex = 4;
            this.coreButton1.Text = "Max";
            this.coreButton1.Click += new System.EventHandler(this.coreButton1_Click);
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
            this.coreLabel1.Size = new System.Drawing.Size(67, 23);
            this.coreLabel1.TabIndex = 1;
            this.coreLabel1.Text = "Money :";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMoney
            // 
            this.txtMoney.BackColor = System.Drawing.Color.White;
            this.txtMoney.CustomMax = 9223372036854775807L;
            this.txtMoney.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtMoney.ForeColor = System.Drawing.Color.Gray;
            this.txtMoney.Location = new System.Drawing.Point(99, 33);
            this.txtMoney.MinNumber = 0;
            this.txtMoney.Name = "txtMoney";
            this.txtMoney.Placeholder = "";
            this.txtMoney.Size = new System.Drawing.Size(145, 23);
            this.txtMoney.TabIndex = 0;
            this.txtMoney.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
            // 
            // AssassinsCreedLiberations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "AssassinsCreedLiberations";
            this.Size = new System.Drawing.Size(313, 79);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.ResumeLayout(false);

        }

    }
    /// <summary>
    /// Opens a save with ACArcade magic and displays its block tree; it edits nothing.
    /// </summary>
    public class AssassinsCreedRevelations : Tool
    {
        private AssassinsCreedRevelationsSave save;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView treeView1;

        public class AssassinsCreedRevelationsSave
        {
            CoreIO io;
            public AssassinsCreedSave baseSave;
            public AssassinsCreedRevelationsSave(CoreIO io)
            {
                this.io = io;
                load();
            }

            private void load()
            {
                // Only builds baseSave. No blocks are located or held, so this class has no Write.
                baseSave = new AssassinsCreedSave(io, AssassinsCreedSave.AssassinsCreedMagic.ACArcade);
            }
        }
        public AssassinsCreedRevelations()
            : base("55530879", "AC: Revelations", false)
        {
            InitializeComponent();
            EndianStyle = Core.IO.EndianStyle.LittleEndian;
        }
        /// <summary>
        /// Besides showing the tree, when a second save lies under a fixed file name on the desktop,
        /// parses it and shows a message with the path where its block tree first differs from the
        /// open save.
        /// </summary>
        public override void AfterOpen()
        {
            save = new AssassinsCreedRevelationsSave(FileIo);
            save.baseSave.AttachTreeView(treeView1);

            if (!System.IO.File.Exists(Misc.DesktopPath + "\\ACREVELATIONSSAVEGAME1A old"))
                return;
            var cmp = (new AssassinsCreedRevelationsSave(new CoreIO(System.IO.File.ReadAllBytes(Misc.DesktopPath + "\\ACREVELATIONSSAVEGAME1A old"), EndianStyle.LittleEndian)));
            MessageBox.Show(compare(save.baseSave.GetSecondBlockInnerBlocks(), cmp.baseSave.GetSecondBlockInnerBlocks(), ""));
        }

        /// <summary>
        /// Walks both lists in step. At the first block of at least 32 bytes whose CRCSR4 differs,
        /// it recurses into the inner blocks of that pair and appends a path segment to str. For
        /// example, a block starting with bytes 0A 00 00 00 on a little-endian machine adds "\0xA".
        /// </summary>
        private string compare(List<byte[]> blocks, List<byte[]> compareTo, string str)
        {
            try
            {
                uint b = 0;
                uint b2 = 0;
                for (int i = 0; i < blocks.Count; i++)
                {
                    // Blocks shorter than 32 bytes are never compared or descended into.
                    if (blocks[i].Length >= 32)
                    {
                        b = blocks[i].CRCSR4();
                        // compareTo is indexed with the same i; if it is shorter, the indexing
                        // throws and the catch below returns the path built so far.
                        b2 = compareTo[i].CRCSR4();

                        if (b != b2)
                        {
                            // Only the first differing block is followed; later differences at
                            // this level are not reported.
                            return compare(save.baseSave.ReadBlocks(blocks[i]), save.baseSave.ReadBlocks(compareTo[i]), str + "\\0x" + BitConverter.ToUInt32(blocks[i], 0).ToString("X"));
                        }
                    }
                }
            }
            catch
            {
            }
            // Reached when no qualifying block differs at this level or when reading throws. The
            // result is a fixed prefix followed by the accumulated path.
            return "FUCK " + str;
        }

        /// <summary>
        /// Nothing is moved into the save before saving.
        /// </summary>
        public override void BeforeSave()
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer


        private void InitializeComponent()
        {
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(150, 150);
            this.treeView1.TabIndex = 2;
            // 
            // AssassinsCreedRevelations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView1);
            this.Name = "AssassinsCreedRevelations";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
