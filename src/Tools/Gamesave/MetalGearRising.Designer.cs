namespace Modio.Tools.Gamesave
{
    partial class MetalGearRising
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
            this.lblBp = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox1 = new Modio.Core.Controls.CoreIndentedBox();
            this.txtBp = new Modio.Core.Controls.CoreTextBox();
            this.coreIndentedBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblBp
            // 
            this.lblBp.BackColor = System.Drawing.Color.Transparent;
            this.lblBp.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.lblBp.GrayMode = false;
            this.lblBp.Location = new System.Drawing.Point(26, 33);
            this.lblBp.Name = "lblBp";
            this.lblBp.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.lblBp.Size = new System.Drawing.Size(44, 23);
            this.lblBp.TabIndex = 0;
            this.lblBp.Text = "BP:";
            this.lblBp.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.txtBp);
            this.coreIndentedBox1.Controls.Add(this.lblBp);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 0);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(200, 64);
            this.coreIndentedBox1.TabIndex = 2;
            this.coreIndentedBox1.Title = "General";
            // 
            // txtBp
            // 
            this.txtBp.BackColor = System.Drawing.Color.White;
            this.txtBp.CustomMax = long.MaxValue;
            this.txtBp.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtBp.ForeColor = System.Drawing.Color.Gray;
            this.txtBp.Location = new System.Drawing.Point(76, 33);
            this.txtBp.MinNumber = 0;
            this.txtBp.Name = "txtBp";
            this.txtBp.Placeholder = "";
            this.txtBp.Size = new System.Drawing.Size(118, 23);
            this.txtBp.TabIndex = 3;
            this.txtBp.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            // 
            // MetalGearRising
            // 
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "MetalGearRising";
            this.Size = new System.Drawing.Size(208, 68);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private Modio.Core.Controls.CoreLabel lblBp;
        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox1;
        private Modio.Core.Controls.CoreTextBox txtBp;
    }
}
