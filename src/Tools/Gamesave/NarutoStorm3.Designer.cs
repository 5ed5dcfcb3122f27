namespace Modio.Tools.Gamesave
{
    partial class NarutoStorm3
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
            this.heroMaxBtn = new Modio.Core.Controls.CoreButton();
            this.hero = new Modio.Core.Controls.CoreTextBox();
            this.heroLbl = new Modio.Core.Controls.CoreLabel();
            this.legendMaxBtn = new Modio.Core.Controls.CoreButton();
            this.legend = new Modio.Core.Controls.CoreTextBox();
            this.legendLbl = new Modio.Core.Controls.CoreLabel();
            this.ryoMaxBtn = new Modio.Core.Controls.CoreButton();
            this.ryo = new Modio.Core.Controls.CoreTextBox();
            this.ryoLbl = new Modio.Core.Controls.CoreLabel();
            this.unlockCharsChkBx = new Modio.Core.Controls.CoreCheckBox();
            this.coreIndentedBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.heroMaxBtn);
            this.coreIndentedBox1.Controls.Add(this.hero);
            this.coreIndentedBox1.Controls.Add(this.heroLbl);
            this.coreIndentedBox1.Controls.Add(this.legendMaxBtn);
            this.coreIndentedBox1.Controls.Add(this.legend);
            this.coreIndentedBox1.Controls.Add(this.legendLbl);
            this.coreIndentedBox1.Controls.Add(this.ryoMaxBtn);
            this.coreIndentedBox1.Controls.Add(this.ryo);
            this.coreIndentedBox1.Controls.Add(this.ryoLbl);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(234, 123);
            this.coreIndentedBox1.TabIndex = 0;
            this.coreIndentedBox1.Title = "Campaign Stats";
            // 
            // heroMaxBtn
            // 
            this.heroMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.heroMaxBtn.Icon = null;
            this.heroMaxBtn.Location = new System.Drawing.Point(181, 91);
            this.heroMaxBtn.Name = "heroMaxBtn";
            this.heroMaxBtn.Size = new System.Drawing.Size(46, 26);
            this.heroMaxBtn.TabIndex = 5;
            this.heroMaxBtn.Text = "Max";
            this.heroMaxBtn.Click += new System.EventHandler(this.heroMaxBtn_Click);
            // 
            // hero
            // 
            this.hero.BackColor = System.Drawing.Color.White;
            this.hero.CustomMax = 99999;
            this.hero.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.hero.ForeColor = System.Drawing.Color.Gray;
            this.hero.Location = new System.Drawing.Point(75, 91);
            this.hero.MinNumber = 0;
            this.hero.Name = "hero";
            this.hero.Placeholder = "";
            this.hero.Size = new System.Drawing.Size(100, 23);
            this.hero.TabIndex = 4;
            this.hero.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // heroLbl
            // 
            this.heroLbl.BackColor = System.Drawing.Color.Transparent;
            this.heroLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.heroLbl.GrayMode = false;
            this.heroLbl.Location = new System.Drawing.Point(24, 91);
            this.heroLbl.Name = "heroLbl";
            this.heroLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.heroLbl.Size = new System.Drawing.Size(32, 23);
            this.heroLbl.TabIndex = 6;
            this.heroLbl.Text = "Hero:";
            this.heroLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // legendMaxBtn
            // 
            this.legendMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.legendMaxBtn.Icon = null;
            this.legendMaxBtn.Location = new System.Drawing.Point(181, 62);
            this.legendMaxBtn.Name = "legendMaxBtn";
            this.legendMaxBtn.Size = new System.Drawing.Size(46, 26);
            this.legendMaxBtn.TabIndex = 3;
            this.legendMaxBtn.Text = "Max";
            this.legendMaxBtn.Click += new System.EventHandler(this.legendMaxBtn_Click);
            // 
            // legend
            // 
            this.legend.BackColor = System.Drawing.Color.White;
            this.legend.CustomMax = 99999;
            this.legend.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.legend.ForeColor = System.Drawing.Color.Gray;
            this.legend.Location = new System.Drawing.Point(75, 62);
            this.legend.MinNumber = 0;
            this.legend.Name = "legend";
            this.legend.Placeholder = "";
            this.legend.Size = new System.Drawing.Size(100, 23);
            this.legend.TabIndex = 2;
            this.legend.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // legendLbl
            // 
            this.legendLbl.BackColor = System.Drawing.Color.Transparent;
            this.legendLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.legendLbl.GrayMode = false;
            this.legendLbl.Location = new System.Drawing.Point(24, 62);
            this.legendLbl.Name = "legendLbl";
            this.legendLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.legendLbl.Size = new System.Drawing.Size(54, 23);
            this.legendLbl.TabIndex = 3;
            this.legendLbl.Text = "Legend :";
            this.legendLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // ryoMaxBtn
            // 
            this.ryoMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.ryoMaxBtn.Icon = null;
            this.ryoMaxBtn.Location = new System.Drawing.Point(181, 33);
            this.ryoMaxBtn.Name = "ryoMaxBtn";
            this.ryoMaxBtn.Size = new System.Drawing.Size(46, 26);
            this.ryoMaxBtn.TabIndex = 1;
            this.ryoMaxBtn.Text = "Max";
            this.ryoMaxBtn.Click += new System.EventHandler(this.ryoMaxBtn_Click);
            // 
            // ryo
            // 
            this.ryo.BackColor = System.Drawing.Color.White;
            this.ryo.CustomMax = int.MaxValue;
            this.ryo.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ryo.ForeColor = System.Drawing.Color.Gray;
            this.ryo.Location = new System.Drawing.Point(75, 33);
            this.ryo.MinNumber = 0;
            this.ryo.Name = "ryo";
            this.ryo.Placeholder = "";
            this.ryo.Size = new System.Drawing.Size(100, 23);
            this.ryo.TabIndex = 1;
            this.ryo.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // ryoLbl
            // 
            this.ryoLbl.BackColor = System.Drawing.Color.Transparent;
            this.ryoLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.ryoLbl.GrayMode = false;
            this.ryoLbl.Location = new System.Drawing.Point(24, 33);
            this.ryoLbl.Name = "ryoLbl";
            this.ryoLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.ryoLbl.Size = new System.Drawing.Size(32, 23);
            this.ryoLbl.TabIndex = 0;
            this.ryoLbl.Text = "Ryo :";
            this.ryoLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // unlockCharsChkBx
            // 
            this.unlockCharsChkBx.BackColor = System.Drawing.Color.Transparent;
            this.unlockCharsChkBx.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.unlockCharsChkBx.Checked = false;
            this.unlockCharsChkBx.Location = new System.Drawing.Point(8, 132);
            this.unlockCharsChkBx.Name = "unlockCharsChkBx";
            this.unlockCharsChkBx.Size = new System.Drawing.Size(192, 23);
            this.unlockCharsChkBx.TabIndex = 6;
            this.unlockCharsChkBx.Text = "Unlock All Freeplay Characters";
            // 
            // NarutoStorm3
            // 
            this.Controls.Add(this.unlockCharsChkBx);
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "NarutoStorm3";
            this.Size = new System.Drawing.Size(240, 161);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox1;
        private Modio.Core.Controls.CoreButton heroMaxBtn;
        private Modio.Core.Controls.CoreTextBox hero;
        private Modio.Core.Controls.CoreLabel heroLbl;
        private Modio.Core.Controls.CoreButton legendMaxBtn;
        private Modio.Core.Controls.CoreTextBox legend;
        private Modio.Core.Controls.CoreLabel legendLbl;
        private Modio.Core.Controls.CoreButton ryoMaxBtn;
        private Modio.Core.Controls.CoreTextBox ryo;
        private Modio.Core.Controls.CoreLabel ryoLbl;
        private Modio.Core.Controls.CoreCheckBox unlockCharsChkBx;
    }
}
