namespace Modio.Pages
{
    partial class ISOExplorer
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
            this.coreExplorer1 = new Modio.Core.Controls.CoreExplorer();
            this.SuspendLayout();
            // 
            // coreButton1
            // 
            this.coreButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.coreButton1.BackColor = System.Drawing.Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new System.Drawing.Point(3, 265);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new System.Drawing.Size(125, 26);
            this.coreButton1.TabIndex = 1;
            this.coreButton1.Text = "Open Xbox ISO";
            this.coreButton1.Click += new System.EventHandler(this.coreButton1_Click);
            // 
            // coreExplorer1
            // 
            this.coreExplorer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.coreExplorer1.Location = new System.Drawing.Point(3, 3);
            this.coreExplorer1.Name = "coreExplorer1";
            this.coreExplorer1.Size = new System.Drawing.Size(503, 256);
            this.coreExplorer1.TabIndex = 0;
            // 
            // ISOExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanReopen = false;
            this.Controls.Add(this.coreButton1);
            this.Controls.Add(this.coreExplorer1);
            this.Name = "ISOExplorer";
            this.Size = new System.Drawing.Size(509, 294);
            this.Title = "ISO Explorer";
            this.ResumeLayout(false);

        }

        #endregion

        private Core.Controls.CoreExplorer coreExplorer1;
        private Core.Controls.CoreButton coreButton1;
    }
}
