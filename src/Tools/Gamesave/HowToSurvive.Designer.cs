using Modio.Core.Controls;

namespace Modio.Tools.Gamesave
{
    partial class HowToSurvive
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
            this.coreIndentedBox1 = new CoreIndentedBox();
            this.coreLabel1 = new CoreLabel();
            this.coreLabel2 = new CoreLabel();
            this.coreLabel3 = new CoreLabel();
            this.txtAbbyExp = new CoreTextBox();
            this.txtJackExp = new CoreTextBox();
            this.txtKenjiExp = new CoreTextBox();
            this.txtAbbyLevel = new CoreTextBox();
            this.txtJackLevel = new CoreTextBox();
            this.txtKenjiLevel = new CoreTextBox();
            this.chbAbbySkillTree = new CoreCheckBox();
            this.chbJackSkillTree = new CoreCheckBox();
            this.chbKenjiSkillTree = new CoreCheckBox();
            this.coreButton1 = new CoreButton();
            this.coreButton2 = new CoreButton();
            this.coreButton3 = new CoreButton();
            this.coreIndentedBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.txtJackLevel);
            this.coreIndentedBox1.Controls.Add(this.coreButton3);
            this.coreIndentedBox1.Controls.Add(this.coreButton2);
            this.coreIndentedBox1.Controls.Add(this.coreButton1);
            this.coreIndentedBox1.Controls.Add(this.chbKenjiSkillTree);
            this.coreIndentedBox1.Controls.Add(this.chbJackSkillTree);
            this.coreIndentedBox1.Controls.Add(this.chbAbbySkillTree);
            this.coreIndentedBox1.Controls.Add(this.txtKenjiLevel);
            this.coreIndentedBox1.Controls.Add(this.txtAbbyLevel);
            this.coreIndentedBox1.Controls.Add(this.txtKenjiExp);
            this.coreIndentedBox1.Controls.Add(this.txtJackExp);
            this.coreIndentedBox1.Controls.Add(this.txtAbbyExp);
            this.coreIndentedBox1.Controls.Add(this.coreLabel3);
            this.coreIndentedBox1.Controls.Add(this.coreLabel2);
            this.coreIndentedBox1.Controls.Add(this.coreLabel1);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(418, 132);
            this.coreIndentedBox1.TabIndex = 0;
            this.coreIndentedBox1.Title = "Characters";
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(26, 33);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = Modio.GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.OverrideGlobalFontColor = false;
            this.coreLabel1.Size = new System.Drawing.Size(75, 23);
            this.coreLabel1.TabIndex = 0;
            this.coreLabel1.Text = "Abby";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new System.Drawing.Point(26, 62);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = Modio.GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.OverrideGlobalFontColor = false;
            this.coreLabel2.Size = new System.Drawing.Size(75, 23);
            this.coreLabel2.TabIndex = 1;
            this.coreLabel2.Text = "Jack";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel3
            // 
            this.coreLabel3.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel3.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel3.GrayMode = false;
            this.coreLabel3.Location = new System.Drawing.Point(26, 91);
            this.coreLabel3.Name = "coreLabel3";
            this.coreLabel3.OverflowMode = Modio.GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel3.OverrideGlobalFontColor = false;
            this.coreLabel3.Size = new System.Drawing.Size(75, 23);
            this.coreLabel3.TabIndex = 2;
            this.coreLabel3.Text = "Kenji";
            this.coreLabel3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtAbbyExp
            // 
            this.txtAbbyExp.BackColor = System.Drawing.Color.White;
            this.txtAbbyExp.CustomMax = 9223372036854775807L;
            this.txtAbbyExp.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtAbbyExp.ForeColor = System.Drawing.Color.Gray;
            this.txtAbbyExp.Location = new System.Drawing.Point(107, 33);
            this.txtAbbyExp.MinNumber = 0;
            this.txtAbbyExp.Name = "txtAbbyExp";
            this.txtAbbyExp.Placeholder = "";
            this.txtAbbyExp.Size = new System.Drawing.Size(100, 23);
            this.txtAbbyExp.TabIndex = 3;
            this.txtAbbyExp.TextInput = CoreTextBox.TextInputStyle.Normal;
            // 
            // txtJackExp
            // 
            this.txtJackExp.BackColor = System.Drawing.Color.White;
            this.txtJackExp.CustomMax = 9223372036854775807L;
            this.txtJackExp.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtJackExp.ForeColor = System.Drawing.Color.Gray;
            this.txtJackExp.Location = new System.Drawing.Point(107, 62);
            this.txtJackExp.MinNumber = 0;
            this.txtJackExp.Name = "txtJackExp";
            this.txtJackExp.Placeholder = "";
            this.txtJackExp.Size = new System.Drawing.Size(100, 23);
            this.txtJackExp.TabIndex = 4;
            this.txtJackExp.TextInput = CoreTextBox.TextInputStyle.Normal;
            // 
            // txtKenjiExp
            // 
            this.txtKenjiExp.BackColor = System.Drawing.Color.White;
            this.txtKenjiExp.CustomMax = 9223372036854775807L;
            this.txtKenjiExp.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtKenjiExp.ForeColor = System.Drawing.Color.Gray;
            this.txtKenjiExp.Location = new System.Drawing.Point(107, 91);
            this.txtKenjiExp.MinNumber = 0;
            this.txtKenjiExp.Name = "txtKenjiExp";
            this.txtKenjiExp.Placeholder = "";
            this.txtKenjiExp.Size = new System.Drawing.Size(100, 23);
            this.txtKenjiExp.TabIndex = 5;
            this.txtKenjiExp.TextInput = CoreTextBox.TextInputStyle.Normal;
            // 
            // txtAbbyLevel
            // 
            this.txtAbbyLevel.BackColor = System.Drawing.Color.White;
            this.txtAbbyLevel.CustomMax = 15L;
            this.txtAbbyLevel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtAbbyLevel.ForeColor = System.Drawing.Color.Gray;
            this.txtAbbyLevel.Location = new System.Drawing.Point(213, 33);
            this.txtAbbyLevel.MinNumber = 0;
            this.txtAbbyLevel.Name = "txtAbbyLevel";
            this.txtAbbyLevel.Placeholder = "";
            this.txtAbbyLevel.Size = new System.Drawing.Size(49, 23);
            this.txtAbbyLevel.TabIndex = 6;
            this.txtAbbyLevel.TextInput = CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // txtJackLevel
            // 
            this.txtJackLevel.BackColor = System.Drawing.Color.White;
            this.txtJackLevel.CustomMax = 15L;
            this.txtJackLevel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtJackLevel.ForeColor = System.Drawing.Color.Gray;
            this.txtJackLevel.Location = new System.Drawing.Point(213, 61);
            this.txtJackLevel.MinNumber = 0;
            this.txtJackLevel.Name = "txtJackLevel";
            this.txtJackLevel.Placeholder = "";
            this.txtJackLevel.Size = new System.Drawing.Size(49, 23);
            this.txtJackLevel.TabIndex = 7;
            this.txtJackLevel.TextInput = CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // txtKenjiLevel
            // 
            this.txtKenjiLevel.BackColor = System.Drawing.Color.White;
            this.txtKenjiLevel.CustomMax = 15L;
            this.txtKenjiLevel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtKenjiLevel.ForeColor = System.Drawing.Color.Gray;
            this.txtKenjiLevel.Location = new System.Drawing.Point(213, 91);
            this.txtKenjiLevel.MinNumber = 0;
            this.txtKenjiLevel.Name = "txtKenjiLevel";
            this.txtKenjiLevel.Placeholder = "";
            this.txtKenjiLevel.Size = new System.Drawing.Size(49, 23);
            this.txtKenjiLevel.TabIndex = 8;
            this.txtKenjiLevel.TextInput = CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // chbAbbySkillTree
            // 
            this.chbAbbySkillTree.BackColor = System.Drawing.Color.Transparent;
            this.chbAbbySkillTree.BoxType = CoreCheckBox.BoxDisplayType.Checkbox;
            this.chbAbbySkillTree.Checked = false;
            this.chbAbbySkillTree.Location = new System.Drawing.Point(324, 33);
            this.chbAbbySkillTree.Name = "chbAbbySkillTree";
            this.chbAbbySkillTree.Size = new System.Drawing.Size(78, 23);
            this.chbAbbySkillTree.TabIndex = 9;
            this.chbAbbySkillTree.Text = "Skill Tree";
            // 
            // chbJackSkillTree
            // 
            this.chbJackSkillTree.BackColor = System.Drawing.Color.Transparent;
            this.chbJackSkillTree.BoxType = CoreCheckBox.BoxDisplayType.Checkbox;
            this.chbJackSkillTree.Checked = false;
            this.chbJackSkillTree.Location = new System.Drawing.Point(324, 62);
            this.chbJackSkillTree.Name = "chbJackSkillTree";
            this.chbJackSkillTree.Size = new System.Drawing.Size(78, 23);
            this.chbJackSkillTree.TabIndex = 10;
            this.chbJackSkillTree.Text = "Skill Tree";
            // 
            // chbKenjiSkillTree
            // 
            this.chbKenjiSkillTree.BackColor = System.Drawing.Color.Transparent;
            this.chbKenjiSkillTree.BoxType = CoreCheckBox.BoxDisplayType.Checkbox;
            this.chbKenjiSkillTree.Checked = false;
            this.chbKenjiSkillTree.Location = new System.Drawing.Point(324, 91);
            this.chbKenjiSkillTree.Name = "chbKenjiSkillTree";
            this.chbKenjiSkillTree.Size = new System.Drawing.Size(78, 23);
            this.chbKenjiSkillTree.TabIndex = 11;
            this.chbKenjiSkillTree.Text = "Skill Tree";
            // 
            // coreButton1
            // 
            this.coreButton1.BackColor = System.Drawing.Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new System.Drawing.Point(268, 32);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new System.Drawing.Size(47, 26);
            this.coreButton1.TabIndex = 12;
            this.coreButton1.Text = "Max";
            this.coreButton1.Click += new System.EventHandler(this.coreButton1_Click);
            // 
            // coreButton2
            // 
            this.coreButton2.BackColor = System.Drawing.Color.Transparent;
            this.coreButton2.Icon = null;
            this.coreButton2.Location = new System.Drawing.Point(268, 61);
            this.coreButton2.Name = "coreButton2";
            this.coreButton2.Size = new System.Drawing.Size(47, 26);
            this.coreButton2.TabIndex = 13;
            this.coreButton2.Text = "Max";
            this.coreButton2.Click += new System.EventHandler(this.coreButton2_Click);
            // 
            // coreButton3
            // 
            this.coreButton3.BackColor = System.Drawing.Color.Transparent;
            this.coreButton3.Icon = null;
            this.coreButton3.Location = new System.Drawing.Point(268, 90);
            this.coreButton3.Name = "coreButton3";
            this.coreButton3.Size = new System.Drawing.Size(47, 26);
            this.coreButton3.TabIndex = 14;
            this.coreButton3.Text = "Max";
            this.coreButton3.Click += new System.EventHandler(this.coreButton3_Click);
            // 
            // HowToSurvive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "HowToSurvive";
            this.Size = new System.Drawing.Size(428, 140);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private CoreIndentedBox coreIndentedBox1;
        private CoreTextBox txtJackLevel;
        private CoreButton coreButton3;
        private CoreButton coreButton2;
        private CoreButton coreButton1;
        private CoreCheckBox chbKenjiSkillTree;
        private CoreCheckBox chbJackSkillTree;
        private CoreCheckBox chbAbbySkillTree;
        private CoreTextBox txtKenjiLevel;
        private CoreTextBox txtAbbyLevel;
        private CoreTextBox txtKenjiExp;
        private CoreTextBox txtJackExp;
        private CoreTextBox txtAbbyExp;
        private CoreLabel coreLabel3;
        private CoreLabel coreLabel2;
        private CoreLabel coreLabel1;
    }
}
