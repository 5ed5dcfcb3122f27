using Modio.Core.Controls;

namespace Modio.Tools.Gamesave
{
    partial class SaintRow4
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
            this.statsBox = new CoreIndentedBox();
            this.unlockUpgrades = new CoreCheckBox();
            this.clusters = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel1 = new CoreLabel();
            this.cache = new Modio.Core.Controls.CoreTextBox();
            this.cacheLbl = new CoreLabel();
            this.xp = new Modio.Core.Controls.CoreTextBox();
            this.xpLbl = new CoreLabel();
            this.level = new Modio.Core.Controls.CoreTextBox();
            this.levelLbl = new CoreLabel();
            this.superPowersBox = new CoreIndentedBox();
            this.coreLabel2 = new CoreLabel();
            this.passiveBox = new Modio.Core.Controls.CoreGroupBox();
            this.forceShield = new CoreCheckBox();
            this.deathFromAbove = new CoreCheckBox();
            this.superJump = new CoreCheckBox();
            this.superSprint = new CoreCheckBox();
            this.activeBox = new Modio.Core.Controls.CoreGroupBox();
            this.buff = new CoreCheckBox();
            this.stomp = new CoreCheckBox();
            this.telekinesis = new CoreCheckBox();
            this.blast = new CoreCheckBox();
            this.statsBox.SuspendLayout();
            this.superPowersBox.SuspendLayout();
            this.passiveBox.SuspendLayout();
            this.activeBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // statsBox
            // 
            this.statsBox.AutoScroll = true;
            this.statsBox.Controls.Add(this.unlockUpgrades);
            this.statsBox.Controls.Add(this.clusters);
            this.statsBox.Controls.Add(this.coreLabel1);
            this.statsBox.Controls.Add(this.cache);
            this.statsBox.Controls.Add(this.cacheLbl);
            this.statsBox.Controls.Add(this.xp);
            this.statsBox.Controls.Add(this.xpLbl);
            this.statsBox.Controls.Add(this.level);
            this.statsBox.Controls.Add(this.levelLbl);
            this.statsBox.Location = new System.Drawing.Point(3, 3);
            this.statsBox.Name = "statsBox";
            this.statsBox.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.statsBox.ShowText = true;
            this.statsBox.Size = new System.Drawing.Size(370, 120);
            this.statsBox.TabIndex = 0;
            this.statsBox.Title = "Stats";
            // 
            // unlockUpgrades
            // 
            this.unlockUpgrades.BackColor = System.Drawing.Color.Transparent;
            this.unlockUpgrades.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.unlockUpgrades.Checked = false;
            this.unlockUpgrades.Location = new System.Drawing.Point(30, 91);
            this.unlockUpgrades.Name = "unlockUpgrades";
            this.unlockUpgrades.Size = new System.Drawing.Size(148, 23);
            this.unlockUpgrades.TabIndex = 8;
            this.unlockUpgrades.Text = "Unlock all upgrades";
            // 
            // clusters
            // 
            this.clusters.BackColor = System.Drawing.Color.White;
            this.clusters.CustomMax = ((long)(2147483647));
            this.clusters.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.clusters.ForeColor = System.Drawing.Color.Gray;
            this.clusters.Location = new System.Drawing.Point(256, 62);
            this.clusters.MinNumber = 0;
            this.clusters.Name = "clusters";
            this.clusters.Placeholder = "";
            this.clusters.Size = new System.Drawing.Size(100, 23);
            this.clusters.TabIndex = 7;
            this.clusters.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(189, 62);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.Size = new System.Drawing.Size(61, 23);
            this.coreLabel1.TabIndex = 6;
            this.coreLabel1.Text = "Clusters :";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cache
            // 
            this.cache.BackColor = System.Drawing.Color.White;
            this.cache.CustomMax = ((long)(2147483647));
            this.cache.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cache.ForeColor = System.Drawing.Color.Gray;
            this.cache.Location = new System.Drawing.Point(74, 62);
            this.cache.MinNumber = 0;
            this.cache.Name = "cache";
            this.cache.Placeholder = "";
            this.cache.Size = new System.Drawing.Size(100, 23);
            this.cache.TabIndex = 5;
            this.cache.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // cacheLbl
            // 
            this.cacheLbl.BackColor = System.Drawing.Color.Transparent;
            this.cacheLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.cacheLbl.GrayMode = false;
            this.cacheLbl.Location = new System.Drawing.Point(26, 62);
            this.cacheLbl.Name = "cacheLbl";
            this.cacheLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.cacheLbl.Size = new System.Drawing.Size(49, 23);
            this.cacheLbl.TabIndex = 4;
            this.cacheLbl.Text = "Cache :";
            this.cacheLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // xp
            // 
            this.xp.BackColor = System.Drawing.Color.White;
            this.xp.CustomMax = ((long)(2147483647));
            this.xp.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.xp.ForeColor = System.Drawing.Color.Gray;
            this.xp.Location = new System.Drawing.Point(256, 33);
            this.xp.MinNumber = 0;
            this.xp.Name = "xp";
            this.xp.Placeholder = "";
            this.xp.Size = new System.Drawing.Size(100, 23);
            this.xp.TabIndex = 3;
            this.xp.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // xpLbl
            // 
            this.xpLbl.BackColor = System.Drawing.Color.Transparent;
            this.xpLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.xpLbl.GrayMode = false;
            this.xpLbl.Location = new System.Drawing.Point(189, 33);
            this.xpLbl.Name = "xpLbl";
            this.xpLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.xpLbl.Size = new System.Drawing.Size(61, 23);
            this.xpLbl.TabIndex = 2;
            this.xpLbl.Text = "XP :";
            this.xpLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // level
            // 
            this.level.BackColor = System.Drawing.Color.White;
            this.level.CustomMax = ((long)(2147483647));
            this.level.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.level.ForeColor = System.Drawing.Color.Gray;
            this.level.Location = new System.Drawing.Point(74, 33);
            this.level.MinNumber = 0;
            this.level.Name = "level";
            this.level.Placeholder = "";
            this.level.Size = new System.Drawing.Size(100, 23);
            this.level.TabIndex = 1;
            this.level.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // levelLbl
            // 
            this.levelLbl.BackColor = System.Drawing.Color.Transparent;
            this.levelLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.levelLbl.GrayMode = false;
            this.levelLbl.Location = new System.Drawing.Point(26, 33);
            this.levelLbl.Name = "levelLbl";
            this.levelLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.levelLbl.Size = new System.Drawing.Size(42, 23);
            this.levelLbl.TabIndex = 0;
            this.levelLbl.Text = "Level :";
            this.levelLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // superPowersBox
            // 
            this.superPowersBox.AutoScroll = true;
            this.superPowersBox.Controls.Add(this.coreLabel2);
            this.superPowersBox.Controls.Add(this.passiveBox);
            this.superPowersBox.Controls.Add(this.activeBox);
            this.superPowersBox.Location = new System.Drawing.Point(3, 129);
            this.superPowersBox.Name = "superPowersBox";
            this.superPowersBox.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.superPowersBox.ShowText = true;
            this.superPowersBox.Size = new System.Drawing.Size(370, 221);
            this.superPowersBox.TabIndex = 1;
            this.superPowersBox.Title = "Super Powers";
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new System.Drawing.Point(26, 184);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.Size = new System.Drawing.Size(338, 34);
            this.coreLabel2.TabIndex = 2;
            this.coreLabel2.Text = "NOTE: Super Sprint must be unlocked for other powers to work";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // passiveBox
            // 
            this.passiveBox.AutoScroll = true;
            this.passiveBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(247)))));
            this.passiveBox.BannerImage = null;
            this.passiveBox.Controls.Add(this.forceShield);
            this.passiveBox.Controls.Add(this.deathFromAbove);
            this.passiveBox.Controls.Add(this.superJump);
            this.passiveBox.Controls.Add(this.superSprint);
            this.passiveBox.Location = new System.Drawing.Point(200, 33);
            this.passiveBox.Name = "passiveBox";
            this.passiveBox.Padding = new System.Windows.Forms.Padding(3, 23, 3, 3);
            this.passiveBox.ShowText = true;
            this.passiveBox.Size = new System.Drawing.Size(164, 145);
            this.passiveBox.TabIndex = 1;
            this.passiveBox.Title = "Passive";
            // 
            // forceShield
            // 
            this.forceShield.BackColor = System.Drawing.Color.Transparent;
            this.forceShield.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.forceShield.Checked = false;
            this.forceShield.Location = new System.Drawing.Point(6, 113);
            this.forceShield.Name = "forceShield";
            this.forceShield.Size = new System.Drawing.Size(152, 23);
            this.forceShield.TabIndex = 7;
            this.forceShield.Text = "Force Shield";
            // 
            // deathFromAbove
            // 
            this.deathFromAbove.BackColor = System.Drawing.Color.Transparent;
            this.deathFromAbove.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.deathFromAbove.Checked = false;
            this.deathFromAbove.Location = new System.Drawing.Point(6, 84);
            this.deathFromAbove.Name = "deathFromAbove";
            this.deathFromAbove.Size = new System.Drawing.Size(152, 23);
            this.deathFromAbove.TabIndex = 6;
            this.deathFromAbove.Text = "Death From Above";
            // 
            // superJump
            // 
            this.superJump.BackColor = System.Drawing.Color.Transparent;
            this.superJump.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.superJump.Checked = false;
            this.superJump.Location = new System.Drawing.Point(6, 55);
            this.superJump.Name = "superJump";
            this.superJump.Size = new System.Drawing.Size(152, 23);
            this.superJump.TabIndex = 5;
            this.superJump.Text = "Super Jump";
            // 
            // superSprint
            // 
            this.superSprint.BackColor = System.Drawing.Color.Transparent;
            this.superSprint.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.superSprint.Checked = false;
            this.superSprint.Location = new System.Drawing.Point(6, 26);
            this.superSprint.Name = "superSprint";
            this.superSprint.Size = new System.Drawing.Size(152, 23);
            this.superSprint.TabIndex = 4;
            this.superSprint.Text = "Super Sprint";
            // 
            // activeBox
            // 
            this.activeBox.AutoScroll = true;
            this.activeBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(247)))));
            this.activeBox.BannerImage = null;
            this.activeBox.Controls.Add(this.buff);
            this.activeBox.Controls.Add(this.stomp);
            this.activeBox.Controls.Add(this.telekinesis);
            this.activeBox.Controls.Add(this.blast);
            this.activeBox.Location = new System.Drawing.Point(26, 33);
            this.activeBox.Name = "activeBox";
            this.activeBox.Padding = new System.Windows.Forms.Padding(3, 23, 3, 3);
            this.activeBox.ShowText = true;
            this.activeBox.Size = new System.Drawing.Size(164, 145);
            this.activeBox.TabIndex = 0;
            this.activeBox.Title = "Active";
            // 
            // buff
            // 
            this.buff.BackColor = System.Drawing.Color.Transparent;
            this.buff.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.buff.Checked = false;
            this.buff.Location = new System.Drawing.Point(6, 113);
            this.buff.Name = "buff";
            this.buff.Size = new System.Drawing.Size(152, 23);
            this.buff.TabIndex = 3;
            this.buff.Text = "Buff";
            // 
            // stomp
            // 
            this.stomp.BackColor = System.Drawing.Color.Transparent;
            this.stomp.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.stomp.Checked = false;
            this.stomp.Location = new System.Drawing.Point(6, 84);
            this.stomp.Name = "stomp";
            this.stomp.Size = new System.Drawing.Size(152, 23);
            this.stomp.TabIndex = 2;
            this.stomp.Text = "Stomp";
            // 
            // telekinesis
            // 
            this.telekinesis.BackColor = System.Drawing.Color.Transparent;
            this.telekinesis.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.telekinesis.Checked = false;
            this.telekinesis.Location = new System.Drawing.Point(6, 55);
            this.telekinesis.Name = "telekinesis";
            this.telekinesis.Size = new System.Drawing.Size(152, 23);
            this.telekinesis.TabIndex = 1;
            this.telekinesis.Text = "Telekinesis";
            // 
            // blast
            // 
            this.blast.BackColor = System.Drawing.Color.Transparent;
            this.blast.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.blast.Checked = false;
            this.blast.Location = new System.Drawing.Point(6, 26);
            this.blast.Name = "blast";
            this.blast.Size = new System.Drawing.Size(152, 23);
            this.blast.TabIndex = 0;
            this.blast.Text = "Blast";
            // 
            // SaintRow4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.superPowersBox);
            this.Controls.Add(this.statsBox);
            this.Name = "SaintRow4";
            this.Size = new System.Drawing.Size(378, 355);
            this.statsBox.ResumeLayout(false);
            this.statsBox.PerformLayout();
            this.superPowersBox.ResumeLayout(false);
            this.passiveBox.ResumeLayout(false);
            this.activeBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private CoreIndentedBox statsBox;
        private CoreLabel levelLbl;
        private Core.Controls.CoreTextBox xp;
        private CoreLabel xpLbl;
        private Core.Controls.CoreTextBox level;
        private Core.Controls.CoreTextBox cache;
        private CoreLabel cacheLbl;
        private CoreCheckBox unlockUpgrades;
        private Core.Controls.CoreTextBox clusters;
        private CoreLabel coreLabel1;
        private CoreIndentedBox superPowersBox;
        private CoreLabel coreLabel2;
        private CoreGroupBox passiveBox;
        private CoreCheckBox forceShield;
        private CoreCheckBox deathFromAbove;
        private CoreCheckBox superJump;
        private CoreCheckBox superSprint;
        private CoreGroupBox activeBox;
        private CoreCheckBox buff;
        private CoreCheckBox stomp;
        private CoreCheckBox telekinesis;
        private CoreCheckBox blast;

    }
}
