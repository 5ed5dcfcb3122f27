using Modio;
using Modio.FileSystem;
using Modio.UI;

namespace Modio.Tools.Gamesave
{
    partial class ChildofLight
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Used for when this tool is disposed
        /// </summary>
        /// <param name="disposing"></param>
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
            this.level = new Modio.Core.Controls.CoreTextBox();
            this.levelLbl = new Modio.Core.Controls.CoreLabel();
            this.xpLbl = new Modio.Core.Controls.CoreLabel();
            this.xp = new Modio.Core.Controls.CoreTextBox();
            this.hpLbl = new Modio.Core.Controls.CoreLabel();
            this.hp = new Modio.Core.Controls.CoreTextBox();
            this.magicLbl = new Modio.Core.Controls.CoreLabel();
            this.magic = new Modio.Core.Controls.CoreTextBox();
            this.stat1Lbl = new Modio.Core.Controls.CoreLabel();
            this.stat1 = new Modio.Core.Controls.CoreTextBox();
            this.stat2Lbl = new Modio.Core.Controls.CoreLabel();
            this.stat2 = new Modio.Core.Controls.CoreTextBox();
            this.stat3Lbl = new Modio.Core.Controls.CoreLabel();
            this.stat3 = new Modio.Core.Controls.CoreTextBox();
            this.stat4Lbl = new Modio.Core.Controls.CoreLabel();
            this.stat4 = new Modio.Core.Controls.CoreTextBox();
            this.stat5Lbl = new Modio.Core.Controls.CoreLabel();
            this.stat5 = new Modio.Core.Controls.CoreTextBox();
            this.stat6Lbl = new Modio.Core.Controls.CoreLabel();
            this.stat6 = new Modio.Core.Controls.CoreTextBox();
            this.stat7Lbl = new Modio.Core.Controls.CoreLabel();
            this.stat7 = new Modio.Core.Controls.CoreTextBox();
            this.stat8Lbl = new Modio.Core.Controls.CoreLabel();
            this.stat8 = new Modio.Core.Controls.CoreTextBox();
            this.stat9Lbl = new Modio.Core.Controls.CoreLabel();
            this.stat9 = new Modio.Core.Controls.CoreTextBox();
            this.coreComboBox1 = new Modio.Core.Controls.CoreComboBox();
            this.coreButton1 = new Modio.Core.Controls.CoreButton();
            this.coreButton2 = new Modio.Core.Controls.CoreButton();
            this.coreButton3 = new Modio.Core.Controls.CoreButton();
            this.coreButton4 = new Modio.Core.Controls.CoreButton();
            this.coreButton5 = new Modio.Core.Controls.CoreButton();
            this.coreButton6 = new Modio.Core.Controls.CoreButton();
            this.coreButton7 = new Modio.Core.Controls.CoreButton();
            this.coreButton8 = new Modio.Core.Controls.CoreButton();
            this.coreButton9 = new Modio.Core.Controls.CoreButton();
            this.coreButton10 = new Modio.Core.Controls.CoreButton();
            this.coreButton11 = new Modio.Core.Controls.CoreButton();
            this.coreButton12 = new Modio.Core.Controls.CoreButton();
            this.coreButton13 = new Modio.Core.Controls.CoreButton();
            this.SuspendLayout();
            // 
            // level
            // 
            this.level.BackColor = System.Drawing.Color.White;
            this.level.CustomMax = 2147483647L;
            this.level.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.level.ForeColor = System.Drawing.Color.Gray;
            this.level.Location = new System.Drawing.Point(111, 39);
            this.level.MinNumber = 0;
            this.level.Name = "level";
            this.level.Placeholder = "";
            this.level.Size = new System.Drawing.Size(100, 23);
            this.level.TabIndex = 0;
            this.level.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            this.level.TextChanged += new System.EventHandler(this.level_TextChanged);
            // 
            // levelLbl
            // 
            this.levelLbl.BackColor = System.Drawing.Color.Transparent;
            this.levelLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.levelLbl.GrayMode = false;
            this.levelLbl.Location = new System.Drawing.Point(12, 39);
            this.levelLbl.Name = "levelLbl";
            this.levelLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.levelLbl.OverrideGlobalFontColor = false;
            this.levelLbl.Size = new System.Drawing.Size(75, 23);
            this.levelLbl.TabIndex = 1;
            this.levelLbl.Text = "Level:";
            this.levelLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // xpLbl
            // 
            this.xpLbl.BackColor = System.Drawing.Color.Transparent;
            this.xpLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.xpLbl.GrayMode = false;
            this.xpLbl.Location = new System.Drawing.Point(12, 68);
            this.xpLbl.Name = "xpLbl";
            this.xpLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.xpLbl.OverrideGlobalFontColor = false;
            this.xpLbl.Size = new System.Drawing.Size(75, 23);
            this.xpLbl.TabIndex = 3;
            this.xpLbl.Text = "XP:";
            this.xpLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // xp
            // 
            this.xp.BackColor = System.Drawing.Color.White;
            this.xp.CustomMax = 2147483647L;
            this.xp.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.xp.ForeColor = System.Drawing.Color.Gray;
            this.xp.Location = new System.Drawing.Point(111, 68);
            this.xp.MinNumber = 0;
            this.xp.Name = "xp";
            this.xp.Placeholder = "";
            this.xp.Size = new System.Drawing.Size(100, 23);
            this.xp.TabIndex = 2;
            this.xp.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            this.xp.TextChanged += new System.EventHandler(this.xp_TextChanged);
            // 
            // hpLbl
            // 
            this.hpLbl.BackColor = System.Drawing.Color.Transparent;
            this.hpLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.hpLbl.GrayMode = false;
            this.hpLbl.Location = new System.Drawing.Point(12, 97);
            this.hpLbl.Name = "hpLbl";
            this.hpLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.hpLbl.OverrideGlobalFontColor = false;
            this.hpLbl.Size = new System.Drawing.Size(75, 23);
            this.hpLbl.TabIndex = 5;
            this.hpLbl.Text = "HP:";
            this.hpLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // hp
            // 
            this.hp.BackColor = System.Drawing.Color.White;
            this.hp.CustomMax = 2147483647L;
            this.hp.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.hp.ForeColor = System.Drawing.Color.Gray;
            this.hp.Location = new System.Drawing.Point(111, 97);
            this.hp.MinNumber = 0;
            this.hp.Name = "hp";
            this.hp.Placeholder = "";
            this.hp.Size = new System.Drawing.Size(100, 23);
            this.hp.TabIndex = 4;
            this.hp.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            this.hp.TextChanged += new System.EventHandler(this.hp_TextChanged);
            // 
            // magicLbl
            // 
            this.magicLbl.BackColor = System.Drawing.Color.Transparent;
            this.magicLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.magicLbl.GrayMode = false;
            this.magicLbl.Location = new System.Drawing.Point(12, 126);
            this.magicLbl.Name = "magicLbl";
            this.magicLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.magicLbl.OverrideGlobalFontColor = false;
            this.magicLbl.Size = new System.Drawing.Size(75, 23);
            this.magicLbl.TabIndex = 7;
            this.magicLbl.Text = "MP:";
            this.magicLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // magic
            // 
            this.magic.BackColor = System.Drawing.Color.White;
            this.magic.CustomMax = 2147483647L;
            this.magic.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.magic.ForeColor = System.Drawing.Color.Gray;
            this.magic.Location = new System.Drawing.Point(111, 126);
            this.magic.MinNumber = 0;
            this.magic.Name = "magic";
            this.magic.Placeholder = "";
            this.magic.Size = new System.Drawing.Size(100, 23);
            this.magic.TabIndex = 6;
            this.magic.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            this.magic.TextChanged += new System.EventHandler(this.magic_TextChanged);
            // 
            // stat1Lbl
            // 
            this.stat1Lbl.BackColor = System.Drawing.Color.Transparent;
            this.stat1Lbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.stat1Lbl.GrayMode = false;
            this.stat1Lbl.Location = new System.Drawing.Point(12, 155);
            this.stat1Lbl.Name = "stat1Lbl";
            this.stat1Lbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.stat1Lbl.OverrideGlobalFontColor = false;
            this.stat1Lbl.Size = new System.Drawing.Size(75, 23);
            this.stat1Lbl.TabIndex = 11;
            this.stat1Lbl.Text = "Health Max:";
            this.stat1Lbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // stat1
            // 
            this.stat1.BackColor = System.Drawing.Color.White;
            this.stat1.CustomMax = 9223372036854775807L;
            this.stat1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.stat1.ForeColor = System.Drawing.Color.Gray;
            this.stat1.Location = new System.Drawing.Point(111, 155);
            this.stat1.MinNumber = 0;
            this.stat1.Name = "stat1";
            this.stat1.Placeholder = "";
            this.stat1.Size = new System.Drawing.Size(100, 23);
            this.stat1.TabIndex = 10;
            this.stat1.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            this.stat1.TextChanged += new System.EventHandler(this.stat1_TextChanged);
            // 
            // stat2Lbl
            // 
            this.stat2Lbl.BackColor = System.Drawing.Color.Transparent;
            this.stat2Lbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.stat2Lbl.GrayMode = false;
            this.stat2Lbl.Location = new System.Drawing.Point(12, 184);
            this.stat2Lbl.Name = "stat2Lbl";
            this.stat2Lbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.stat2Lbl.OverrideGlobalFontColor = false;
            this.stat2Lbl.Size = new System.Drawing.Size(75, 23);
            this.stat2Lbl.TabIndex = 13;
            this.stat2Lbl.Text = "Magic Max:";
            this.stat2Lbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // stat2
            // 
            this.stat2.BackColor = System.Drawing.Color.White;
            this.stat2.CustomMax = 9223372036854775807L;
            this.stat2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.stat2.ForeColor = System.Drawing.Color.Gray;
            this.stat2.Location = new System.Drawing.Point(111, 184);
            this.stat2.MinNumber = 0;
            this.stat2.Name = "stat2";
            this.stat2.Placeholder = "";
            this.stat2.Size = new System.Drawing.Size(100, 23);
            this.stat2.TabIndex = 12;
            this.stat2.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            this.stat2.TextChanged += new System.EventHandler(this.stat2_TextChanged);
            // 
            // stat3Lbl
            // 
            this.stat3Lbl.BackColor = System.Drawing.Color.Transparent;
            this.stat3Lbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.stat3Lbl.GrayMode = false;
            this.stat3Lbl.Location = new System.Drawing.Point(12, 213);
            this.stat3Lbl.Name = "stat3Lbl";
            this.stat3Lbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.stat3Lbl.OverrideGlobalFontColor = false;
            this.stat3Lbl.Size = new System.Drawing.Size(75, 23);
            this.stat3Lbl.TabIndex = 15;
            this.stat3Lbl.Text = "Dodge:";
            this.stat3Lbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // stat3
            // 
            this.stat3.BackColor = System.Drawing.Color.White;
            this.stat3.CustomMax = 9223372036854775807L;
            this.stat3.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.stat3.ForeColor = System.Drawing.Color.Gray;
            this.stat3.Location = new System.Drawing.Point(111, 213);
            this.stat3.MinNumber = 0;
            this.stat3.Name = "stat3";
            this.stat3.Placeholder = "";
            this.stat3.Size = new System.Drawing.Size(100, 23);
            this.stat3.TabIndex = 14;
            this.stat3.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            this.stat3.TextChanged += new System.EventHandler(this.stat3_TextChanged);
            // 
            // stat4Lbl
            // 
            this.stat4Lbl.BackColor = System.Drawing.Color.Transparent;
            this.stat4Lbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.stat4Lbl.GrayMode = false;
            this.stat4Lbl.Location = new System.Drawing.Point(12, 242);
            this.stat4Lbl.Name = "stat4Lbl";
            this.stat4Lbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.stat4Lbl.OverrideGlobalFontColor = false;
            this.stat4Lbl.Size = new System.Drawing.Size(75, 23);
            this.stat4Lbl.TabIndex = 17;
            this.stat4Lbl.Text = "Critical Hit:";
            this.stat4Lbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // stat4
            // 
            this.stat4.BackColor = System.Drawing.Color.White;
            this.stat4.CustomMax = 9223372036854775807L;
            this.stat4.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.stat4.ForeColor = System.Drawing.Color.Gray;
            this.stat4.Location = new System.Drawing.Point(111, 242);
            this.stat4.MinNumber = 0;
            this.stat4.Name = "stat4";
            this.stat4.Placeholder = "";
            this.stat4.Size = new System.Drawing.Size(100, 23);
            this.stat4.TabIndex = 16;
            this.stat4.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            this.stat4.TextChanged += new System.EventHandler(this.stat4_TextChanged);
            // 
            // stat5Lbl
            // 
            this.stat5Lbl.BackColor = System.Drawing.Color.Transparent;
            this.stat5Lbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.stat5Lbl.GrayMode = false;
            this.stat5Lbl.Location = new System.Drawing.Point(12, 271);
            this.stat5Lbl.Name = "stat5Lbl";
            this.stat5Lbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.stat5Lbl.OverrideGlobalFontColor = false;
            this.stat5Lbl.Size = new System.Drawing.Size(75, 23);
            this.stat5Lbl.TabIndex = 19;
            this.stat5Lbl.Text = "Speed:";
            this.stat5Lbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // stat5
            // 
            this.stat5.BackColor = System.Drawing.Color.White;
            this.stat5.CustomMax = 9223372036854775807L;
            this.stat5.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.stat5.ForeColor = System.Drawing.Color.Gray;
            this.stat5.Location = new System.Drawing.Point(111, 271);
            this.stat5.MinNumber = 0;
            this.stat5.Name = "stat5";
            this.stat5.Placeholder = "";
            this.stat5.Size = new System.Drawing.Size(100, 23);
            this.stat5.TabIndex = 18;
            this.stat5.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            this.stat5.TextChanged += new System.EventHandler(this.stat5_TextChanged);
            // 
            // stat6Lbl
            // 
            this.stat6Lbl.BackColor = System.Drawing.Color.Transparent;
            this.stat6Lbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.stat6Lbl.GrayMode = false;
            this.stat6Lbl.Location = new System.Drawing.Point(12, 300);
            this.stat6Lbl.Name = "stat6Lbl";
            this.stat6Lbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.stat6Lbl.OverrideGlobalFontColor = false;
            this.stat6Lbl.Size = new System.Drawing.Size(75, 23);
            this.stat6Lbl.TabIndex = 21;
            this.stat6Lbl.Text = "Strength:";
            this.stat6Lbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // stat6
            // 
            this.stat6.BackColor = System.Drawing.Color.White;
            this.stat6.CustomMax = 9223372036854775807L;
            this.stat6.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.stat6.ForeColor = System.Drawing.Color.Gray;
            this.stat6.Location = new System.Drawing.Point(111, 300);
            this.stat6.MinNumber = 0;
            this.stat6.Name = "stat6";
            this.stat6.Placeholder = "";
            this.stat6.Size = new System.Drawing.Size(100, 23);
            this.stat6.TabIndex = 20;
            this.stat6.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            this.stat6.TextChanged += new System.EventHandler(this.stat6_TextChanged);
            // 
            // stat7Lbl
            // 
            this.stat7Lbl.BackColor = System.Drawing.Color.Transparent;
            this.stat7Lbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.stat7Lbl.GrayMode = false;
            this.stat7Lbl.Location = new System.Drawing.Point(12, 329);
            this.stat7Lbl.Name = "stat7Lbl";
            this.stat7Lbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.stat7Lbl.OverrideGlobalFontColor = false;
            this.stat7Lbl.Size = new System.Drawing.Size(75, 23);
            this.stat7Lbl.TabIndex = 23;
            this.stat7Lbl.Text = "Defense:";
            this.stat7Lbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // stat7
            // 
            this.stat7.BackColor = System.Drawing.Color.White;
            this.stat7.CustomMax = 9223372036854775807L;
            this.stat7.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.stat7.ForeColor = System.Drawing.Color.Gray;
            this.stat7.Location = new System.Drawing.Point(111, 329);
            this.stat7.MinNumber = 0;
            this.stat7.Name = "stat7";
            this.stat7.Placeholder = "";
            this.stat7.Size = new System.Drawing.Size(100, 23);
            this.stat7.TabIndex = 22;
            this.stat7.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            this.stat7.TextChanged += new System.EventHandler(this.stat7_TextChanged);
            // 
            // stat8Lbl
            // 
            this.stat8Lbl.BackColor = System.Drawing.Color.Transparent;
            this.stat8Lbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.stat8Lbl.GrayMode = false;
            this.stat8Lbl.Location = new System.Drawing.Point(12, 358);
            this.stat8Lbl.Name = "stat8Lbl";
            this.stat8Lbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.stat8Lbl.OverrideGlobalFontColor = false;
            this.stat8Lbl.Size = new System.Drawing.Size(75, 23);
            this.stat8Lbl.TabIndex = 25;
            this.stat8Lbl.Text = "Magic:";
            this.stat8Lbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // stat8
            // 
            this.stat8.BackColor = System.Drawing.Color.White;
            this.stat8.CustomMax = 9223372036854775807L;
            this.stat8.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.stat8.ForeColor = System.Drawing.Color.Gray;
            this.stat8.Location = new System.Drawing.Point(111, 358);
            this.stat8.MinNumber = 0;
            this.stat8.Name = "stat8";
            this.stat8.Placeholder = "";
            this.stat8.Size = new System.Drawing.Size(100, 23);
            this.stat8.TabIndex = 24;
            this.stat8.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            this.stat8.TextChanged += new System.EventHandler(this.stat8_TextChanged);
            // 
            // stat9Lbl
            // 
            this.stat9Lbl.BackColor = System.Drawing.Color.Transparent;
            this.stat9Lbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.stat9Lbl.GrayMode = false;
            this.stat9Lbl.Location = new System.Drawing.Point(12, 387);
            this.stat9Lbl.Name = "stat9Lbl";
            this.stat9Lbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.stat9Lbl.OverrideGlobalFontColor = false;
            this.stat9Lbl.Size = new System.Drawing.Size(93, 23);
            this.stat9Lbl.TabIndex = 27;
            this.stat9Lbl.Text = "Magic Defense:";
            this.stat9Lbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // stat9
            // 
            this.stat9.BackColor = System.Drawing.Color.White;
            this.stat9.CustomMax = 9223372036854775807L;
            this.stat9.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.stat9.ForeColor = System.Drawing.Color.Gray;
            this.stat9.Location = new System.Drawing.Point(111, 387);
            this.stat9.MinNumber = 0;
            this.stat9.Name = "stat9";
            this.stat9.Placeholder = "";
            this.stat9.Size = new System.Drawing.Size(100, 23);
            this.stat9.TabIndex = 26;
            this.stat9.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            this.stat9.TextChanged += new System.EventHandler(this.stat9_TextChanged);
            // 
            // coreComboBox1
            // 
            this.coreComboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.coreComboBox1.FormattingEnabled = true;
            this.coreComboBox1.Location = new System.Drawing.Point(12, 12);
            this.coreComboBox1.Name = "coreComboBox1";
            this.coreComboBox1.Size = new System.Drawing.Size(250, 21);
            this.coreComboBox1.TabIndex = 30;
            this.coreComboBox1.SelectedIndexChanged += new System.EventHandler(this.coreComboBox1_SelectedIndexChanged);
            // 
            // coreButton1
            // 
            this.coreButton1.BackColor = System.Drawing.Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new System.Drawing.Point(217, 39);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new System.Drawing.Size(45, 23);
            this.coreButton1.TabIndex = 31;
            this.coreButton1.Text = "Max";
            this.coreButton1.Click += new System.EventHandler(this.coreButton1_Click);
            // 
            // coreButton2
            // 
            this.coreButton2.BackColor = System.Drawing.Color.Transparent;
            this.coreButton2.Icon = null;
            this.coreButton2.Location = new System.Drawing.Point(217, 68);
            this.coreButton2.Name = "coreButton2";
            this.coreButton2.Size = new System.Drawing.Size(45, 23);
            this.coreButton2.TabIndex = 32;
            this.coreButton2.Text = "Max";
            this.coreButton2.Click += new System.EventHandler(this.coreButton2_Click);
            // 
            // coreButton3
            // 
            this.coreButton3.BackColor = System.Drawing.Color.Transparent;
            this.coreButton3.Icon = null;
            this.coreButton3.Location = new System.Drawing.Point(217, 97);
            this.coreButton3.Name = "coreButton3";
            this.coreButton3.Size = new System.Drawing.Size(45, 23);
            this.coreButton3.TabIndex = 33;
            this.coreButton3.Text = "Max";
            this.coreButton3.Click += new System.EventHandler(this.coreButton3_Click);
            // 
            // coreButton4
            // 
            this.coreButton4.BackColor = System.Drawing.Color.Transparent;
            this.coreButton4.Icon = null;
            this.coreButton4.Location = new System.Drawing.Point(217, 126);
            this.coreButton4.Name = "coreButton4";
            this.coreButton4.Size = new System.Drawing.Size(45, 23);
            this.coreButton4.TabIndex = 34;
            this.coreButton4.Text = "Max";
            this.coreButton4.Click += new System.EventHandler(this.coreButton4_Click);
            // 
            // coreButton5
            // 
            this.coreButton5.BackColor = System.Drawing.Color.Transparent;
            this.coreButton5.Icon = null;
            this.coreButton5.Location = new System.Drawing.Point(217, 155);
            this.coreButton5.Name = "coreButton5";
            this.coreButton5.Size = new System.Drawing.Size(45, 23);
            this.coreButton5.TabIndex = 35;
            this.coreButton5.Text = "Max";
            this.coreButton5.Click += new System.EventHandler(this.coreButton5_Click);
            // 
            // coreButton6
            // 
            this.coreButton6.BackColor = System.Drawing.Color.Transparent;
            this.coreButton6.Icon = null;
            this.coreButton6.Location = new System.Drawing.Point(217, 184);
            this.coreButton6.Name = "coreButton6";
            this.coreButton6.Size = new System.Drawing.Size(45, 23);
            this.coreButton6.TabIndex = 36;
            this.coreButton6.Text = "Max";
            this.coreButton6.Click += new System.EventHandler(this.coreButton6_Click);
            // 
            // coreButton7
            // 
            this.coreButton7.BackColor = System.Drawing.Color.Transparent;
            this.coreButton7.Icon = null;
            this.coreButton7.Location = new System.Drawing.Point(217, 213);
            this.coreButton7.Name = "coreButton7";
            this.coreButton7.Size = new System.Drawing.Size(45, 23);
            this.coreButton7.TabIndex = 37;
            this.coreButton7.Text = "Max";
            this.coreButton7.Click += new System.EventHandler(this.coreButton7_Click);
            // 
            // coreButton8
            // 
            this.coreButton8.BackColor = System.Drawing.Color.Transparent;
            this.coreButton8.Icon = null;
            this.coreButton8.Location = new System.Drawing.Point(217, 242);
            this.coreButton8.Name = "coreButton8";
            this.coreButton8.Size = new System.Drawing.Size(45, 23);
            this.coreButton8.TabIndex = 38;
            this.coreButton8.Text = "Max";
            this.coreButton8.Click += new System.EventHandler(this.coreButton8_Click);
            // 
            // coreButton9
            // 
            this.coreButton9.BackColor = System.Drawing.Color.Transparent;
            this.coreButton9.Icon = null;
            this.coreButton9.Location = new System.Drawing.Point(217, 271);
            this.coreButton9.Name = "coreButton9";
            this.coreButton9.Size = new System.Drawing.Size(45, 23);
            this.coreButton9.TabIndex = 39;
            this.coreButton9.Text = "Max";
            this.coreButton9.Click += new System.EventHandler(this.coreButton9_Click);
            // 
            // coreButton10
            // 
            this.coreButton10.BackColor = System.Drawing.Color.Transparent;
            this.coreButton10.Icon = null;
            this.coreButton10.Location = new System.Drawing.Point(217, 300);
            this.coreButton10.Name = "coreButton10";
            this.coreButton10.Size = new System.Drawing.Size(45, 23);
            this.coreButton10.TabIndex = 40;
            this.coreButton10.Text = "Max";
            this.coreButton10.Click += new System.EventHandler(this.coreButton10_Click);
            // 
            // coreButton11
            // 
            this.coreButton11.BackColor = System.Drawing.Color.Transparent;
            this.coreButton11.Icon = null;
            this.coreButton11.Location = new System.Drawing.Point(217, 329);
            this.coreButton11.Name = "coreButton11";
            this.coreButton11.Size = new System.Drawing.Size(45, 23);
            this.coreButton11.TabIndex = 41;
            this.coreButton11.Text = "Max";
            this.coreButton11.Click += new System.EventHandler(this.coreButton11_Click);
            // 
            // coreButton12
            // 
            this.coreButton12.BackColor = System.Drawing.Color.Transparent;
            this.coreButton12.Icon = null;
            this.coreButton12.Location = new System.Drawing.Point(217, 358);
            this.coreButton12.Name = "coreButton12";
            this.coreButton12.Size = new System.Drawing.Size(45, 23);
            this.coreButton12.TabIndex = 42;
            this.coreButton12.Text = "Max";
            this.coreButton12.Click += new System.EventHandler(this.coreButton12_Click);
            // 
            // coreButton13
            // 
            this.coreButton13.BackColor = System.Drawing.Color.Transparent;
            this.coreButton13.Icon = null;
            this.coreButton13.Location = new System.Drawing.Point(217, 387);
            this.coreButton13.Name = "coreButton13";
            this.coreButton13.Size = new System.Drawing.Size(45, 23);
            this.coreButton13.TabIndex = 43;
            this.coreButton13.Text = "Max";
            this.coreButton13.Click += new System.EventHandler(this.coreButton13_Click);
            // 
            // ChildofLight
            // 
            this.Controls.Add(this.coreButton13);
            this.Controls.Add(this.coreButton12);
            this.Controls.Add(this.coreButton11);
            this.Controls.Add(this.coreButton10);
            this.Controls.Add(this.coreButton9);
            this.Controls.Add(this.coreButton8);
            this.Controls.Add(this.coreButton7);
            this.Controls.Add(this.coreButton6);
            this.Controls.Add(this.coreButton5);
            this.Controls.Add(this.coreButton4);
            this.Controls.Add(this.coreButton3);
            this.Controls.Add(this.coreButton2);
            this.Controls.Add(this.coreButton1);
            this.Controls.Add(this.coreComboBox1);
            this.Controls.Add(this.stat9Lbl);
            this.Controls.Add(this.stat9);
            this.Controls.Add(this.stat8Lbl);
            this.Controls.Add(this.stat8);
            this.Controls.Add(this.stat7Lbl);
            this.Controls.Add(this.stat7);
            this.Controls.Add(this.stat6Lbl);
            this.Controls.Add(this.stat6);
            this.Controls.Add(this.stat5Lbl);
            this.Controls.Add(this.stat5);
            this.Controls.Add(this.stat4Lbl);
            this.Controls.Add(this.stat4);
            this.Controls.Add(this.stat3Lbl);
            this.Controls.Add(this.stat3);
            this.Controls.Add(this.stat2Lbl);
            this.Controls.Add(this.stat2);
            this.Controls.Add(this.stat1Lbl);
            this.Controls.Add(this.stat1);
            this.Controls.Add(this.magicLbl);
            this.Controls.Add(this.magic);
            this.Controls.Add(this.hpLbl);
            this.Controls.Add(this.hp);
            this.Controls.Add(this.xpLbl);
            this.Controls.Add(this.xp);
            this.Controls.Add(this.levelLbl);
            this.Controls.Add(this.level);
            this.Name = "ChildofLight";
            this.Size = new System.Drawing.Size(270, 423);
            this.Load += new System.EventHandler(this.ChildofLight_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Core.Controls.CoreTextBox level;
        private Core.Controls.CoreLabel levelLbl;
        private Core.Controls.CoreLabel xpLbl;
        private Core.Controls.CoreTextBox xp;
        private Core.Controls.CoreLabel hpLbl;
        private Core.Controls.CoreTextBox hp;
        private Core.Controls.CoreLabel magicLbl;
        private Core.Controls.CoreTextBox magic;
        private Core.Controls.CoreLabel stat1Lbl;
        private Core.Controls.CoreTextBox stat1;
        private Core.Controls.CoreLabel stat2Lbl;
        private Core.Controls.CoreTextBox stat2;
        private Core.Controls.CoreLabel stat3Lbl;
        private Core.Controls.CoreTextBox stat3;
        private Core.Controls.CoreLabel stat4Lbl;
        private Core.Controls.CoreTextBox stat4;
        private Core.Controls.CoreLabel stat5Lbl;
        private Core.Controls.CoreTextBox stat5;
        private Core.Controls.CoreLabel stat6Lbl;
        private Core.Controls.CoreTextBox stat6;
        private Core.Controls.CoreLabel stat7Lbl;
        private Core.Controls.CoreTextBox stat7;
        private Core.Controls.CoreLabel stat8Lbl;
        private Core.Controls.CoreTextBox stat8;
        private Core.Controls.CoreLabel stat9Lbl;
        private Core.Controls.CoreTextBox stat9;
        private Core.Controls.CoreComboBox coreComboBox1;
        private Core.Controls.CoreButton coreButton1;
        private Core.Controls.CoreButton coreButton2;
        private Core.Controls.CoreButton coreButton3;
        private Core.Controls.CoreButton coreButton4;
        private Core.Controls.CoreButton coreButton5;
        private Core.Controls.CoreButton coreButton6;
        private Core.Controls.CoreButton coreButton7;
        private Core.Controls.CoreButton coreButton8;
        private Core.Controls.CoreButton coreButton9;
        private Core.Controls.CoreButton coreButton10;
        private Core.Controls.CoreButton coreButton11;
        private Core.Controls.CoreButton coreButton12;
        private Core.Controls.CoreButton coreButton13;
    }
}
