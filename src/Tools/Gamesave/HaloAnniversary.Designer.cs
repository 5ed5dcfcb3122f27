namespace Modio.Tools.Gamesave {
    partial class HaloAnniversary {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.weap1MaxAmmoBtn = new Modio.Core.Controls.CoreButton();
            this.weap1MaxClipBtn = new Modio.Core.Controls.CoreButton();
            this.weap1AmmoLbl = new Modio.Core.Controls.CoreLabel();
            this.weap1ClipLbl = new Modio.Core.Controls.CoreLabel();
            this.coreButton1 = new Modio.Core.Controls.CoreButton();
            this.coreButton2 = new Modio.Core.Controls.CoreButton();
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel2 = new Modio.Core.Controls.CoreLabel();
            this.plasmaGrenadesMaxBtn = new Modio.Core.Controls.CoreButton();
            this.fragGrenadesMaxBtn = new Modio.Core.Controls.CoreButton();
            this.plasmaGrenadesLbl = new Modio.Core.Controls.CoreLabel();
            this.chkGodMode = new Modio.Core.Controls.CoreCheckBox();
            this.coreIndentedBox1 = new Modio.Core.Controls.CoreIndentedBox();
            this.fragGrenades = new Modio.Core.Controls.CoreTextBox();
            this.plasmaGrenades = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel3 = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox2 = new Modio.Core.Controls.CoreIndentedBox();
            this.weapon1Ammo = new Modio.Core.Controls.CoreTextBox();
            this.weapon1Clip = new Modio.Core.Controls.CoreTextBox();
            this.coreIndentedBox3 = new Modio.Core.Controls.CoreIndentedBox();
            this.weapon2Ammo = new Modio.Core.Controls.CoreTextBox();
            this.weapon2Clip = new Modio.Core.Controls.CoreTextBox();
            this.coreIndentedBox1.SuspendLayout();
            this.coreIndentedBox2.SuspendLayout();
            this.coreIndentedBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // weap1MaxAmmoBtn
            // 
            this.weap1MaxAmmoBtn.BackColor = System.Drawing.Color.Transparent;
            this.weap1MaxAmmoBtn.Icon = null;
            this.weap1MaxAmmoBtn.Location = new System.Drawing.Point(214, 62);
            this.weap1MaxAmmoBtn.Name = "weap1MaxAmmoBtn";
            this.weap1MaxAmmoBtn.Size = new System.Drawing.Size(69, 26);
            this.weap1MaxAmmoBtn.TabIndex = 8;
            this.weap1MaxAmmoBtn.Text = "Max";
            this.weap1MaxAmmoBtn.Click += new System.EventHandler(this.weap1MaxAmmoBtn_Click);
            // 
            // weap1MaxClipBtn
            // 
            this.weap1MaxClipBtn.BackColor = System.Drawing.Color.Transparent;
            this.weap1MaxClipBtn.Icon = null;
            this.weap1MaxClipBtn.Location = new System.Drawing.Point(214, 33);
            this.weap1MaxClipBtn.Name = "weap1MaxClipBtn";
            this.weap1MaxClipBtn.Size = new System.Drawing.Size(69, 26);
            this.weap1MaxClipBtn.TabIndex = 6;
            this.weap1MaxClipBtn.Text = "Max";
            this.weap1MaxClipBtn.Click += new System.EventHandler(this.weap1MaxClipBtn_Click);
            // 
            // weap1AmmoLbl
            // 
            this.weap1AmmoLbl.BackColor = System.Drawing.Color.Transparent;
            this.weap1AmmoLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.weap1AmmoLbl.GrayMode = false;
            this.weap1AmmoLbl.Location = new System.Drawing.Point(26, 62);
            this.weap1AmmoLbl.Name = "weap1AmmoLbl";
            this.weap1AmmoLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.weap1AmmoLbl.Size = new System.Drawing.Size(51, 23);
            this.weap1AmmoLbl.TabIndex = 3;
            this.weap1AmmoLbl.Text = "Ammo :";
            this.weap1AmmoLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // weap1ClipLbl
            // 
            this.weap1ClipLbl.BackColor = System.Drawing.Color.Transparent;
            this.weap1ClipLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.weap1ClipLbl.GrayMode = false;
            this.weap1ClipLbl.Location = new System.Drawing.Point(26, 33);
            this.weap1ClipLbl.Name = "weap1ClipLbl";
            this.weap1ClipLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.weap1ClipLbl.Size = new System.Drawing.Size(51, 23);
            this.weap1ClipLbl.TabIndex = 2;
            this.weap1ClipLbl.Text = "Clip :";
            this.weap1ClipLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreButton1
            // 
            this.coreButton1.BackColor = System.Drawing.Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new System.Drawing.Point(213, 63);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new System.Drawing.Size(69, 26);
            this.coreButton1.TabIndex = 12;
            this.coreButton1.Text = "Max";
            this.coreButton1.Click += new System.EventHandler(this.coreButton1_Click);
            // 
            // coreButton2
            // 
            this.coreButton2.BackColor = System.Drawing.Color.Transparent;
            this.coreButton2.Icon = null;
            this.coreButton2.Location = new System.Drawing.Point(213, 30);
            this.coreButton2.Name = "coreButton2";
            this.coreButton2.Size = new System.Drawing.Size(69, 26);
            this.coreButton2.TabIndex = 10;
            this.coreButton2.Text = "Max";
            this.coreButton2.Click += new System.EventHandler(this.coreButton2_Click);
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(26, 62);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.Size = new System.Drawing.Size(51, 23);
            this.coreLabel1.TabIndex = 3;
            this.coreLabel1.Text = "Ammo :";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new System.Drawing.Point(26, 33);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.Size = new System.Drawing.Size(51, 23);
            this.coreLabel2.TabIndex = 2;
            this.coreLabel2.Text = "Clip :";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // plasmaGrenadesMaxBtn
            // 
            this.plasmaGrenadesMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.plasmaGrenadesMaxBtn.Icon = null;
            this.plasmaGrenadesMaxBtn.Location = new System.Drawing.Point(214, 90);
            this.plasmaGrenadesMaxBtn.Name = "plasmaGrenadesMaxBtn";
            this.plasmaGrenadesMaxBtn.Size = new System.Drawing.Size(69, 26);
            this.plasmaGrenadesMaxBtn.TabIndex = 4;
            this.plasmaGrenadesMaxBtn.Text = "Max";
            this.plasmaGrenadesMaxBtn.Click += new System.EventHandler(this.plasmaGrenadesMaxBtn_Click);
            // 
            // fragGrenadesMaxBtn
            // 
            this.fragGrenadesMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.fragGrenadesMaxBtn.Icon = null;
            this.fragGrenadesMaxBtn.Location = new System.Drawing.Point(214, 61);
            this.fragGrenadesMaxBtn.Name = "fragGrenadesMaxBtn";
            this.fragGrenadesMaxBtn.Size = new System.Drawing.Size(69, 26);
            this.fragGrenadesMaxBtn.TabIndex = 2;
            this.fragGrenadesMaxBtn.Text = "Max";
            this.fragGrenadesMaxBtn.Click += new System.EventHandler(this.fragGrenadesMaxBtn_Click);
            // 
            // plasmaGrenadesLbl
            // 
            this.plasmaGrenadesLbl.BackColor = System.Drawing.Color.Transparent;
            this.plasmaGrenadesLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.plasmaGrenadesLbl.GrayMode = false;
            this.plasmaGrenadesLbl.Location = new System.Drawing.Point(26, 91);
            this.plasmaGrenadesLbl.Name = "plasmaGrenadesLbl";
            this.plasmaGrenadesLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.plasmaGrenadesLbl.Size = new System.Drawing.Size(106, 23);
            this.plasmaGrenadesLbl.TabIndex = 9;
            this.plasmaGrenadesLbl.Text = "Plasma Grenades :";
            this.plasmaGrenadesLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkGodMode
            // 
            this.chkGodMode.BackColor = System.Drawing.Color.Transparent;
            this.chkGodMode.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.chkGodMode.Checked = false;
            this.chkGodMode.Location = new System.Drawing.Point(26, 33);
            this.chkGodMode.Name = "chkGodMode";
            this.chkGodMode.Size = new System.Drawing.Size(118, 23);
            this.chkGodMode.TabIndex = 0;
            this.chkGodMode.Text = "God Mode";
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.Controls.Add(this.fragGrenades);
            this.coreIndentedBox1.Controls.Add(this.plasmaGrenades);
            this.coreIndentedBox1.Controls.Add(this.plasmaGrenadesMaxBtn);
            this.coreIndentedBox1.Controls.Add(this.chkGodMode);
            this.coreIndentedBox1.Controls.Add(this.coreLabel3);
            this.coreIndentedBox1.Controls.Add(this.fragGrenadesMaxBtn);
            this.coreIndentedBox1.Controls.Add(this.plasmaGrenadesLbl);
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(289, 122);
            this.coreIndentedBox1.TabIndex = 0;
            this.coreIndentedBox1.Title = "Player";
            // 
            // fragGrenades
            // 
            this.fragGrenades.BackColor = System.Drawing.Color.White;
            this.fragGrenades.CustomMax = 127L;
            this.fragGrenades.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.fragGrenades.ForeColor = System.Drawing.Color.Gray;
            this.fragGrenades.Location = new System.Drawing.Point(138, 62);
            this.fragGrenades.MinNumber = 0;
            this.fragGrenades.Name = "fragGrenades";
            this.fragGrenades.Placeholder = "";
            this.fragGrenades.Size = new System.Drawing.Size(70, 23);
            this.fragGrenades.TabIndex = 1;
            this.fragGrenades.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // plasmaGrenades
            // 
            this.plasmaGrenades.BackColor = System.Drawing.Color.White;
            this.plasmaGrenades.CustomMax = 127L;
            this.plasmaGrenades.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.plasmaGrenades.ForeColor = System.Drawing.Color.Gray;
            this.plasmaGrenades.Location = new System.Drawing.Point(138, 91);
            this.plasmaGrenades.MinNumber = 0;
            this.plasmaGrenades.Name = "plasmaGrenades";
            this.plasmaGrenades.Placeholder = "";
            this.plasmaGrenades.Size = new System.Drawing.Size(70, 23);
            this.plasmaGrenades.TabIndex = 3;
            this.plasmaGrenades.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel3
            // 
            this.coreLabel3.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel3.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel3.GrayMode = false;
            this.coreLabel3.Location = new System.Drawing.Point(26, 62);
            this.coreLabel3.Name = "coreLabel3";
            this.coreLabel3.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel3.Size = new System.Drawing.Size(106, 23);
            this.coreLabel3.TabIndex = 18;
            this.coreLabel3.Text = "Frag Grenades :";
            this.coreLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreIndentedBox2
            // 
            this.coreIndentedBox2.Controls.Add(this.weapon1Ammo);
            this.coreIndentedBox2.Controls.Add(this.weapon1Clip);
            this.coreIndentedBox2.Controls.Add(this.weap1MaxAmmoBtn);
            this.coreIndentedBox2.Controls.Add(this.weap1ClipLbl);
            this.coreIndentedBox2.Controls.Add(this.weap1MaxClipBtn);
            this.coreIndentedBox2.Controls.Add(this.weap1AmmoLbl);
            this.coreIndentedBox2.AutoScroll = true;
            this.coreIndentedBox2.Location = new System.Drawing.Point(3, 131);
            this.coreIndentedBox2.Name = "coreIndentedBox2";
            this.coreIndentedBox2.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox2.ShowText = true;
            this.coreIndentedBox2.Size = new System.Drawing.Size(289, 97);
            this.coreIndentedBox2.TabIndex = 1;
            this.coreIndentedBox2.Title = "Weapon 1";
            // 
            // weapon1Ammo
            // 
            this.weapon1Ammo.BackColor = System.Drawing.Color.White;
            this.weapon1Ammo.CustomMax = 127L;
            this.weapon1Ammo.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.weapon1Ammo.ForeColor = System.Drawing.Color.Gray;
            this.weapon1Ammo.Location = new System.Drawing.Point(138, 62);
            this.weapon1Ammo.MinNumber = 0;
            this.weapon1Ammo.Name = "weapon1Ammo";
            this.weapon1Ammo.Placeholder = "";
            this.weapon1Ammo.Size = new System.Drawing.Size(70, 23);
            this.weapon1Ammo.TabIndex = 7;
            this.weapon1Ammo.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int16;
            // 
            // weapon1Clip
            // 
            this.weapon1Clip.BackColor = System.Drawing.Color.White;
            this.weapon1Clip.CustomMax = 127L;
            this.weapon1Clip.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.weapon1Clip.ForeColor = System.Drawing.Color.Gray;
            this.weapon1Clip.Location = new System.Drawing.Point(138, 33);
            this.weapon1Clip.MinNumber = 0;
            this.weapon1Clip.Name = "weapon1Clip";
            this.weapon1Clip.Placeholder = "";
            this.weapon1Clip.Size = new System.Drawing.Size(70, 23);
            this.weapon1Clip.TabIndex = 5;
            this.weapon1Clip.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int16;
            // 
            // coreIndentedBox3
            // 
            this.coreIndentedBox3.Controls.Add(this.weapon2Ammo);
            this.coreIndentedBox3.Controls.Add(this.weapon2Clip);
            this.coreIndentedBox3.Controls.Add(this.coreButton1);
            this.coreIndentedBox3.Controls.Add(this.coreLabel2);
            this.coreIndentedBox3.Controls.Add(this.coreButton2);
            this.coreIndentedBox3.Controls.Add(this.coreLabel1);
            this.coreIndentedBox3.AutoScroll = true;
            this.coreIndentedBox3.Location = new System.Drawing.Point(4, 234);
            this.coreIndentedBox3.Name = "coreIndentedBox3";
            this.coreIndentedBox3.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox3.ShowText = true;
            this.coreIndentedBox3.Size = new System.Drawing.Size(288, 95);
            this.coreIndentedBox3.TabIndex = 2;
            this.coreIndentedBox3.Title = "Weapon 2";
            // 
            // weapon2Ammo
            // 
            this.weapon2Ammo.BackColor = System.Drawing.Color.White;
            this.weapon2Ammo.CustomMax = 127L;
            this.weapon2Ammo.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.weapon2Ammo.ForeColor = System.Drawing.Color.Gray;
            this.weapon2Ammo.Location = new System.Drawing.Point(137, 62);
            this.weapon2Ammo.MinNumber = 0;
            this.weapon2Ammo.Name = "weapon2Ammo";
            this.weapon2Ammo.Placeholder = "";
            this.weapon2Ammo.Size = new System.Drawing.Size(70, 23);
            this.weapon2Ammo.TabIndex = 11;
            this.weapon2Ammo.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int16;
            // 
            // weapon2Clip
            // 
            this.weapon2Clip.BackColor = System.Drawing.Color.White;
            this.weapon2Clip.CustomMax = 127L;
            this.weapon2Clip.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.weapon2Clip.ForeColor = System.Drawing.Color.Gray;
            this.weapon2Clip.Location = new System.Drawing.Point(137, 33);
            this.weapon2Clip.MinNumber = 0;
            this.weapon2Clip.Name = "weapon2Clip";
            this.weapon2Clip.Placeholder = "";
            this.weapon2Clip.Size = new System.Drawing.Size(70, 23);
            this.weapon2Clip.TabIndex = 9;
            this.weapon2Clip.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int16;
            // 
            // HaloAnniversary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreIndentedBox3);
            this.Controls.Add(this.coreIndentedBox2);
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "HaloAnniversary";
            this.Size = new System.Drawing.Size(298, 335);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.coreIndentedBox2.ResumeLayout(false);
            this.coreIndentedBox2.PerformLayout();
            this.coreIndentedBox3.ResumeLayout(false);
            this.coreIndentedBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Core.Controls.CoreButton weap1MaxAmmoBtn;
        private Core.Controls.CoreButton weap1MaxClipBtn;
        private Core.Controls.CoreLabel weap1AmmoLbl;
        private Core.Controls.CoreLabel weap1ClipLbl;
        private Core.Controls.CoreButton coreButton1;
        private Core.Controls.CoreButton coreButton2;
        private Core.Controls.CoreLabel coreLabel1;
        private Core.Controls.CoreLabel coreLabel2;
        private Core.Controls.CoreButton plasmaGrenadesMaxBtn;
        private Core.Controls.CoreButton fragGrenadesMaxBtn;
        private Core.Controls.CoreLabel plasmaGrenadesLbl;
        private Core.Controls.CoreCheckBox chkGodMode;
        private Core.Controls.CoreIndentedBox coreIndentedBox1;
        private Core.Controls.CoreLabel coreLabel3;
        private Core.Controls.CoreIndentedBox coreIndentedBox2;
        private Core.Controls.CoreIndentedBox coreIndentedBox3;
        private Core.Controls.CoreTextBox fragGrenades;
        private Core.Controls.CoreTextBox plasmaGrenades;
        private Core.Controls.CoreTextBox weapon1Ammo;
        private Core.Controls.CoreTextBox weapon1Clip;
        private Core.Controls.CoreTextBox weapon2Ammo;
        private Core.Controls.CoreTextBox weapon2Clip;
    }
}
