/*
 * Provides a form for editing one save file. AfterOpen parses the opened file into a
 * TombRaiderSave, then copies its skill points, outfit, weapon levels and inventory counts into
 * text boxes and combo boxes. BeforeSave copies the control values back and calls SaveFile.
 * TombRaiderSave reads the block list that follows a size field at offset 8520, opens the block
 * whose flags are 7 as a big-endian buffer, and reads fields at fixed offsets in it. SaveFile
 * writes the fields back at the same offsets and rewrites every block from offset 8524. AfterOpen
 * must run before BeforeSave, because save is null until then.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Modio.Core.Controls;
using Modio.Core.IO;

namespace Modio.Tools.Gamesave
{
    public class TombRaider : Tool
    {
        /// <summary>
        /// Set by AfterOpen and reused by BeforeSave, so the edits are written through the same
        /// parsed block list.
        /// </summary>
        TombRaiderSave save;
        public TombRaider() :
            base("53510802", "Tomb Raider", true)
        {
            InitializeComponent();
        }
        /// <summary>
        /// An exception from the TombRaiderSave constructor passes straight out of this method, and
        /// the controls keep their designer defaults.
        /// </summary>
        public override void AfterOpen()
        {
            save = new TombRaiderSave(FileIo);
            if (save.IsValid)
            {
                txtSkillPoints.Text = save.SkillPoints.ToString();
                // Outfits Default to Muddy are 0 to 4, the same as combo indices 0 to 4, so the
                // enum is cast directly; Placeholder (-1) is shown as index 5, the sixth entry.
                if (save.Outfit != TombRaiderSave.Outfits.Placeholder)
                    cmbOutfit.SelectedIndex = (int)save.Outfit;
                else cmbOutfit.SelectedIndex = 5;

                // All four weapon boxes start at index 0 ("None"), so a family with no entry in
                // Items stays None.
                cmbBow.SelectedIndex = cmbAssaultRifle.SelectedIndex = cmbPistol.SelectedIndex = cmbShotgun.SelectedIndex = 0;
                // If Items holds several levels of one family, the last one in the list wins; for
                // example, Pistol1 then Pistol3 leaves cmbPistol at 3. Values outside the Item
                // enum match no case and are ignored.
                foreach (TombRaiderSave.Item i in save.Items)
                {
                    // The outer cases group the three levels of a family, and the inner switch
                    // maps level 1, 2 or 3 to combo index 1, 2 or 3.
                    switch (i)
                    {
                        case TombRaiderSave.Item.Bow1:
                        case TombRaiderSave.Item.Bow2:
                        case TombRaiderSave.Item.Bow3:
                            switch (i)
                            {

                                case TombRaiderSave.Item.Bow1: cmbBow.SelectedIndex = 1; break;
                                case TombRaiderSave.Item.Bow2: cmbBow.SelectedIndex = 2; break;
                                case TombRaiderSave.Item.Bow3: cmbBow.SelectedIndex = 3; break;
                            }
                            break;
                        case TombRaiderSave.Item.Shotgun1:
                        case TombRaiderSave.Item.Shotgun2:
                        case TombRaiderSave.Item.Shotgun3:
                            switch (i)
                            {

                                case TombRaiderSave.Item.Shotgun1: cmbShotgun.SelectedIndex = 1; break;
                                case TombRaiderSave.Item.Shotgun2: cmbShotgun.SelectedIndex = 2; break;
                                case TombRaiderSave.Item.Shotgun3: cmbShotgun.SelectedIndex = 3; break;
                            }
                            break;
                        case TombRaiderSave.Item.Pistol1:
                        case TombRaiderSave.Item.Pistol2:
                        case TombRaiderSave.Item.Pistol3:
                            switch (i)
                            {

                                case TombRaiderSave.Item.Pistol1: cmbPistol.SelectedIndex = 1; break;
                                case TombRaiderSave.Item.Pistol2: cmbPistol.SelectedIndex = 2; break;
                                case TombRaiderSave.Item.Pistol3: cmbPistol.SelectedIndex = 3; break;
                            }
                            break;
                        case TombRaiderSave.Item.AssaultRifle1:
                        case TombRaiderSave.Item.AssaultRifle2:
                        case TombRaiderSave.Item.AssaultRifle3:
                            switch (i)
                            {

                                case TombRaiderSave.Item.AssaultRifle1: cmbAssaultRifle.SelectedIndex = 1; break;
                                case TombRaiderSave.Item.AssaultRifle2: cmbAssaultRifle.SelectedIndex = 2; break;
                                case TombRaiderSave.Item.AssaultRifle3: cmbAssaultRifle.SelectedIndex = 3; break;
                            }
                            break;
                    }

                }
                // An ammo box is filled only when its key exists in Inventory; otherwise it keeps
                // its current text.
                if (save.Inventory.ContainsKey(TombRaiderSave.InventoryItems.Salvage))
                    txtSalvage.Text = save.Inventory[TombRaiderSave.InventoryItems.Salvage].ToString();
                if (save.Inventory.ContainsKey(TombRaiderSave.InventoryItems.Arrows))
                    txtArrows.Text = save.Inventory[TombRaiderSave.InventoryItems.Arrows].ToString();
                if (save.Inventory.ContainsKey(TombRaiderSave.InventoryItems.ShotGunAmmo))
                    txtShotgunAmmo.Text = save.Inventory[TombRaiderSave.InventoryItems.ShotGunAmmo].ToString();
                if (save.Inventory.ContainsKey(TombRaiderSave.InventoryItems.PistolAmmo))
                    txtPistolAmmo.Text = save.Inventory[TombRaiderSave.InventoryItems.PistolAmmo].ToString();
                if (save.Inventory.ContainsKey(TombRaiderSave.InventoryItems.AssaultRifleAmmo))
                    txtAssaultRifleAmmo.Text = save.Inventory[TombRaiderSave.InventoryItems.AssaultRifleAmmo].ToString();
            }

        }
        /// <summary>
        /// Copies the controls into save in a fixed order, then writes the file once at the end. A
        /// parse failure in any step stops the method before SaveFile, so nothing reaches the file.
        /// </summary>
        public override void BeforeSave()
        {
            // int.Parse throws on text that is not a whole number, and no later step then runs.
            save.SkillPoints = int.Parse(txtSkillPoints.Text);
            // Indices 0 to 4 cast directly to Outfits; index 5 and -1 (nothing selected) both
            // become Placeholder.
            if (cmbOutfit.SelectedIndex <= 4 && cmbOutfit.SelectedIndex >= 0)
                save.Outfit = (TombRaiderSave.Outfits)cmbOutfit.SelectedIndex;
            else save.Outfit = TombRaiderSave.Outfits.Placeholder;

            // Salvage is written only when the box is not zero. A zero adds no entry and leaves
            // any existing entry unchanged.
            if (int.Parse(txtSalvage.Text) != 0)
            {
                if (!save.Inventory.ContainsKey(TombRaiderSave.InventoryItems.Salvage))
                    save.Inventory.Add(TombRaiderSave.InventoryItems.Salvage, short.Parse(txtSalvage.Text));
                else save.Inventory[TombRaiderSave.InventoryItems.Salvage] = short.Parse(txtSalvage.Text);
            }

            // Each weapon family follows the same steps. Index 1 to 3 chooses the level; if no
            // level of the family is present it is appended, otherwise every entry of the family
            // is replaced in place, so Items keeps its length. The family's ammo entry is then set
            // or added. Index 0 removes the family's entries and leaves the ammo entry as it is.
            if (cmbBow.SelectedIndex > 0)
            {
                // The initial value only matters if the index is outside 1 to 3; inside this
                // branch the switch always assigns one.
                TombRaiderSave.Item item = TombRaiderSave.Item.Bow1;
                switch (cmbBow.SelectedIndex)
                {
                    case 1: item = TombRaiderSave.Item.Bow1; break;
                    case 2: item = TombRaiderSave.Item.Bow2; break;
                    case 3: item = TombRaiderSave.Item.Bow3;
                        break;
                }
                // The Contains tests check all three levels, so upgrading from Bow1 to Bow3
                // replaces the entry instead of adding a second bow.
                if(!(save.Items.Contains(TombRaiderSave.Item.Bow1) ||
                     save.Items.Contains(TombRaiderSave.Item.Bow2) ||
                     save.Items.Contains(TombRaiderSave.Item.Bow3)))
                                save.Items.Add(item);
                else
                {
                    for (int i = 0; i < save.Items.Count; i++)
                    {
                        if (save.Items[i] == TombRaiderSave.Item.Bow1 ||
                            save.Items[i] == TombRaiderSave.Item.Bow2 ||
                            save.Items[i] == TombRaiderSave.Item.Bow3)
                            save.Items[i] = item;

                    }
                }
                // short.Parse accepts -32768 to 32767 and throws outside that range; the Max
                // buttons fill in exactly 32767.
                if (save.Inventory.ContainsKey(TombRaiderSave.InventoryItems.Arrows))
                    save.Inventory[TombRaiderSave.InventoryItems.Arrows] = short.Parse(txtArrows.Text);
                else save.Inventory.Add(TombRaiderSave.InventoryItems.Arrows, short.Parse(txtArrows.Text));
            }
            else
            {
                // With "None" selected, entries of this family are taken out of Items.
                for (int i = 0; i <save.Items.Count; i++)
                {
                    if (save.Items[i] == TombRaiderSave.Item.Bow1 ||
                        save.Items[i] == TombRaiderSave.Item.Bow2 ||
                           save.Items[i] == TombRaiderSave.Item.Bow3)
                        save.Items.RemoveAt(i--);
                }

            }
            // Same steps as the bow, for the shotgun levels and ShotGunAmmo.
            if (cmbShotgun.SelectedIndex > 0)
            {
                TombRaiderSave.Item item = TombRaiderSave.Item.Shotgun1;
                switch (cmbShotgun.SelectedIndex)
                {
                    case 1:item = TombRaiderSave.Item.Shotgun1;break;
                    case 2: item = TombRaiderSave.Item.Shotgun2; break;
                    case 3: item = TombRaiderSave.Item.Shotgun3;
                        break;
                }
                if (!(save.Items.Contains(TombRaiderSave.Item.Shotgun1) ||
                     save.Items.Contains(TombRaiderSave.Item.Shotgun2) ||
                     save.Items.Contains(TombRaiderSave.Item.Shotgun3)))
                    save.Items.Add(item);
                else
                {
                    for (int i = 0; i < save.Items.Count; i++)
                    {
                        if (save.Items[i] == TombRaiderSave.Item.Shotgun1 ||
                            save.Items[i] == TombRaiderSave.Item.Shotgun2 ||
                            save.Items[i] == TombRaiderSave.Item.Shotgun3)
                            save.Items[i] = item;

                    }
                }
                if (save.Inventory.ContainsKey(TombRaiderSave.InventoryItems.ShotGunAmmo))
                    save.Inventory[TombRaiderSave.InventoryItems.ShotGunAmmo] = short.Parse(txtShotgunAmmo.Text);
                else save.Inventory.Add(TombRaiderSave.InventoryItems.ShotGunAmmo, short.Parse(txtShotgunAmmo.Text));
            }
            else
            {
                for (int i = 0; i < save.Items.Count; i++)
                {
                    if (save.Items[i] == TombRaiderSave.Item.Shotgun1 ||
                        save.Items[i] == TombRaiderSave.Item.Shotgun2 ||
                           save.Items[i] == TombRaiderSave.Item.Shotgun3)
                        save.Items.RemoveAt(i--);
                }

            }
            // Same steps as the bow, for the pistol levels and PistolAmmo.
            if (cmbPistol.SelectedIndex > 0)
            {
                TombRaiderSave.Item item = TombRaiderSave.Item.Pistol1;
                switch (cmbPistol.SelectedIndex)
                {
                    case 1: item = TombRaiderSave.Item.Pistol1; break;
                    case 2: item = TombRaiderSave.Item.Pistol2; break;
                    case 3: item = TombRaiderSave.Item.Pistol3; break;
                }
                if (!(save.Items.Contains(TombRaiderSave.Item.Pistol1) ||
                     save.Items.Contains(TombRaiderSave.Item.Pistol2) ||
                     save.Items.Contains(TombRaiderSave.Item.Pistol3)))
                    save.Items.Add(item);
                else
                {
                    for (int i = 0; i < save.Items.Count; i++)
                    {
                        if (save.Items[i] == TombRaiderSave.Item.Pistol1 ||
                            save.Items[i] == TombRaiderSave.Item.Pistol2 ||
                            save.Items[i] == TombRaiderSave.Item.Pistol3)
                            save.Items[i] = item;

                    }
                }
                if (save.Inventory.ContainsKey(TombRaiderSave.InventoryItems.PistolAmmo))
                    save.Inventory[TombRaiderSave.InventoryItems.PistolAmmo] = short.Parse(txtPistolAmmo.Text);
                else save.Inventory.Add(TombRaiderSave.InventoryItems.PistolAmmo, short.Parse(txtPistolAmmo.Text));
            }
            else
            {
                for (int i = 0; i < save.Items.Count; i++)
                {
                    if (save.Items[i] == TombRaiderSave.Item.Pistol1 ||
                        save.Items[i] == TombRaiderSave.Item.Pistol2 ||
                           save.Items[i] == TombRaiderSave.Item.Pistol3)
                        save.Items.RemoveAt(i--);
                }

            }
            // Same steps as the bow, for the assault rifle levels and AssaultRifleAmmo.
            if (cmbAssaultRifle.SelectedIndex > 0)
            {
                TombRaiderSave.Item item =  TombRaiderSave.Item.AssaultRifle1;
                switch (cmbAssaultRifle.SelectedIndex)
                {
                    case 1: item =  TombRaiderSave.Item.AssaultRifle1; break;
                    case 2:item = TombRaiderSave.Item.AssaultRifle2; break;
                    case 3: item = TombRaiderSave.Item.AssaultRifle3; break;
                }
                if (!(save.Items.Contains(TombRaiderSave.Item.AssaultRifle1) ||
                     save.Items.Contains(TombRaiderSave.Item.AssaultRifle2) ||
                     save.Items.Contains(TombRaiderSave.Item.AssaultRifle3)))
                    save.Items.Add(item);
                else
                {
                    for (int i = 0; i < save.Items.Count; i++)
                    {
                        if (save.Items[i] == TombRaiderSave.Item.AssaultRifle1 ||
                            save.Items[i] == TombRaiderSave.Item.AssaultRifle2 ||
                            save.Items[i] == TombRaiderSave.Item.AssaultRifle3)
                            save.Items[i] = item;

                    }
                }
                if (save.Inventory.ContainsKey(TombRaiderSave.InventoryItems.AssaultRifleAmmo))
                    save.Inventory[TombRaiderSave.InventoryItems.AssaultRifleAmmo] = short.Parse(txtAssaultRifleAmmo.Text);
                else save.Inventory.Add(TombRaiderSave.InventoryItems.AssaultRifleAmmo, short.Parse(txtAssaultRifleAmmo.Text));
            }
            else
            {
                for (int i = 0; i < save.Items.Count; i++)
                {
                    if (save.Items[i] == TombRaiderSave.Item.AssaultRifle1 ||
                        save.Items[i] == TombRaiderSave.Item.AssaultRifle2 ||
                           save.Items[i] == TombRaiderSave.Item.AssaultRifle3)
                        save.Items.RemoveAt(i--);
                }

            }


            // Runs only after every field above has been copied, because SaveFile serializes the
            // whole player block in one pass.
            save.SaveFile();
        }

        /// <summary>
        /// Fills the skill points box with int.MaxValue
        /// (2147483647), the same value as that box's CustomMax.
        /// </summary>
        private void skillPointsMaxBtn_Click(object sender, EventArgs e)
        {
            txtSkillPoints.Text = int.MaxValue.ToString();
        }

        /// <summary>
        /// 32767 is short.MaxValue, the largest value a short inventory entry holds and the
        /// CustomMax of each ammo and salvage box.
        /// </summary>
        private void coreButton1_Click(object sender, EventArgs e)
        {
            txtSalvage.Text = short.MaxValue.ToString();
        }

        private void coreButton2_Click(object sender, EventArgs e)
        {
            txtArrows.Text = short.MaxValue.ToString();
        }

        private void coreButton3_Click(object sender, EventArgs e)
        {
            txtShotgunAmmo.Text = short.MaxValue.ToString();
        }

        private void coreButton4_Click(object sender, EventArgs e)
        {
            txtPistolAmmo.Text = short.MaxValue.ToString();
        }

        private void coreButton5_Click(object sender, EventArgs e)
        {
            txtAssaultRifleAmmo.Text = short.MaxValue.ToString();
        }

        /// <summary>
        /// Stays null unless a component is added to it, so Dispose skips it in that case.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the component container only on an explicit dispose, then lets the base class
        /// release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three boxes: General (skill points and salvage with Max buttons), Outfit (one
        /// combo), and Weapons (four level combos, each with an ammo box and a Max button). Each
        /// weapon combo lists "None" followed by three levels, which is the index scheme AfterOpen
        /// and BeforeSave rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbAssaultRifle = new CoreComboBox();
            this.lblAssaultRifle = new CoreLabel();
            this.cmbPistol = new CoreComboBox();
            this.lblPistol = new CoreLabel();
            this.cmbShotgun = new CoreComboBox();
            this.lblShotgun = new CoreLabel();
            this.cmbBow = new CoreComboBox();
            this.lblBow = new CoreLabel();
            this.lblOutfit = new CoreLabel();
            this.cmbOutfit = new CoreComboBox();
            this.lblSkillPoints = new CoreLabel();
            this.lblSalvage = new CoreLabel();
            this.coreIndentedBox1 = new CoreIndentedBox();
            this.coreButton1 = new CoreButton();
            this.skillPointsMaxBtn = new CoreButton();
            this.txtSalvage = new CoreTextBox();
            this.txtSkillPoints = new CoreTextBox();
            this.coreIndentedBox2 = new CoreIndentedBox();
            this.coreIndentedBox3 = new CoreIndentedBox();
            this.coreButton5 = new CoreButton();
            this.coreButton4 = new CoreButton();
            this.coreButton3 = new CoreButton();
            this.coreButton2 = new CoreButton();
            this.txtAssaultRifleAmmo = new CoreTextBox();
            this.txtPistolAmmo = new CoreTextBox();
            this.txtShotgunAmmo = new CoreTextBox();
            this.txtArrows = new CoreTextBox();
            this.coreIndentedBox1.SuspendLayout();
            this.coreIndentedBox2.SuspendLayout();
            this.coreIndentedBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbAssaultRifle
            // 
            this.cmbAssaultRifle.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbAssaultRifle.FormattingEnabled = true;
            this.cmbAssaultRifle.Items.AddRange(new object[] {
            "None",
            "AssaultRifle1",
            "AssaultRifle2",
            "AssaultRifle3"});
            this.cmbAssaultRifle.Location = new Point(107, 120);
            this.cmbAssaultRifle.Name = "cmbAssaultRifle";
            this.cmbAssaultRifle.Size = new Size(121, 21);
            this.cmbAssaultRifle.TabIndex = 14;
            // 
            // lblAssaultRifle
            // 
            this.lblAssaultRifle.BackColor = Color.Transparent;
            this.lblAssaultRifle.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.lblAssaultRifle.GrayMode = false;
            this.lblAssaultRifle.Location = new Point(26, 120);
            this.lblAssaultRifle.Name = "lblAssaultRifle";
            this.lblAssaultRifle.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.lblAssaultRifle.Size = new Size(75, 23);
            this.lblAssaultRifle.TabIndex = 10;
            this.lblAssaultRifle.Text = "Assault Rifle:";
            this.lblAssaultRifle.TextAlign = ContentAlignment.TopLeft;
            // 
            // cmbPistol
            // 
            this.cmbPistol.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbPistol.FormattingEnabled = true;
            this.cmbPistol.Items.AddRange(new object[] {
            "None",
            "Pistol1",
            "Pistol2",
            "Pistol3"});
            this.cmbPistol.Location = new Point(107, 91);
            this.cmbPistol.Name = "cmbPistol";
            this.cmbPistol.Size = new Size(121, 21);
            this.cmbPistol.TabIndex = 11;
            // 
            // lblPistol
            // 
            this.lblPistol.BackColor = Color.Transparent;
            this.lblPistol.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.lblPistol.GrayMode = false;
            this.lblPistol.Location = new Point(26, 91);
            this.lblPistol.Name = "lblPistol";
            this.lblPistol.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.lblPistol.Size = new Size(75, 23);
            this.lblPistol.TabIndex = 8;
            this.lblPistol.Text = "Pistol:";
            this.lblPistol.TextAlign = ContentAlignment.TopLeft;
            // 
            // cmbShotgun
            // 
            this.cmbShotgun.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbShotgun.FormattingEnabled = true;
            this.cmbShotgun.Items.AddRange(new object[] {
            "None",
            "Shotgun1",
            "Shotgun2",
            "Shotgun3"});
            this.cmbShotgun.Location = new Point(107, 62);
            this.cmbShotgun.Name = "cmbShotgun";
            this.cmbShotgun.Size = new Size(121, 21);
            this.cmbShotgun.TabIndex = 8;
            // 
            // lblShotgun
            // 
            this.lblShotgun.BackColor = Color.Transparent;
            this.lblShotgun.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.lblShotgun.GrayMode = false;
            this.lblShotgun.Location = new Point(26, 62);
            this.lblShotgun.Name = "lblShotgun";
            this.lblShotgun.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.lblShotgun.Size = new Size(75, 23);
            this.lblShotgun.TabIndex = 6;
            this.lblShotgun.Text = "Shotgun:";
            this.lblShotgun.TextAlign = ContentAlignment.TopLeft;
            // 
            // cmbBow
            // 
            this.cmbBow.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbBow.FormattingEnabled = true;
            this.cmbBow.Items.AddRange(new object[] {
            "None",
            "Bow1",
            "Bow2",
            "Bow3"});
            this.cmbBow.Location = new Point(107, 33);
            this.cmbBow.Name = "cmbBow";
            this.cmbBow.Size = new Size(121, 21);
            this.cmbBow.TabIndex = 5;
            // 
            // lblBow
            // 
            this.lblBow.BackColor = Color.Transparent;
            this.lblBow.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.lblBow.GrayMode = false;
            this.lblBow.Location = new Point(26, 33);
            this.lblBow.Name = "lblBow";
            this.lblBow.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.lblBow.Size = new Size(75, 23);
            this.lblBow.TabIndex = 4;
            this.lblBow.Text = "Bow:";
            this.lblBow.TextAlign = ContentAlignment.TopLeft;
            // 
            // lblOutfit
            // 
            this.lblOutfit.BackColor = Color.Transparent;
            this.lblOutfit.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.lblOutfit.GrayMode = false;
            this.lblOutfit.Location = new Point(26, 33);
            this.lblOutfit.Name = "lblOutfit";
            this.lblOutfit.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.lblOutfit.Size = new Size(75, 23);
            this.lblOutfit.TabIndex = 3;
            this.lblOutfit.Text = "Outfit:";
            this.lblOutfit.TextAlign = ContentAlignment.TopLeft;
            // 
            // cmbOutfit
            // 
            this.cmbOutfit.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbOutfit.FormattingEnabled = true;
            this.cmbOutfit.Items.AddRange(new object[] {
            "Default",
            "Clean",
            "Jacket",
            "Vest",
            "Muddy",
            "Placeholder"});
            this.cmbOutfit.Location = new Point(107, 33);
            this.cmbOutfit.Name = "cmbOutfit";
            this.cmbOutfit.Size = new Size(121, 21);
            this.cmbOutfit.TabIndex = 4;
            // 
            // lblSkillPoints
            // 
            this.lblSkillPoints.BackColor = Color.Transparent;
            this.lblSkillPoints.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.lblSkillPoints.GrayMode = false;
            this.lblSkillPoints.Location = new Point(26, 33);
            this.lblSkillPoints.Name = "lblSkillPoints";
            this.lblSkillPoints.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.lblSkillPoints.Size = new Size(75, 23);
            this.lblSkillPoints.TabIndex = 0;
            this.lblSkillPoints.Text = "Skill Points:";
            this.lblSkillPoints.TextAlign = ContentAlignment.TopLeft;
            // 
            // lblSalvage
            // 
            this.lblSalvage.BackColor = Color.Transparent;
            this.lblSalvage.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.lblSalvage.GrayMode = false;
            this.lblSalvage.Location = new Point(26, 62);
            this.lblSalvage.Name = "lblSalvage";
            this.lblSalvage.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.lblSalvage.Size = new Size(75, 23);
            this.lblSalvage.TabIndex = 16;
            this.lblSalvage.Text = "Salvage:";
            this.lblSalvage.TextAlign = ContentAlignment.TopLeft;
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.coreButton1);
            this.coreIndentedBox1.Controls.Add(this.skillPointsMaxBtn);
            this.coreIndentedBox1.Controls.Add(this.txtSalvage);
            this.coreIndentedBox1.Controls.Add(this.txtSkillPoints);
            this.coreIndentedBox1.Controls.Add(this.lblSkillPoints);
            this.coreIndentedBox1.Controls.Add(this.lblSalvage);
            this.coreIndentedBox1.Location = new Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new Size(416, 99);
            this.coreIndentedBox1.TabIndex = 0;
            this.coreIndentedBox1.Title = "General";
            // 
            // coreButton1
            // 
            this.coreButton1.BackColor = Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new Point(234, 62);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new Size(69, 26);
            this.coreButton1.TabIndex = 3;
            this.coreButton1.Text = "Max";
            this.coreButton1.Click += new EventHandler(this.coreButton1_Click);
            // 
            // skillPointsMaxBtn
            // 
            this.skillPointsMaxBtn.BackColor = Color.Transparent;
            this.skillPointsMaxBtn.Icon = null;
            this.skillPointsMaxBtn.Location = new Point(234, 33);
            this.skillPointsMaxBtn.Name = "skillPointsMaxBtn";
            this.skillPointsMaxBtn.Size = new Size(69, 26);
            this.skillPointsMaxBtn.TabIndex = 1;
            this.skillPointsMaxBtn.Text = "Max";
            this.skillPointsMaxBtn.Click += new EventHandler(this.skillPointsMaxBtn_Click);
            // 
            // txtSalvage
            // 
            this.txtSalvage.BackColor = Color.White;
            this.txtSalvage.CustomMax = 32767L;
            this.txtSalvage.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtSalvage.ForeColor = Color.FromArgb(68, 68, 68);
            this.txtSalvage.Location = new Point(107, 62);
            this.txtSalvage.MinNumber = 0;
            this.txtSalvage.Name = "txtSalvage";
            this.txtSalvage.Placeholder = "";
            this.txtSalvage.Size = new Size(121, 23);
            this.txtSalvage.TabIndex = 2;
            this.txtSalvage.Text = "0";
            this.txtSalvage.TextInput = CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // txtSkillPoints
            // 
            this.txtSkillPoints.BackColor = Color.White;
            this.txtSkillPoints.CustomMax = 2147483647L;
            this.txtSkillPoints.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtSkillPoints.ForeColor = Color.FromArgb(68, 68, 68);
            this.txtSkillPoints.Location = new Point(107, 33);
            this.txtSkillPoints.MinNumber = 0;
            this.txtSkillPoints.Name = "txtSkillPoints";
            this.txtSkillPoints.Placeholder = "";
            this.txtSkillPoints.Size = new Size(121, 23);
            this.txtSkillPoints.TabIndex = 0;
            this.txtSkillPoints.Text = "0";
            this.txtSkillPoints.TextInput = CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreIndentedBox2
            // 
            this.coreIndentedBox2.AutoScroll = true;
            this.coreIndentedBox2.Controls.Add(this.cmbOutfit);
            this.coreIndentedBox2.Controls.Add(this.lblOutfit);
            this.coreIndentedBox2.Location = new Point(3, 108);
            this.coreIndentedBox2.Name = "coreIndentedBox2";
            this.coreIndentedBox2.Padding = new Padding(23, 30, 3, 3);
            this.coreIndentedBox2.ShowText = true;
            this.coreIndentedBox2.Size = new Size(416, 72);
            this.coreIndentedBox2.TabIndex = 1;
            this.coreIndentedBox2.Title = "Outfit";
            // 
            // coreIndentedBox3
            // 
            this.coreIndentedBox3.AutoScroll = true;
            this.coreIndentedBox3.Controls.Add(this.coreButton5);
            this.coreIndentedBox3.Controls.Add(this.coreButton4);
            this.coreIndentedBox3.Controls.Add(this.coreButton3);
            this.coreIndentedBox3.Controls.Add(this.coreButton2);
            this.coreIndentedBox3.Controls.Add(this.txtAssaultRifleAmmo);
            this.coreIndentedBox3.Controls.Add(this.lblBow);
            this.coreIndentedBox3.Controls.Add(this.txtPistolAmmo);
            this.coreIndentedBox3.Controls.Add(this.cmbBow);
            this.coreIndentedBox3.Controls.Add(this.txtShotgunAmmo);
            this.coreIndentedBox3.Controls.Add(this.lblShotgun);
            this.coreIndentedBox3.Controls.Add(this.txtArrows);
            this.coreIndentedBox3.Controls.Add(this.cmbShotgun);
            this.coreIndentedBox3.Controls.Add(this.lblPistol);
            this.coreIndentedBox3.Controls.Add(this.cmbPistol);
            this.coreIndentedBox3.Controls.Add(this.lblAssaultRifle);
            this.coreIndentedBox3.Controls.Add(this.cmbAssaultRifle);
            this.coreIndentedBox3.Location = new Point(3, 186);
            this.coreIndentedBox3.Name = "coreIndentedBox3";
            this.coreIndentedBox3.Padding = new Padding(23, 30, 3, 3);
            this.coreIndentedBox3.ShowText = true;
            this.coreIndentedBox3.Size = new Size(416, 150);
            this.coreIndentedBox3.TabIndex = 2;
            this.coreIndentedBox3.Title = "Weapons";
            // 
            // coreButton5
            // 
            this.coreButton5.BackColor = Color.Transparent;
            this.coreButton5.Icon = null;
            this.coreButton5.Location = new Point(340, 119);
            this.coreButton5.Name = "coreButton5";
            this.coreButton5.Size = new Size(69, 26);
            this.coreButton5.TabIndex = 16;
            this.coreButton5.Text = "Max";
            this.coreButton5.Click += new EventHandler(this.coreButton5_Click);
            // 
            // coreButton4
            // 
            this.coreButton4.BackColor = Color.Transparent;
            this.coreButton4.Icon = null;
            this.coreButton4.Location = new Point(340, 90);
            this.coreButton4.Name = "coreButton4";
            this.coreButton4.Size = new Size(69, 26);
            this.coreButton4.TabIndex = 13;
            this.coreButton4.Text = "Max";
            this.coreButton4.Click += new EventHandler(this.coreButton4_Click);
            // 
            // coreButton3
            // 
            this.coreButton3.BackColor = Color.Transparent;
            this.coreButton3.Icon = null;
            this.coreButton3.Location = new Point(340, 61);
            this.coreButton3.Name = "coreButton3";
            this.coreButton3.Size = new Size(69, 26);
            this.coreButton3.TabIndex = 10;
            this.coreButton3.Text = "Max";
            this.coreButton3.Click += new EventHandler(this.coreButton3_Click);
            // 
            // coreButton2
            // 
            this.coreButton2.BackColor = Color.Transparent;
            this.coreButton2.Icon = null;
            this.coreButton2.Location = new Point(340, 32);
            this.coreButton2.Name = "coreButton2";
            this.coreButton2.Size = new Size(69, 26);
            this.coreButton2.TabIndex = 7;
            this.coreButton2.Text = "Max";
            this.coreButton2.Click += new EventHandler(this.coreButton2_Click);
            // 
            // txtAssaultRifleAmmo
            // 
            this.txtAssaultRifleAmmo.BackColor = Color.White;
            this.txtAssaultRifleAmmo.CustomMax = 32767L;
            this.txtAssaultRifleAmmo.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtAssaultRifleAmmo.ForeColor = Color.FromArgb(68, 68, 68);
            this.txtAssaultRifleAmmo.Location = new Point(234, 119);
            this.txtAssaultRifleAmmo.MinNumber = 0;
            this.txtAssaultRifleAmmo.Name = "txtAssaultRifleAmmo";
            this.txtAssaultRifleAmmo.Placeholder = "";
            this.txtAssaultRifleAmmo.Size = new Size(100, 23);
            this.txtAssaultRifleAmmo.TabIndex = 15;
            this.txtAssaultRifleAmmo.Text = "0";
            this.txtAssaultRifleAmmo.TextInput = CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // txtPistolAmmo
            // 
            this.txtPistolAmmo.BackColor = Color.White;
            this.txtPistolAmmo.CustomMax = 32767L;
            this.txtPistolAmmo.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtPistolAmmo.ForeColor = Color.FromArgb(68, 68, 68);
            this.txtPistolAmmo.Location = new Point(234, 90);
            this.txtPistolAmmo.MinNumber = 0;
            this.txtPistolAmmo.Name = "txtPistolAmmo";
            this.txtPistolAmmo.Placeholder = "";
            this.txtPistolAmmo.Size = new Size(100, 23);
            this.txtPistolAmmo.TabIndex = 12;
            this.txtPistolAmmo.Text = "0";
            this.txtPistolAmmo.TextInput = CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // txtShotgunAmmo
            // 
            this.txtShotgunAmmo.BackColor = Color.White;
            this.txtShotgunAmmo.CustomMax = 32767L;
            this.txtShotgunAmmo.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtShotgunAmmo.ForeColor = Color.FromArgb(68, 68, 68);
            this.txtShotgunAmmo.Location = new Point(234, 61);
            this.txtShotgunAmmo.MinNumber = 0;
            this.txtShotgunAmmo.Name = "txtShotgunAmmo";
            this.txtShotgunAmmo.Placeholder = "";
            this.txtShotgunAmmo.Size = new Size(100, 23);
            this.txtShotgunAmmo.TabIndex = 8;
            this.txtShotgunAmmo.Text = "0";
            this.txtShotgunAmmo.TextInput = CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // txtArrows
            // 
            this.txtArrows.BackColor = Color.White;
            this.txtArrows.CustomMax = 32767L;
            this.txtArrows.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtArrows.ForeColor = Color.FromArgb(68, 68, 68);
            this.txtArrows.Location = new Point(234, 32);
            this.txtArrows.MinNumber = 0;
            this.txtArrows.Name = "txtArrows";
            this.txtArrows.Placeholder = "";
            this.txtArrows.Size = new Size(100, 23);
            this.txtArrows.TabIndex = 6;
            this.txtArrows.Text = "0";
            this.txtArrows.TextInput = CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // TombRaider
            // 
            this.Controls.Add(this.coreIndentedBox3);
            this.Controls.Add(this.coreIndentedBox2);
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "TombRaider";
            this.Size = new Size(432, 351);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.coreIndentedBox2.ResumeLayout(false);
            this.coreIndentedBox3.ResumeLayout(false);
            this.coreIndentedBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Controls created by InitializeComponent; the combo and text boxes are the only ones read
        /// or written by the form's logic.
        /// </summary>
        private CoreLabel lblSkillPoints;
        private CoreComboBox cmbOutfit;
        private CoreLabel lblOutfit;
        private CoreLabel lblBow;
        private CoreComboBox cmbBow;
        private CoreComboBox cmbShotgun;
        private CoreLabel lblShotgun;
        private CoreComboBox cmbPistol;
        private CoreLabel lblPistol;
        private CoreComboBox cmbAssaultRifle;
        private CoreLabel lblAssaultRifle;
        private CoreLabel lblSalvage;
        private CoreIndentedBox coreIndentedBox1;
        private CoreIndentedBox coreIndentedBox2;
        private CoreIndentedBox coreIndentedBox3;
        private CoreTextBox txtSalvage;
        private CoreTextBox txtSkillPoints;
        private CoreTextBox txtAssaultRifleAmmo;
        private CoreTextBox txtPistolAmmo;
        private CoreTextBox txtShotgunAmmo;
        private CoreTextBox txtArrows;
        private CoreButton coreButton1;
        private CoreButton skillPointsMaxBtn;
        private CoreButton coreButton5;
        private CoreButton coreButton4;
        private CoreButton coreButton3;
        private CoreButton coreButton2;

        /// <summary>
    /// Parses a TombRaider 2013 PC Savefile, without any compression-handling.
    /// </summary>
    class TombRaiderSave
    {
        /// <summary>
        /// A container class for Blocks inside of the savefile.
        /// </summary>
        struct Block
        {
            /// <summary>
            /// The size of the block in bytes.
            /// </summary>
            public int size;

            /// <summary>
            /// The block type flags.
            /// </summary>
            public byte flags;

            /// <summary>
            /// An array of all data in the block.
            /// </summary>
            public byte[] data;
        }

        /// <summary>
        /// Inventory entry keys, listed in the save.
        /// </summary>
        public enum InventoryItems : uint
        {
             /// <summary>
             /// Raw 32-bit keys as stored in each inventory entry. The reader casts any key to this
             /// enum, so entries with unlisted keys still load and are written back unchanged.
             /// </summary>
             AssaultRifleAmmo = 1548887417,
             PistolAmmo = 3056299628,
             ShotGunAmmo = 2721112983,
             Arrows = 2288237209,
             Salvage = 2267081678
        }


        /// <summary>
        /// Contains all values that are loosely associated to items. These are special items, like weapons.
        /// </summary>
        public enum Item
        {
            /// <summary>
            /// Three levels per weapon family. The form groups these by family, and combo index 1,
            /// 2 or 3 selects level 1, 2 or 3.
            /// </summary>
            Pistol1 = 67,
            Pistol2 = 248,
            Pistol3 = 277,
            Shotgun1 = 68,
            Shotgun2 = 273,
            Shotgun3 = 274,
            AssaultRifle1 = 70,
            AssaultRifle2 = 249,
            AssaultRifle3 = 272,
            Bow1 = 15,
            Bow2 = 275,
            Bow3 = 276
        }


        /// <summary>
        /// Lists all possible outfit enum values.
        /// </summary>
        public enum Outfits
        {
            /// <summary>
            /// Values 0 to 4 line up with cmbOutfit indices 0 to 4; Placeholder is -1 and is shown
            /// as index 5.
            /// </summary>
            Default = 0,
            Clean,
            Jacket,
            Vest,
            Muddy,
            Placeholder = -1
        }


        /// <summary>
        /// Blocks in file order; SaveFile writes them back in the same order, starting at offset
        /// 8524.
        /// </summary>
        List<Block> blocks;
        /// <summary>
        /// Reader and writer over the whole file, kept so SaveFile can rewrite the block area.
        /// </summary>
        private CoreIO io;
        /// <summary>
        /// Big-endian buffer over the flags-7 block's data. Every field offset used below is
        /// relative to the start of this buffer.
        /// </summary>
        private CoreIO playerIo;


        /// <summary>
        /// The total amount of skillpoints found in the player block.
        /// </summary>
        public int SkillPoints;

        /// <summary>
        /// The outfit enum
        /// </summary>
        public Outfits Outfit;

        /// <summary>
        /// A dictionary of all inventory items.
        /// </summary>
        public Dictionary<InventoryItems, short> Inventory;

        /// <summary>
        /// A collection of weapons.
        /// </summary>
        public List<Item> Items;

        /// <summary>
        /// The currently selected weapon for the player to use.
        /// </summary>
        public Item SelectedWeapon;

        /// <summary>
        /// Whether the file was parsed as a valid save.
        /// </summary>
        public bool IsValid;


        /// <summary>
        /// Reads the blocks from the file and parses the player block's sections.
        /// </summary>
        /// <param name="io"></param>
        public TombRaiderSave(CoreIO io)
        {
            // Any failed check below throws out of the constructor; IsValid becomes true only
            // after every field has been read.
            this.io = io;

            this.io.Reader.Seek(8);
            if(this.io.Reader.ReadUInt32() == 0xDEADBEEF)
            {
                IsValid = false;
                throw new Exception("Not a valid Tomb Raider save.");
            }

            // The file must be at least 0x140000 bytes (0x13FFFC + 4 = 1310720) for this read to
            // succeed and the check to pass.
            this.io.Reader.Seek(0x13FFFC);
            if (this.io.Reader.ReadUInt32() != 0xDEADBEEF)
                throw new Exception("The 0xBEEF isn't 0xDEAD!");

            // The int at 8520 gives the byte length of the block area, which starts right after it
            // at 8524.
            this.io.Reader.Seek(8520);

            int metadataSize = this.io.Reader.ReadInt32();

            blocks = new List<Block>();

            // Stops once the position passes 8524 + metadataSize; for example, a size of 64000
            // ends the scan at 72524.
            while (this.io.Position < 8524 + metadataSize)
            {
                // Each block starts with a 4-byte header. Its low byte becomes the flags, and the
                // header shifted right six bits becomes a size that counts the header itself, so
                // size minus 4 data bytes follow.
                int headerBytes = this.io.Reader.ReadInt32();
                byte flags = (byte)(headerBytes & 0xFF);
                // Example: a header of 2048 gives flags 0 and size 32, so 28 data bytes are read.
                int size = headerBytes >> 6;
                byte[] data = this.io.Reader.ReadBytes(size - 4);
                blocks.Add(new Block() { size = size, flags = flags, data = data });
            }
            // flags 7 marks the player block
            foreach (Block block in blocks)
            {
                // Only the first block with flags 7 is used. If none exists, playerIo stays null
                // and the reads below throw.
                if (block.flags == 7)
                {
                    playerIo = new CoreIO(block.data, EndianStyle.BigEndian);
                    playerIo.Open();
                    break;
                }
            }



            // At 912: item count, then the selected weapon, then count item ints, so the list
            // starts at 920; three items fill 920 to 931.
            playerIo.Reader.Seek(912);
            int itemsAmount = playerIo.Reader.ReadInt32();
            Items = new List<Item>(itemsAmount);

            SelectedWeapon = (Item)playerIo.Reader.ReadInt32();

            for(int i = 0; i < itemsAmount; i++)
            {
                Items.Add((Item)playerIo.Reader.ReadInt32());
            }

            // At 0x528: entry count, then 8 bytes per entry made of a 4-byte key, a 2-byte value
            // and 2 skipped bytes.
            playerIo.Reader.Seek(0x528);
            int inventorySize = playerIo.Reader.ReadInt32();
            Inventory = new Dictionary<InventoryItems, short>(inventorySize);
            for (int i = 0; i < inventorySize; i++)
            {
                // Dictionary.Add throws on a duplicate key, so a block listing one key twice fails
                // to load.
                InventoryItems key = (InventoryItems)playerIo.Reader.ReadInt32();
                short value = playerIo.Reader.ReadInt16();
                playerIo.Position += 2;

                Inventory.Add(key, value);
            }

            // Skill points and outfit are single ints at fixed offsets 0x73C and 0x79C.
            playerIo.Reader.Seek(0x73C);
            SkillPoints = playerIo.Reader.ReadInt32();

            playerIo.Reader.Seek(0x79C);
            Outfit = (Outfits)playerIo.Reader.ReadInt32();
            IsValid = true;
        }


        /// <summary>
        /// Writes the values to the player block and writes all blocks back to the file.
        /// </summary>
        public void SaveFile()
        {
            // Writes the same layout that was read: count, selected weapon, then one int per item
            // from offset 920.
            playerIo.Writer.Seek(912);
            playerIo.Writer.Write(Items.Count);
            playerIo.Writer.Write((int)SelectedWeapon);
            foreach (Item i in Items)
            {
                playerIo.Writer.Write((int)i);
            }
            // Each entry is written as key and value, and the position then skips 2 bytes, so each
            // entry keeps its 8-byte stride.
            playerIo.Writer.Seek(0x528);
            playerIo.Writer.Write(Inventory.Count);
            foreach (InventoryItems i in Inventory.Keys)
            {
                playerIo.Writer.Write((uint)i);
                playerIo.Writer.Write(Inventory[i]);
                playerIo.Position += 2;
            }
            playerIo.Writer.Seek(0x73C);
            playerIo.Writer.Write(SkillPoints);

            playerIo.Writer.Seek(0x79C);
            playerIo.Writer.Write((int)Outfit);
      
            // The whole player buffer is read back from position 0, including bytes this method
            // did not touch.
            playerIo.Position = 0;

            byte[] playerBuffer = playerIo.Reader.ReadBytes((int)playerIo.Length);

            // The buffer is closed here and reopened at the end of the method, so later SaveFile
            // calls have an open buffer again.
            playerIo.Close();

            // The flags-7 block gets the new bytes and a header size of the buffer length plus
            // the 4-byte header.
            for(int i = 0; i < blocks.Count; i++)
            {
                if(blocks[i].flags == 7)
                    blocks[i] = new Block() { data = playerBuffer, flags = 7, size = playerBuffer.Length + 4 };
            }
            // Rewrites every block from 8524 in the order they were read, using each stored data
            // array as is.
            io.Writer.Seek(8524);
            int headerBytes;
            foreach (Block block in blocks)
            {

                // Packs the size and flags the same way they were unpacked; for example, 31968 <<
                // 6 | 7 gives 2045959.
                headerBytes = block.size << 6 | block.flags;
                io.Writer.Write(headerBytes);
                io.Writer.Write(block.data);
            }

            // Reopens playerIo over the player block's new data, so another SaveFile call on this
            // object works the same way.
            foreach (Block block in blocks)
            {
                if (block.flags == 7)
                {
                    playerIo = new CoreIO(block.data, EndianStyle.BigEndian);
                    playerIo.Open();
                    break;
                }
            }
        }

    }

    }
}
