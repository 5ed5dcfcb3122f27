/*
 * Lays out the stats panel and ties it to the parsed save. AfterOpen parses the file and copies
 * cash and followers into two numeric boxes. The Max buttons only change box text. BeforeSave
 * parses the boxes back, optionally stamps one stat and writes the save. AfterOpen must run before
 * BeforeSave, because both use the save field it sets.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Modio;
using Modio.Core.Controls;

namespace Modio.Tools.Gamesave
{
    public partial class CharlieMurder : Tool
    {
        private System.ComponentModel.IContainer components;
        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox1;
        private Modio.Core.Controls.CoreButton maxCash;
        private Modio.Core.Controls.CoreTextBox cash;
        private Modio.Core.Controls.CoreLabel coreLabel1;
        private Modio.Core.Controls.CoreLabel coreLabel2;
        private Modio.Core.Controls.CoreCheckBox maxDefense;
        private Modio.Core.Controls.CoreButton maxFollowers;
        private Modio.Core.Controls.CoreTextBox followers;

        private void InitializeComponent()
        {
            this.coreIndentedBox1 = new Modio.Core.Controls.CoreIndentedBox();
            this.coreLabel2 = new Modio.Core.Controls.CoreLabel();
            this.maxCash = new Modio.Core.Controls.CoreButton();
            this.cash = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.maxFollowers = new Modio.Core.Controls.CoreButton();
            this.followers = new Modio.Core.Controls.CoreTextBox();
            this.maxDefense = new Modio.Core.Controls.CoreCheckBox();
            this.coreIndentedBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.maxDefense);
            this.coreIndentedBox1.Controls.Add(this.maxFollowers);
            this.coreIndentedBox1.Controls.Add(this.followers);
            this.coreIndentedBox1.Controls.Add(this.coreLabel2);
            this.coreIndentedBox1.Controls.Add(this.maxCash);
            this.coreIndentedBox1.Controls.Add(this.cash);
            this.coreIndentedBox1.Controls.Add(this.coreLabel1);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(290, 127);
            this.coreIndentedBox1.TabIndex = 0;
            this.coreIndentedBox1.Title = "Stats";
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new System.Drawing.Point(26, 62);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.Size = new System.Drawing.Size(64, 23);
            this.coreLabel2.TabIndex = 3;
            this.coreLabel2.Text = "Followers:";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // maxCash
            // 
            this.maxCash.BackColor = System.Drawing.Color.Transparent;
            this.maxCash.Icon = null;
            this.maxCash.Location = new System.Drawing.Point(204, 30);
            this.maxCash.Name = "maxCash";
            this.maxCash.Size = new System.Drawing.Size(71, 26);
            this.maxCash.TabIndex = 2;
            this.maxCash.Text = "Max";
            this.maxCash.Click += new System.EventHandler(this.maxCash_Click);
            // 
            // cash
            // 
            this.cash.BackColor = System.Drawing.Color.White;
            this.cash.CustomMax = long.MaxValue;
            this.cash.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cash.ForeColor = System.Drawing.Color.Gray;
            this.cash.Location = new System.Drawing.Point(98, 33);
            this.cash.MinNumber = 0;
            this.cash.Name = "cash";
            this.cash.Placeholder = "";
            this.cash.Size = new System.Drawing.Size(100, 23);
            this.cash.TabIndex = 1;
            this.cash.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(26, 33);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.Size = new System.Drawing.Size(47, 23);
            this.coreLabel1.TabIndex = 0;
            this.coreLabel1.Text = "Cash:";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // maxFollowers
            // 
            this.maxFollowers.BackColor = System.Drawing.Color.Transparent;
            this.maxFollowers.Icon = null;
            this.maxFollowers.Location = new System.Drawing.Point(204, 59);
            this.maxFollowers.Name = "maxFollowers";
            this.maxFollowers.Size = new System.Drawing.Size(71, 26);
            this.maxFollowers.TabIndex = 5;
            this.maxFollowers.Text = "Max";
            this.maxFollowers.Click += new System.EventHandler(this.maxFollowers_Click);
            // 
            // followers
            // 
            this.followers.BackColor = System.Drawing.Color.White;
            this.followers.CustomMax = long.MaxValue;
            this.followers.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.followers.ForeColor = System.Drawing.Color.Gray;
            this.followers.Location = new System.Drawing.Point(98, 62);
            this.followers.MinNumber = 0;
            this.followers.Name = "followers";
            this.followers.Placeholder = "";
            this.followers.Size = new System.Drawing.Size(100, 23);
            this.followers.TabIndex = 4;
            this.followers.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // maxDefense
            // 
            this.maxDefense.BackColor = System.Drawing.Color.Transparent;
            this.maxDefense.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.maxDefense.Checked = false;
            this.maxDefense.Location = new System.Drawing.Point(26, 91);
            this.maxDefense.Name = "maxDefense";
            this.maxDefense.Size = new System.Drawing.Size(249, 23);
            this.maxDefense.TabIndex = 7;
            this.maxDefense.Text = "Max Defense";
            // 
            // CharlieMurder
            // 
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "CharlieMurder";
            this.Size = new System.Drawing.Size(298, 133);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #region Events

        public override void AfterOpen()
        {
            save = new CharlieMurderSave(FileIo);            
            cash.Text = save.player.cash.ToString();
            followers.Text = save.player.followers.ToString();
        }

        public override void BeforeSave()
        {
            // float.Parse turns the Max text 2147483647 into 2147483648, the nearest float, so a
            // maxed cash value is stored as 2^31.
            save.player.cash = float.Parse(cash.Text);
            // The box allows larger numbers than 2147483647; those are capped at it, and an empty box
            // keeps the value read from the file.
            long followerCount;
            if (long.TryParse(followers.Text, out followerCount))
            {
                save.player.followers = (int)Math.Min(followerCount, int.MaxValue);
            }
            if (maxDefense.Checked)
            {
                // Slot 3 of the stat array gets this fixed value only when the box is ticked;
                // otherwise the value read from the file is kept.
                save.player.stats.stat[3] = 1879048192;
            }
            save.Write();
        }

        private void maxFollowers_Click(object sender, EventArgs e)
        {
            followers.Text = int.MaxValue.ToString();
        }

        private void maxCash_Click(object sender, EventArgs e)
        {
            cash.Text = int.MaxValue.ToString();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
