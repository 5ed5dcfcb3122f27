/*
 * Builds an editor panel for one game's save: opening the file parses a chain of nested blocks
 * down to six inventory counters, and the text boxes show and edit them. AfterOpen creates the
 * save helper and fills the boxes, and BeforeSave parses the boxes back into the helper and has it
 * rebuild every enclosing block from the inside out. The helper keeps each block level as a byte
 * array so that Write can splice the changed children back into their parents in reverse order. An
 * Advanced tab shows the raw block tree, and its context menu can dump any node's bytes to a file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Modio.Core.Controls;
using Modio.Core.IO;


namespace Modio.Tools.Gamesave
{
	//
	// Assassin's Creed Black Flag save file class.
	//
	public class AssassinsCreed4 : Tool
	{
		//
		// Constructor function.
		//
		public AssassinsCreed4()
			: base("555308C2", "Assassins Creed IV", writeProfileId: false)
		{
			//
			// Initializes UI
			//
			this.InitializeComponent();
			// This runs after InitializeComponent, because before it the panels that AddTab needs
			// are still null.
			this.EndianStyle = EndianStyle.LittleEndian;
			this.corePageView1.AddTab(this.pnlBasic, "Basic");
			this.corePageView1.AddTab(this.pnlAdvanced, "Advanced");
		}

		//
		// When the save is loaded
		//
		public override void AfterOpen()
		{
			// Constructing the helper parses the whole block chain at once; if a block is missing,
			// its exception escapes here before any text box is filled.
			this.save = new AssassinsCreed4.AssassinsCreed4Save(this.FileIo);
			this.save.baseSave.AttachTreeView(this.treeView1);
			this.txtReels.Text = this.save.reels.value.ToString();
			this.txtSugar.Text = this.save.sugar.value.ToString();
			this.txtRum.Text = this.save.rum.value.ToString();
			this.txtCloth.Text = this.save.cloth.value.ToString();
			this.txtWood.Text = this.save.wood.value.ToString();
			this.txtMetal.Text = this.save.metal.value.ToString();
		}

		//
		// When saving
		//
		public override void BeforeSave()
		{
			// int.Parse throws on empty or non-numeric text, and then Write is never reached; the
			// most the boxes allow is 999999999, which fits in an int.
			this.save.reels.value = int.Parse(this.txtReels.Text);
			this.save.sugar.value = int.Parse(this.txtSugar.Text);
			this.save.rum.value = int.Parse(this.txtRum.Text);
			this.save.cloth.value = int.Parse(this.txtCloth.Text);
			this.save.wood.value = int.Parse(this.txtWood.Text);
			this.save.metal.value = int.Parse(this.txtMetal.Text);
			// Write must come last, because it serializes whatever values the six settings blocks
			// hold at that moment.
			this.save.Write();
		}

		//
		// Dumps the currently selected tree view block to a file.
		//
		private void dumpBlockToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// With no node selected there is nothing to dump, so the handler does nothing.
			if (this.treeView1.SelectedNode == null)
			{
				return;
			}
			using (SaveFileDialog saveFileDialog = new SaveFileDialog())
			{
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					// The cast expects the selected node's Tag to hold a byte array.
					System.IO.File.WriteAllBytes(saveFileDialog.FileName, (byte[])this.treeView1.SelectedNode.Tag);
					MessageBox.Show("Block has been dumped to " + saveFileDialog.FileName);
				}
			}
		}

		/// <summary>
		/// Each Max button sets the same 2000 that its text box uses as CustomMax.
		/// </summary>
		private void coreButton2_Click(object sender, EventArgs e)
		{
			this.txtSugar.Text = "2000";
		}

		private void coreButton3_Click(object sender, EventArgs e)
		{
			this.txtRum.Text = "2000";
		}

		private void coreButton4_Click(object sender, EventArgs e)
		{
			this.txtCloth.Text = "2000";
		}

		private void coreButton5_Click(object sender, EventArgs e)
		{
			this.txtWood.Text = "2000";
		}

		private void coreButton6_Click(object sender, EventArgs e)
		{
			this.txtMetal.Text = "2000";
		}

		private void coreButton1_Click(object sender, EventArgs e)
		{
			// The reels limit is 999999999, matching txtReels.CustomMax rather than the 2000 of
			// the other fields.
			this.txtReels.Text = "999999999";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.treeView1 = new TreeView();
			this.contextMenuStrip1 = new ContextMenuStrip(this.components);
			this.dumpBlockToolStripMenuItem = new ToolStripMenuItem();
			this.corePageView1 = new CorePageView();
			this.pnlAdvanced = new Panel();
			this.pnlBasic = new Panel();
			this.coreIndentedBox1 = new CoreIndentedBox();
			this.coreButton6 = new CoreButton();
			this.coreLabel6 = new CoreLabel();
			this.txtMetal = new CoreTextBox();
			this.coreButton5 = new CoreButton();
			this.coreLabel5 = new CoreLabel();
			this.txtWood = new CoreTextBox();
			this.coreButton4 = new CoreButton();
			this.coreLabel4 = new CoreLabel();
			this.txtCloth = new CoreTextBox();
			this.coreButton3 = new CoreButton();
			this.coreLabel3 = new CoreLabel();
			this.txtRum = new CoreTextBox();
			this.coreButton2 = new CoreButton();
			this.coreLabel2 = new CoreLabel();
			this.txtSugar = new CoreTextBox();
			this.coreButton1 = new CoreButton();
			this.coreLabel1 = new CoreLabel();
			this.txtReels = new CoreTextBox();
			this.contextMenuStrip1.SuspendLayout();
			this.pnlAdvanced.SuspendLayout();
			this.pnlBasic.SuspendLayout();
			this.coreIndentedBox1.SuspendLayout();
			this.SuspendLayout();
			//
			// treeView1
			//
			this.treeView1.ContextMenuStrip = this.contextMenuStrip1;
			this.treeView1.Dock = DockStyle.Fill;
			this.treeView1.Location = new Point(0, 0);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new Size(119, 75);
			this.treeView1.TabIndex = 1;
			//
			// contextMenuStrip1
			//
			this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.dumpBlockToolStripMenuItem });
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new Size(140, 26);
			//
			// dumpBlockToolStripMenuItem
			//
			this.dumpBlockToolStripMenuItem.Name = "dumpBlockToolStripMenuItem";
			this.dumpBlockToolStripMenuItem.Size = new Size(139, 22);
			this.dumpBlockToolStripMenuItem.Text = "Dump Block";
			this.dumpBlockToolStripMenuItem.Click += new EventHandler(this.dumpBlockToolStripMenuItem_Click);
			//
			// corePageView1
			//
			this.corePageView1.DisplayMode = CorePageView.DisplayModes.Top;
			this.corePageView1.Dock = DockStyle.Fill;
			this.corePageView1.Location = new Point(0, 0);
			this.corePageView1.Name = "corePageView1";
			this.corePageView1.SelectedIndex = -1;
			this.corePageView1.Size = new Size(409, 264);
			this.corePageView1.TabIndex = 2;
			this.corePageView1.Text = "corePageView1";
			//
			// pnlAdvanced
			//
			this.pnlAdvanced.Controls.Add(this.treeView1);
			this.pnlAdvanced.Location = new Point(287, 174);
			this.pnlAdvanced.Name = "pnlAdvanced";
			this.pnlAdvanced.Size = new Size(119, 75);
			this.pnlAdvanced.TabIndex = 3;
			//
			// pnlBasic
			//
			this.pnlBasic.Controls.Add(this.coreIndentedBox1);
			this.pnlBasic.Location = new Point(3, 3);
			this.pnlBasic.Name = "pnlBasic";
			this.pnlBasic.Size = new Size(308, 246);
			this.pnlBasic.TabIndex = 4;
			//
			// coreIndentedBox1
			//
			this.coreIndentedBox1.AutoScroll = true;
			this.coreIndentedBox1.Controls.Add(this.coreButton6);
			this.coreIndentedBox1.Controls.Add(this.coreLabel6);
			this.coreIndentedBox1.Controls.Add(this.txtMetal);
			this.coreIndentedBox1.Controls.Add(this.coreButton5);
			this.coreIndentedBox1.Controls.Add(this.coreLabel5);
			this.coreIndentedBox1.Controls.Add(this.txtWood);
			this.coreIndentedBox1.Controls.Add(this.coreButton4);
			this.coreIndentedBox1.Controls.Add(this.coreLabel4);
			this.coreIndentedBox1.Controls.Add(this.txtCloth);
			this.coreIndentedBox1.Controls.Add(this.coreButton3);
			this.coreIndentedBox1.Controls.Add(this.coreLabel3);
			this.coreIndentedBox1.Controls.Add(this.txtRum);
			this.coreIndentedBox1.Controls.Add(this.coreButton2);
			this.coreIndentedBox1.Controls.Add(this.coreLabel2);
			this.coreIndentedBox1.Controls.Add(this.txtSugar);
			this.coreIndentedBox1.Controls.Add(this.coreButton1);
			this.coreIndentedBox1.Controls.Add(this.coreLabel1);
			this.coreIndentedBox1.Controls.Add(this.txtReels);
			this.coreIndentedBox1.Location = new Point(3, 3);
			this.coreIndentedBox1.Name = "coreIndentedBox1";
			this.coreIndentedBox1.Padding = new Padding(23, 30, 3, 3);
			this.coreIndentedBox1.ShowText = true;
			this.coreIndentedBox1.Size = new Size(300, 210);
			this.coreIndentedBox1.TabIndex = 3;
			this.coreIndentedBox1.Title = "General";
			//
			// coreButton6
			//
			this.coreButton6.BackColor = Color.Transparent;
			this.coreButton6.Icon = null;
			this.coreButton6.Location = new Point(250, 177);
			this.coreButton6.Name = "coreButton6";
			this.coreButton6.Size = new Size(38, 26);
			this.coreButton6.TabIndex = 19;
			this.coreButton6.Text = "Max";
			this.coreButton6.Click += new EventHandler(this.coreButton6_Click);
			//
			// coreLabel6
			//
			this.coreLabel6.BackColor = Color.Transparent;
			this.coreLabel6.DisplayType = CoreLabel.DisplayTypes.Normal;
			this.coreLabel6.GrayMode = false;
			this.coreLabel6.Location = new Point(26, 178);
			this.coreLabel6.Name = "coreLabel6";
			this.coreLabel6.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			this.coreLabel6.OverrideGlobalFontColor = false;
			this.coreLabel6.Size = new Size(60, 23);
			this.coreLabel6.TabIndex = 18;
			this.coreLabel6.Text = "Metal :";
			this.coreLabel6.TextAlign = ContentAlignment.MiddleLeft;
			//
			// txtMetal
			//
			this.txtMetal.BackColor = Color.White;
			this.txtMetal.CustomMax = 2000L;
			this.txtMetal.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.txtMetal.ForeColor = Color.Gray;
			this.txtMetal.Location = new Point(92, 178);
			this.txtMetal.MinNumber = 0;
			this.txtMetal.Name = "txtMetal";
			this.txtMetal.Placeholder = "";
			this.txtMetal.Size = new Size(152, 23);
			this.txtMetal.TabIndex = 17;
			this.txtMetal.TextInput = CoreTextBox.TextInputStyle.NumberCustomMax;
			//
			// coreButton5
			//
			this.coreButton5.BackColor = Color.Transparent;
			this.coreButton5.Icon = null;
			this.coreButton5.Location = new Point(250, 148);
			this.coreButton5.Name = "coreButton5";
			this.coreButton5.Size = new Size(38, 26);
			this.coreButton5.TabIndex = 16;
			this.coreButton5.Text = "Max";
			this.coreButton5.Click += new EventHandler(this.coreButton5_Click);
			//
			// coreLabel5
			//
			this.coreLabel5.BackColor = Color.Transparent;
			this.coreLabel5.DisplayType = CoreLabel.DisplayTypes.Normal;
			this.coreLabel5.GrayMode = false;
			this.coreLabel5.Location = new Point(26, 149);
			this.coreLabel5.Name = "coreLabel5";
			this.coreLabel5.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			this.coreLabel5.OverrideGlobalFontColor = false;
			this.coreLabel5.Size = new Size(60, 23);
			this.coreLabel5.TabIndex = 15;
			this.coreLabel5.Text = "Wood :";
			this.coreLabel5.TextAlign = ContentAlignment.MiddleLeft;
			//
			// txtWood
			//
			this.txtWood.BackColor = Color.White;
			this.txtWood.CustomMax = 2000L;
			this.txtWood.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.txtWood.ForeColor = Color.Gray;
			this.txtWood.Location = new Point(92, 149);
			this.txtWood.MinNumber = 0;
			this.txtWood.Name = "txtWood";
			this.txtWood.Placeholder = "";
			this.txtWood.Size = new Size(152, 23);
			this.txtWood.TabIndex = 14;
			this.txtWood.TextInput = CoreTextBox.TextInputStyle.NumberCustomMax;
			//
			// coreButton4
			//
			this.coreButton4.BackColor = Color.Transparent;
			this.coreButton4.Icon = null;
			this.coreButton4.Location = new Point(250, 119);
			this.coreButton4.Name = "coreButton4";
			this.coreButton4.Size = new Size(38, 26);
			this.coreButton4.TabIndex = 13;
			this.coreButton4.Text = "Max";
			this.coreButton4.Click += new EventHandler(this.coreButton4_Click);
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
			this.coreLabel4.Size = new Size(60, 23);
			this.coreLabel4.TabIndex = 12;
			this.coreLabel4.Text = "Cloth :";
			this.coreLabel4.TextAlign = ContentAlignment.MiddleLeft;
			//
			// txtCloth
			//
			this.txtCloth.BackColor = Color.White;
			this.txtCloth.CustomMax = 2000L;
			this.txtCloth.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.txtCloth.ForeColor = Color.Gray;
			this.txtCloth.Location = new Point(92, 120);
			this.txtCloth.MinNumber = 0;
			this.txtCloth.Name = "txtCloth";
			this.txtCloth.Placeholder = "";
			this.txtCloth.Size = new Size(152, 23);
			this.txtCloth.TabIndex = 11;
			this.txtCloth.TextInput = CoreTextBox.TextInputStyle.NumberCustomMax;
			//
			// coreButton3
			//
			this.coreButton3.BackColor = Color.Transparent;
			this.coreButton3.Icon = null;
			this.coreButton3.Location = new Point(250, 90);
			this.coreButton3.Name = "coreButton3";
			this.coreButton3.Size = new Size(38, 26);
			this.coreButton3.TabIndex = 10;
			this.coreButton3.Text = "Max";
			this.coreButton3.Click += new EventHandler(this.coreButton3_Click);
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
			this.coreLabel3.Size = new Size(60, 23);
			this.coreLabel3.TabIndex = 9;
			this.coreLabel3.Text = "Rum : ";
			this.coreLabel3.TextAlign = ContentAlignment.MiddleLeft;
			//
			// txtRum
			//
			this.txtRum.BackColor = Color.White;
			this.txtRum.CustomMax = 2000L;
			this.txtRum.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.txtRum.ForeColor = Color.Gray;
			this.txtRum.Location = new Point(92, 91);
			this.txtRum.MinNumber = 0;
			this.txtRum.Name = "txtRum";
			this.txtRum.Placeholder = "";
			this.txtRum.Size = new Size(152, 23);
			this.txtRum.TabIndex = 8;
			this.txtRum.TextInput = CoreTextBox.TextInputStyle.NumberCustomMax;
			//
			// coreButton2
			//
			this.coreButton2.BackColor = Color.Transparent;
			this.coreButton2.Icon = null;
			this.coreButton2.Location = new Point(250, 61);
			this.coreButton2.Name = "coreButton2";
			this.coreButton2.Size = new Size(38, 26);
			this.coreButton2.TabIndex = 7;
			this.coreButton2.Text = "Max";
			this.coreButton2.Click += new EventHandler(this.coreButton2_Click);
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
			this.coreLabel2.Size = new Size(60, 23);
			this.coreLabel2.TabIndex = 6;
			this.coreLabel2.Text = "Sugar :";
			this.coreLabel2.TextAlign = ContentAlignment.MiddleLeft;
			//
			// txtSugar
			//
			this.txtSugar.BackColor = Color.White;
			this.txtSugar.CustomMax = 2000L;
			this.txtSugar.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.txtSugar.ForeColor = Color.Gray;
			this.txtSugar.Location = new Point(92, 62);
			this.txtSugar.MinNumber = 0;
			this.txtSugar.Name = "txtSugar";
			this.txtSugar.Placeholder = "";
			this.txtSugar.Size = new Size(152, 23);
			this.txtSugar.TabIndex = 5;
			this.txtSugar.TextInput = CoreTextBox.TextInputStyle.NumberCustomMax;
			//
			// coreButton1
			//
			this.coreButton1.BackColor = Color.Transparent;
			this.coreButton1.Icon = null;
			this.coreButton1.Location = new Point(250, 32);
			this.coreButton1.Name = "coreButton1";
			this.coreButton1.Size = new Size(38, 26);
			this.coreButton1.TabIndex = 4;
			this.coreButton1.Text = "Max";
			this.coreButton1.Click += new EventHandler(this.coreButton1_Click);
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
			this.coreLabel1.Size = new Size(60, 23);
			this.coreLabel1.TabIndex = 1;
			this.coreLabel1.Text = "Reels  : ";
			this.coreLabel1.TextAlign = ContentAlignment.MiddleLeft;
			//
			// txtReels
			//
			this.txtReels.BackColor = Color.White;
			this.txtReels.CustomMax = 999999999L;
			this.txtReels.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.txtReels.ForeColor = Color.Gray;
			this.txtReels.Location = new Point(92, 33);
			this.txtReels.MinNumber = 0;
			this.txtReels.Name = "txtReels";
			this.txtReels.Placeholder = "";
			this.txtReels.Size = new Size(152, 23);
			this.txtReels.TabIndex = 0;
			this.txtReels.TextInput = CoreTextBox.TextInputStyle.NumberCustomMax;
			//
			// AssassinsCreed4
			//
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.pnlBasic);
			this.Controls.Add(this.pnlAdvanced);
			this.Controls.Add(this.corePageView1);
			this.Name = "AssassinsCreed4";
			this.Size = new Size(409, 264);
			this.contextMenuStrip1.ResumeLayout(false);
			this.pnlAdvanced.ResumeLayout(false);
			this.pnlBasic.ResumeLayout(false);
			this.coreIndentedBox1.ResumeLayout(false);
			this.coreIndentedBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		//
		// Holds the loaded save.
		//
		private AssassinsCreed4.AssassinsCreed4Save save;

		private IContainer components;
		private TreeView treeView1;
		private CorePageView corePageView1;
		private Panel pnlAdvanced;
		private Panel pnlBasic;
		private CoreIndentedBox coreIndentedBox1;
		private CoreButton coreButton1;
		private CoreLabel coreLabel1;
		private CoreTextBox txtReels;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem dumpBlockToolStripMenuItem;
		private CoreButton coreButton6;
		private CoreLabel coreLabel6;
		private CoreTextBox txtMetal;
		private CoreButton coreButton5;
		private CoreLabel coreLabel5;
		private CoreTextBox txtWood;
		private CoreButton coreButton4;
		private CoreLabel coreLabel4;
		private CoreTextBox txtCloth;
		private CoreButton coreButton3;
		private CoreLabel coreLabel3;
		private CoreTextBox txtRum;
		private CoreButton coreButton2;
		private CoreLabel coreLabel2;
		private CoreTextBox txtSugar;

		//
		// Assassin's Creed Black Flag save file helper class.
		//
		public class AssassinsCreed4Save
		{
			//
			// A basic constructor function.
			//
			public AssassinsCreed4Save(CoreIO io)
			{
				// The stream is stored before load runs because load reads the file through it.
				this.io = io;
				this.load();
			}

			//
			// Load save details into variables
			//
			private void load()
			{
				this.baseSave = new AssassinsCreedSave(this.io, AssassinsCreedSave.AssassinsCreedMagic.AC4);

				//
				// Get the first inner block.
				//
				byte[][] array = this.baseSave.FindSettingsBlock(this.baseSave.GetSecondBlockInnerBlocks(), 4102422862u, 1);
				// The file is read from the outermost block inward, and each step throws if its
				// key yields nothing, because every later lookup needs the block found here.
				if (array.Length == 0)
				{
					throw new Exception("Block not found.");
				}
				this.block1 = array[0];
				//
				// Found the blocks we want, lets get the second inner block and its child blocks.
				//
				array = this.baseSave.FindSettingsBlock(this.baseSave.ReadBlocks(this.block1), 3274891967u, 1);
				if (array.Length == 0)
				{
					throw new Exception("Block not found.");
				}
				this.block2 = array[0];

				// The character block is the tenth match, so the count of 10 is passed and at
				// least ten results are required before array[9] is read.
				array = this.baseSave.FindSettingsBlock(this.baseSave.ReadBlocks(this.block2), 1680509976u, 10);
				if (array.Length < 10)
				{
					throw new System.Exception("Characeter out of range.");
				}
				this.characterBlock = array[9];
				array = this.baseSave.FindSettingsBlock(this.baseSave.ReadBlocks(this.characterBlock), 809415046u, 1);
				if (array.Length == 0)
				{
					throw new Exception("Block not found.");
				}
				this.inventoryBlock = array[0];
				// The same six slots (0 and 36 to 40) are read here and written back by Write, so
				// the two lists must stay in step.
				array = this.baseSave.FindSettingsBlock(this.baseSave.ReadBlocks(this.inventoryBlock), 4152072466u, 42);
				if (array.Length < 41)
				{
					throw new Exception("Blocks not found.");
				}

				this.reelsBlock = array[0];
				//
				// Create the settings blocks.
				//
				this.reels = new AssassinsCreedSave.AssassinsCreedSettingsBlock(new CoreIO(this.reelsBlock, EndianStyle.LittleEndian));
				this.sugarBlock = array[39];
				this.sugar = new AssassinsCreedSave.AssassinsCreedSettingsBlock(new CoreIO(this.sugarBlock, EndianStyle.LittleEndian));
				this.rumBlock = array[38];
				this.rum = new AssassinsCreedSave.AssassinsCreedSettingsBlock(new CoreIO(this.rumBlock, EndianStyle.LittleEndian));
				this.clothBlock = array[36];
				this.cloth = new AssassinsCreedSave.AssassinsCreedSettingsBlock(new CoreIO(this.clothBlock, EndianStyle.LittleEndian));
				this.woodBlock = array[40];
				this.wood = new AssassinsCreedSave.AssassinsCreedSettingsBlock(new CoreIO(this.woodBlock, EndianStyle.LittleEndian));
				this.metalBlock = array[37];
				this.metal = new AssassinsCreedSave.AssassinsCreedSettingsBlock(new CoreIO(this.metalBlock, EndianStyle.LittleEndian));
			}

			//
			// Write save details to blocks and save file.
			//
			public void Write()
			{
				//
				// Write setting value to settings block.
				//
				this.reelsBlock = this.reels.Write();
				// Each settings Write returns the rebuilt bytes, and these replace the stored
				// child arrays before they are spliced into inventoryBlock.
				this.sugarBlock = this.sugar.Write();
				this.rumBlock = this.rum.Write();
				this.clothBlock = this.cloth.Write();
				this.woodBlock = this.wood.Write();
				this.metalBlock = this.metal.Write();

				//
				// Write setting block to main save blocks
				//
				if (!this.baseSave.SetBlocks(ref this.inventoryBlock, this.reelsBlock, 0, false))
				{
					throw new Exception("Couldn't replace characters reels block data");
				}
				// SetBlocks receives the parent by ref, so each call updates inventoryBlock in
				// place and the next call builds on that result.
				if (!this.baseSave.SetBlocks(ref this.inventoryBlock, this.sugarBlock, 39, false))
				{
					throw new Exception("Couldn't replace characters sugar block data");
				}
				if (!this.baseSave.SetBlocks(ref this.inventoryBlock, this.rumBlock, 38, false))
				{
					throw new Exception("Couldn't replace characters rum block data");
				}
				if (!this.baseSave.SetBlocks(ref this.inventoryBlock, this.clothBlock, 36, false))
				{
					throw new Exception("Couldn't replace characters cloth block data");
				}
				if (!this.baseSave.SetBlocks(ref this.inventoryBlock, this.woodBlock, 40, false))
				{
					throw new Exception("Couldn't replace characters wood block data");
				}
				if (!this.baseSave.SetBlocks(ref this.inventoryBlock, this.metalBlock, 37, false))
				{
					throw new Exception("Couldn't replace characters metal block data");
				}

				//
				// Wraps all the blocks up nicely and finishes the save.
				//
				if (!this.baseSave.SetBlocks(ref this.characterBlock, this.inventoryBlock, 0, false))
				{
					// Parents are rebuilt only after their children are complete; with the steps
					// reversed, an outer block would take in stale inner bytes.
					throw new Exception("Couldn't replace characters block data");
				}
				// Slot 9 is the same one the character block was read from in load.
				if (!this.baseSave.SetBlocks(ref this.block2, this.characterBlock, 9, false))
				{
					throw new Exception("Couldn't replace character block with block 2");
				}
				if (!this.baseSave.SetBlocks(ref this.block1, this.block2, 0, false))
				{
					throw new Exception("Couldn't replace main block");
				}
				// The outermost level is fetched fresh, spliced with the last argument set to
				// true, and handed back through SetSecondBlock before the file is written.
				byte[] secondBlock = this.baseSave.GetSecondBlock();
				if (!this.baseSave.SetBlocks(ref secondBlock, this.block1, 0, true))
				{
					throw new Exception("Couldn't replace main second block");
				}
				this.baseSave.SetSecondBlock(secondBlock);
				// Only this call writes to the file, so any exception before it leaves the file on
				// disk as it was.
				this.baseSave.Write();
			}

			//
			// Saves the base game save details.
			//
			public AssassinsCreedSave baseSave;

			//
			// Saves the reels details.
			//
			public AssassinsCreedSave.AssassinsCreedSettingsBlock reels;

			//
			// Saves the sugar details.
			//
			public AssassinsCreedSave.AssassinsCreedSettingsBlock sugar;

			//
			// Saves the rum details.
			//
			public AssassinsCreedSave.AssassinsCreedSettingsBlock rum;

			//
			// Saves the cloth details.
			//
			public AssassinsCreedSave.AssassinsCreedSettingsBlock cloth;

			//
			// Saves the wood details.
			//
			public AssassinsCreedSave.AssassinsCreedSettingsBlock wood;

			//
			// Saves the metal details.
			//
			public AssassinsCreedSave.AssassinsCreedSettingsBlock metal;

			//
			// Holds the CoreIO object for this save file.
			//
			private CoreIO io;

			//
			// Saves blocks.
			//
			private byte[] block1;
			/// <summary>
			/// Each array holds one level of the chain as it was read, and Write overwrites it with
			/// that level's rebuilt bytes.
			/// </summary>
			private byte[] block2;
			private byte[] characterBlock;
			private byte[] inventoryBlock;
			private byte[] reelsBlock;
			private byte[] sugarBlock;
			private byte[] rumBlock;
			private byte[] clothBlock;
			private byte[] woodBlock;
			private byte[] metalBlock;
		}
	}
}
