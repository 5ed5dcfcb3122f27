/*
 * Loads a campaign save through the tool host, shows player and weapon values in a form, and
 * writes edits back. AfterOpen builds a Halo4Save, which walks the object pool chain into
 * PoolObject records and wraps the player and its two weapons by object id; the form then copies
 * their values into controls. BeforeSave copies control text back into those wrappers, which
 * change the pooled byte arrays in place. SaveFile then rewrites the pool, and FixHash recomputes
 * the digest over the rewritten file. AfterOpen must run before BeforeSave, since save is only set
 * there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Modio;
using Modio.Core.Controls.Themed;
using Modio.Extensions;
using Modio.FileSystem;
using Modio.UI;
using Modio.UI.Controls.Themed;
using Modio.Windows;
using Modio.Core.IO;
using Modio.Core;
using Modio.Core.Controls;

namespace Modio.Tools.Gamesave
{
    public class Halo4Campaign : Tool
    {
        /// <summary>
        /// Set only by AfterOpen, and BeforeSave uses it, so a file must be opened before saving.
        /// </summary>
        private Halo4Save save;

        /// <summary>
        /// Hands fixed identifiers to Tool and builds the controls, which must exist before
        /// AfterOpen writes into them.
        /// </summary>
        public Halo4Campaign() :
            base("4D530919", "Halo 4 Campaign", true, "mmiof.bmf") 
        {
            this.InitializeComponent();
        }

        public override void AfterOpen()
        {
            // Parsing happens here, so a missing pool signature throws out of AfterOpen before any
            // control is filled.
            this.save = new Halo4Save(this.FileIo);

            // A weapon whose id was not found in the pool shows 0 in both boxes, because its
            // getters fall back to 0.
            this.weapon1Ammo.Text = save.player.weapon1.ammo.ToString();
            this.weapon1Clip.Text = save.player.weapon1.clip.ToString();

            this.weapon2Ammo.Text = save.player.weapon2.ammo.ToString();
            this.weapon2Clip.Text = save.player.weapon2.clip.ToString();

            this.playerNoClipChkBx.Checked = save.player.noClip;
            // God mode shows as on only when both stored values are exactly zero, the same state
            // BeforeSave writes when the box is checked.
            this.playerGodModeChkBx.Checked = save.player.sheilds == 0 && save.player.health == 0;
            this.fragGrenades.Text = save.player.fragGrenades.ToString();
            this.plasmaGrenades.Text = save.player.plasmaGrenades.ToString();
            this.pulseGrenades.Text = save.player.pulseGrenades.ToString();
        }

        public override void BeforeSave()
        {
            // Only the checked case writes anything, so clearing the box leaves shields and health
            // as they already are in the pool.
            if(playerGodModeChkBx.Checked)
            {
                save.player.sheilds = 0;
                save.player.health = 0;
            }

            save.player.noClip = playerNoClipChkBx.Checked;

            // short.Parse throws FormatException on empty or non-numeric text and
            // OverflowException outside -32768..32767. All parsing comes before SaveFile, so such
            // a failure leaves the file unwritten.
            save.player.fragGrenades = short.Parse(fragGrenades.Text);
            save.player.plasmaGrenades = short.Parse(plasmaGrenades.Text);
            save.player.pulseGrenades = short.Parse(pulseGrenades.Text);

            save.player.weapon1.ammo = short.Parse(weapon1Ammo.Text);
            save.player.weapon1.clip = short.Parse(weapon1Clip.Text);
            save.player.weapon2.ammo = short.Parse(weapon2Ammo.Text);
            save.player.weapon2.clip = short.Parse(weapon2Clip.Text);

            // Runs only after every wrapper holds its new value, because SaveFile serialises the
            // same byte arrays the setters changed.
            save.SaveFile();
        }

        private void fragGrenadesMaxBtn_Click(object sender, EventArgs e)
        {
            // 127 is the CustomMax set on the grenade boxes and fits in the single byte each
            // grenade count is stored in.
            this.fragGrenades.Text = 127.ToString();
        }

        private void plasmaGrenadesMaxBtn_Click(object sender, EventArgs e)
        {
            this.plasmaGrenades.Text = 127.ToString();
        }

        private void coreButton1_Click(object sender, EventArgs e)
        {
            // Fills the pulse grenade box, the one laid out beside this button.
            this.pulseGrenades.Text = 127.ToString();
        }

        private void coreButton3_Click(object sender, EventArgs e)
        {
            // 32767 is the largest value a short holds, so BeforeSave can parse it and the
            // two-byte field can store it.
            this.weapon1Clip.Text = Int16.MaxValue.ToString();
        }

        private void coreButton2_Click(object sender, EventArgs e)
        {
            this.weapon1Ammo.Text = Int16.MaxValue.ToString();
        }

        private void coreButton5_Click(object sender, EventArgs e)
        {
            this.weapon2Clip.Text = Int16.MaxValue.ToString();
        }

        private void coreButton4_Click(object sender, EventArgs e)
        {
            this.weapon2Ammo.Text = Int16.MaxValue.ToString();
        }

        private void coreIndentedBox3_Paint(object sender, PaintEventArgs e)
        {

        }

        #region Designer created code

        /// <summary>
        /// Holds components that need disposal; Dispose releases them only when called with
        /// disposing set to true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        ///// <summary>
        ///// Clean up any resources being used.
        ///// </summary>
        ///// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        ///// <summary>
        ///// Required method for Designer support - do not modify
        ///// the contents of this method with the code editor.
        ///// </summary>
        private void InitializeComponent()
        {
            this.weap1AmmoLbl = new Modio.Core.Controls.CoreLabel();
            this.weap1ClipLbl = new Modio.Core.Controls.CoreLabel();
            this.weap2AmmoLbl = new Modio.Core.Controls.CoreLabel();
            this.weap2ClipLbl = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox1 = new Modio.Core.Controls.CoreIndentedBox();
            this.coreButton1 = new Modio.Core.Controls.CoreButton();
            this.plasmaGrenadesMaxBtn = new Modio.Core.Controls.CoreButton();
            this.fragGrenadesMaxBtn = new Modio.Core.Controls.CoreButton();
            this.fragGrenades = new Modio.Core.Controls.CoreTextBox();
            this.pulseGrenades = new Modio.Core.Controls.CoreTextBox();
            this.plasmaGrenades = new Modio.Core.Controls.CoreTextBox();
            this.playerGodModeChkBx = new Modio.Core.Controls.CoreCheckBox();
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.playerNoClipChkBx = new Modio.Core.Controls.CoreCheckBox();
            this.fragGrandesLbl = new Modio.Core.Controls.CoreLabel();
            this.plasmaGrenadesLbl = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox2 = new Modio.Core.Controls.CoreIndentedBox();
            this.coreButton2 = new Modio.Core.Controls.CoreButton();
            this.coreButton3 = new Modio.Core.Controls.CoreButton();
            this.weapon1Ammo = new Modio.Core.Controls.CoreTextBox();
            this.weapon1Clip = new Modio.Core.Controls.CoreTextBox();
            this.coreIndentedBox3 = new Modio.Core.Controls.CoreIndentedBox();
            this.coreButton4 = new Modio.Core.Controls.CoreButton();
            this.coreButton5 = new Modio.Core.Controls.CoreButton();
            this.weapon2Ammo = new Modio.Core.Controls.CoreTextBox();
            this.weapon2Clip = new Modio.Core.Controls.CoreTextBox();
            this.coreIndentedBox1.SuspendLayout();
            this.coreIndentedBox2.SuspendLayout();
            this.coreIndentedBox3.SuspendLayout();
            this.SuspendLayout();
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
            // weap2AmmoLbl
            // 
            this.weap2AmmoLbl.BackColor = System.Drawing.Color.Transparent;
            this.weap2AmmoLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.weap2AmmoLbl.GrayMode = false;
            this.weap2AmmoLbl.Location = new System.Drawing.Point(26, 62);
            this.weap2AmmoLbl.Name = "weap2AmmoLbl";
            this.weap2AmmoLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.weap2AmmoLbl.Size = new System.Drawing.Size(51, 23);
            this.weap2AmmoLbl.TabIndex = 3;
            this.weap2AmmoLbl.Text = "Ammo :";
            this.weap2AmmoLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // weap2ClipLbl
            // 
            this.weap2ClipLbl.BackColor = System.Drawing.Color.Transparent;
            this.weap2ClipLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.weap2ClipLbl.GrayMode = false;
            this.weap2ClipLbl.Location = new System.Drawing.Point(26, 33);
            this.weap2ClipLbl.Name = "weap2ClipLbl";
            this.weap2ClipLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.weap2ClipLbl.Size = new System.Drawing.Size(51, 20);
            this.weap2ClipLbl.TabIndex = 2;
            this.weap2ClipLbl.Text = "Clip :";
            this.weap2ClipLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.coreButton1);
            this.coreIndentedBox1.Controls.Add(this.plasmaGrenadesMaxBtn);
            this.coreIndentedBox1.Controls.Add(this.fragGrenadesMaxBtn);
            this.coreIndentedBox1.Controls.Add(this.fragGrenades);
            this.coreIndentedBox1.Controls.Add(this.pulseGrenades);
            this.coreIndentedBox1.Controls.Add(this.plasmaGrenades);
            this.coreIndentedBox1.Controls.Add(this.playerGodModeChkBx);
            this.coreIndentedBox1.Controls.Add(this.coreLabel1);
            this.coreIndentedBox1.Controls.Add(this.playerNoClipChkBx);
            this.coreIndentedBox1.Controls.Add(this.fragGrandesLbl);
            this.coreIndentedBox1.Controls.Add(this.plasmaGrenadesLbl);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(293, 151);
            this.coreIndentedBox1.TabIndex = 4;
            this.coreIndentedBox1.Title = "Player";
            // 
            // coreButton1
            // 
            this.coreButton1.BackColor = System.Drawing.Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new System.Drawing.Point(214, 119);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new System.Drawing.Size(69, 26);
            this.coreButton1.TabIndex = 7;
            this.coreButton1.Text = "Max";
            this.coreButton1.Click += new System.EventHandler(this.coreButton1_Click);
            // 
            // plasmaGrenadesMaxBtn
            // 
            this.plasmaGrenadesMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.plasmaGrenadesMaxBtn.Icon = null;
            this.plasmaGrenadesMaxBtn.Location = new System.Drawing.Point(214, 90);
            this.plasmaGrenadesMaxBtn.Name = "plasmaGrenadesMaxBtn";
            this.plasmaGrenadesMaxBtn.Size = new System.Drawing.Size(69, 26);
            this.plasmaGrenadesMaxBtn.TabIndex = 5;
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
            this.fragGrenadesMaxBtn.TabIndex = 3;
            this.fragGrenadesMaxBtn.Text = "Max";
            this.fragGrenadesMaxBtn.Click += new System.EventHandler(this.fragGrenadesMaxBtn_Click);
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
            this.fragGrenades.TabIndex = 2;
            this.fragGrenades.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // pulseGrenades
            // 
            this.pulseGrenades.BackColor = System.Drawing.Color.White;
            this.pulseGrenades.CustomMax = 127L;
            this.pulseGrenades.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.pulseGrenades.ForeColor = System.Drawing.Color.Gray;
            this.pulseGrenades.Location = new System.Drawing.Point(138, 120);
            this.pulseGrenades.MinNumber = 0;
            this.pulseGrenades.Name = "pulseGrenades";
            this.pulseGrenades.Placeholder = "";
            this.pulseGrenades.Size = new System.Drawing.Size(70, 23);
            this.pulseGrenades.TabIndex = 6;
            this.pulseGrenades.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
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
            this.plasmaGrenades.TabIndex = 4;
            this.plasmaGrenades.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // playerGodModeChkBx
            // 
            this.playerGodModeChkBx.BackColor = System.Drawing.Color.Transparent;
            this.playerGodModeChkBx.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.playerGodModeChkBx.Checked = false;
            this.playerGodModeChkBx.Location = new System.Drawing.Point(138, 33);
            this.playerGodModeChkBx.Name = "playerGodModeChkBx";
            this.playerGodModeChkBx.Size = new System.Drawing.Size(85, 23);
            this.playerGodModeChkBx.TabIndex = 1;
            this.playerGodModeChkBx.Text = "God Mode";
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(26, 120);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.Size = new System.Drawing.Size(106, 23);
            this.coreLabel1.TabIndex = 13;
            this.coreLabel1.Text = "Pulse Grenades :";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // playerNoClipChkBx
            // 
            this.playerNoClipChkBx.BackColor = System.Drawing.Color.Transparent;
            this.playerNoClipChkBx.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.playerNoClipChkBx.Checked = false;
            this.playerNoClipChkBx.Location = new System.Drawing.Point(26, 33);
            this.playerNoClipChkBx.Name = "playerNoClipChkBx";
            this.playerNoClipChkBx.Size = new System.Drawing.Size(70, 23);
            this.playerNoClipChkBx.TabIndex = 0;
            this.playerNoClipChkBx.Text = "No Clip";
            // 
            // fragGrandesLbl
            // 
            this.fragGrandesLbl.BackColor = System.Drawing.Color.Transparent;
            this.fragGrandesLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.fragGrandesLbl.GrayMode = false;
            this.fragGrandesLbl.Location = new System.Drawing.Point(26, 62);
            this.fragGrandesLbl.Name = "fragGrandesLbl";
            this.fragGrandesLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.fragGrandesLbl.Size = new System.Drawing.Size(106, 23);
            this.fragGrandesLbl.TabIndex = 8;
            this.fragGrandesLbl.Text = "Frag Grenades :";
            this.fragGrandesLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            // coreIndentedBox2
            // 
            this.coreIndentedBox2.AutoScroll = true;
            this.coreIndentedBox2.Controls.Add(this.coreButton2);
            this.coreIndentedBox2.Controls.Add(this.coreButton3);
            this.coreIndentedBox2.Controls.Add(this.weapon1Ammo);
            this.coreIndentedBox2.Controls.Add(this.weapon1Clip);
            this.coreIndentedBox2.Controls.Add(this.weap1AmmoLbl);
            this.coreIndentedBox2.Controls.Add(this.weap1ClipLbl);
            this.coreIndentedBox2.Location = new System.Drawing.Point(3, 160);
            this.coreIndentedBox2.Name = "coreIndentedBox2";
            this.coreIndentedBox2.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox2.ShowText = true;
            this.coreIndentedBox2.Size = new System.Drawing.Size(293, 93);
            this.coreIndentedBox2.TabIndex = 5;
            this.coreIndentedBox2.Title = "Weapon 1";
            // 
            // coreButton2
            // 
            this.coreButton2.BackColor = System.Drawing.Color.Transparent;
            this.coreButton2.Icon = null;
            this.coreButton2.Location = new System.Drawing.Point(214, 61);
            this.coreButton2.Name = "coreButton2";
            this.coreButton2.Size = new System.Drawing.Size(69, 26);
            this.coreButton2.TabIndex = 11;
            this.coreButton2.Text = "Max";
            this.coreButton2.Click += new System.EventHandler(this.coreButton2_Click);
            // 
            // coreButton3
            // 
            this.coreButton3.BackColor = System.Drawing.Color.Transparent;
            this.coreButton3.Icon = null;
            this.coreButton3.Location = new System.Drawing.Point(214, 32);
            this.coreButton3.Name = "coreButton3";
            this.coreButton3.Size = new System.Drawing.Size(69, 26);
            this.coreButton3.TabIndex = 9;
            this.coreButton3.Text = "Max";
            this.coreButton3.Click += new System.EventHandler(this.coreButton3_Click);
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
            this.weapon1Ammo.TabIndex = 10;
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
            this.weapon1Clip.TabIndex = 8;
            this.weapon1Clip.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int16;
            // 
            // coreIndentedBox3
            // 
            this.coreIndentedBox3.AutoScroll = true;
            this.coreIndentedBox3.Controls.Add(this.coreButton4);
            this.coreIndentedBox3.Controls.Add(this.coreButton5);
            this.coreIndentedBox3.Controls.Add(this.weapon2Ammo);
            this.coreIndentedBox3.Controls.Add(this.weapon2Clip);
            this.coreIndentedBox3.Controls.Add(this.weap2AmmoLbl);
            this.coreIndentedBox3.Controls.Add(this.weap2ClipLbl);
            this.coreIndentedBox3.Location = new System.Drawing.Point(3, 259);
            this.coreIndentedBox3.Name = "coreIndentedBox3";
            this.coreIndentedBox3.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox3.ShowText = true;
            this.coreIndentedBox3.Size = new System.Drawing.Size(293, 94);
            this.coreIndentedBox3.TabIndex = 6;
            this.coreIndentedBox3.Title = "Weapon 2";
            this.coreIndentedBox3.Paint += new System.Windows.Forms.PaintEventHandler(this.coreIndentedBox3_Paint);
            // 
            // coreButton4
            // 
            this.coreButton4.BackColor = System.Drawing.Color.Transparent;
            this.coreButton4.Icon = null;
            this.coreButton4.Location = new System.Drawing.Point(214, 60);
            this.coreButton4.Name = "coreButton4";
            this.coreButton4.Size = new System.Drawing.Size(69, 26);
            this.coreButton4.TabIndex = 15;
            this.coreButton4.Text = "Max";
            this.coreButton4.Click += new System.EventHandler(this.coreButton4_Click);
            // 
            // coreButton5
            // 
            this.coreButton5.BackColor = System.Drawing.Color.Transparent;
            this.coreButton5.Icon = null;
            this.coreButton5.Location = new System.Drawing.Point(214, 31);
            this.coreButton5.Name = "coreButton5";
            this.coreButton5.Size = new System.Drawing.Size(69, 26);
            this.coreButton5.TabIndex = 13;
            this.coreButton5.Text = "Max";
            this.coreButton5.Click += new System.EventHandler(this.coreButton5_Click);
            // 
            // weapon2Ammo
            // 
            this.weapon2Ammo.BackColor = System.Drawing.Color.White;
            this.weapon2Ammo.CustomMax = 127L;
            this.weapon2Ammo.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.weapon2Ammo.ForeColor = System.Drawing.Color.Gray;
            this.weapon2Ammo.Location = new System.Drawing.Point(138, 62);
            this.weapon2Ammo.MinNumber = 0;
            this.weapon2Ammo.Name = "weapon2Ammo";
            this.weapon2Ammo.Placeholder = "";
            this.weapon2Ammo.Size = new System.Drawing.Size(70, 23);
            this.weapon2Ammo.TabIndex = 14;
            this.weapon2Ammo.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int16;
            // 
            // weapon2Clip
            // 
            this.weapon2Clip.BackColor = System.Drawing.Color.White;
            this.weapon2Clip.CustomMax = 127L;
            this.weapon2Clip.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.weapon2Clip.ForeColor = System.Drawing.Color.Gray;
            this.weapon2Clip.Location = new System.Drawing.Point(138, 33);
            this.weapon2Clip.MinNumber = 0;
            this.weapon2Clip.Name = "weapon2Clip";
            this.weapon2Clip.Placeholder = "";
            this.weapon2Clip.Size = new System.Drawing.Size(70, 23);
            this.weapon2Clip.TabIndex = 12;
            this.weapon2Clip.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int16;
            // 
            // Halo4Campaign
            // 
            this.Controls.Add(this.coreIndentedBox3);
            this.Controls.Add(this.coreIndentedBox2);
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "Halo4Campaign";
            this.Size = new System.Drawing.Size(299, 367);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.coreIndentedBox2.ResumeLayout(false);
            this.coreIndentedBox2.PerformLayout();
            this.coreIndentedBox3.ResumeLayout(false);
            this.coreIndentedBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private CoreLabel weap1AmmoLbl;
        private CoreLabel weap1ClipLbl;
        private CoreLabel weap2AmmoLbl;
        private CoreLabel weap2ClipLbl;
        private CoreIndentedBox coreIndentedBox1;
        private CoreCheckBox playerGodModeChkBx;
        private CoreLabel coreLabel1;
        private CoreCheckBox playerNoClipChkBx;
        private CoreLabel fragGrandesLbl;
        private CoreLabel plasmaGrenadesLbl;
        private CoreIndentedBox coreIndentedBox2;
        private CoreIndentedBox coreIndentedBox3;
        private CoreTextBox fragGrenades;
        private CoreTextBox pulseGrenades;
        private CoreTextBox plasmaGrenades;
        private CoreTextBox weapon1Ammo;
        private CoreTextBox weapon1Clip;
        private CoreTextBox weapon2Ammo;
        private CoreTextBox weapon2Clip;
        private CoreButton coreButton1;
        private CoreButton plasmaGrenadesMaxBtn;
        private CoreButton fragGrenadesMaxBtn;
        private CoreButton coreButton2;
        private CoreButton coreButton3;
        private CoreButton coreButton4;
        private CoreButton coreButton5;

        /// <summary>
        /// Reads the save through io, keeps every pool object as a header plus its data bytes, and
        /// exposes the player and its items as views over those bytes.
        /// </summary>
        private class Halo4Save
        {
            private CoreIO io;
            private string screnarioName;
            /// <summary>
            /// Kept in file order along the next links, and SaveFile depends on that order to write
            /// each object back to its own place.
            /// </summary>
            private List<PoolObject> objects;
            public Player player;
            /// <summary>
            /// Key passed to SHA1WithKey when FixHash re-signs the file.
            /// </summary>
            private readonly byte[] hashSalt = new byte[]
            {
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                0x00, 0x00, 0x00, 0x00
            };

            public Halo4Save(CoreIO io)
            {
                this.io = io;

                this.io.Reader.Seek(0x8);
                this.screnarioName = this.io.Reader.ReadAsciiString(32);

                // The pool header at 0x70F5FC begins with the four ASCII bytes "pool". It is also
                // the base that every nextOffset is added to.
                this.io.Reader.Seek(0x70F5FC);

                if (this.io.Reader.ReadAsciiString(4) != "pool")
                    throw new Exception("Object pool not found!");

                // The first object's 16-byte header begins at 0x70F650.
                this.io.Reader.Seek(0x70F650);
                this.objects = new List<PoolObject>();

                // Follows nextOffset links until one is 0. Each link is relative to the pool
                // header, so a nextOffset of 0x200 moves the reader to 0x70F7FC.
                while(true)
                {
                    PoolObject po = new PoolObject()
                    {
                        size = this.io.Reader.ReadInt32(),
                        id = this.io.Reader.ReadUInt32(),
                        nextOffset = this.io.Reader.ReadInt32(),
                        prevOffset = this.io.Reader.ReadInt32(),
                    };

                    // size counts the 16 header bytes just read, so a size of 0x800 gives 0x7F0
                    // data bytes.
                    po.data = this.io.Reader.ReadBytes(po.size - 16);

                    this.objects.Add(po);

                    if (po.nextOffset == 0)
                        break;

                    this.io.Reader.Seek(0x70F5FC + po.nextOffset);
                }

                // The player's object id is stored at 0x0403FC and matched against the ids of the
                // pool objects.
                this.io.Reader.Seek(0x0403FC);
                uint playerId = this.io.Reader.ReadUInt32();

                PoolObject selPlayer = this.objects.Find(obj => obj.id == playerId);

                this.player = new Player(selPlayer);
                // Ids stored inside object data are assembled big-endian by hand, so the bytes
                // 0x12,0x34,0x56,0x78 give 0x12345678.
                uint weapon1Id = (uint)(selPlayer.data[0x638] << 24
                    | selPlayer.data[0x639] << 16 | selPlayer.data[0x63A] << 8 
                    | selPlayer.data[0x63B]);
                uint weapon2Id = (uint)(selPlayer.data[0x63C] << 24
                    | selPlayer.data[0x63D] << 16 | selPlayer.data[0x63E] << 8 
                    | selPlayer.data[0x63F]);
                uint vehicleId = (uint)(selPlayer.data[0x24] << 24
                    | selPlayer.data[0x25] << 16 | selPlayer.data[0x26] << 8 
                    | selPlayer.data[0x27]);
                // Find returns null when no object has the id, so a wrapper can hold null; Weapon
                // getters then return 0 and its setters do nothing.
                this.player.vehicle = new Vehicle(objects.Find
                    (obj => obj.id == vehicleId));
                this.player.weapon1 = new Weapon(objects.Find
                    (obj => obj.id == weapon1Id));
                this.player.weapon2 = new Weapon(objects.Find
                    (obj => obj.id == weapon2Id));
            }

            public void SaveFile()
            {
                // Writes headers and data back in the order they were read. Setters only overwrite
                // bytes in place, so each data array keeps its length and fits its original slot.
                this.io.Writer.Seek(0x70F650);

                foreach(PoolObject obj in this.objects)
                {
                    this.io.Writer.Write(obj.size);
                    this.io.Writer.Write(obj.id);
                    this.io.Writer.Write(obj.nextOffset);
                    this.io.Writer.Write(obj.prevOffset);
                    this.io.Writer.Write(obj.data);

                    // Uses the same link arithmetic as the read loop; after the last object this
                    // seeks to the pool header, and nothing more is written.
                    this.io.Writer.Seek(0x70F5FC + obj.nextOffset);
                }

                // Must follow the pool writes so the digest covers the new bytes.
                FixHash();
            }

            public void FixHash()
            {
                // Hashes the first 0xAD0000 bytes of the file, starting from offset 0.
                this.io.Position = 0;
                byte[] data = this.io.Reader.ReadBytes(0xAD0000);

                // Zeroes the 20-byte (0x14) digest slot at 0x2D25C in the copy before hashing. The
                // slot lies inside the hashed range, and its old contents would otherwise feed
                // into the new digest.
                for(int x = 0; x < 0x14; x++)
                {
                    data[0x2D25C + x] = 0;
                }

                // SHA-1 yields 20 bytes, exactly the size of the slot cleared above, which is
                // overwritten in the file.
                byte[] hash = data.SHA1WithKey(this.hashSalt);
                this.io.Writer.Seek(0x02D25C);
                this.io.Writer.Write(hash);
            }

            /// <summary>
            /// Holds the object found by the player's vehicle id; shields and health are plain
            /// fields that read or write nothing in the pool.
            /// </summary>
            public class Vehicle
            {
                private PoolObject baseObj;
                public float shields;
                public float health;

                public Vehicle(PoolObject vehicleObject)
                {
                    this.baseObj = vehicleObject;
                }
            }

            public class Weapon
            {
                private PoolObject baseObj;

                /// <summary>
                /// Big-endian 16-bit value at data 0x5A6..0x5A7. The bytes 0x01,0x2C read as 300,
                /// and setting 300 writes them back the same way.
                /// </summary>
                public short ammo
                {
                    get
                    {
                        if (this.baseObj != null)
                        {
                            PoolObject obj = this.baseObj;
                            return (short)(obj.data[0x5A6] << 8 | 
                                obj.data[0x5A7]);
                        }
                        return 0;
                    }
                    set
                    {
                        if (this.baseObj != null)
                        {
                            PoolObject obj = this.baseObj;
                            obj.data[0x5A6] = (byte)((value & 0xFF00) >> 8);
                            obj.data[0x5A7] = (byte)(value & 0xFF);
                        }
                    }
                }
                /// <summary>
                /// Same layout as ammo, at 0x5A2..0x5A3; for example, 32767 is stored as 0x7F,0xFF.
                /// </summary>
                public short clip
                {
                    get
                    {
                        if (this.baseObj != null)
                        {
                            PoolObject obj = this.baseObj;
                            return (short)(obj.data[0x5A2] << 8 | 
                                obj.data[0x5A3]);
                        }
                        return 0;
                    }
                    set
                    {
                        if (this.baseObj != null)
                        {
                            PoolObject obj = this.baseObj;
                            obj.data[0x5A2] = (byte)((value & 0xFF00) >> 8);
                            obj.data[0x5A3] = (byte)(value & 0xFF);
                        }
                    }
                }

                public Weapon(PoolObject weaponObject)
                {
                    this.baseObj = weaponObject;
                }
            }

            public class Player
            {
                private PoolObject baseObj;

                public Weapon weapon1;
                public Weapon weapon2;
                public Vehicle vehicle;

                /// <summary>
                /// One byte at 0x66E. The getter yields 0..255, and the setter keeps only the low
                /// byte, so 300 is stored as 44.
                /// </summary>
                public short fragGrenades
                {
                    get
                    {
                        if (this.baseObj != null)
                            return this.baseObj.data[0x66E];
                        return 0;
                    }
                    set
                    {
                        if (this.baseObj != null)
                            this.baseObj.data[0x66E] = (byte)value;
                    }
                }

                /// <summary>
                /// Same one-byte rule, at 0x66F.
                /// </summary>
                public short plasmaGrenades
                {
                    get
                    {
                        if (this.baseObj != null)
                            return this.baseObj.data[0x66F];
                        return 0;
                    }
                    set
                    {
                        if (this.baseObj != null)
                            this.baseObj.data[0x66F] = (byte)value;
                    }
                }

                /// <summary>
                /// Same one-byte rule, at 0x670.
                /// </summary>
                public short pulseGrenades
                {
                    get
                    {
                        if (this.baseObj != null)
                            return this.baseObj.data[0x670];
                        return 0;
                    }
                    set
                    {
                        if (this.baseObj != null)
                            this.baseObj.data[0x670] = (byte)value;
                    }
                }

                /// <summary>
                /// Any byte other than 1 at 0x106 reads as true; setting true writes 0, and setting
                /// false writes 1.
                /// </summary>
                public bool noClip
                {
                    get
                    {
                        if (this.baseObj != null)
                        {
                            if (this.baseObj.data[0x106] != 0x1)
                                return true;
                            else
                                return false;
                        }
                        else
                            return false;
                    }
                    set
                    {
                        if (this.baseObj != null)
                        {
                            if (value)
                                this.baseObj.data[0x106] = 0;
                            else
                                this.baseObj.data[0x106] = 1;
                        }
                    }
                }

                /// <summary>
                /// Big-endian 32-bit value at 0x140..0x143, assembled and split byte by byte like
                /// the weapon fields.
                /// </summary>
                public int sheilds
                {
                    get
                    {
                        if (this.baseObj != null)
                        {
                            PoolObject obj = this.baseObj;
                            return obj.data[0x140] << 24 | 
                                obj.data[0x141] << 16 | obj.data[0x142] << 8 |
                                obj.data[0x143];
                        }
                        return 0;
                    }
                    set
                    {
                        if (this.baseObj != null)
                        {
                            PoolObject obj = this.baseObj;
                            obj.data[0x140] = (byte)((value & 0xFF000000) >> 24);
                            obj.data[0x141] = (byte)((value & 0x00FF0000) >> 16);
                            obj.data[0x142] = (byte)((value & 0x0000FF00) >> 8);
                            obj.data[0x143] = (byte)(value & 0x000000FF);
                        }
                    }
                }

                /// <summary>
                /// Same four-byte layout at 0x144..0x147, directly after sheilds.
                /// </summary>
                public int health
                {
                    get
                    {
                        if (this.baseObj != null)
                        {
                            PoolObject obj = this.baseObj;
                            return obj.data[0x144] << 24 | 
                                obj.data[0x145] << 16 | obj.data[0x146] << 8 |
                                obj.data[0x147];
                        }
                        return 0;
                    }
                    set
                    {
                        if (this.baseObj != null)
                        {
                            PoolObject obj = this.baseObj;
                            obj.data[0x144] = (byte)((value & 0xFF000000) >> 24);
                            obj.data[0x145] = (byte)((value & 0x00FF0000) >> 16);
                            obj.data[0x146] = (byte)((value & 0x0000FF00) >> 8);
                            obj.data[0x147] = (byte)(value & 0x000000FF);
                        }
                    }
                }

                public Player(PoolObject playerObject)
                {
                    this.baseObj = playerObject;
                }
            }

            /// <summary>
            /// One pool entry: the 16-byte header fields in file order, followed by data; size
            /// covers both the header and the data.
            /// </summary>
            public class PoolObject
            {
                public int size;
                public uint id;          // Object Id
                public int nextOffset;   // Offset to next object
                public int prevOffset;   // Offset to previous object
                public byte[] data;
            }
        }
    }
}
