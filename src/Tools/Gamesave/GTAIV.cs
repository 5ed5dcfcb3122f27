/*
 * Shows a save file's money and weapon slots 2 to 9 as editable controls and writes the edits
 * back. When a file is opened, AfterOpen builds a GTAIVSave that reads fixed offsets from FileIo.
 * It then maps each stored weapon id to an index in that slot's combo box and fills the ammo and
 * money boxes. BeforeSave reverses this: combo indices become Weapon entries again through the
 * same per-slot lists, text boxes are parsed, and Save writes every field plus a new byte sum. The
 * combo box items and GetSlotList must keep the same order, since the index is the only link
 * between them.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Modio.Core.IO;
using Modio.Core.Controls;

namespace Modio.Tools.Gamesave
{
    public class GTAIV : Tool
    {
        /// <summary>
        /// Created only in AfterOpen, and BeforeSave reads and writes through it, so a file must be
        /// opened before a save can run.
        /// </summary>
        GTAIVSave save;

        /// <summary>
        /// Fills each combo box with its slot's list, so item i of coreComboBoxN is always
        /// GetSlotList(N)[i]. Slot 1 has no control on this page.
        /// </summary>
        public GTAIV()
            : base("545407F2", "GTA IV", false)
        {
            InitializeComponent();
            GTAIVSave.BuildList();

            foreach (var weapon in GTAIVSave.GetSlotList(2))
            {
                coreComboBox2.Items.Add(weapon.name);
            }

            foreach (var weapon in GTAIVSave.GetSlotList(3))
            {
                coreComboBox3.Items.Add(weapon.name);
            }

            foreach (var weapon in GTAIVSave.GetSlotList(4))
            {
                coreComboBox4.Items.Add(weapon.name);
            }

            foreach (var weapon in GTAIVSave.GetSlotList(5))
            {
                coreComboBox5.Items.Add(weapon.name);
            }

            foreach (var weapon in GTAIVSave.GetSlotList(6))
            {
                coreComboBox6.Items.Add(weapon.name);
            }

            foreach (var weapon in GTAIVSave.GetSlotList(7))
            {
                coreComboBox7.Items.Add(weapon.name);
            }

            foreach (var weapon in GTAIVSave.GetSlotList(8))
            {
                coreComboBox8.Items.Add(weapon.name);
            }

            foreach (var weapon in GTAIVSave.GetSlotList(9))
            {
                coreComboBox9.Items.Add(weapon.name);
            }

            // Index 0 is always the "Nothing" entry, because GetSlotList keeps table order and
            // that slot-0 entry comes first. The page therefore starts with every slot empty.
            coreComboBox2.SelectedIndex = 0;
            coreComboBox3.SelectedIndex = 0;
            coreComboBox4.SelectedIndex = 0;
            coreComboBox5.SelectedIndex = 0;
            coreComboBox6.SelectedIndex = 0;
            coreComboBox7.SelectedIndex = 0;
            coreComboBox8.SelectedIndex = 0;
            coreComboBox9.SelectedIndex = 0;
        }

        public override void AfterOpen()
        {
            base.AfterOpen();

            save = new GTAIVSave(FileIo);

            // GetSlotIndex returns 0 for an id absent from this slot's list, so a weapon stored
            // under another slot shows as "Nothing". Example: slot 4 holding id 11 gets the list
            // Nothing, Pump Shotgun, Combat Shotgun, Automatic Shotgun, and index 2.
            coreComboBox2.SelectedIndex = GTAIVSave.GetSlotIndex(save.slot2.id, 2);
            coreComboBox3.SelectedIndex = GTAIVSave.GetSlotIndex(save.slot3.id, 3);
            coreComboBox4.SelectedIndex = GTAIVSave.GetSlotIndex(save.slot4.id, 4);
            coreComboBox5.SelectedIndex = GTAIVSave.GetSlotIndex(save.slot5.id, 5);
            coreComboBox6.SelectedIndex = GTAIVSave.GetSlotIndex(save.slot6.id, 6);
            coreComboBox7.SelectedIndex = GTAIVSave.GetSlotIndex(save.slot7.id, 7);
            coreComboBox8.SelectedIndex = GTAIVSave.GetSlotIndex(save.slot8.id, 8);
            coreComboBox9.SelectedIndex = GTAIVSave.GetSlotIndex(save.slot9.id, 9);

            // Slot 2 has no ammo box. slot1Ammo and slot2Ammo keep the values read at load and are
            // written back unchanged.
            coreTextBox3.Text = save.slot3Ammo.ToString();
            coreTextBox4.Text = save.slot4Ammo.ToString();
            coreTextBox5.Text = save.slot5Ammo.ToString();
            coreTextBox6.Text = save.slot6Ammo.ToString();
            coreTextBox7.Text = save.slot7Ammo.ToString();
            coreTextBox8.Text = save.slot8Ammo.ToString();
            coreTextBox9.Text = save.slot9Ammo.ToString();

            moneyBox.Text = save.money.ToString();
        }

        public override void BeforeSave()
        {
            base.BeforeSave();

            // The lookup works only because each combo box was filled from GetSlotList(N) in the
            // same order. A fresh list is built on every call, but BuildList is fixed, so the
            // order matches.
            save.slot2 = GTAIVSave.GetSlotList(2)[coreComboBox2.SelectedIndex];
            save.slot3 = GTAIVSave.GetSlotList(3)[coreComboBox3.SelectedIndex];
            save.slot4 = GTAIVSave.GetSlotList(4)[coreComboBox4.SelectedIndex];
            save.slot5 = GTAIVSave.GetSlotList(5)[coreComboBox5.SelectedIndex];
            save.slot6 = GTAIVSave.GetSlotList(6)[coreComboBox6.SelectedIndex];
            save.slot7 = GTAIVSave.GetSlotList(7)[coreComboBox7.SelectedIndex];
            save.slot8 = GTAIVSave.GetSlotList(8)[coreComboBox8.SelectedIndex];
            save.slot9 = GTAIVSave.GetSlotList(9)[coreComboBox9.SelectedIndex];

            // short.Parse throws on empty text or on values outside -32768..32767, and int.Parse
            // below does the same outside the int range. Either way the method stops before
            // save.Save is reached.
            save.slot3Ammo = short.Parse(coreTextBox3.Text);
            save.slot4Ammo = short.Parse(coreTextBox4.Text);
            save.slot5Ammo = short.Parse(coreTextBox5.Text);
            save.slot6Ammo = short.Parse(coreTextBox6.Text);
            save.slot7Ammo = short.Parse(coreTextBox7.Text);
            save.slot8Ammo = short.Parse(coreTextBox8.Text);
            save.slot9Ammo = short.Parse(coreTextBox9.Text);

            save.money = int.Parse(moneyBox.Text);

            // Called after every field above is set, so the checksum Save computes covers the
            // edited values.
            save.Save(FileIo);
        }

        #region Designer Generated Code. 

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then hands the rest to the
        /// base class.
        /// </summary>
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
            this.coreIndentedBox1 = new Modio.Core.Controls.CoreIndentedBox();
            this.coreTextBox9 = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel9 = new Modio.Core.Controls.CoreLabel();
            this.coreComboBox9 = new Modio.Core.Controls.CoreComboBox();
            this.coreTextBox8 = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel8 = new Modio.Core.Controls.CoreLabel();
            this.coreComboBox8 = new Modio.Core.Controls.CoreComboBox();
            this.coreTextBox7 = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel7 = new Modio.Core.Controls.CoreLabel();
            this.coreComboBox7 = new Modio.Core.Controls.CoreComboBox();
            this.coreTextBox6 = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel6 = new Modio.Core.Controls.CoreLabel();
            this.coreComboBox6 = new Modio.Core.Controls.CoreComboBox();
            this.coreTextBox5 = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel5 = new Modio.Core.Controls.CoreLabel();
            this.coreComboBox5 = new Modio.Core.Controls.CoreComboBox();
            this.coreTextBox4 = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel4 = new Modio.Core.Controls.CoreLabel();
            this.coreComboBox4 = new Modio.Core.Controls.CoreComboBox();
            this.coreTextBox3 = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel3 = new Modio.Core.Controls.CoreLabel();
            this.coreComboBox3 = new Modio.Core.Controls.CoreComboBox();
            this.coreLabel2 = new Modio.Core.Controls.CoreLabel();
            this.coreComboBox2 = new Modio.Core.Controls.CoreComboBox();
            this.coreIndentedBox2 = new Modio.Core.Controls.CoreIndentedBox();
            this.moneyBox = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel10 = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox1.SuspendLayout();
            this.coreIndentedBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.coreTextBox9);
            this.coreIndentedBox1.Controls.Add(this.coreLabel9);
            this.coreIndentedBox1.Controls.Add(this.coreComboBox9);
            this.coreIndentedBox1.Controls.Add(this.coreTextBox8);
            this.coreIndentedBox1.Controls.Add(this.coreLabel8);
            this.coreIndentedBox1.Controls.Add(this.coreComboBox8);
            this.coreIndentedBox1.Controls.Add(this.coreTextBox7);
            this.coreIndentedBox1.Controls.Add(this.coreLabel7);
            this.coreIndentedBox1.Controls.Add(this.coreComboBox7);
            this.coreIndentedBox1.Controls.Add(this.coreTextBox6);
            this.coreIndentedBox1.Controls.Add(this.coreLabel6);
            this.coreIndentedBox1.Controls.Add(this.coreComboBox6);
            this.coreIndentedBox1.Controls.Add(this.coreTextBox5);
            this.coreIndentedBox1.Controls.Add(this.coreLabel5);
            this.coreIndentedBox1.Controls.Add(this.coreComboBox5);
            this.coreIndentedBox1.Controls.Add(this.coreTextBox4);
            this.coreIndentedBox1.Controls.Add(this.coreLabel4);
            this.coreIndentedBox1.Controls.Add(this.coreComboBox4);
            this.coreIndentedBox1.Controls.Add(this.coreTextBox3);
            this.coreIndentedBox1.Controls.Add(this.coreLabel3);
            this.coreIndentedBox1.Controls.Add(this.coreComboBox3);
            this.coreIndentedBox1.Controls.Add(this.coreLabel2);
            this.coreIndentedBox1.Controls.Add(this.coreComboBox2);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 81);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(311, 265);
            this.coreIndentedBox1.TabIndex = 0;
            this.coreIndentedBox1.Title = "Weapons";
            // 
            // coreTextBox9
            // 
            this.coreTextBox9.BackColor = System.Drawing.Color.White;
            this.coreTextBox9.CustomMax = 9223372036854775807;
            this.coreTextBox9.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.coreTextBox9.ForeColor = System.Drawing.Color.Gray;
            this.coreTextBox9.Location = new System.Drawing.Point(234, 235);
            this.coreTextBox9.MinNumber = 0;
            this.coreTextBox9.Name = "coreTextBox9";
            this.coreTextBox9.Placeholder = "";
            this.coreTextBox9.Size = new System.Drawing.Size(69, 23);
            this.coreTextBox9.TabIndex = 15;
            this.coreTextBox9.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int16;
            // 
            // coreLabel9
            // 
            this.coreLabel9.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel9.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel9.GrayMode = false;
            this.coreLabel9.Location = new System.Drawing.Point(26, 236);
            this.coreLabel9.Name = "coreLabel9";
            this.coreLabel9.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel9.Size = new System.Drawing.Size(75, 21);
            this.coreLabel9.TabIndex = 25;
            this.coreLabel9.Text = "Explosive :";
            this.coreLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreComboBox9
            // 
            this.coreComboBox9.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.coreComboBox9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.coreComboBox9.FormattingEnabled = true;
            this.coreComboBox9.Location = new System.Drawing.Point(107, 236);
            this.coreComboBox9.Name = "coreComboBox9";
            this.coreComboBox9.Size = new System.Drawing.Size(121, 21);
            this.coreComboBox9.TabIndex = 14;
            // 
            // coreTextBox8
            // 
            this.coreTextBox8.BackColor = System.Drawing.Color.White;
            this.coreTextBox8.CustomMax = 9223372036854775807;
            this.coreTextBox8.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.coreTextBox8.ForeColor = System.Drawing.Color.Gray;
            this.coreTextBox8.Location = new System.Drawing.Point(234, 206);
            this.coreTextBox8.MinNumber = 0;
            this.coreTextBox8.Name = "coreTextBox8";
            this.coreTextBox8.Placeholder = "";
            this.coreTextBox8.Size = new System.Drawing.Size(69, 23);
            this.coreTextBox8.TabIndex = 13;
            this.coreTextBox8.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int16;
            // 
            // coreLabel8
            // 
            this.coreLabel8.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel8.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel8.GrayMode = false;
            this.coreLabel8.Location = new System.Drawing.Point(26, 207);
            this.coreLabel8.Name = "coreLabel8";
            this.coreLabel8.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel8.Size = new System.Drawing.Size(75, 21);
            this.coreLabel8.TabIndex = 22;
            this.coreLabel8.Text = "Rocket :";
            this.coreLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreComboBox8
            // 
            this.coreComboBox8.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.coreComboBox8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.coreComboBox8.FormattingEnabled = true;
            this.coreComboBox8.Location = new System.Drawing.Point(107, 207);
            this.coreComboBox8.Name = "coreComboBox8";
            this.coreComboBox8.Size = new System.Drawing.Size(121, 21);
            this.coreComboBox8.TabIndex = 12;
            // 
            // coreTextBox7
            // 
            this.coreTextBox7.BackColor = System.Drawing.Color.White;
            this.coreTextBox7.CustomMax = 9223372036854775807;
            this.coreTextBox7.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.coreTextBox7.ForeColor = System.Drawing.Color.Gray;
            this.coreTextBox7.Location = new System.Drawing.Point(234, 177);
            this.coreTextBox7.MinNumber = 0;
            this.coreTextBox7.Name = "coreTextBox7";
            this.coreTextBox7.Placeholder = "";
            this.coreTextBox7.Size = new System.Drawing.Size(69, 23);
            this.coreTextBox7.TabIndex = 11;
            this.coreTextBox7.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int16;
            // 
            // coreLabel7
            // 
            this.coreLabel7.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel7.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel7.GrayMode = false;
            this.coreLabel7.Location = new System.Drawing.Point(26, 178);
            this.coreLabel7.Name = "coreLabel7";
            this.coreLabel7.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel7.Size = new System.Drawing.Size(75, 21);
            this.coreLabel7.TabIndex = 19;
            this.coreLabel7.Text = "Sniper :";
            this.coreLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreComboBox7
            // 
            this.coreComboBox7.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.coreComboBox7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.coreComboBox7.FormattingEnabled = true;
            this.coreComboBox7.Location = new System.Drawing.Point(107, 178);
            this.coreComboBox7.Name = "coreComboBox7";
            this.coreComboBox7.Size = new System.Drawing.Size(121, 21);
            this.coreComboBox7.TabIndex = 10;
            // 
            // coreTextBox6
            // 
            this.coreTextBox6.BackColor = System.Drawing.Color.White;
            this.coreTextBox6.CustomMax = 9223372036854775807;
            this.coreTextBox6.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.coreTextBox6.ForeColor = System.Drawing.Color.Gray;
            this.coreTextBox6.Location = new System.Drawing.Point(234, 148);
            this.coreTextBox6.MinNumber = 0;
            this.coreTextBox6.Name = "coreTextBox6";
            this.coreTextBox6.Placeholder = "";
            this.coreTextBox6.Size = new System.Drawing.Size(69, 23);
            this.coreTextBox6.TabIndex = 9;
            this.coreTextBox6.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int16;
            // 
            // coreLabel6
            // 
            this.coreLabel6.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel6.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel6.GrayMode = false;
            this.coreLabel6.Location = new System.Drawing.Point(26, 149);
            this.coreLabel6.Name = "coreLabel6";
            this.coreLabel6.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel6.Size = new System.Drawing.Size(75, 21);
            this.coreLabel6.TabIndex = 16;
            this.coreLabel6.Text = "Rifle :";
            this.coreLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreComboBox6
            // 
            this.coreComboBox6.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.coreComboBox6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.coreComboBox6.FormattingEnabled = true;
            this.coreComboBox6.Location = new System.Drawing.Point(107, 149);
            this.coreComboBox6.Name = "coreComboBox6";
            this.coreComboBox6.Size = new System.Drawing.Size(121, 21);
            this.coreComboBox6.TabIndex = 8;
            // 
            // coreTextBox5
            // 
            this.coreTextBox5.BackColor = System.Drawing.Color.White;
            this.coreTextBox5.CustomMax = 9223372036854775807;
            this.coreTextBox5.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.coreTextBox5.ForeColor = System.Drawing.Color.Gray;
            this.coreTextBox5.Location = new System.Drawing.Point(234, 119);
            this.coreTextBox5.MinNumber = 0;
            this.coreTextBox5.Name = "coreTextBox5";
            this.coreTextBox5.Placeholder = "";
            this.coreTextBox5.Size = new System.Drawing.Size(69, 23);
            this.coreTextBox5.TabIndex = 7;
            this.coreTextBox5.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int16;
            // 
            // coreLabel5
            // 
            this.coreLabel5.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel5.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel5.GrayMode = false;
            this.coreLabel5.Location = new System.Drawing.Point(26, 120);
            this.coreLabel5.Name = "coreLabel5";
            this.coreLabel5.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel5.Size = new System.Drawing.Size(75, 21);
            this.coreLabel5.TabIndex = 13;
            this.coreLabel5.Text = "SMG :";
            this.coreLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreComboBox5
            // 
            this.coreComboBox5.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.coreComboBox5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.coreComboBox5.FormattingEnabled = true;
            this.coreComboBox5.Location = new System.Drawing.Point(107, 120);
            this.coreComboBox5.Name = "coreComboBox5";
            this.coreComboBox5.Size = new System.Drawing.Size(121, 21);
            this.coreComboBox5.TabIndex = 6;
            // 
            // coreTextBox4
            // 
            this.coreTextBox4.BackColor = System.Drawing.Color.White;
            this.coreTextBox4.CustomMax = 9223372036854775807;
            this.coreTextBox4.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.coreTextBox4.ForeColor = System.Drawing.Color.Gray;
            this.coreTextBox4.Location = new System.Drawing.Point(234, 90);
            this.coreTextBox4.MinNumber = 0;
            this.coreTextBox4.Name = "coreTextBox4";
            this.coreTextBox4.Placeholder = "";
            this.coreTextBox4.Size = new System.Drawing.Size(69, 23);
            this.coreTextBox4.TabIndex = 5;
            this.coreTextBox4.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int16;
            // 
            // coreLabel4
            // 
            this.coreLabel4.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel4.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel4.GrayMode = false;
            this.coreLabel4.Location = new System.Drawing.Point(26, 91);
            this.coreLabel4.Name = "coreLabel4";
            this.coreLabel4.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel4.Size = new System.Drawing.Size(75, 21);
            this.coreLabel4.TabIndex = 10;
            this.coreLabel4.Text = "Shotgun :";
            this.coreLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreComboBox4
            // 
            this.coreComboBox4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.coreComboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.coreComboBox4.FormattingEnabled = true;
            this.coreComboBox4.Location = new System.Drawing.Point(107, 91);
            this.coreComboBox4.Name = "coreComboBox4";
            this.coreComboBox4.Size = new System.Drawing.Size(121, 21);
            this.coreComboBox4.TabIndex = 4;
            // 
            // coreTextBox3
            // 
            this.coreTextBox3.BackColor = System.Drawing.Color.White;
            this.coreTextBox3.CustomMax = 9223372036854775807;
            this.coreTextBox3.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.coreTextBox3.ForeColor = System.Drawing.Color.Gray;
            this.coreTextBox3.Location = new System.Drawing.Point(234, 61);
            this.coreTextBox3.MinNumber = 0;
            this.coreTextBox3.Name = "coreTextBox3";
            this.coreTextBox3.Placeholder = "";
            this.coreTextBox3.Size = new System.Drawing.Size(69, 23);
            this.coreTextBox3.TabIndex = 3;
            this.coreTextBox3.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int16;
            // 
            // coreLabel3
            // 
            this.coreLabel3.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel3.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel3.GrayMode = false;
            this.coreLabel3.Location = new System.Drawing.Point(26, 62);
            this.coreLabel3.Name = "coreLabel3";
            this.coreLabel3.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel3.Size = new System.Drawing.Size(75, 21);
            this.coreLabel3.TabIndex = 7;
            this.coreLabel3.Text = "Pistol :";
            this.coreLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreComboBox3
            // 
            this.coreComboBox3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.coreComboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.coreComboBox3.FormattingEnabled = true;
            this.coreComboBox3.Location = new System.Drawing.Point(107, 62);
            this.coreComboBox3.Name = "coreComboBox3";
            this.coreComboBox3.Size = new System.Drawing.Size(121, 21);
            this.coreComboBox3.TabIndex = 2;
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new System.Drawing.Point(26, 33);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.Size = new System.Drawing.Size(75, 21);
            this.coreLabel2.TabIndex = 4;
            this.coreLabel2.Text = "Melee :";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreComboBox2
            // 
            this.coreComboBox2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.coreComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.coreComboBox2.FormattingEnabled = true;
            this.coreComboBox2.Location = new System.Drawing.Point(107, 33);
            this.coreComboBox2.Name = "coreComboBox2";
            this.coreComboBox2.Size = new System.Drawing.Size(121, 21);
            this.coreComboBox2.TabIndex = 1;
            // 
            // coreIndentedBox2
            // 
            this.coreIndentedBox2.AutoScroll = true;
            this.coreIndentedBox2.Controls.Add(this.moneyBox);
            this.coreIndentedBox2.Controls.Add(this.coreLabel10);
            this.coreIndentedBox2.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox2.Name = "coreIndentedBox2";
            this.coreIndentedBox2.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox2.ShowText = true;
            this.coreIndentedBox2.Size = new System.Drawing.Size(311, 72);
            this.coreIndentedBox2.TabIndex = 1;
            this.coreIndentedBox2.Title = "Player";
            // 
            // moneyBox
            // 
            this.moneyBox.BackColor = System.Drawing.Color.White;
            this.moneyBox.CustomMax = 9223372036854775807;
            this.moneyBox.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.moneyBox.ForeColor = System.Drawing.Color.Gray;
            this.moneyBox.Location = new System.Drawing.Point(107, 33);
            this.moneyBox.MinNumber = 0;
            this.moneyBox.Name = "moneyBox";
            this.moneyBox.Placeholder = "";
            this.moneyBox.Size = new System.Drawing.Size(69, 23);
            this.moneyBox.TabIndex = 0;
            this.moneyBox.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
            // 
            // coreLabel10
            // 
            this.coreLabel10.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel10.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel10.GrayMode = false;
            this.coreLabel10.Location = new System.Drawing.Point(26, 33);
            this.coreLabel10.Name = "coreLabel10";
            this.coreLabel10.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel10.Size = new System.Drawing.Size(75, 21);
            this.coreLabel10.TabIndex = 4;
            this.coreLabel10.Text = "Money :";
            this.coreLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GTAIV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreIndentedBox2);
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "GTAIV";
            this.Size = new System.Drawing.Size(317, 351);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.coreIndentedBox2.ResumeLayout(false);
            this.coreIndentedBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Holds the values read from fixed file offsets, plus the static weapon table. One
        /// instance carries all state from load to save.
        /// </summary>
        class GTAIVSave
        {
            public List<Weapon> weaponList;

            /// <summary>
            /// The cast at load accepts any int, so version may hold a value not named here.
            /// Nothing shown reads it after load, and Save never writes it.
            /// </summary>
            public enum Version
            {
                GayTony = 622706,
                LostNDamned = 604730,
                GTAIV = 707822,
            }

            public Version version;

            public int money;

            /// <summary>
            /// Read and written back untouched, so the file keeps whatever health and armor it had.
            /// </summary>
            public float health;
            public float armor;

            public Weapon slot1;
            public short slot1Ammo;

            public Weapon slot2;
            public short slot2Ammo;

            public Weapon slot3;
            public short slot3Ammo;

            public Weapon slot4;
            public short slot4Ammo;

            public Weapon slot5;
            public short slot5Ammo;

            public Weapon slot6;
            public short slot6Ammo;

            public Weapon slot7;
            public short slot7Ammo;

            public Weapon slot8;
            public short slot8Ammo;

            public Weapon slot9;
            public short slot9Ammo;

            /// <summary>
            /// Reads at fixed offsets: version at 4, money at 234, and health and armor as two
            /// floats at 306 and 310. Nine int ids follow, covering bytes 318 to 353.
            /// </summary>
            public GTAIVSave(CoreIO io)
            {
                weaponList = BuildList();

                io.Position = 4;
                version = (Version)io.Reader.ReadInt32();

                io.Position = 234;
                money = io.Reader.ReadInt32();

                io.Position = 306;
                health = io.Reader.ReadSingle();
                armor = io.Reader.ReadSingle();

                io.Position = 318;
                slot1 = MatchItem(io.Reader.ReadInt32());
                slot2 = MatchItem(io.Reader.ReadInt32());
                slot3 = MatchItem(io.Reader.ReadInt32());
                slot4 = MatchItem(io.Reader.ReadInt32());
                slot5 = MatchItem(io.Reader.ReadInt32());
                slot6 = MatchItem(io.Reader.ReadInt32());
                slot7 = MatchItem(io.Reader.ReadInt32());
                slot8 = MatchItem(io.Reader.ReadInt32());
                slot9 = MatchItem(io.Reader.ReadInt32());
                // Skips four bytes after the id block. The ids end at 354, so the nine ammo shorts
                // occupy 358 to 375. Save uses the same gap, and both must change together.
                io.Position += 4;
                slot1Ammo = io.Reader.ReadInt16();
                slot2Ammo = io.Reader.ReadInt16();
                slot3Ammo = io.Reader.ReadInt16();
                slot4Ammo = io.Reader.ReadInt16();
                slot5Ammo = io.Reader.ReadInt16();
                slot6Ammo = io.Reader.ReadInt16();
                slot7Ammo = io.Reader.ReadInt16();
                slot8Ammo = io.Reader.ReadInt16();
                slot9Ammo = io.Reader.ReadInt16();
            }

            /// <summary>
            /// Clamps slotNumber to 1..9, then keeps in table order the entries whose slot matches
            /// or is 0. Only "Nothing" has slot 0, so it is always index 0. Example: GetSlotList(8)
            /// gives Nothing, RPG, Grenade Launcher.
            /// </summary>
            public static List<Weapon> GetSlotList(int slotNumber)
            {
                List<Weapon> fullList = BuildList();

                if (slotNumber < 1)
                    slotNumber = 1;

                if (slotNumber > 9)
                    slotNumber = 9;

                List<Weapon> list = new List<Weapon>();

                for (int i = 0; i < fullList.Count; i++)
                {
                    if (fullList[i].slot == slotNumber || fullList[i].slot == 0)
                        list.Add(fullList[i]);
                }

                return list;
            }

            /// <summary>
            /// Does a linear search over the slot's list and returns the first matching position,
            /// or 0 ("Nothing") when the id is not in that slot.
            /// </summary>
            public static int GetSlotIndex(int id, int slot)
            {
                List<Weapon> list = GetSlotList(slot);

                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].id == id)
                        return i;
                }

                return 0;
            }

            /// <summary>
            /// Searches the whole table regardless of slot. An unknown id falls back to entry 0,
            /// "Nothing" with id 6, so Save later writes 6 in its place.
            /// </summary>
            public Weapon MatchItem(int id)
            {
                for (int i = 0; i < weaponList.Count; i++)
                {
                    if (weaponList[i].id == id)
                        return weaponList[i];
                }

                return weaponList[0];
            }

            public void Save(CoreIO io)
            {
                // Writes to the same offsets the constructor read, in the same order and widths.
                io.Position = 234;
                io.Writer.Write(money);

                io.Position = 306;
                io.Writer.Write(health);
                io.Writer.Write(armor);

                io.Position = 318;
                io.Writer.Write(slot1.id);
                io.Writer.Write(slot2.id);
                io.Writer.Write(slot3.id);
                io.Writer.Write(slot4.id);
                io.Writer.Write(slot5.id);
                io.Writer.Write(slot6.id);
                io.Writer.Write(slot7.id);
                io.Writer.Write(slot8.id);
                io.Writer.Write(slot9.id);
                io.Position += 4;
                io.Writer.Write(slot1Ammo);
                io.Writer.Write(slot2Ammo);
                io.Writer.Write(slot3Ammo);
                io.Writer.Write(slot4Ammo);
                io.Writer.Write(slot5Ammo);
                io.Writer.Write(slot6Ammo);
                io.Writer.Write(slot7Ammo);
                io.Writer.Write(slot8Ammo);
                io.Writer.Write(slot9Ammo);

                // The checksum is the sum of bytes from offset 0 through Length - 9, written as an
                // int at Length - 8. That is exactly where the reading loop leaves the position.
                // It must run last so it covers every field written above. Example: a 1000-byte
                // file sums bytes 0..991 and writes the sum at 992..995.
                io.Position = 0;
                int sum = 0;
                for (int i = 0; i < io.Length - 8; i++)
                {
                    sum += (int)(io.Reader.ReadByte());
                }

                io.Writer.Write(sum);
            }

            /// <summary>
            /// id is the value stored in the file. slot decides which combo box lists the weapon,
            /// and 0 means it appears in every slot.
            /// </summary>
            public class Weapon
            {
                public int id;
                public string name;
                public int slot;

                public Weapon(int id, string name, int slot)
                {
                    this.id = id;
                    this.name = name;
                    this.slot = slot;
                }
            }

            /// <summary>
            /// Returns a new list on each call. Entry 0 must stay "Nothing", because MatchItem
            /// falls back to it and GetSlotList relies on it coming first.
            /// </summary>
            public static List<Weapon> BuildList()
            {
                var ret = new List<Weapon>
                {
                    new Weapon(6, "Nothing", 0),
                    new Weapon(0, "Fist", 1),
                    new Weapon(1, "Baseball Bat", 2),
                    new Weapon(2, "Pool Cue", 2),
                    new Weapon(3, "Knife", 2),
                    new Weapon(7, "Glock 22", 3),
                    new Weapon(9, "Desert Eagle", 3),
                    new Weapon(27, "Automatic 9mm", 3),
                    new Weapon(22, "Assault Shotgun", 3),
                    new Weapon(26, "Sawed Off Shotgun", 3),
                    new Weapon(29, "Pistol 44", 3),
                    new Weapon(10, "Pump Shotgun", 4),
                    new Weapon(11, "Combat Shotgun", 4),
                    new Weapon(30, "Automatic Shotgun", 4),
                    new Weapon(12, "Micro Uzi", 5),
                    new Weapon(13, "SMG", 5),
                    new Weapon(32, "P90", 5),
                    new Weapon(37, "Gold Uzi", 5),
                    new Weapon(14, "AK-47", 6),
                    new Weapon(15, "M4A1", 6),
                    new Weapon(34, "M249 Saw", 6),
                    new Weapon(16, "Combat Sniper", 7),
                    new Weapon(17, "Sniper Rifle", 7),
                    new Weapon(35, "Advanced Sniper", 7),
                    new Weapon(18, "RPG", 8),
                    new Weapon(21, "Grenade Launcher", 8),
                    new Weapon(4, "Grenade", 9),
                    new Weapon(5, "Molotov Cocktail", 9),
                    new Weapon(28, "Pipe Bombs", 9),
                    new Weapon(36, "Satchel Charges", 9)
                };
                return ret;
            }
        }

        /// <summary>
        /// The controls for slot N are coreComboBoxN and coreTextBoxN. Slot 2 has only a combo box,
        /// and coreLabelN names the slot.
        /// </summary>
        private CoreIndentedBox coreIndentedBox1;
        private CoreTextBox coreTextBox9;
        private CoreLabel coreLabel9;
        private CoreComboBox coreComboBox9;
        private CoreTextBox coreTextBox8;
        private CoreLabel coreLabel8;
        private CoreComboBox coreComboBox8;
        private CoreTextBox coreTextBox7;
        private CoreLabel coreLabel7;
        private CoreComboBox coreComboBox7;
        private CoreTextBox coreTextBox6;
        private CoreLabel coreLabel6;
        private CoreComboBox coreComboBox6;
        private CoreTextBox coreTextBox5;
        private CoreLabel coreLabel5;
        private CoreComboBox coreComboBox5;
        private CoreTextBox coreTextBox4;
        private CoreLabel coreLabel4;
        private CoreComboBox coreComboBox4;
        private CoreTextBox coreTextBox3;
        private CoreLabel coreLabel3;
        private CoreComboBox coreComboBox3;
        private CoreLabel coreLabel2;
        private CoreComboBox coreComboBox2;

        private CoreIndentedBox coreIndentedBox2;
        private CoreTextBox moneyBox;
        private CoreLabel coreLabel10;
    }
}
