namespace Modio.Tools.Gamesave
{
    partial class GRID2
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
            this.txtFans = new Modio.Core.Controls.CoreTextBox();
            this.lblFans = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.txtFans);
            this.coreIndentedBox1.Controls.Add(this.lblFans);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(255, 62);
            this.coreIndentedBox1.TabIndex = 3;
            this.coreIndentedBox1.Title = "General";
            // 
            // txtFans
            // 
            this.txtFans.BackColor = System.Drawing.Color.White;
            this.txtFans.CustomMax = ((long)(999999999));
            this.txtFans.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtFans.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.txtFans.Location = new System.Drawing.Point(124, 33);
            this.txtFans.MinNumber = 0;
            this.txtFans.Name = "txtFans";
            this.txtFans.Placeholder = "";
            this.txtFans.Size = new System.Drawing.Size(121, 23);
            this.txtFans.TabIndex = 0;
            this.txtFans.Text = "0";
            this.txtFans.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // lblFans
            // 
            this.lblFans.BackColor = System.Drawing.Color.Transparent;
            this.lblFans.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.lblFans.GrayMode = false;
            this.lblFans.Location = new System.Drawing.Point(26, 33);
            this.lblFans.Name = "lblFans";
            this.lblFans.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.lblFans.OverrideGlobalFontColor = false;
            this.lblFans.Size = new System.Drawing.Size(92, 23);
            this.lblFans.TabIndex = 0;
            this.lblFans.Text = "Fans :";
            this.lblFans.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GRID2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "GRID2";
            this.Size = new System.Drawing.Size(263, 69);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox1;
        private Modio.Core.Controls.CoreTextBox txtFans;
        private Modio.Core.Controls.CoreLabel lblFans;
    }
}
