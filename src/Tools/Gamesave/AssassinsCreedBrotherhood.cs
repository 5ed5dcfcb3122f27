/*
 * Tool page that opens a save in the ACArcade format and reaches one 17-byte settings entry by
 * searching five levels of nested entries for fixed ids. It shows that entry's value in the Money
 * box. On save, the edited value is serialized and pushed back outward, and each level replaces
 * the matching entry inside its parent until record 1 is replaced. The base save then
 * re-compresses and writes the file. Every level keeps its size, so a failed replacement throws
 * instead of writing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Modio.AppEngine;
using Modio.FileSystem;
using Modio.Extensions;
using Modio.Forms;
using Modio.Controls;
using Modio.Core;
using Modio.Core.IO;
using Modio.Core.Controls;


namespace Modio.Tools.Gamesave
{
    public class AssassinsCreedBrotherhood : Tool
    {
        /// <summary>
        /// Created in AfterOpen. BeforeSave relies on it being present.
        /// </summary>
        private AssassinsCreedBrotherhoodSave save;

        /// <summary>
        /// block1 to block5 form the chain from the outermost to the innermost entry. Each one was
        /// found among the entries of the one before it.
        /// </summary>
        public class AssassinsCreedBrotherhoodSave
        {
            public AssassinsCreedSave baseSave;

            private AssassinsCreedSave.AssassinsCreedSettingsBlock char2Settings;
            private byte[] block1;
            private byte[] block2;
            private byte[] block3;
            private byte[] block4;
            private byte[] block5;

            public AssassinsCreedSave.AssassinsCreedSettingsBlock CharacterSettings
            {
                get {
                    return char2Settings;
                }
                set {
                    char2Settings = value;
                }
            }

            public AssassinsCreedBrotherhoodSave(CoreIO io)
            {
                baseSave = new AssassinsCreedSave(io, AssassinsCreedSave.AssassinsCreedMagic.ACArcade);

                load();
            }

            private void load()
            {
                // Only the first entry with the id is used at each level, because results defaults
                // to 1.
                byte[][] findBlocks = baseSave.FindSettingsBlock(baseSave.GetSecondBlockInnerBlocks(), 4102422862);

                if (findBlocks == null || findBlocks.Length == 0)
                {
                    throw new Exception("Block not found.");
                }

                block1 = findBlocks[0];

                // ReadBlocks starts at the offset chosen by the parent's word at byte 8. The child
                // search therefore depends on getOffset having the correct offset for that id.
                findBlocks = baseSave.FindSettingsBlock(baseSave.ReadBlocks(block1), 1151111507);

                if (findBlocks == null || findBlocks.Length == 0)
                {
                    throw new Exception("Block not found.");
                }

                block2 = findBlocks[0];

                findBlocks = baseSave.FindSettingsBlock(baseSave.ReadBlocks(block2), 717136828);

                if (findBlocks.Length == 0)
                {
                    throw new Exception("Characeter out of range.");
                }

                block3 = findBlocks[0];

                findBlocks = baseSave.FindSettingsBlock(baseSave.ReadBlocks(block3), 809415046);

                if (findBlocks.Length == 0)
                {
                    throw new Exception("Block not found.");
                }

                block4 = findBlocks[0];

                // money block
                findBlocks = baseSave.FindSettingsBlock(baseSave.ReadBlocks(block4), 4152072466);
                if (findBlocks.Length == 0)
                {
                    throw new Exception("Block not found.");
                }

                block5 = findBlocks[0];
                // Wraps the innermost 17-byte entry. Its value is what the Money box shows and
                // edits.
                char2Settings = new AssassinsCreedSave.AssassinsCreedSettingsBlock(new CoreIO(block5,
                    EndianStyle.LittleEndian));
            }
            /// <summary>
            /// The innermost level comes first, so that each parent receives its already-updated
            /// child. Replacement matches on the child's first four bytes and needs equal lengths,
            /// so any mismatch throws before the file is touched.
            /// </summary>
            public void Write()
            {
                // replace all changed settings, innermost block first
                block5 = char2Settings.Write();

                if (!baseSave.SetBlocks(ref block4, block5, 0, false))
                {
                    throw new Exception("Could not replace characters money block");
                }

                if (!baseSave.SetBlocks(ref block3, block4, 0, false))
                {
                    throw new Exception("Couldn't replace characters block data");
                }

                if (!baseSave.SetBlocks(ref block2, block3, 0, false))
                {
                    throw new Exception("Couldn't replace character block with block 2");
                }

                if (!baseSave.SetBlocks(ref block1, block2, 0, false))
                {
                    throw new Exception("Couldn't replace main block");
                }

                byte[] sec = baseSave.GetSecondBlock();

                // The outermost step passes isParentBlock true, so the scan over record 1 starts
                // at offset 0, as when its entries were first read.
                if (!baseSave.SetBlocks(ref sec, block1, 0, true))
                {
                    throw new Exception("Couldn't replace main second block");
                }

                // SetSecondBlock checks the length again before the new bytes replace the record's
                // data.
                baseSave.SetSecondBlock(sec);

                // write the actual data to the main save.
                baseSave.Write();
            }
        }

        private IContainer components;
        private System.Windows.Forms.TreeView treeView1;
        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox1;
        private Modio.Core.Controls.CoreButton coreButton1;
        private Modio.Core.Controls.CoreLabel coreLabel1;
        private Modio.Core.Controls.CoreTextBox txtMoney;

        public AssassinsCreedBrotherhood()
            : base("5553085D", "AC: Brotherhood", false)
        {
            InitializeComponent();

            EndianStyle = EndianStyle.LittleEndian;
        }

        /// <summary>
        /// Parsing must finish before the tree and the text box can be filled. A missing level
        /// throws here.
        /// </summary>
        public override void AfterOpen()
        {
            save = new AssassinsCreedBrotherhoodSave(FileIo);

            save.baseSave.AttachTreeView(treeView1);

            txtMoney.Text = save.CharacterSettings.value.ToString();
        }

        public override void BeforeSave()
        {
            // int.Parse throws on empty, non-numeric or out-of-range text, and then no write
            // happens.
            save.CharacterSettings.value = int.Parse(txtMoney.Text);

            save.Write();
        }

        private void coreButton1_Click(object sender, EventArgs e)
        {
            // 999999999 fits within Int32, so the later int.Parse accepts it.
            txtMoney.Text = 999999999.ToString();
        }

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
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.coreIndentedBox1 = new Modio.Core.Controls.CoreIndentedBox();
            this.coreButton1 = new Modio.Core.Controls.CoreButton();
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.txtMoney = new Modio.Core.Controls.CoreTextBox();
            this.coreIndentedBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Location = new System.Drawing.Point(309, 31);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(36, 28);
            this.treeView1.TabIndex = 3;
            this.treeView1.Visible = false;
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
            this.coreIndentedBox1.TabIndex = 4;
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
            this.txtMoney.CustomMax = ((long)(9223372036854775807));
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
            // AssassinsCreedBrotherhood
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreIndentedBox1);
            this.Controls.Add(this.treeView1);
            this.Name = "AssassinsCreedBrotherhood";
            this.Size = new System.Drawing.Size(321, 82);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
