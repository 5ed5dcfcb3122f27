namespace Modio.Tools.Gamesave
{
    partial class BioshockInfnite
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
            this.txtLockpicks = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel2 = new Modio.Core.Controls.CoreLabel();
            this.txtMoney = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.txtLockpicks);
            this.coreIndentedBox1.Controls.Add(this.coreLabel2);
            this.coreIndentedBox1.Controls.Add(this.txtMoney);
            this.coreIndentedBox1.Controls.Add(this.coreLabel1);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(214, 95);
            this.coreIndentedBox1.TabIndex = 0;
            this.coreIndentedBox1.Title = "Player";
            // 
            // txtLockpicks
            // 
            this.txtLockpicks.BackColor = System.Drawing.Color.White;
            this.txtLockpicks.CustomMax = ((long)(999));
            this.txtLockpicks.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtLockpicks.ForeColor = System.Drawing.Color.Gray;
            this.txtLockpicks.Location = new System.Drawing.Point(110, 62);
            this.txtLockpicks.MinNumber = 0;
            this.txtLockpicks.Name = "txtLockpicks";
            this.txtLockpicks.Placeholder = "";
            this.txtLockpicks.Size = new System.Drawing.Size(97, 23);
            this.txtLockpicks.TabIndex = 1;
            this.txtLockpicks.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new System.Drawing.Point(26, 62);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.Size = new System.Drawing.Size(78, 23);
            this.coreLabel2.TabIndex = 5;
            this.coreLabel2.Text = "Lockpicks :";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMoney
            // 
            this.txtMoney.BackColor = System.Drawing.Color.White;
            this.txtMoney.CustomMax = ((long)(99999));
            this.txtMoney.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtMoney.ForeColor = System.Drawing.Color.Gray;
            this.txtMoney.Location = new System.Drawing.Point(110, 33);
            this.txtMoney.MinNumber = 0;
            this.txtMoney.Name = "txtMoney";
            this.txtMoney.Placeholder = "";
            this.txtMoney.Size = new System.Drawing.Size(97, 23);
            this.txtMoney.TabIndex = 0;
            this.txtMoney.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(26, 33);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.Size = new System.Drawing.Size(87, 23);
            this.coreLabel1.TabIndex = 3;
            this.coreLabel1.Text = "Silver Eagles :";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BioshockInfnite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "BioshockInfnite";
            this.Size = new System.Drawing.Size(221, 103);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox1;
        private Modio.Core.Controls.CoreLabel coreLabel2;
        private Modio.Core.Controls.CoreTextBox txtMoney;
        private Modio.Core.Controls.CoreLabel coreLabel1;
        private Modio.Core.Controls.CoreTextBox txtLockpicks;
    }
}
