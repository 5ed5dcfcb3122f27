namespace Modio.Tools.Gamesave
{
    partial class NeedForSpeedRivals
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox1;
        private Modio.Core.Controls.CoreTextBox txtRacerCredits;
        private Modio.Core.Controls.CoreLabel lblSkillPoints;
        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox2;
        private Modio.Core.Controls.CoreTextBox txtCopCredits;
        private Modio.Core.Controls.CoreLabel coreLabel1;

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
            this.txtRacerCredits = new Modio.Core.Controls.CoreTextBox();
            this.lblSkillPoints = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox2 = new Modio.Core.Controls.CoreIndentedBox();
            this.txtCopCredits = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox1.SuspendLayout();
            this.coreIndentedBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.txtRacerCredits);
            this.coreIndentedBox1.Controls.Add(this.lblSkillPoints);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(248, 63);
            this.coreIndentedBox1.TabIndex = 2;
            this.coreIndentedBox1.Title = "Racer";
            // 
            // txtRacerCredits
            // 
            this.txtRacerCredits.BackColor = System.Drawing.Color.White;
            this.txtRacerCredits.CustomMax = ((long)(2147483647));
            this.txtRacerCredits.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtRacerCredits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.txtRacerCredits.Location = new System.Drawing.Point(121, 33);
            this.txtRacerCredits.MinNumber = 0;
            this.txtRacerCredits.Name = "txtRacerCredits";
            this.txtRacerCredits.Placeholder = "";
            this.txtRacerCredits.Size = new System.Drawing.Size(121, 23);
            this.txtRacerCredits.TabIndex = 0;
            this.txtRacerCredits.Text = "0";
            this.txtRacerCredits.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.UInt32;
            // 
            // lblSkillPoints
            // 
            this.lblSkillPoints.BackColor = System.Drawing.Color.Transparent;
            this.lblSkillPoints.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.lblSkillPoints.GrayMode = false;
            this.lblSkillPoints.Location = new System.Drawing.Point(26, 33);
            this.lblSkillPoints.Name = "lblSkillPoints";
            this.lblSkillPoints.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.lblSkillPoints.OverrideGlobalFontColor = false;
            this.lblSkillPoints.Size = new System.Drawing.Size(89, 23);
            this.lblSkillPoints.TabIndex = 0;
            this.lblSkillPoints.Text = "Credits :";
            this.lblSkillPoints.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreIndentedBox2
            // 
            this.coreIndentedBox2.AutoScroll = true;
            this.coreIndentedBox2.Controls.Add(this.txtCopCredits);
            this.coreIndentedBox2.Controls.Add(this.coreLabel1);
            this.coreIndentedBox2.Location = new System.Drawing.Point(3, 72);
            this.coreIndentedBox2.Name = "coreIndentedBox2";
            this.coreIndentedBox2.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox2.ShowText = true;
            this.coreIndentedBox2.Size = new System.Drawing.Size(248, 63);
            this.coreIndentedBox2.TabIndex = 3;
            this.coreIndentedBox2.Title = "Cop";
            // 
            // txtCopCredits
            // 
            this.txtCopCredits.BackColor = System.Drawing.Color.White;
            this.txtCopCredits.CustomMax = ((long)(2147483647));
            this.txtCopCredits.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtCopCredits.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.txtCopCredits.Location = new System.Drawing.Point(121, 33);
            this.txtCopCredits.MinNumber = 0;
            this.txtCopCredits.Name = "txtCopCredits";
            this.txtCopCredits.Placeholder = "";
            this.txtCopCredits.Size = new System.Drawing.Size(121, 23);
            this.txtCopCredits.TabIndex = 0;
            this.txtCopCredits.Text = "0";
            this.txtCopCredits.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.UInt32;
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
            this.coreLabel1.Size = new System.Drawing.Size(89, 23);
            this.coreLabel1.TabIndex = 0;
            this.coreLabel1.Text = "Credits :";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NeedForSpeedRivals
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreIndentedBox2);
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "NeedForSpeedRivals";
            this.Size = new System.Drawing.Size(503, 365);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.coreIndentedBox2.ResumeLayout(false);
            this.coreIndentedBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
