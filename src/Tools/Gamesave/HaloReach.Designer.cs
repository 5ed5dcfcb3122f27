namespace Modio.Tools.Gamesave
{
    partial class HaloReach
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        private Modio.Core.Controls.CoreButton btnWeapon1MaxAmmo;
        private Modio.Core.Controls.CoreButton btnWeapon1MaxClip;
        private Modio.Core.Controls.CoreLabel weap1AmmoLbl;
        private Modio.Core.Controls.CoreLabel weap1ClipLbl;
        private Modio.Core.Controls.CoreButton btnWeapon2MaxAmmo;
        private Modio.Core.Controls.CoreButton btnWeapon2MaxClip;
        private Modio.Core.Controls.CoreLabel coreLabel1;
        private Modio.Core.Controls.CoreLabel coreLabel2;
        private Modio.Core.Controls.CoreButton btnVehicleShieldsMax;
        private Modio.Core.Controls.CoreLabel coreLabel7;
        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox1;
        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox2;
        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox5;
        private Modio.Core.Controls.CoreTextBox fragGrenades;
        private Modio.Core.Controls.CoreTextBox plasmaGrenades;
        private Modio.Core.Controls.CoreButton plasmaGrenadesMaxBtn;
        private Modio.Core.Controls.CoreLabel coreLabel8;
        private Modio.Core.Controls.CoreButton fragGrenadesMaxBtn;
        private Modio.Core.Controls.CoreLabel plasmaGrenadesLbl;
        private Modio.Core.Controls.CoreTextBox weapon1Ammo;
        private Modio.Core.Controls.CoreTextBox weapon1Clip;
        private Modio.Core.Controls.CoreTextBox weapon2Ammo;
        private Modio.Core.Controls.CoreTextBox weapon2Clip;
        private Modio.Core.Controls.CoreNumericUpDown nudVehicleShields;
        private Modio.Core.Controls.CoreCheckBox godMode;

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
            this.btnWeapon1MaxAmmo = new Modio.Core.Controls.CoreButton();
            this.btnWeapon1MaxClip = new Modio.Core.Controls.CoreButton();
            this.weap1AmmoLbl = new Modio.Core.Controls.CoreLabel();
            this.weap1ClipLbl = new Modio.Core.Controls.CoreLabel();
            this.btnWeapon2MaxAmmo = new Modio.Core.Controls.CoreButton();
            this.btnWeapon2MaxClip = new Modio.Core.Controls.CoreButton();
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel2 = new Modio.Core.Controls.CoreLabel();
            this.btnVehicleShieldsMax = new Modio.Core.Controls.CoreButton();
            this.coreLabel7 = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox1 = new Modio.Core.Controls.CoreIndentedBox();
            this.weapon1Ammo = new Modio.Core.Controls.CoreTextBox();
            this.weapon1Clip = new Modio.Core.Controls.CoreTextBox();
            this.coreIndentedBox2 = new Modio.Core.Controls.CoreIndentedBox();
            this.weapon2Ammo = new Modio.Core.Controls.CoreTextBox();
            this.weapon2Clip = new Modio.Core.Controls.CoreTextBox();
            this.coreIndentedBox5 = new Modio.Core.Controls.CoreIndentedBox();
            this.godMode = new Modio.Core.Controls.CoreCheckBox();
            this.nudVehicleShields = new Modio.Core.Controls.CoreNumericUpDown();
            this.fragGrenades = new Modio.Core.Controls.CoreTextBox();
            this.plasmaGrenades = new Modio.Core.Controls.CoreTextBox();
            this.plasmaGrenadesMaxBtn = new Modio.Core.Controls.CoreButton();
            this.coreLabel8 = new Modio.Core.Controls.CoreLabel();
            this.fragGrenadesMaxBtn = new Modio.Core.Controls.CoreButton();
            this.plasmaGrenadesLbl = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox1.SuspendLayout();
            this.coreIndentedBox2.SuspendLayout();
            this.coreIndentedBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudVehicleShields)).BeginInit();
            this.SuspendLayout();
            // 
            // btnWeapon1MaxAmmo
            // 
            this.btnWeapon1MaxAmmo.BackColor = System.Drawing.Color.Transparent;
            this.btnWeapon1MaxAmmo.Icon = null;
            this.btnWeapon1MaxAmmo.Location = new System.Drawing.Point(214, 62);
            this.btnWeapon1MaxAmmo.Name = "btnWeapon1MaxAmmo";
            this.btnWeapon1MaxAmmo.Size = new System.Drawing.Size(69, 26);
            this.btnWeapon1MaxAmmo.TabIndex = 10;
            this.btnWeapon1MaxAmmo.Text = "Max";
            this.btnWeapon1MaxAmmo.Click += new System.EventHandler(this.btnWeapon1MaxAmmo_Click);
            // 
            // btnWeapon1MaxClip
            // 
            this.btnWeapon1MaxClip.BackColor = System.Drawing.Color.Transparent;
            this.btnWeapon1MaxClip.Icon = null;
            this.btnWeapon1MaxClip.Location = new System.Drawing.Point(214, 33);
            this.btnWeapon1MaxClip.Name = "btnWeapon1MaxClip";
            this.btnWeapon1MaxClip.Size = new System.Drawing.Size(69, 26);
            this.btnWeapon1MaxClip.TabIndex = 8;
            this.btnWeapon1MaxClip.Text = "Max";
            this.btnWeapon1MaxClip.Click += new System.EventHandler(this.btnWeapon1MaxClip_Click);
            // 
            // weap1AmmoLbl
            // 
            this.weap1AmmoLbl.BackColor = System.Drawing.Color.Transparent;
            this.weap1AmmoLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.weap1AmmoLbl.GrayMode = false;
            this.weap1AmmoLbl.Location = new System.Drawing.Point(26, 62);
            this.weap1AmmoLbl.Name = "weap1AmmoLbl";
            this.weap1AmmoLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.weap1AmmoLbl.Size = new System.Drawing.Size(61, 23);
            this.weap1AmmoLbl.TabIndex = 3;
            this.weap1AmmoLbl.Text = "Ammo :";
            this.weap1AmmoLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // weap1ClipLbl
            // 
            this.weap1ClipLbl.BackColor = System.Drawing.Color.Transparent;
            this.weap1ClipLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.weap1ClipLbl.GrayMode = false;
            this.weap1ClipLbl.Location = new System.Drawing.Point(26, 33);
            this.weap1ClipLbl.Name = "weap1ClipLbl";
            this.weap1ClipLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.weap1ClipLbl.Size = new System.Drawing.Size(43, 23);
            this.weap1ClipLbl.TabIndex = 2;
            this.weap1ClipLbl.Text = "Clip :";
            this.weap1ClipLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // btnWeapon2MaxAmmo
            // 
            this.btnWeapon2MaxAmmo.BackColor = System.Drawing.Color.Transparent;
            this.btnWeapon2MaxAmmo.Icon = null;
            this.btnWeapon2MaxAmmo.Location = new System.Drawing.Point(214, 62);
            this.btnWeapon2MaxAmmo.Name = "btnWeapon2MaxAmmo";
            this.btnWeapon2MaxAmmo.Size = new System.Drawing.Size(69, 26);
            this.btnWeapon2MaxAmmo.TabIndex = 14;
            this.btnWeapon2MaxAmmo.Text = "Max";
            this.btnWeapon2MaxAmmo.Click += new System.EventHandler(this.btnWeapon2MaxAmmo_Click);
            // 
            // btnWeapon2MaxClip
            // 
            this.btnWeapon2MaxClip.BackColor = System.Drawing.Color.Transparent;
            this.btnWeapon2MaxClip.Icon = null;
            this.btnWeapon2MaxClip.Location = new System.Drawing.Point(214, 33);
            this.btnWeapon2MaxClip.Name = "btnWeapon2MaxClip";
            this.btnWeapon2MaxClip.Size = new System.Drawing.Size(69, 26);
            this.btnWeapon2MaxClip.TabIndex = 12;
            this.btnWeapon2MaxClip.Text = "Max";
            this.btnWeapon2MaxClip.Click += new System.EventHandler(this.btnWeapon2MaxClip_Click);
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(26, 62);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.Size = new System.Drawing.Size(61, 23);
            this.coreLabel1.TabIndex = 3;
            this.coreLabel1.Text = "Ammo :";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new System.Drawing.Point(26, 33);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.Size = new System.Drawing.Size(43, 23);
            this.coreLabel2.TabIndex = 2;
            this.coreLabel2.Text = "Clip :";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // btnVehicleShieldsMax
            // 
            this.btnVehicleShieldsMax.BackColor = System.Drawing.Color.Transparent;
            this.btnVehicleShieldsMax.Icon = null;
            this.btnVehicleShieldsMax.Location = new System.Drawing.Point(214, 119);
            this.btnVehicleShieldsMax.Name = "btnVehicleShieldsMax";
            this.btnVehicleShieldsMax.Size = new System.Drawing.Size(69, 26);
            this.btnVehicleShieldsMax.TabIndex = 6;
            this.btnVehicleShieldsMax.Text = "Max";
            this.btnVehicleShieldsMax.Click += new System.EventHandler(this.btnVehicleShieldsMax_Click);
            // 
            // coreLabel7
            // 
            this.coreLabel7.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel7.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel7.GrayMode = false;
            this.coreLabel7.Location = new System.Drawing.Point(26, 120);
            this.coreLabel7.Name = "coreLabel7";
            this.coreLabel7.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel7.Size = new System.Drawing.Size(98, 23);
            this.coreLabel7.TabIndex = 7;
            this.coreLabel7.Text = "Vehicle Shields :";
            this.coreLabel7.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.weapon1Ammo);
            this.coreIndentedBox1.Controls.Add(this.btnWeapon1MaxAmmo);
            this.coreIndentedBox1.Controls.Add(this.weapon1Clip);
            this.coreIndentedBox1.Controls.Add(this.weap1ClipLbl);
            this.coreIndentedBox1.Controls.Add(this.btnWeapon1MaxClip);
            this.coreIndentedBox1.Controls.Add(this.weap1AmmoLbl);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 161);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(289, 100);
            this.coreIndentedBox1.TabIndex = 7;
            this.coreIndentedBox1.Title = "Weapon 1";
            // 
            // weapon1Ammo
            // 
            this.weapon1Ammo.BackColor = System.Drawing.Color.White;
            this.weapon1Ammo.CustomMax = ((long)(127));
            this.weapon1Ammo.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.weapon1Ammo.ForeColor = System.Drawing.Color.Gray;
            this.weapon1Ammo.Location = new System.Drawing.Point(138, 62);
            this.weapon1Ammo.MinNumber = 0;
            this.weapon1Ammo.Name = "weapon1Ammo";
            this.weapon1Ammo.Placeholder = "";
            this.weapon1Ammo.Size = new System.Drawing.Size(70, 23);
            this.weapon1Ammo.TabIndex = 9;
            this.weapon1Ammo.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int16;
            // 
            // weapon1Clip
            // 
            this.weapon1Clip.BackColor = System.Drawing.Color.White;
            this.weapon1Clip.CustomMax = ((long)(127));
            this.weapon1Clip.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.weapon1Clip.ForeColor = System.Drawing.Color.Gray;
            this.weapon1Clip.Location = new System.Drawing.Point(138, 33);
            this.weapon1Clip.MinNumber = 0;
            this.weapon1Clip.Name = "weapon1Clip";
            this.weapon1Clip.Placeholder = "";
            this.weapon1Clip.Size = new System.Drawing.Size(70, 23);
            this.weapon1Clip.TabIndex = 7;
            this.weapon1Clip.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int16;
            // 
            // coreIndentedBox2
            // 
            this.coreIndentedBox2.AutoScroll = true;
            this.coreIndentedBox2.Controls.Add(this.weapon2Ammo);
            this.coreIndentedBox2.Controls.Add(this.btnWeapon2MaxAmmo);
            this.coreIndentedBox2.Controls.Add(this.weapon2Clip);
            this.coreIndentedBox2.Controls.Add(this.coreLabel2);
            this.coreIndentedBox2.Controls.Add(this.btnWeapon2MaxClip);
            this.coreIndentedBox2.Controls.Add(this.coreLabel1);
            this.coreIndentedBox2.Location = new System.Drawing.Point(3, 267);
            this.coreIndentedBox2.Name = "coreIndentedBox2";
            this.coreIndentedBox2.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox2.ShowText = true;
            this.coreIndentedBox2.Size = new System.Drawing.Size(289, 93);
            this.coreIndentedBox2.TabIndex = 8;
            this.coreIndentedBox2.Title = "Weapon 2";
            // 
            // weapon2Ammo
            // 
            this.weapon2Ammo.BackColor = System.Drawing.Color.White;
            this.weapon2Ammo.CustomMax = ((long)(127));
            this.weapon2Ammo.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.weapon2Ammo.ForeColor = System.Drawing.Color.Gray;
            this.weapon2Ammo.Location = new System.Drawing.Point(138, 62);
            this.weapon2Ammo.MinNumber = 0;
            this.weapon2Ammo.Name = "weapon2Ammo";
            this.weapon2Ammo.Placeholder = "";
            this.weapon2Ammo.Size = new System.Drawing.Size(70, 23);
            this.weapon2Ammo.TabIndex = 13;
            this.weapon2Ammo.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int16;
            // 
            // weapon2Clip
            // 
            this.weapon2Clip.BackColor = System.Drawing.Color.White;
            this.weapon2Clip.CustomMax = ((long)(127));
            this.weapon2Clip.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.weapon2Clip.ForeColor = System.Drawing.Color.Gray;
            this.weapon2Clip.Location = new System.Drawing.Point(138, 33);
            this.weapon2Clip.MinNumber = 0;
            this.weapon2Clip.Name = "weapon2Clip";
            this.weapon2Clip.Placeholder = "";
            this.weapon2Clip.Size = new System.Drawing.Size(70, 23);
            this.weapon2Clip.TabIndex = 11;
            this.weapon2Clip.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int16;
            // 
            // coreIndentedBox5
            // 
            this.coreIndentedBox5.AutoScroll = true;
            this.coreIndentedBox5.Controls.Add(this.godMode);
            this.coreIndentedBox5.Controls.Add(this.nudVehicleShields);
            this.coreIndentedBox5.Controls.Add(this.btnVehicleShieldsMax);
            this.coreIndentedBox5.Controls.Add(this.fragGrenades);
            this.coreIndentedBox5.Controls.Add(this.plasmaGrenades);
            this.coreIndentedBox5.Controls.Add(this.plasmaGrenadesMaxBtn);
            this.coreIndentedBox5.Controls.Add(this.coreLabel8);
            this.coreIndentedBox5.Controls.Add(this.coreLabel7);
            this.coreIndentedBox5.Controls.Add(this.fragGrenadesMaxBtn);
            this.coreIndentedBox5.Controls.Add(this.plasmaGrenadesLbl);
            this.coreIndentedBox5.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox5.Name = "coreIndentedBox5";
            this.coreIndentedBox5.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox5.ShowText = true;
            this.coreIndentedBox5.Size = new System.Drawing.Size(289, 152);
            this.coreIndentedBox5.TabIndex = 11;
            this.coreIndentedBox5.Title = "Player";
            // 
            // godMode
            // 
            this.godMode.BackColor = System.Drawing.Color.Transparent;
            this.godMode.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.godMode.Checked = false;
            this.godMode.Location = new System.Drawing.Point(26, 33);
            this.godMode.Name = "godMode";
            this.godMode.Size = new System.Drawing.Size(98, 23);
            this.godMode.TabIndex = 0;
            this.godMode.Text = "God Mode";
            this.godMode.CheckedChanged += new System.EventHandler(this.coreCheckBox1_CheckedChanged);
            // 
            // nudVehicleShields
            // 
            this.nudVehicleShields.Location = new System.Drawing.Point(138, 120);
            this.nudVehicleShields.Maximum = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            0});
            this.nudVehicleShields.Name = "nudVehicleShields";
            this.nudVehicleShields.Size = new System.Drawing.Size(70, 20);
            this.nudVehicleShields.TabIndex = 5;
            // 
            // fragGrenades
            // 
            this.fragGrenades.BackColor = System.Drawing.Color.White;
            this.fragGrenades.CustomMax = ((long)(127));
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
            this.plasmaGrenades.CustomMax = ((long)(127));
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
            // plasmaGrenadesMaxBtn
            // 
            this.plasmaGrenadesMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.plasmaGrenadesMaxBtn.Icon = null;
            this.plasmaGrenadesMaxBtn.Location = new System.Drawing.Point(214, 90);
            this.plasmaGrenadesMaxBtn.Name = "plasmaGrenadesMaxBtn";
            this.plasmaGrenadesMaxBtn.Size = new System.Drawing.Size(69, 26);
            this.plasmaGrenadesMaxBtn.TabIndex = 4;
            this.plasmaGrenadesMaxBtn.Text = "Max";
            this.plasmaGrenadesMaxBtn.Click += new System.EventHandler(this.btnPlasmaMax_Click);
            // 
            // coreLabel8
            // 
            this.coreLabel8.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel8.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel8.GrayMode = false;
            this.coreLabel8.Location = new System.Drawing.Point(26, 62);
            this.coreLabel8.Name = "coreLabel8";
            this.coreLabel8.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel8.Size = new System.Drawing.Size(106, 23);
            this.coreLabel8.TabIndex = 18;
            this.coreLabel8.Text = "Frag Grenades :";
            this.coreLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.fragGrenadesMaxBtn.Click += new System.EventHandler(this.btnFragMax_Click);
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
            // HaloReach
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreIndentedBox5);
            this.Controls.Add(this.coreIndentedBox2);
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "HaloReach";
            this.Size = new System.Drawing.Size(297, 366);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.coreIndentedBox2.ResumeLayout(false);
            this.coreIndentedBox2.PerformLayout();
            this.coreIndentedBox5.ResumeLayout(false);
            this.coreIndentedBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudVehicleShields)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
