using Modio.Core.Controls;

namespace Modio.Tools.Gamesave
{
    partial class InjustiveGodsAmoungUs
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
            this.coreIndentedBox1 = new CoreIndentedBox();
            this.txtAccessKeys = new CoreTextBox();
            this.txtAccessCards = new CoreTextBox();
            this.txtXP = new CoreTextBox();
            this.coreLabel3 = new CoreLabel();
            this.coreLabel2 = new CoreLabel();
            this.coreLabel1 = new CoreLabel();
            this.coreIndentedBox2 = new CoreIndentedBox();
            this.chkArchiveUnlocks = new CoreCheckBox();
            this.coreIndentedBox1.SuspendLayout();
            this.coreIndentedBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.txtAccessKeys);
            this.coreIndentedBox1.Controls.Add(this.txtAccessCards);
            this.coreIndentedBox1.Controls.Add(this.txtXP);
            this.coreIndentedBox1.Controls.Add(this.coreLabel3);
            this.coreIndentedBox1.Controls.Add(this.coreLabel2);
            this.coreIndentedBox1.Controls.Add(this.coreLabel1);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(236, 126);
            this.coreIndentedBox1.TabIndex = 0;
            this.coreIndentedBox1.Title = "General";
            // 
            // txtAccessKeys
            // 
            this.txtAccessKeys.BackColor = System.Drawing.Color.White;
            this.txtAccessKeys.CustomMax = 9223372036854775807L;
            this.txtAccessKeys.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtAccessKeys.ForeColor = System.Drawing.Color.Gray;
            this.txtAccessKeys.Location = new System.Drawing.Point(121, 91);
            this.txtAccessKeys.MinNumber = 0;
            this.txtAccessKeys.Name = "txtAccessKeys";
            this.txtAccessKeys.Placeholder = "";
            this.txtAccessKeys.Size = new System.Drawing.Size(100, 23);
            this.txtAccessKeys.TabIndex = 5;
            this.txtAccessKeys.TextInput = CoreTextBox.TextInputStyle.Normal;
            // 
            // txtAccessCards
            // 
            this.txtAccessCards.BackColor = System.Drawing.Color.White;
            this.txtAccessCards.CustomMax = 9223372036854775807L;
            this.txtAccessCards.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtAccessCards.ForeColor = System.Drawing.Color.Gray;
            this.txtAccessCards.Location = new System.Drawing.Point(121, 62);
            this.txtAccessCards.MinNumber = 0;
            this.txtAccessCards.Name = "txtAccessCards";
            this.txtAccessCards.Placeholder = "";
            this.txtAccessCards.Size = new System.Drawing.Size(100, 23);
            this.txtAccessCards.TabIndex = 4;
            this.txtAccessCards.TextInput = CoreTextBox.TextInputStyle.Normal;
            // 
            // txtXP
            // 
            this.txtXP.BackColor = System.Drawing.Color.White;
            this.txtXP.CustomMax = 9223372036854775807L;
            this.txtXP.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtXP.ForeColor = System.Drawing.Color.Gray;
            this.txtXP.Location = new System.Drawing.Point(121, 33);
            this.txtXP.MinNumber = 0;
            this.txtXP.Name = "txtXP";
            this.txtXP.Placeholder = "";
            this.txtXP.Size = new System.Drawing.Size(100, 23);
            this.txtXP.TabIndex = 3;
            this.txtXP.TextInput = CoreTextBox.TextInputStyle.Normal;
            // 
            // coreLabel3
            // 
            this.coreLabel3.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel3.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel3.GrayMode = false;
            this.coreLabel3.Location = new System.Drawing.Point(26, 91);
            this.coreLabel3.Name = "coreLabel3";
            this.coreLabel3.OverflowMode = Modio.GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel3.Size = new System.Drawing.Size(89, 23);
            this.coreLabel3.TabIndex = 2;
            this.coreLabel3.Text = "Access Keys:";
            this.coreLabel3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new System.Drawing.Point(26, 62);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = Modio.GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.Size = new System.Drawing.Size(89, 23);
            this.coreLabel2.TabIndex = 1;
            this.coreLabel2.Text = "Access Cards:";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(26, 33);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = Modio.GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.Size = new System.Drawing.Size(89, 23);
            this.coreLabel1.TabIndex = 0;
            this.coreLabel1.Text = "XP:";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreIndentedBox2
            // 
            this.coreIndentedBox2.AutoScroll = true;
            this.coreIndentedBox2.Controls.Add(this.chkArchiveUnlocks);
            this.coreIndentedBox2.Location = new System.Drawing.Point(3, 135);
            this.coreIndentedBox2.Name = "coreIndentedBox2";
            this.coreIndentedBox2.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox2.ShowText = true;
            this.coreIndentedBox2.Size = new System.Drawing.Size(236, 66);
            this.coreIndentedBox2.TabIndex = 1;
            this.coreIndentedBox2.Title = "Unlocks";
            // 
            // chkArchiveUnlocks
            // 
            this.chkArchiveUnlocks.BackColor = System.Drawing.Color.Transparent;
            this.chkArchiveUnlocks.BoxType = CoreCheckBox.BoxDisplayType.Checkbox;
            this.chkArchiveUnlocks.Checked = false;
            this.chkArchiveUnlocks.Location = new System.Drawing.Point(26, 33);
            this.chkArchiveUnlocks.Name = "chkArchiveUnlocks";
            this.chkArchiveUnlocks.Size = new System.Drawing.Size(195, 23);
            this.chkArchiveUnlocks.TabIndex = 0;
            this.chkArchiveUnlocks.Text = "All Archives Unlocked";
            // 
            // InjustiveGodsAmoungUs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreIndentedBox2);
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "InjustiveGodsAmoungUs";
            this.Size = new System.Drawing.Size(246, 207);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.coreIndentedBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private CoreIndentedBox coreIndentedBox1;
        private CoreLabel coreLabel1;
        private CoreTextBox txtAccessKeys;
        private CoreTextBox txtAccessCards;
        private CoreTextBox txtXP;
        private CoreLabel coreLabel3;
        private CoreLabel coreLabel2;
        private CoreIndentedBox coreIndentedBox2;
        private CoreCheckBox chkArchiveUnlocks;
    }
}
