namespace Modio.Tools.Gamesave
{
    partial class ResidentEvilRevelations
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox1;
        private Modio.Core.Controls.CoreTextBox txtXP;
        private Modio.Core.Controls.CoreLabel coreLabel1;
        private Modio.Core.Controls.CoreLabel coreLabel2;
        private Modio.Core.Controls.CoreTextBox txtBP;
        private Modio.Core.Controls.CoreButton coreButton2;
        private Modio.Core.Controls.CoreButton coreButton1;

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
            this.coreLabel2 = new Modio.Core.Controls.CoreLabel();
            this.txtBP = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.txtXP = new Modio.Core.Controls.CoreTextBox();
            this.coreIndentedBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.coreButton2);
            this.coreIndentedBox1.Controls.Add(this.coreButton1);
            this.coreIndentedBox1.Controls.Add(this.coreLabel2);
            this.coreIndentedBox1.Controls.Add(this.txtBP);
            this.coreIndentedBox1.Controls.Add(this.coreLabel1);
            this.coreIndentedBox1.Controls.Add(this.txtXP);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(223, 97);
            this.coreIndentedBox1.TabIndex = 0;
            this.coreIndentedBox1.Title = "General";
            // 
            // coreButton2
            // 
            this.coreButton2.BackColor = System.Drawing.Color.Transparent;
            this.coreButton2.Icon = null;
            this.coreButton2.Location = new System.Drawing.Point(172, 61);
            this.coreButton2.Name = "coreButton2";
            this.coreButton2.Size = new System.Drawing.Size(38, 26);
            this.coreButton2.TabIndex = 5;
            this.coreButton2.Text = "Max";
            this.coreButton2.Click += new System.EventHandler(this.coreButton2_Click);
            // 
            // coreButton1
            // 
            this.coreButton1.BackColor = System.Drawing.Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new System.Drawing.Point(172, 32);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new System.Drawing.Size(38, 26);
            this.coreButton1.TabIndex = 4;
            this.coreButton1.Text = "Max";
            this.coreButton1.Click += new System.EventHandler(this.coreButton1_Click);
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new System.Drawing.Point(26, 62);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.Size = new System.Drawing.Size(33, 23);
            this.coreLabel2.TabIndex = 3;
            this.coreLabel2.Text = "BP :";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtBP
            // 
            this.txtBP.BackColor = System.Drawing.Color.White;
            this.txtBP.CustomMax = long.MaxValue;
            this.txtBP.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtBP.ForeColor = System.Drawing.Color.Gray;
            this.txtBP.Location = new System.Drawing.Point(65, 62);
            this.txtBP.MinNumber = 0;
            this.txtBP.Name = "txtBP";
            this.txtBP.Placeholder = "";
            this.txtBP.Size = new System.Drawing.Size(100, 23);
            this.txtBP.TabIndex = 2;
            this.txtBP.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(26, 33);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.Size = new System.Drawing.Size(33, 23);
            this.coreLabel1.TabIndex = 1;
            this.coreLabel1.Text = "XP :";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtXP
            // 
            this.txtXP.BackColor = System.Drawing.Color.White;
            this.txtXP.CustomMax = long.MaxValue;
            this.txtXP.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtXP.ForeColor = System.Drawing.Color.Gray;
            this.txtXP.Location = new System.Drawing.Point(65, 33);
            this.txtXP.MinNumber = 0;
            this.txtXP.Name = "txtXP";
            this.txtXP.Placeholder = "";
            this.txtXP.Size = new System.Drawing.Size(100, 23);
            this.txtXP.TabIndex = 0;
            this.txtXP.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
            // 
            // ResidentEvilRevelations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "ResidentEvilRevelations";
            this.Size = new System.Drawing.Size(231, 105);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
