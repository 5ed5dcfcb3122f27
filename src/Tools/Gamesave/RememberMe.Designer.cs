namespace Modio.Tools.Gamesave
{
    partial class RememberMe
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox1;
        private Modio.Core.Controls.CoreButton coreButton2;
        private Modio.Core.Controls.CoreButton coreButton1;
        private Modio.Core.Controls.CoreTextBox pmp;
        private Modio.Core.Controls.CoreLabel pmpLbl;
        private Modio.Core.Controls.CoreTextBox health;
        private Modio.Core.Controls.CoreLabel healthLbl;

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

        private void InitializeComponent()
        {
            this.coreIndentedBox1 = new Modio.Core.Controls.CoreIndentedBox();
            this.coreButton2 = new Modio.Core.Controls.CoreButton();
            this.coreButton1 = new Modio.Core.Controls.CoreButton();
            this.pmp = new Modio.Core.Controls.CoreTextBox();
            this.pmpLbl = new Modio.Core.Controls.CoreLabel();
            this.health = new Modio.Core.Controls.CoreTextBox();
            this.healthLbl = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.coreButton2);
            this.coreIndentedBox1.Controls.Add(this.coreButton1);
            this.coreIndentedBox1.Controls.Add(this.pmp);
            this.coreIndentedBox1.Controls.Add(this.pmpLbl);
            this.coreIndentedBox1.Controls.Add(this.health);
            this.coreIndentedBox1.Controls.Add(this.healthLbl);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(254, 100);
            this.coreIndentedBox1.TabIndex = 0;
            this.coreIndentedBox1.Title = "Player";
            // 
            // coreButton2
            // 
            this.coreButton2.BackColor = System.Drawing.Color.Transparent;
            this.coreButton2.Icon = null;
            this.coreButton2.Location = new System.Drawing.Point(189, 59);
            this.coreButton2.Name = "coreButton2";
            this.coreButton2.Size = new System.Drawing.Size(52, 26);
            this.coreButton2.TabIndex = 5;
            this.coreButton2.Text = "Max";
            this.coreButton2.Click += new System.EventHandler(this.coreButton2_Click);
            // 
            // coreButton1
            // 
            this.coreButton1.BackColor = System.Drawing.Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new System.Drawing.Point(189, 30);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new System.Drawing.Size(52, 26);
            this.coreButton1.TabIndex = 4;
            this.coreButton1.Text = "Max";
            this.coreButton1.Click += new System.EventHandler(this.coreButton1_Click);
            // 
            // pmp
            // 
            this.pmp.BackColor = System.Drawing.Color.White;
            this.pmp.CustomMax = ((long)(2147483647));
            this.pmp.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.pmp.ForeColor = System.Drawing.Color.Gray;
            this.pmp.Location = new System.Drawing.Point(83, 62);
            this.pmp.MinNumber = 0;
            this.pmp.Name = "pmp";
            this.pmp.Placeholder = "";
            this.pmp.Size = new System.Drawing.Size(100, 23);
            this.pmp.TabIndex = 3;
            this.pmp.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // pmpLbl
            // 
            this.pmpLbl.BackColor = System.Drawing.Color.Transparent;
            this.pmpLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.pmpLbl.GrayMode = false;
            this.pmpLbl.Location = new System.Drawing.Point(26, 62);
            this.pmpLbl.Name = "pmpLbl";
            this.pmpLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.pmpLbl.Size = new System.Drawing.Size(51, 23);
            this.pmpLbl.TabIndex = 2;
            this.pmpLbl.Text = "PMP:";
            this.pmpLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // health
            // 
            this.health.BackColor = System.Drawing.Color.White;
            this.health.CustomMax = ((long)(2147483647));
            this.health.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.health.ForeColor = System.Drawing.Color.Gray;
            this.health.Location = new System.Drawing.Point(83, 33);
            this.health.MinNumber = 0;
            this.health.Name = "health";
            this.health.Placeholder = "";
            this.health.Size = new System.Drawing.Size(100, 23);
            this.health.TabIndex = 1;
            this.health.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
            // 
            // healthLbl
            // 
            this.healthLbl.BackColor = System.Drawing.Color.Transparent;
            this.healthLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.healthLbl.GrayMode = false;
            this.healthLbl.Location = new System.Drawing.Point(26, 33);
            this.healthLbl.Name = "healthLbl";
            this.healthLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.healthLbl.Size = new System.Drawing.Size(51, 23);
            this.healthLbl.TabIndex = 0;
            this.healthLbl.Text = "Health:";
            this.healthLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RememberMe
            // 
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "RememberMe";
            this.Size = new System.Drawing.Size(263, 110);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
