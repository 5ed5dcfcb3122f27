/*
 * Loads a save into a Windows Forms editing panel and walks the save's header when a file is
 * opened. AfterOpen hands the tool's FileIo to a new GearsOfWar2Parser, whose constructor does all
 * its reading at once. The parser advances one shared reader strictly in sequence, so every read
 * depends on the bytes the earlier reads consumed. The designer-built controls show four weapon
 * slots with ammo, a character list and picker, X/Y/Z fields and a save button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Modio.Core.Controls;
using Modio.Core.IO;
using Modio.Logging;

namespace Modio.Tools.Gamesave
{
    public class GearsOfWar2 : Tool
    {
        #region Designer Attributes

        private System.ComponentModel.IContainer components = null;
        private CoreGroupBox coreGroupBox1;
        private CoreButton coreButton5;
        private CoreComboBox combGun1;
        private CoreNumericUpDown nudGun1;
        private CoreComboBox combGun2;
        private CoreComboBox combGun3;
        private CoreComboBox combGun4;
        private CoreNumericUpDown nudGun2;
        private CoreNumericUpDown nudGun3;
        private CoreNumericUpDown nudGun4;
        private CoreGroupBox gbCharacters;
        private CoreListView clvCharacters;
        private CoreComboBox combCharacter;
        private CoreLabel coreLabel1;
        private CoreNumericUpDown nudY;
        private CoreLabel coreLabel2;
        private CoreLabel coreLabel13;
        private CoreLabel coreLabel3;
        private CoreNumericUpDown nudZ;
        private CoreLabel coreLabel4;
        private CoreNumericUpDown nudX;
        private CoreLabel coreLabel7;
        private CoreLabel coreLabel12;
        private CoreLabel coreLabel11;
        private CoreLabel coreLabel9;
        private CoreButton coreButton4;
        private CoreButton coreButton3;
        private CoreButton coreButton2;
        private CoreLabel coreLabel5;
        private CoreButton coreButton1;
        private CoreCheckBox rbGun4;
        private CoreLabel coreLabel6;
        private CoreCheckBox rbGun3;
        private CoreCheckBox rbGun2;
        private CoreLabel coreLabel8;
        private CoreCheckBox rbGun1;

        #endregion Designer Attributes

        #region Constructors

        public GearsOfWar2() : base("4D53082D", "Gears of War 2", false, 0)
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        private void GearsOfWar2_Load(object sender, EventArgs e)
        {
        }

        #endregion Event Handlers

        #region Tool Base

        public override void AfterOpen()
        {
            // The parser is not stored; creating it is what consumes the header from FileIo's
            // reader, starting wherever that reader currently stands.
            new GearsOfWar2Parser(FileIo);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Designer components are released only when disposing is true, that is, from an explicit
        /// Dispose rather than the finalizer path.
        /// </summary>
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
            this.coreGroupBox1 = new CoreGroupBox();
            this.coreButton5 = new CoreButton();
            this.combGun1 = new CoreComboBox();
            this.nudGun1 = new CoreNumericUpDown();
            this.combGun2 = new CoreComboBox();
            this.combGun3 = new CoreComboBox();
            this.combGun4 = new CoreComboBox();
            this.nudGun2 = new CoreNumericUpDown();
            this.nudGun3 = new CoreNumericUpDown();
            this.nudGun4 = new CoreNumericUpDown();
            this.gbCharacters = new CoreGroupBox();
            this.clvCharacters = new CoreListView();
            this.combCharacter = new CoreComboBox();
            this.coreLabel1 = new CoreLabel();
            this.nudY = new CoreNumericUpDown();
            this.coreLabel2 = new CoreLabel();
            this.coreLabel13 = new CoreLabel();
            this.coreLabel3 = new CoreLabel();
            this.nudZ = new CoreNumericUpDown();
            this.coreLabel4 = new CoreLabel();
            this.nudX = new CoreNumericUpDown();
            this.coreLabel7 = new CoreLabel();
            this.coreLabel12 = new CoreLabel();
            this.coreLabel11 = new CoreLabel();
            this.coreLabel9 = new CoreLabel();
            this.coreButton4 = new CoreButton();
            this.coreButton3 = new CoreButton();
            this.coreButton2 = new CoreButton();
            this.coreLabel5 = new CoreLabel();
            this.coreButton1 = new CoreButton();
            this.rbGun4 = new CoreCheckBox();
            this.coreLabel6 = new CoreLabel();
            this.rbGun3 = new CoreCheckBox();
            this.rbGun2 = new CoreCheckBox();
            this.coreLabel8 = new CoreLabel();
            this.rbGun1 = new CoreCheckBox();
            this.coreGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGun1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGun2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGun3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGun4)).BeginInit();
            this.gbCharacters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudX)).BeginInit();
            this.SuspendLayout();
            // 
            // coreGroupBox1
            // 
            this.coreGroupBox1.Anchor = AnchorStyles.None;
            this.coreGroupBox1.AutoScroll = true;
            this.coreGroupBox1.BackColor = Color.FromArgb(243, 244, 247);
            this.coreGroupBox1.BannerImage = null;
            this.coreGroupBox1.Controls.Add(this.coreButton5);
            this.coreGroupBox1.Controls.Add(this.combGun1);
            this.coreGroupBox1.Controls.Add(this.nudGun1);
            this.coreGroupBox1.Controls.Add(this.combGun2);
            this.coreGroupBox1.Controls.Add(this.combGun3);
            this.coreGroupBox1.Controls.Add(this.combGun4);
            this.coreGroupBox1.Controls.Add(this.nudGun2);
            this.coreGroupBox1.Controls.Add(this.nudGun3);
            this.coreGroupBox1.Controls.Add(this.nudGun4);
            this.coreGroupBox1.Controls.Add(this.gbCharacters);
            this.coreGroupBox1.Controls.Add(this.combCharacter);
            this.coreGroupBox1.Controls.Add(this.coreLabel1);
            this.coreGroupBox1.Controls.Add(this.nudY);
            this.coreGroupBox1.Controls.Add(this.coreLabel2);
            this.coreGroupBox1.Controls.Add(this.coreLabel13);
            this.coreGroupBox1.Controls.Add(this.coreLabel3);
            this.coreGroupBox1.Controls.Add(this.nudZ);
            this.coreGroupBox1.Controls.Add(this.coreLabel4);
            this.coreGroupBox1.Controls.Add(this.nudX);
            this.coreGroupBox1.Controls.Add(this.coreLabel7);
            this.coreGroupBox1.Controls.Add(this.coreLabel12);
            this.coreGroupBox1.Controls.Add(this.coreLabel11);
            this.coreGroupBox1.Controls.Add(this.coreLabel9);
            this.coreGroupBox1.Controls.Add(this.coreButton4);
            this.coreGroupBox1.Controls.Add(this.coreButton3);
            this.coreGroupBox1.Controls.Add(this.coreButton2);
            this.coreGroupBox1.Controls.Add(this.coreLabel5);
            this.coreGroupBox1.Controls.Add(this.coreButton1);
            this.coreGroupBox1.Controls.Add(this.rbGun4);
            this.coreGroupBox1.Controls.Add(this.coreLabel6);
            this.coreGroupBox1.Controls.Add(this.rbGun3);
            this.coreGroupBox1.Controls.Add(this.rbGun2);
            this.coreGroupBox1.Controls.Add(this.coreLabel8);
            this.coreGroupBox1.Controls.Add(this.rbGun1);
            this.coreGroupBox1.Location = new Point(3, 3);
            this.coreGroupBox1.Name = "coreGroupBox1";
            this.coreGroupBox1.Padding = new Padding(3);
            this.coreGroupBox1.ShowText = false;
            this.coreGroupBox1.Size = new Size(498, 324);
            this.coreGroupBox1.TabIndex = 62;
            this.coreGroupBox1.Title = null;
            // 
            // coreButton5
            // 
            this.coreButton5.BackColor = Color.Transparent;
            this.coreButton5.Location = new Point(330, 292);
            this.coreButton5.Name = "coreButton5";
            this.coreButton5.Size = new Size(120, 26);
            this.coreButton5.TabIndex = 62;
            this.coreButton5.Text = "Save";
            // 
            // combGun1
            // 
            this.combGun1.FormattingEnabled = true;
            this.combGun1.Location = new Point(212, 6);
            this.combGun1.Name = "combGun1";
            this.combGun1.Size = new Size(178, 21);
            this.combGun1.TabIndex = 32;
            // 
            // nudGun1
            // 
            this.nudGun1.Location = new Point(260, 33);
            this.nudGun1.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.nudGun1.Name = "nudGun1";
            this.nudGun1.Size = new Size(130, 20);
            this.nudGun1.TabIndex = 33;
            // 
            // combGun2
            // 
            this.combGun2.FormattingEnabled = true;
            this.combGun2.Location = new Point(212, 59);
            this.combGun2.Name = "combGun2";
            this.combGun2.Size = new Size(178, 21);
            this.combGun2.TabIndex = 34;
            // 
            // combGun3
            // 
            this.combGun3.FormattingEnabled = true;
            this.combGun3.Location = new Point(212, 112);
            this.combGun3.Name = "combGun3";
            this.combGun3.Size = new Size(178, 21);
            this.combGun3.TabIndex = 35;
            // 
            // combGun4
            // 
            this.combGun4.FormattingEnabled = true;
            this.combGun4.Location = new Point(212, 165);
            this.combGun4.Name = "combGun4";
            this.combGun4.Size = new Size(178, 21);
            this.combGun4.TabIndex = 36;
            // 
            // nudGun2
            // 
            this.nudGun2.Location = new Point(260, 86);
            this.nudGun2.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.nudGun2.Name = "nudGun2";
            this.nudGun2.Size = new Size(130, 20);
            this.nudGun2.TabIndex = 38;
            // 
            // nudGun3
            // 
            this.nudGun3.Location = new Point(260, 139);
            this.nudGun3.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.nudGun3.Name = "nudGun3";
            this.nudGun3.Size = new Size(130, 20);
            this.nudGun3.TabIndex = 40;
            // 
            // nudGun4
            // 
            this.nudGun4.Location = new Point(260, 192);
            this.nudGun4.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.nudGun4.Name = "nudGun4";
            this.nudGun4.Size = new Size(130, 20);
            this.nudGun4.TabIndex = 42;
            // 
            // gbCharacters
            // 
            this.gbCharacters.AutoScroll = true;
            this.gbCharacters.BackColor = Color.FromArgb(243, 244, 247);
            this.gbCharacters.BannerImage = null;
            this.gbCharacters.Controls.Add(this.clvCharacters);
            this.gbCharacters.Location = new Point(6, 6);
            this.gbCharacters.Name = "gbCharacters";
            this.gbCharacters.Padding = new Padding(3, 23, 3, 3);
            this.gbCharacters.ShowText = true;
            this.gbCharacters.Size = new Size(161, 261);
            this.gbCharacters.TabIndex = 9;
            this.gbCharacters.Text = "Characters";
            this.gbCharacters.Title = "Characters";
            // 
            // clvCharacters
            // 
            this.clvCharacters.AutoScroll = true;
            this.clvCharacters.Display = CoreListView.CoreListViewCanvas.CoreListViewDisplayStyle.Rows;
            this.clvCharacters.Dock = DockStyle.Fill;
            this.clvCharacters.Location = new Point(3, 23);
            this.clvCharacters.Name = "clvCharacters";
            this.clvCharacters.SelectedIndex = -1;
            this.clvCharacters.Size = new Size(155, 235);
            this.clvCharacters.TabIndex = 0;
            this.clvCharacters.TabStop = true;
            // 
            // combCharacter
            // 
            this.combCharacter.FormattingEnabled = true;
            this.combCharacter.Location = new Point(237, 229);
            this.combCharacter.Name = "combCharacter";
            this.combCharacter.Size = new Size(254, 21);
            this.combCharacter.TabIndex = 60;
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = Color.Transparent;
            this.coreLabel1.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.Location = new Point(173, 6);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.Size = new Size(75, 21);
            this.coreLabel1.TabIndex = 10;
            this.coreLabel1.Text = "Gun 1";
            this.coreLabel1.TextAlign = ContentAlignment.TopLeft;
            // 
            // nudY
            // 
            this.nudY.Location = new Point(330, 256);
            this.nudY.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.nudY.Minimum = new decimal(new int[] { 2147483647, 0, 0, -2147483648 });
            this.nudY.Name = "nudY";
            this.nudY.Size = new Size(70, 20);
            this.nudY.TabIndex = 55;
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = Color.Transparent;
            this.coreLabel2.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.Location = new Point(173, 59);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.Size = new Size(75, 21);
            this.coreLabel2.TabIndex = 11;
            this.coreLabel2.Text = "Gun 2";
            this.coreLabel2.TextAlign = ContentAlignment.TopLeft;
            // 
            // coreLabel13
            // 
            this.coreLabel13.BackColor = Color.Transparent;
            this.coreLabel13.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel13.Location = new Point(406, 256);
            this.coreLabel13.Name = "coreLabel13";
            this.coreLabel13.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel13.Size = new Size(10, 20);
            this.coreLabel13.TabIndex = 58;
            this.coreLabel13.Text = "Z";
            this.coreLabel13.TextAlign = ContentAlignment.MiddleRight;
            // 
            // coreLabel3
            // 
            this.coreLabel3.BackColor = Color.Transparent;
            this.coreLabel3.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel3.Location = new Point(173, 112);
            this.coreLabel3.Name = "coreLabel3";
            this.coreLabel3.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel3.Size = new Size(75, 21);
            this.coreLabel3.TabIndex = 12;
            this.coreLabel3.Text = "Gun 3";
            this.coreLabel3.TextAlign = ContentAlignment.TopLeft;
            // 
            // nudZ
            // 
            this.nudZ.Location = new Point(422, 256);
            this.nudZ.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.nudZ.Minimum = new decimal(new int[] { 2147483647, 0, 0, -2147483648 });
            this.nudZ.Name = "nudZ";
            this.nudZ.Size = new Size(70, 20);
            this.nudZ.TabIndex = 57;
            // 
            // coreLabel4
            // 
            this.coreLabel4.BackColor = Color.Transparent;
            this.coreLabel4.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel4.Location = new Point(173, 165);
            this.coreLabel4.Name = "coreLabel4";
            this.coreLabel4.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel4.Size = new Size(75, 21);
            this.coreLabel4.TabIndex = 13;
            this.coreLabel4.Text = "Gun 4";
            this.coreLabel4.TextAlign = ContentAlignment.TopLeft;
            // 
            // nudX
            // 
            this.nudX.Location = new Point(237, 256);
            this.nudX.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.nudX.Minimum = new decimal(new int[] { 2147483647, 0, 0, -2147483648 });
            this.nudX.Name = "nudX";
            this.nudX.Size = new Size(70, 20);
            this.nudX.TabIndex = 51;
            // 
            // coreLabel7
            // 
            this.coreLabel7.BackColor = Color.Transparent;
            this.coreLabel7.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel7.Location = new Point(211, 33);
            this.coreLabel7.Name = "coreLabel7";
            this.coreLabel7.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel7.Size = new Size(75, 20);
            this.coreLabel7.TabIndex = 29;
            this.coreLabel7.Text = "Ammo";
            this.coreLabel7.TextAlign = ContentAlignment.TopLeft;
            // 
            // coreLabel12
            // 
            this.coreLabel12.BackColor = Color.Transparent;
            this.coreLabel12.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel12.Location = new Point(313, 256);
            this.coreLabel12.Name = "coreLabel12";
            this.coreLabel12.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel12.Size = new Size(11, 20);
            this.coreLabel12.TabIndex = 56;
            this.coreLabel12.Text = "Y";
            this.coreLabel12.TextAlign = ContentAlignment.MiddleRight;
            // 
            // coreLabel11
            // 
            this.coreLabel11.BackColor = Color.Transparent;
            this.coreLabel11.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel11.Location = new Point(173, 256);
            this.coreLabel11.Name = "coreLabel11";
            this.coreLabel11.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel11.Size = new Size(59, 20);
            this.coreLabel11.TabIndex = 54;
            this.coreLabel11.Text = "X";
            this.coreLabel11.TextAlign = ContentAlignment.MiddleRight;
            // 
            // coreLabel9
            // 
            this.coreLabel9.BackColor = Color.Transparent;
            this.coreLabel9.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel9.Location = new Point(173, 230);
            this.coreLabel9.Name = "coreLabel9";
            this.coreLabel9.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel9.Size = new Size(59, 20);
            this.coreLabel9.TabIndex = 52;
            this.coreLabel9.Text = "Character";
            this.coreLabel9.TextAlign = ContentAlignment.MiddleRight;
            // 
            // coreButton4
            // 
            this.coreButton4.BackColor = Color.Transparent;
            this.coreButton4.Location = new Point(396, 33);
            this.coreButton4.Name = "coreButton4";
            this.coreButton4.Size = new Size(95, 20);
            this.coreButton4.TabIndex = 50;
            this.coreButton4.Text = "Max Ammo";
            // 
            // coreButton3
            // 
            this.coreButton3.BackColor = Color.Transparent;
            this.coreButton3.Location = new Point(396, 86);
            this.coreButton3.Name = "coreButton3";
            this.coreButton3.Size = new Size(95, 20);
            this.coreButton3.TabIndex = 49;
            this.coreButton3.Text = "Max Ammo";
            // 
            // coreButton2
            // 
            this.coreButton2.BackColor = Color.Transparent;
            this.coreButton2.Location = new Point(396, 139);
            this.coreButton2.Name = "coreButton2";
            this.coreButton2.Size = new Size(95, 20);
            this.coreButton2.TabIndex = 48;
            this.coreButton2.Text = "Max Ammo";
            // 
            // coreLabel5
            // 
            this.coreLabel5.BackColor = Color.Transparent;
            this.coreLabel5.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel5.Location = new Point(211, 86);
            this.coreLabel5.Name = "coreLabel5";
            this.coreLabel5.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel5.Size = new Size(75, 20);
            this.coreLabel5.TabIndex = 37;
            this.coreLabel5.Text = "Ammo";
            this.coreLabel5.TextAlign = ContentAlignment.TopLeft;
            // 
            // coreButton1
            // 
            this.coreButton1.BackColor = Color.Transparent;
            this.coreButton1.Location = new Point(396, 192);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new Size(95, 20);
            this.coreButton1.TabIndex = 47;
            this.coreButton1.Text = "Max Ammo";
            // 
            // rbGun4
            // 
            this.rbGun4.BackColor = Color.Transparent;
            this.rbGun4.BoxType = CoreCheckBox.BoxDisplayType.Radio;
            this.rbGun4.Checked = false;
            this.rbGun4.Location = new Point(396, 165);
            this.rbGun4.Name = "rbGun4";
            this.rbGun4.Size = new Size(95, 21);
            this.rbGun4.TabIndex = 46;
            this.rbGun4.Text = "Select Gun";
            // 
            // coreLabel6
            // 
            this.coreLabel6.BackColor = Color.Transparent;
            this.coreLabel6.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel6.Location = new Point(211, 139);
            this.coreLabel6.Name = "coreLabel6";
            this.coreLabel6.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel6.Size = new Size(75, 20);
            this.coreLabel6.TabIndex = 39;
            this.coreLabel6.Text = "Ammo";
            this.coreLabel6.TextAlign = ContentAlignment.TopLeft;
            // 
            // rbGun3
            // 
            this.rbGun3.BackColor = Color.Transparent;
            this.rbGun3.BoxType = CoreCheckBox.BoxDisplayType.Radio;
            this.rbGun3.Checked = false;
            this.rbGun3.Location = new Point(396, 112);
            this.rbGun3.Name = "rbGun3";
            this.rbGun3.Size = new Size(95, 21);
            this.rbGun3.TabIndex = 45;
            this.rbGun3.Text = "Select Gun";
            // 
            // rbGun2
            // 
            this.rbGun2.BackColor = Color.Transparent;
            this.rbGun2.BoxType = CoreCheckBox.BoxDisplayType.Radio;
            this.rbGun2.Checked = false;
            this.rbGun2.Location = new Point(396, 59);
            this.rbGun2.Name = "rbGun2";
            this.rbGun2.Size = new Size(95, 21);
            this.rbGun2.TabIndex = 44;
            this.rbGun2.Text = "Select Gun";
            // 
            // coreLabel8
            // 
            this.coreLabel8.BackColor = Color.Transparent;
            this.coreLabel8.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel8.Location = new Point(211, 192);
            this.coreLabel8.Name = "coreLabel8";
            this.coreLabel8.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel8.Size = new Size(75, 20);
            this.coreLabel8.TabIndex = 41;
            this.coreLabel8.Text = "Ammo";
            this.coreLabel8.TextAlign = ContentAlignment.TopLeft;
            // 
            // rbGun1
            // 
            this.rbGun1.BackColor = Color.Transparent;
            this.rbGun1.BoxType = CoreCheckBox.BoxDisplayType.Radio;
            this.rbGun1.Checked = false;
            this.rbGun1.Location = new Point(396, 6);
            this.rbGun1.Name = "rbGun1";
            this.rbGun1.Size = new Size(95, 21);
            this.rbGun1.TabIndex = 43;
            this.rbGun1.Text = "Select Gun";
            // 
            // GearsOfWar2
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.coreGroupBox1);
            this.Name = "GearsOfWar2";
            this.Size = new Size(504, 330);
            this.Load += new EventHandler(this.GearsOfWar2_Load);
            this.coreGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudGun1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGun2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGun3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudGun4)).EndInit();
            this.gbCharacters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudX)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Designer

        #region GearsOfWar2Parser class

        /// <summary>
        /// Reads the save layout by consuming fields from the reader in order and skipping the
        /// parts it does not interpret.
        /// </summary>
        private class GearsOfWar2Parser
        {
            #region Attributes

            /// <summary>
            /// Holds the shared reader whose position every parse step moves forward, which is why
            /// the methods must run in the fixed order below.
            /// </summary>
            private CoreIO io;

            #endregion Attributes

            #region Constructors

            public GearsOfWar2Parser(CoreIO io)
            {
                this.io = io;
                // Parsing starts here, so constructing the object reads the stream immediately.
                ParseCheckpoint();
            }

            #endregion Constructors

            #region Methods

            private void ParseCheckpoint()
            {
                ParseHeader();
            }

            private void ParseHeader()
            {
                Int32 count, length;
                String name;

                // Skips a leading 32-bit value.
                io.Reader.ReadInt32();

                // Strings are length-prefixed: a 32-bit byte count, then that many ASCII bytes.
                length = io.Reader.ReadInt32();
                name = io.Reader.ReadAsciiString(length);

                // Skips 30 bytes in two runs of 16 and 14 to reach the checkpoint count.
                io.Reader.ReadBytes(16);
                io.Reader.ReadBytes(14);

                count = io.Reader.ReadInt32(); //checkpoint count

                // Runs count + 1 times, so a count of 3 reads 4 entries, each a length-prefixed
                // name followed by 2 skipped bytes.
                for (Int32 i = 0; i < (count + 1); i++)
                {
                    length = io.Reader.ReadInt32();
                    name = io.Reader.ReadAsciiString(length); //checkpoint name
                    io.Reader.ReadBytes(2);
                }

                // Consumes one more 32-bit value after the list, leaving the reader just past the
                // header.
                io.Reader.ReadInt32();
            }

            #endregion Methods
        }

        #endregion GearsOfWar2Parser class
    }
}
