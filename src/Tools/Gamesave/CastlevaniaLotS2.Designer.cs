namespace Modio.Tools.Gamesave
{
    partial class CastlevaniaLotS2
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
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.experience = new Modio.Core.Controls.CoreTextBox();
            this.SuspendLayout();
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(12, 12);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.OverrideGlobalFontColor = false;
            this.coreLabel1.Size = new System.Drawing.Size(75, 23);
            this.coreLabel1.TabIndex = 0;
            this.coreLabel1.Text = "Experience:";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // experience
            // 
            this.experience.BackColor = System.Drawing.Color.White;
            this.experience.CustomMax = ((long)(9223372036854775807));
            this.experience.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.experience.ForeColor = System.Drawing.Color.Gray;
            this.experience.Location = new System.Drawing.Point(93, 12);
            this.experience.MinNumber = 0;
            this.experience.Name = "experience";
            this.experience.Placeholder = "";
            this.experience.Size = new System.Drawing.Size(100, 23);
            this.experience.TabIndex = 1;
            this.experience.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            // 
            // CastlevaniaLotS2
            // 
            this.Controls.Add(this.experience);
            this.Controls.Add(this.coreLabel1);
            this.Name = "CastlevaniaLotS2";
            this.Size = new System.Drawing.Size(294, 150);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Modio.Core.Controls.CoreLabel coreLabel1;
        private Modio.Core.Controls.CoreTextBox experience;
    }
}
