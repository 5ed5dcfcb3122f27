namespace Modio.Tools.Gamesave
{
    partial class NBA2K13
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
            this.coreLabel2 = new Modio.Core.Controls.CoreLabel();
            this.txtSkillPoints = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.txtFans);
            this.coreIndentedBox1.Controls.Add(this.coreLabel2);
            this.coreIndentedBox1.Controls.Add(this.txtSkillPoints);
            this.coreIndentedBox1.Controls.Add(this.coreLabel1);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(263, 96);
            this.coreIndentedBox1.TabIndex = 2;
            this.coreIndentedBox1.Title = "Player";
            // 
            // txtFans
            // 
            this.txtFans.BackColor = System.Drawing.Color.White;
            this.txtFans.CustomMax = 70;
            this.txtFans.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtFans.ForeColor = System.Drawing.Color.Gray;
            this.txtFans.Location = new System.Drawing.Point(111, 62);
            this.txtFans.MinNumber = 0;
            this.txtFans.Name = "txtFans";
            this.txtFans.Placeholder = "";
            this.txtFans.Size = new System.Drawing.Size(146, 23);
            this.txtFans.TabIndex = 1;
            this.txtFans.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new System.Drawing.Point(26, 62);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.OverrideGlobalFontColor = false;
            this.coreLabel2.Size = new System.Drawing.Size(79, 23);
            this.coreLabel2.TabIndex = 9;
            this.coreLabel2.Text = "Fans :";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSkillPoints
            // 
            this.txtSkillPoints.BackColor = System.Drawing.Color.White;
            this.txtSkillPoints.CustomMax = 99999;
            this.txtSkillPoints.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtSkillPoints.ForeColor = System.Drawing.Color.Gray;
            this.txtSkillPoints.Location = new System.Drawing.Point(111, 33);
            this.txtSkillPoints.MinNumber = 0;
            this.txtSkillPoints.Name = "txtSkillPoints";
            this.txtSkillPoints.Placeholder = "";
            this.txtSkillPoints.Size = new System.Drawing.Size(146, 23);
            this.txtSkillPoints.TabIndex = 0;
            this.txtSkillPoints.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int64;
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(26, 33);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.OverrideGlobalFontColor = false;
            this.coreLabel1.Size = new System.Drawing.Size(79, 23);
            this.coreLabel1.TabIndex = 5;
            this.coreLabel1.Text = "Skill Points :";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NBA2K13
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "NBA2K13";
            this.Size = new System.Drawing.Size(276, 105);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox1;
        private Modio.Core.Controls.CoreTextBox txtFans;
        private Modio.Core.Controls.CoreLabel coreLabel2;
        private Modio.Core.Controls.CoreTextBox txtSkillPoints;
        private Modio.Core.Controls.CoreLabel coreLabel1;
    }
}
