namespace Modio.Tools.Gamesave
{
    partial class SCBlacklist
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
            this.txtMoney1 = new Modio.Core.Controls.CoreTextBox();
            this.lblSkillPoints = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.txtMoney1);
            this.coreIndentedBox1.Controls.Add(this.lblSkillPoints);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(255, 62);
            this.coreIndentedBox1.TabIndex = 2;
            this.coreIndentedBox1.Title = "General";
            // 
            // txtMoney1
            // 
            this.txtMoney1.BackColor = System.Drawing.Color.White;
            this.txtMoney1.CustomMax = ((long)(999999999));
            this.txtMoney1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtMoney1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.txtMoney1.Location = new System.Drawing.Point(124, 33);
            this.txtMoney1.MinNumber = 0;
            this.txtMoney1.Name = "txtMoney1";
            this.txtMoney1.Placeholder = "";
            this.txtMoney1.Size = new System.Drawing.Size(121, 23);
            this.txtMoney1.TabIndex = 0;
            this.txtMoney1.Text = "0";
            this.txtMoney1.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // lblSkillPoints
            // 
            this.lblSkillPoints.BackColor = System.Drawing.Color.Transparent;
            this.lblSkillPoints.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.lblSkillPoints.GrayMode = false;
            this.lblSkillPoints.Location = new System.Drawing.Point(26, 33);
            this.lblSkillPoints.Name = "lblSkillPoints";
            this.lblSkillPoints.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.lblSkillPoints.Size = new System.Drawing.Size(92, 23);
            this.lblSkillPoints.TabIndex = 0;
            this.lblSkillPoints.Text = "Money :";
            this.lblSkillPoints.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SCBlacklist
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "SCBlacklist";
            this.Size = new System.Drawing.Size(263, 67);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox1;
        private Modio.Core.Controls.CoreTextBox txtMoney1;
        private Modio.Core.Controls.CoreLabel lblSkillPoints;
    }
}
