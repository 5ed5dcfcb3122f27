namespace Modio.Tools.Gamesave
{
    partial class NinjaGaidenRazorsEdge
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
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.txtKarma = new Modio.Core.Controls.CoreTextBox();
            this.txtHealth = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel2 = new Modio.Core.Controls.CoreLabel();
            this.txtMana = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel3 = new Modio.Core.Controls.CoreLabel();
            this.txtAyane = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel4 = new Modio.Core.Controls.CoreLabel();
            this.txtRyu = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel5 = new Modio.Core.Controls.CoreLabel();
            this.coreButton1 = new Modio.Core.Controls.CoreButton();
            this.coreButton2 = new Modio.Core.Controls.CoreButton();
            this.coreButton3 = new Modio.Core.Controls.CoreButton();
            this.coreButton4 = new Modio.Core.Controls.CoreButton();
            this.coreButton5 = new Modio.Core.Controls.CoreButton();
            this.coreIndentedBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.coreButton4);
            this.coreIndentedBox1.Controls.Add(this.coreButton5);
            this.coreIndentedBox1.Controls.Add(this.coreButton3);
            this.coreIndentedBox1.Controls.Add(this.coreButton2);
            this.coreIndentedBox1.Controls.Add(this.coreButton1);
            this.coreIndentedBox1.Controls.Add(this.txtRyu);
            this.coreIndentedBox1.Controls.Add(this.coreLabel5);
            this.coreIndentedBox1.Controls.Add(this.txtAyane);
            this.coreIndentedBox1.Controls.Add(this.coreLabel4);
            this.coreIndentedBox1.Controls.Add(this.txtMana);
            this.coreIndentedBox1.Controls.Add(this.coreLabel3);
            this.coreIndentedBox1.Controls.Add(this.txtHealth);
            this.coreIndentedBox1.Controls.Add(this.coreLabel2);
            this.coreIndentedBox1.Controls.Add(this.txtKarma);
            this.coreIndentedBox1.Controls.Add(this.coreLabel1);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(278, 207);
            this.coreIndentedBox1.TabIndex = 0;
            this.coreIndentedBox1.Title = "General";
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(26, 33);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.Size = new System.Drawing.Size(75, 23);
            this.coreLabel1.TabIndex = 1;
            this.coreLabel1.Text = "Karma";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtKarma
            // 
            this.txtKarma.BackColor = System.Drawing.Color.White;
            this.txtKarma.CustomMax = ((long)(9223372036854775807));
            this.txtKarma.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtKarma.ForeColor = System.Drawing.Color.Gray;
            this.txtKarma.Location = new System.Drawing.Point(107, 33);
            this.txtKarma.MinNumber = 0;
            this.txtKarma.Name = "txtKarma";
            this.txtKarma.Placeholder = "";
            this.txtKarma.Size = new System.Drawing.Size(70, 23);
            this.txtKarma.TabIndex = 1;
            this.txtKarma.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
            // 
            // txtHealth
            // 
            this.txtHealth.BackColor = System.Drawing.Color.White;
            this.txtHealth.CustomMax = ((long)(999999999));
            this.txtHealth.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtHealth.ForeColor = System.Drawing.Color.Gray;
            this.txtHealth.Location = new System.Drawing.Point(107, 144);
            this.txtHealth.MinNumber = 0;
            this.txtHealth.Name = "txtHealth";
            this.txtHealth.Placeholder = "";
            this.txtHealth.Size = new System.Drawing.Size(70, 23);
            this.txtHealth.TabIndex = 2;
            this.txtHealth.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new System.Drawing.Point(26, 144);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.Size = new System.Drawing.Size(75, 23);
            this.coreLabel2.TabIndex = 3;
            this.coreLabel2.Text = "Health";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtMana
            // 
            this.txtMana.BackColor = System.Drawing.Color.White;
            this.txtMana.CustomMax = ((long)(999999999));
            this.txtMana.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtMana.ForeColor = System.Drawing.Color.Gray;
            this.txtMana.Location = new System.Drawing.Point(107, 173);
            this.txtMana.MinNumber = 0;
            this.txtMana.Name = "txtMana";
            this.txtMana.Placeholder = "";
            this.txtMana.Size = new System.Drawing.Size(70, 23);
            this.txtMana.TabIndex = 4;
            this.txtMana.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel3
            // 
            this.coreLabel3.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel3.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel3.GrayMode = false;
            this.coreLabel3.Location = new System.Drawing.Point(26, 173);
            this.coreLabel3.Name = "coreLabel3";
            this.coreLabel3.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel3.Size = new System.Drawing.Size(75, 23);
            this.coreLabel3.TabIndex = 5;
            this.coreLabel3.Text = "Mana";
            this.coreLabel3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtAyane
            // 
            this.txtAyane.BackColor = System.Drawing.Color.White;
            this.txtAyane.CustomMax = ((long)(9223372036854775807));
            this.txtAyane.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtAyane.ForeColor = System.Drawing.Color.Gray;
            this.txtAyane.Location = new System.Drawing.Point(107, 62);
            this.txtAyane.MinNumber = 0;
            this.txtAyane.Name = "txtAyane";
            this.txtAyane.Placeholder = "";
            this.txtAyane.Size = new System.Drawing.Size(70, 23);
            this.txtAyane.TabIndex = 6;
            this.txtAyane.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
            // 
            // coreLabel4
            // 
            this.coreLabel4.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel4.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel4.GrayMode = false;
            this.coreLabel4.Location = new System.Drawing.Point(26, 62);
            this.coreLabel4.Name = "coreLabel4";
            this.coreLabel4.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel4.Size = new System.Drawing.Size(75, 23);
            this.coreLabel4.TabIndex = 7;
            this.coreLabel4.Text = "Ayane";
            this.coreLabel4.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtRyu
            // 
            this.txtRyu.BackColor = System.Drawing.Color.White;
            this.txtRyu.CustomMax = ((long)(9223372036854775807));
            this.txtRyu.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtRyu.ForeColor = System.Drawing.Color.Gray;
            this.txtRyu.Location = new System.Drawing.Point(107, 91);
            this.txtRyu.MinNumber = 0;
            this.txtRyu.Name = "txtRyu";
            this.txtRyu.Placeholder = "";
            this.txtRyu.Size = new System.Drawing.Size(70, 23);
            this.txtRyu.TabIndex = 8;
            this.txtRyu.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
            // 
            // coreLabel5
            // 
            this.coreLabel5.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel5.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel5.GrayMode = false;
            this.coreLabel5.Location = new System.Drawing.Point(26, 91);
            this.coreLabel5.Name = "coreLabel5";
            this.coreLabel5.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel5.Size = new System.Drawing.Size(75, 23);
            this.coreLabel5.TabIndex = 9;
            this.coreLabel5.Text = "Ryu";
            this.coreLabel5.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreButton1
            // 
            this.coreButton1.BackColor = System.Drawing.Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new System.Drawing.Point(183, 32);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new System.Drawing.Size(71, 26);
            this.coreButton1.TabIndex = 1;
            this.coreButton1.Text = "Max";
            this.coreButton1.Click += new System.EventHandler(this.coreButton1_Click);
            // 
            // coreButton2
            // 
            this.coreButton2.BackColor = System.Drawing.Color.Transparent;
            this.coreButton2.Icon = null;
            this.coreButton2.Location = new System.Drawing.Point(183, 61);
            this.coreButton2.Name = "coreButton2";
            this.coreButton2.Size = new System.Drawing.Size(71, 26);
            this.coreButton2.TabIndex = 10;
            this.coreButton2.Text = "Max";
            this.coreButton2.Click += new System.EventHandler(this.coreButton2_Click);
            // 
            // coreButton3
            // 
            this.coreButton3.BackColor = System.Drawing.Color.Transparent;
            this.coreButton3.Icon = null;
            this.coreButton3.Location = new System.Drawing.Point(183, 90);
            this.coreButton3.Name = "coreButton3";
            this.coreButton3.Size = new System.Drawing.Size(71, 26);
            this.coreButton3.TabIndex = 11;
            this.coreButton3.Text = "Max";
            this.coreButton3.Click += new System.EventHandler(this.coreButton3_Click);
            // 
            // coreButton4
            // 
            this.coreButton4.BackColor = System.Drawing.Color.Transparent;
            this.coreButton4.Icon = null;
            this.coreButton4.Location = new System.Drawing.Point(183, 172);
            this.coreButton4.Name = "coreButton4";
            this.coreButton4.Size = new System.Drawing.Size(71, 26);
            this.coreButton4.TabIndex = 13;
            this.coreButton4.Text = "Max";
            this.coreButton4.Click += new System.EventHandler(this.coreButton4_Click);
            // 
            // coreButton5
            // 
            this.coreButton5.BackColor = System.Drawing.Color.Transparent;
            this.coreButton5.Icon = null;
            this.coreButton5.Location = new System.Drawing.Point(183, 143);
            this.coreButton5.Name = "coreButton5";
            this.coreButton5.Size = new System.Drawing.Size(71, 26);
            this.coreButton5.TabIndex = 12;
            this.coreButton5.Text = "Max";
            this.coreButton5.Click += new System.EventHandler(this.coreButton5_Click);
            // 
            // NinjaGaidenRazorsEdge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "NinjaGaidenRazorsEdge";
            this.Size = new System.Drawing.Size(289, 217);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Core.Controls.CoreIndentedBox coreIndentedBox1;
        private Core.Controls.CoreTextBox txtAyane;
        private Core.Controls.CoreLabel coreLabel4;
        private Core.Controls.CoreTextBox txtMana;
        private Core.Controls.CoreLabel coreLabel3;
        private Core.Controls.CoreTextBox txtHealth;
        private Core.Controls.CoreLabel coreLabel2;
        private Core.Controls.CoreTextBox txtKarma;
        private Core.Controls.CoreLabel coreLabel1;
        private Core.Controls.CoreButton coreButton1;
        private Core.Controls.CoreTextBox txtRyu;
        private Core.Controls.CoreLabel coreLabel5;
        private Core.Controls.CoreButton coreButton4;
        private Core.Controls.CoreButton coreButton5;
        private Core.Controls.CoreButton coreButton3;
        private Core.Controls.CoreButton coreButton2;
    }
}
