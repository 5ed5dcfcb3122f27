using Modio.Core.IO;

namespace Modio.Tools.Gamesave
{
    partial class DmC5
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.coreIndentedBox1 = new Modio.Core.Controls.CoreIndentedBox();
            this.txtMoney = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox2 = new Modio.Core.Controls.CoreIndentedBox();
            this.chkAllLevels = new Modio.Core.Controls.CoreCheckBox();
            this.coreLabel2 = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox3 = new Modio.Core.Controls.CoreIndentedBox();
            this.chkHard = new Modio.Core.Controls.CoreCheckBox();
            this.chkMedium = new Modio.Core.Controls.CoreCheckBox();
            this.chkEasy = new Modio.Core.Controls.CoreCheckBox();
            this.coreLabel5 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel4 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel3 = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox4 = new Modio.Core.Controls.CoreIndentedBox();
            this.coreButton1 = new Modio.Core.Controls.CoreButton();
            this.txtAdvanced = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel7 = new Modio.Core.Controls.CoreLabel();
            this.ccbAdvancedSettings = new Modio.Core.Controls.CoreComboBox();
            this.coreLabel6 = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox1.SuspendLayout();
            this.coreIndentedBox2.SuspendLayout();
            this.coreIndentedBox3.SuspendLayout();
            this.coreIndentedBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.txtMoney);
            this.coreIndentedBox1.Controls.Add(this.coreLabel1);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(197, 62);
            this.coreIndentedBox1.TabIndex = 0;
            this.coreIndentedBox1.Title = "Money";
            // 
            // txtMoney
            // 
            this.txtMoney.BackColor = System.Drawing.Color.White;
            this.txtMoney.CustomMax = 9223372036854775807L;
            this.txtMoney.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtMoney.ForeColor = System.Drawing.Color.Gray;
            this.txtMoney.Location = new System.Drawing.Point(94, 33);
            this.txtMoney.MinNumber = 0;
            this.txtMoney.Name = "txtMoney";
            this.txtMoney.Placeholder = "";
            this.txtMoney.Size = new System.Drawing.Size(97, 23);
            this.txtMoney.TabIndex = 1;
            this.txtMoney.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.UInt32;
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(26, 33);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.Size = new System.Drawing.Size(62, 23);
            this.coreLabel1.TabIndex = 1;
            this.coreLabel1.Text = "Money";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreIndentedBox2
            // 
            this.coreIndentedBox2.AutoScroll = true;
            this.coreIndentedBox2.Controls.Add(this.chkAllLevels);
            this.coreIndentedBox2.Controls.Add(this.coreLabel2);
            this.coreIndentedBox2.Location = new System.Drawing.Point(3, 71);
            this.coreIndentedBox2.Name = "coreIndentedBox2";
            this.coreIndentedBox2.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox2.ShowText = true;
            this.coreIndentedBox2.Size = new System.Drawing.Size(197, 60);
            this.coreIndentedBox2.TabIndex = 1;
            this.coreIndentedBox2.Title = "Unlocks";
            // 
            // chkAllLevels
            // 
            this.chkAllLevels.BackColor = System.Drawing.Color.Transparent;
            this.chkAllLevels.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.chkAllLevels.Checked = false;
            this.chkAllLevels.Location = new System.Drawing.Point(94, 31);
            this.chkAllLevels.Name = "chkAllLevels";
            this.chkAllLevels.Size = new System.Drawing.Size(19, 23);
            this.chkAllLevels.TabIndex = 2;
            this.chkAllLevels.Tag = "MISSION_MISSIONSCOMPLETED_ALL";
            this.chkAllLevels.CheckedChanged += new System.EventHandler(this.chkAnyBoxChanged);
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new System.Drawing.Point(26, 33);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.Size = new System.Drawing.Size(62, 23);
            this.coreLabel2.TabIndex = 0;
            this.coreLabel2.Text = "All Levels";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreIndentedBox3
            // 
            this.coreIndentedBox3.AutoScroll = true;
            this.coreIndentedBox3.Controls.Add(this.chkHard);
            this.coreIndentedBox3.Controls.Add(this.chkMedium);
            this.coreIndentedBox3.Controls.Add(this.chkEasy);
            this.coreIndentedBox3.Controls.Add(this.coreLabel5);
            this.coreIndentedBox3.Controls.Add(this.coreLabel4);
            this.coreIndentedBox3.Controls.Add(this.coreLabel3);
            this.coreIndentedBox3.Location = new System.Drawing.Point(3, 137);
            this.coreIndentedBox3.Name = "coreIndentedBox3";
            this.coreIndentedBox3.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox3.ShowText = true;
            this.coreIndentedBox3.Size = new System.Drawing.Size(197, 119);
            this.coreIndentedBox3.TabIndex = 2;
            this.coreIndentedBox3.Title = "Missions";
            this.coreIndentedBox3.Paint += new System.Windows.Forms.PaintEventHandler(this.coreIndentedBox3_Paint);
            // 
            // chkHard
            // 
            this.chkHard.BackColor = System.Drawing.Color.Transparent;
            this.chkHard.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.chkHard.Checked = false;
            this.chkHard.Location = new System.Drawing.Point(94, 91);
            this.chkHard.Name = "chkHard";
            this.chkHard.Size = new System.Drawing.Size(19, 23);
            this.chkHard.TabIndex = 8;
            this.chkHard.Tag = "MISSION_MISSIONSCOMPLETED_HARD";
            this.chkHard.CheckedChanged += new System.EventHandler(this.chkAnyBoxChanged);
            // 
            // chkMedium
            // 
            this.chkMedium.BackColor = System.Drawing.Color.Transparent;
            this.chkMedium.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.chkMedium.Checked = false;
            this.chkMedium.Location = new System.Drawing.Point(94, 62);
            this.chkMedium.Name = "chkMedium";
            this.chkMedium.Size = new System.Drawing.Size(19, 23);
            this.chkMedium.TabIndex = 7;
            this.chkMedium.Tag = "MISSION_MISSIONSCOMPLETED_MEDIUM";
            this.chkMedium.CheckedChanged += new System.EventHandler(this.chkAnyBoxChanged);
            // 
            // chkEasy
            // 
            this.chkEasy.BackColor = System.Drawing.Color.Transparent;
            this.chkEasy.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.chkEasy.Checked = false;
            this.chkEasy.Location = new System.Drawing.Point(94, 33);
            this.chkEasy.Name = "chkEasy";
            this.chkEasy.Size = new System.Drawing.Size(19, 23);
            this.chkEasy.TabIndex = 6;
            this.chkEasy.Tag = "MISSION_MISSIONSCOMPLETED_EASY";
            this.chkEasy.CheckedChanged += new System.EventHandler(this.chkAnyBoxChanged);
            // 
            // coreLabel5
            // 
            this.coreLabel5.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel5.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel5.GrayMode = false;
            this.coreLabel5.Location = new System.Drawing.Point(26, 91);
            this.coreLabel5.Name = "coreLabel5";
            this.coreLabel5.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel5.Size = new System.Drawing.Size(62, 23);
            this.coreLabel5.TabIndex = 5;
            this.coreLabel5.Text = "Hard";
            this.coreLabel5.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel4
            // 
            this.coreLabel4.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel4.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel4.GrayMode = false;
            this.coreLabel4.Location = new System.Drawing.Point(26, 62);
            this.coreLabel4.Name = "coreLabel4";
            this.coreLabel4.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel4.Size = new System.Drawing.Size(62, 23);
            this.coreLabel4.TabIndex = 4;
            this.coreLabel4.Text = "Medium";
            this.coreLabel4.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel3
            // 
            this.coreLabel3.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel3.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel3.GrayMode = false;
            this.coreLabel3.Location = new System.Drawing.Point(26, 33);
            this.coreLabel3.Name = "coreLabel3";
            this.coreLabel3.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel3.Size = new System.Drawing.Size(62, 23);
            this.coreLabel3.TabIndex = 1;
            this.coreLabel3.Text = "Easy";
            this.coreLabel3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreIndentedBox4
            // 
            this.coreIndentedBox4.AutoScroll = true;
            this.coreIndentedBox4.Controls.Add(this.coreButton1);
            this.coreIndentedBox4.Controls.Add(this.txtAdvanced);
            this.coreIndentedBox4.Controls.Add(this.coreLabel7);
            this.coreIndentedBox4.Controls.Add(this.ccbAdvancedSettings);
            this.coreIndentedBox4.Controls.Add(this.coreLabel6);
            this.coreIndentedBox4.Location = new System.Drawing.Point(29, 83);
            this.coreIndentedBox4.Name = "coreIndentedBox4";
            this.coreIndentedBox4.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox4.ShowText = true;
            this.coreIndentedBox4.Size = new System.Drawing.Size(135, 93);
            this.coreIndentedBox4.TabIndex = 3;
            this.coreIndentedBox4.Title = "Advanced Settings";
            this.coreIndentedBox4.Visible = false;
            // 
            // coreButton1
            // 
            this.coreButton1.BackColor = System.Drawing.Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new System.Drawing.Point(219, 62);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new System.Drawing.Size(57, 23);
            this.coreButton1.TabIndex = 8;
            this.coreButton1.Text = "Update";
            // 
            // txtAdvanced
            // 
            this.txtAdvanced.BackColor = System.Drawing.Color.White;
            this.txtAdvanced.CustomMax = 9223372036854775807L;
            this.txtAdvanced.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.txtAdvanced.ForeColor = System.Drawing.Color.Gray;
            this.txtAdvanced.Location = new System.Drawing.Point(94, 62);
            this.txtAdvanced.MinNumber = 0;
            this.txtAdvanced.Name = "txtAdvanced";
            this.txtAdvanced.Placeholder = "";
            this.txtAdvanced.Size = new System.Drawing.Size(119, 23);
            this.txtAdvanced.TabIndex = 7;
            this.txtAdvanced.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            this.txtAdvanced.TextChanged += new System.EventHandler(this.txtAdvanced_TextChanged);
            // 
            // coreLabel7
            // 
            this.coreLabel7.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel7.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel7.GrayMode = false;
            this.coreLabel7.Location = new System.Drawing.Point(26, 62);
            this.coreLabel7.Name = "coreLabel7";
            this.coreLabel7.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel7.Size = new System.Drawing.Size(62, 23);
            this.coreLabel7.TabIndex = 6;
            this.coreLabel7.Text = "Value";
            this.coreLabel7.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // ccbAdvancedSettings
            // 
            this.ccbAdvancedSettings.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ccbAdvancedSettings.FormattingEnabled = true;
            this.ccbAdvancedSettings.Location = new System.Drawing.Point(94, 35);
            this.ccbAdvancedSettings.Name = "ccbAdvancedSettings";
            this.ccbAdvancedSettings.Size = new System.Drawing.Size(182, 21);
            this.ccbAdvancedSettings.TabIndex = 5;
            this.ccbAdvancedSettings.SelectedIndexChanged += new System.EventHandler(this.ccbAdvancedSettings_SelectedIndexChanged);
            // 
            // coreLabel6
            // 
            this.coreLabel6.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel6.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel6.GrayMode = false;
            this.coreLabel6.Location = new System.Drawing.Point(26, 33);
            this.coreLabel6.Name = "coreLabel6";
            this.coreLabel6.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel6.Size = new System.Drawing.Size(62, 23);
            this.coreLabel6.TabIndex = 4;
            this.coreLabel6.Text = "Setting";
            this.coreLabel6.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // DmC5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreIndentedBox4);
            this.Controls.Add(this.coreIndentedBox3);
            this.Controls.Add(this.coreIndentedBox2);
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "DmC5";
            this.Size = new System.Drawing.Size(206, 262);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.coreIndentedBox2.ResumeLayout(false);
            this.coreIndentedBox3.ResumeLayout(false);
            this.coreIndentedBox4.ResumeLayout(false);
            this.coreIndentedBox4.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        private Core.Controls.CoreIndentedBox coreIndentedBox1;
        private Core.Controls.CoreTextBox txtMoney;
        private Core.Controls.CoreLabel coreLabel1;
        private Core.Controls.CoreIndentedBox coreIndentedBox2;
        private Core.Controls.CoreCheckBox chkAllLevels;
        private Core.Controls.CoreLabel coreLabel2;
        private Core.Controls.CoreIndentedBox coreIndentedBox3;
        private Core.Controls.CoreCheckBox chkHard;
        private Core.Controls.CoreCheckBox chkMedium;
        private Core.Controls.CoreCheckBox chkEasy;
        private Core.Controls.CoreLabel coreLabel5;
        private Core.Controls.CoreLabel coreLabel4;
        private Core.Controls.CoreLabel coreLabel3;
        private Core.Controls.CoreIndentedBox coreIndentedBox4;
        private Core.Controls.CoreTextBox txtAdvanced;
        private Core.Controls.CoreLabel coreLabel7;
        private Core.Controls.CoreComboBox ccbAdvancedSettings;
        private Core.Controls.CoreLabel coreLabel6;
        private Core.Controls.CoreButton coreButton1;
    }
}
