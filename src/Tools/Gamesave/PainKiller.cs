/*
 * Loads a checkpoint save through the tool's FileIo and skips past variable-length sections to
 * find the weapon table and the health and shield values. It then shows these in a weapon combo
 * box and in text boxes. Ammo edits go straight into the selected weapon entry as they are typed.
 * Health and shields are read back from their text boxes only in BeforeSave. WriteSave then
 * rewrites the weapon table and the stats in place at the offset recorded while reading, so
 * AfterOpen must run before any save or event handler uses the save field.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Modio.Core.IO;
using Modio.Core.Controls;

namespace Modio.Tools.Gamesave
{
    public class PainKiller :  Tool
    {
        /// <summary>
        /// Set only by AfterOpen; the event handlers and BeforeSave all dereference it.
        /// </summary>
        private PainkillerSave save;
        #region InitAndClose

        public PainKiller() : base("354807D1", "Painkiller: Hell & Damnation", false, "PKCheckpoint0.sav")
        {
            InitializeComponent();
        }
        #endregion

        #region Read_And_Write
        public override void AfterOpen()
        {
            save = new PainkillerSave(FileIo);

            foreach (PainkillerSave.Weapon w in save.Weapons)
            {
                // Only the text after the first underscore is shown, so "A_B" appears as "B". Item
                // order still matches Weapons, which the handlers rely on when they index by
                // SelectedIndex.
                if (w.Name.Contains("_"))
                {
                    wpnCmb.Items.Add((w.Name.Split('_'))[1]);
                }
                else
                {
                    wpnCmb.Items.Add(w.Name);
                }
            }
            // Setting the index fires wpnCmb_SelectedIndexChanged, which puts the first weapon's
            // ammo in the ammo box.
            wpnCmb.SelectedIndex = 0;
            health.Text = save.Health.ToString();
            sheilds.Text = save.Sheilds.ToString();
        }
        public override void BeforeSave()
        {
            // int.Parse throws on an empty or non-numeric box before WriteSave runs.
            save.Health = int.Parse(health.Text);
            save.Sheilds = int.Parse(sheilds.Text);
            save.WriteSave();
        }
        public class PainkillerSave
        {
            public struct Weapon
            {
                public string Name;
                public Int32 Ammo;
                public Byte[] unk; //10
            }
            private CoreIO io;
            public Weapon[] Weapons;
            public Int32 Health;
            public Int32 Sheilds;
            /// <summary>
            /// Stream position of the weapon count, recorded while reading so WriteSave can return
            /// to it.
            /// </summary>
            private int weaponsOffset;


            public PainkillerSave(CoreIO io)
            {
                this.io = io;
                // Each skip below reads an Int32 length and advances past that many bytes plus a
                // fixed gap. The gaps must stay in this order for the reader to land on the weapon
                // table.
                io.Position = 4;

                int count = io.Reader.ReadInt32();
                io.Position += count + 58;

                int count1 = io.Reader.ReadInt32();
                // Every entry in this list is skipped as its length plus 2 bytes.
                for (int i = 0; i < count1; i++)
                {
                    int count2 = io.Reader.ReadInt32();
                    io.Position += count2 + 2;
                }
                io.Position += 4;
                int identifier = io.Reader.ReadInt32();
                io.Position += identifier;

                int count3 = io.Reader.ReadInt32();
                io.Position += count3;

                io.Position += 20;
                int count4 = io.Reader.ReadInt32();
                io.Position += count4;

                io.Position += 32;
                int count5 = io.Reader.ReadInt32();
                io.Position += count5;
                io.Position += 1;

                weaponsOffset = (int)io.Position;

                // Each weapon is a length-prefixed ASCII name, an Int32 ammo value, and 10 further
                // bytes that are kept as they are for rewriting.
                Int32 cntt = io.Reader.ReadInt32();
                Weapons = new Weapon[cntt];
                for (int i = 0; i < cntt; i++)
                {
                    Weapons[i] = new Weapon();
                    Int32 WpnCount = io.Reader.ReadInt32();
                    // The stored length counts the name's zero byte, which WriteSave adds back.
                    Weapons[i].Name = io.Reader.ReadAsciiString(WpnCount).TrimEnd('\0');
                    Weapons[i].Ammo = io.Reader.ReadInt32();
                    Weapons[i].unk = io.Reader.ReadBytes(10);

                }
                // Health and shields sit 191 bytes past the end of the last weapon entry.
                io.Position += 191;
                Health = io.Reader.ReadInt32();
                Sheilds = io.Reader.ReadInt32();
            }

            public void WriteSave()
            {
                io.Position = weaponsOffset;
                io.Writer.Write(Weapons.Length);
                for (int i = 0; i < Weapons.Length; i++)
                {
                    // The length prefix counts the zero byte written after the name; for example,
                    // a 5-character name is written with prefix 6.
                    io.Writer.Write(Weapons[i].Name.Length + 1);
                    io.Writer.WriteAsciiString(Weapons[i].Name);
                    io.Writer.Write((byte)0);
                    io.Writer.Write(Weapons[i].Ammo);
                    io.Writer.Write(Weapons[i].unk);
                }
                // Skips the same 191 bytes the reader skipped, leaving them unchanged.
                io.Position += 191;
                io.Writer.Write(Health);
                io.Writer.Write(Sheilds);
            }
        }
        #endregion
        #region Events

        private void ammoMax_Click(object sender, EventArgs e)
        {
            // Ammo can go up to Int32.MaxValue, which matches the ammo box's CustomMax, while
            // health and shields are capped at 999999999.
            ammo.Text = Int32.MaxValue.ToString();
        }
        private void healthMax_Click(object sender, EventArgs e)
        {
            health.Text = 999999999.ToString();
        }
        private void sheildsMax_Click(object sender, EventArgs e)
        {
            sheilds.Text = 999999999.ToString();
        }
        /// <summary>
        /// Stores the typed value straight into the selected weapon; an empty box is ignored, so
        /// the previous ammo is kept.
        /// </summary>
        private void ammo_TextChanged(object sender, EventArgs e)
        {
            if (ammo.Text != string.Empty)
            {
                save.Weapons[wpnCmb.SelectedIndex].Ammo = Int32.Parse(ammo.Text);
            }
        }
        /// <summary>
        /// Shows the newly selected weapon's ammo. This also fires ammo_TextChanged, which writes
        /// the same value back.
        /// </summary>
        private void wpnCmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            ammo.Text = save.Weapons[wpnCmb.SelectedIndex].Ammo.ToString();
        }
        #endregion

        #region Designer
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.weaponsBox = new Modio.Core.Controls.CoreIndentedBox();
            this.ammoMax = new Modio.Core.Controls.CoreButton();
            this.ammo = new Modio.Core.Controls.CoreTextBox();
            this.ammoLbl = new Modio.Core.Controls.CoreLabel();
            this.wpnCmb = new Modio.Core.Controls.CoreComboBox();
            this.statsBox = new Modio.Core.Controls.CoreIndentedBox();
            this.sheildsMax = new Modio.Core.Controls.CoreButton();
            this.sheilds = new Modio.Core.Controls.CoreTextBox();
            this.sheildsLbl = new Modio.Core.Controls.CoreLabel();
            this.healthMax = new Modio.Core.Controls.CoreButton();
            this.health = new Modio.Core.Controls.CoreTextBox();
            this.healthLbl = new Modio.Core.Controls.CoreLabel();
            this.weaponsBox.SuspendLayout();
            this.statsBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // weaponsBox
            // 
            this.weaponsBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.weaponsBox.AutoScroll = true;
            this.weaponsBox.Controls.Add(this.ammoMax);
            this.weaponsBox.Controls.Add(this.ammo);
            this.weaponsBox.Controls.Add(this.ammoLbl);
            this.weaponsBox.Controls.Add(this.wpnCmb);
            this.weaponsBox.Location = new System.Drawing.Point(3, 3);
            this.weaponsBox.Name = "weaponsBox";
            this.weaponsBox.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.weaponsBox.ShowText = true;
            this.weaponsBox.Size = new System.Drawing.Size(311, 96);
            this.weaponsBox.TabIndex = 0;
            this.weaponsBox.Title = "Weapons";
            // 
            // ammoMax
            // 
            this.ammoMax.BackColor = System.Drawing.Color.Transparent;
            this.ammoMax.Icon = null;
            this.ammoMax.Location = new System.Drawing.Point(218, 60);
            this.ammoMax.Name = "ammoMax";
            this.ammoMax.Size = new System.Drawing.Size(87, 23);
            this.ammoMax.TabIndex = 3;
            this.ammoMax.Text = "Max";
            this.ammoMax.Click += new System.EventHandler(this.ammoMax_Click);
            // 
            // ammo
            // 
            this.ammo.BackColor = System.Drawing.Color.White;
            this.ammo.CustomMax = ((long)(2147483647));
            this.ammo.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ammo.ForeColor = System.Drawing.Color.Gray;
            this.ammo.Location = new System.Drawing.Point(78, 60);
            this.ammo.MinNumber = 0;
            this.ammo.Name = "ammo";
            this.ammo.Placeholder = "";
            this.ammo.Size = new System.Drawing.Size(134, 23);
            this.ammo.TabIndex = 2;
            this.ammo.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            this.ammo.TextChanged += new System.EventHandler(this.ammo_TextChanged);
            // 
            // ammoLbl
            // 
            this.ammoLbl.BackColor = System.Drawing.Color.Transparent;
            this.ammoLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.ammoLbl.GrayMode = false;
            this.ammoLbl.Location = new System.Drawing.Point(26, 60);
            this.ammoLbl.Name = "ammoLbl";
            this.ammoLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.ammoLbl.Size = new System.Drawing.Size(51, 23);
            this.ammoLbl.TabIndex = 1;
            this.ammoLbl.Text = "Ammo :";
            this.ammoLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // wpnCmb
            // 
            this.wpnCmb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wpnCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.wpnCmb.FormattingEnabled = true;
            this.wpnCmb.Location = new System.Drawing.Point(26, 33);
            this.wpnCmb.Name = "wpnCmb";
            this.wpnCmb.Size = new System.Drawing.Size(279, 21);
            this.wpnCmb.TabIndex = 0;
            this.wpnCmb.SelectedIndexChanged += new System.EventHandler(this.wpnCmb_SelectedIndexChanged);
            // 
            // statsBox
            // 
            this.statsBox.AutoScroll = true;
            this.statsBox.Controls.Add(this.sheildsMax);
            this.statsBox.Controls.Add(this.sheilds);
            this.statsBox.Controls.Add(this.sheildsLbl);
            this.statsBox.Controls.Add(this.healthMax);
            this.statsBox.Controls.Add(this.health);
            this.statsBox.Controls.Add(this.healthLbl);
            this.statsBox.Location = new System.Drawing.Point(3, 105);
            this.statsBox.Name = "statsBox";
            this.statsBox.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.statsBox.ShowText = true;
            this.statsBox.Size = new System.Drawing.Size(311, 100);
            this.statsBox.TabIndex = 1;
            this.statsBox.Title = "Player";
            // 
            // sheildsMax
            // 
            this.sheildsMax.BackColor = System.Drawing.Color.Transparent;
            this.sheildsMax.Icon = null;
            this.sheildsMax.Location = new System.Drawing.Point(218, 60);
            this.sheildsMax.Name = "sheildsMax";
            this.sheildsMax.Size = new System.Drawing.Size(87, 26);
            this.sheildsMax.TabIndex = 7;
            this.sheildsMax.Text = "Max";
            this.sheildsMax.Click += new System.EventHandler(this.sheildsMax_Click);
            // 
            // sheilds
            // 
            this.sheilds.BackColor = System.Drawing.Color.White;
            this.sheilds.CustomMax = ((long)(999999999));
            this.sheilds.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.sheilds.ForeColor = System.Drawing.Color.Gray;
            this.sheilds.Location = new System.Drawing.Point(78, 62);
            this.sheilds.MinNumber = 0;
            this.sheilds.Name = "sheilds";
            this.sheilds.Placeholder = "";
            this.sheilds.Size = new System.Drawing.Size(134, 23);
            this.sheilds.TabIndex = 6;
            this.sheilds.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // sheildsLbl
            // 
            this.sheildsLbl.BackColor = System.Drawing.Color.Transparent;
            this.sheildsLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.sheildsLbl.GrayMode = false;
            this.sheildsLbl.Location = new System.Drawing.Point(26, 62);
            this.sheildsLbl.Name = "sheildsLbl";
            this.sheildsLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.sheildsLbl.Size = new System.Drawing.Size(51, 23);
            this.sheildsLbl.TabIndex = 5;
            this.sheildsLbl.Text = "Sheilds :";
            this.sheildsLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // healthMax
            // 
            this.healthMax.BackColor = System.Drawing.Color.Transparent;
            this.healthMax.Icon = null;
            this.healthMax.Location = new System.Drawing.Point(218, 31);
            this.healthMax.Name = "healthMax";
            this.healthMax.Size = new System.Drawing.Size(87, 26);
            this.healthMax.TabIndex = 4;
            this.healthMax.Text = "Max";
            this.healthMax.Click += new System.EventHandler(this.healthMax_Click);
            // 
            // health
            // 
            this.health.BackColor = System.Drawing.Color.White;
            this.health.CustomMax = ((long)(999999999));
            this.health.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.health.ForeColor = System.Drawing.Color.Gray;
            this.health.Location = new System.Drawing.Point(78, 33);
            this.health.MinNumber = 0;
            this.health.Name = "health";
            this.health.Placeholder = "";
            this.health.Size = new System.Drawing.Size(134, 23);
            this.health.TabIndex = 1;
            this.health.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // healthLbl
            // 
            this.healthLbl.BackColor = System.Drawing.Color.Transparent;
            this.healthLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.healthLbl.GrayMode = false;
            this.healthLbl.Location = new System.Drawing.Point(26, 33);
            this.healthLbl.Name = "healthLbl";
            this.healthLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.healthLbl.Size = new System.Drawing.Size(51, 23);
            this.healthLbl.TabIndex = 0;
            this.healthLbl.Text = "Health :";
            this.healthLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PainKiller
            // 
            this.Controls.Add(this.statsBox);
            this.Controls.Add(this.weaponsBox);
            this.Name = "PainKiller";
            this.Size = new System.Drawing.Size(317, 213);
            this.weaponsBox.ResumeLayout(false);
            this.weaponsBox.PerformLayout();
            this.statsBox.ResumeLayout(false);
            this.statsBox.PerformLayout();
            this.ResumeLayout(false);

        }

        private CoreIndentedBox weaponsBox;
        private CoreButton ammoMax;
        private CoreTextBox ammo;
        private CoreLabel ammoLbl;
        private CoreComboBox wpnCmb;
        private CoreIndentedBox statsBox;
        private CoreButton sheildsMax;
        private CoreTextBox sheilds;
        private CoreLabel sheildsLbl;
        private CoreButton healthMax;
        private CoreTextBox health;
        private CoreLabel healthLbl; 
        #endregion
    }
}
