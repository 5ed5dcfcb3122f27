using Modio.Core.Controls;

namespace Modio.Tools.Gamesave
{
    partial class DiRT3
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
            this.coreButton1 = new Modio.Core.Controls.CoreButton();
            this.coreIndentedBox1 = new Modio.Core.Controls.CoreIndentedBox();
            this.txtXP = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel3 = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreButton1
            // 
            this.coreButton1.BackColor = System.Drawing.Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new System.Drawing.Point(212, 32);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new System.Drawing.Size(74, 26);
            this.coreButton1.TabIndex = 2;
            this.coreButton1.Text = "Max XP";
            this.coreButton1.Click += new System.EventHandler(this.coreButton1_Click);
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.txtXP);
            this.coreIndentedBox1.Controls.Add(this.coreButton1);
            this.coreIndentedBox1.Controls.Add(this.coreLabel3);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(292, 63);
            this.coreIndentedBox1.TabIndex = 3;
            this.coreIndentedBox1.Title = "Player";
            // 
            // txtXP
            // 
            this.txtXP.BackColor = System.Drawing.Color.White;
            this.txtXP.CustomMax = 999L;
            this.txtXP.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtXP.ForeColor = System.Drawing.Color.Gray;
            this.txtXP.Location = new System.Drawing.Point(86, 33);
            this.txtXP.MinNumber = 0;
            this.txtXP.Name = "txtXP";
            this.txtXP.Placeholder = "";
            this.txtXP.Size = new System.Drawing.Size(121, 23);
            this.txtXP.TabIndex = 0;
            this.txtXP.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
            // 
            // coreLabel3
            // 
            this.coreLabel3.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel3.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel3.GrayMode = false;
            this.coreLabel3.Location = new System.Drawing.Point(26, 33);
            this.coreLabel3.Name = "coreLabel3";
            this.coreLabel3.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel3.OverrideGlobalFontColor = false;
            this.coreLabel3.Size = new System.Drawing.Size(54, 23);
            this.coreLabel3.TabIndex = 3;
            this.coreLabel3.Text = "XP :";
            this.coreLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DiRT3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "DiRT3";
            this.Size = new System.Drawing.Size(302, 71);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.ResumeLayout(false);
        }


        #endregion

        private Core.Controls.CoreButton coreButton1;
        private Core.Controls.CoreIndentedBox coreIndentedBox1;
        private CoreTextBox txtXP;
        private CoreLabel coreLabel3;
    }
}
