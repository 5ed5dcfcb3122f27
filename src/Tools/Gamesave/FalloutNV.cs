/*
 * Lets the user view and change one character's level, seven attribute bytes and thirteen skill
 * floats in a save file through a Windows Forms panel. When the host opens a file, AfterOpen wraps
 * its CoreIO in FalloutNVSave. That class checks the signature and walks the header, plugin list
 * and twelve data blocks in strict order. It then searches forward for two tables of
 * 0x7C-separated byte runs that hold the attributes and the skills. The panel copies values from
 * those tables into text boxes, and BeforeSave parses the boxes back into the same in-memory
 * tables before writing only those two tables over their original offsets. The save object is
 * state shared by both overrides, so AfterOpen must run before BeforeSave.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.IO;
using System.Windows.Forms;

using Modio.Core.IO;
using Modio.Core.Controls;

namespace Modio.Tools.Gamesave
{
    /// <summary>
    /// Panel with three group boxes (General, S.P.E.C.I.A.L and Player Skills) whose two overrides
    /// form the read half and the write half of one edit session.
    /// </summary>
    public class FalloutNV : Tool
    {
        /// <summary>
        /// Null until AfterOpen parses the file; BeforeSave dereferences it, so the file must have
        /// been opened first.
        /// </summary>
        private FalloutNVSave save = null;
        private CoreIndentedBox coreIndentedBox1;
        private CoreTextBox txtLuck;
        private CoreLabel coreLabel7;
        private CoreTextBox txtAglity;
        private CoreLabel coreLabel6;
        private CoreTextBox txtIntelligence;
        private CoreLabel coreLabel5;
        private CoreTextBox txtCharisma;
        private CoreLabel coreLabel4;
        private CoreTextBox txtEndurance;
        private CoreLabel coreLabel3;
        private CoreTextBox txtPerception;
        private CoreLabel coreLabel2;
        private CoreTextBox txtStrength;
        private CoreLabel coreLabel1;
        private CoreButton coreButton1;
        private CoreTextBox txtExplosives;
        private CoreLabel coreLabel12;
        private CoreTextBox txtEnergyWeapons;
        private CoreLabel coreLabel13;
        private CoreTextBox txtBarter;
        private CoreLabel coreLabel14;
        private CoreIndentedBox coreIndentedBox2;
        private CoreButton coreButton2;
        private CoreLabel coreLabel20;
        private CoreTextBox txtUnarmed;
        private CoreTextBox txtSurvival;
        private CoreLabel coreLabel11;
        private CoreLabel coreLabel15;
        private CoreTextBox txtSneak;
        private CoreTextBox txtSpeech;
        private CoreLabel coreLabel16;
        private CoreTextBox txtScience;
        private CoreLabel coreLabel17;
        private CoreLabel coreLabel18;
        private CoreTextBox txtMelee;
        private CoreTextBox txtRepair;
        private CoreLabel coreLabel19;
        private CoreTextBox txtMedicine;
        private CoreLabel coreLabel8;
        private CoreLabel coreLabel9;
        private CoreTextBox txtGuns;
        private CoreTextBox txtLockpicks;
        private CoreLabel coreLabel10;
        /// <summary>
        /// Never assigned in InitializeComponent, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CoreIndentedBox coreIndentedBox3;
        private CoreLabel coreLabel21;
        private CoreTextBox txtLevel;

        /// <summary>
        /// Passes a fixed id string, the game title and a false flag to the Tool base, builds the
        /// controls, then selects little-endian byte order for this tool.
        /// </summary>
        public FalloutNV() : base("425307E0", "Fallout: New Vegas", false)
        {
            InitializeComponent();
            EndianStyle = Modio.Core.IO.EndianStyle.LittleEndian;
        }

        /// <summary>
        /// All parsing happens inside the FalloutNVSave constructor, so a bad signature or an
        /// offset mismatch throws here before any box is filled. Values are rendered with ToString,
        /// so a skill stored as 45.5 shows as 45.5, using the current culture's decimal mark.
        /// </summary>
        public override void AfterOpen()
        {
            save = new FalloutNVSave(FileIo);

            //General Tab
            //Header
            txtLevel.Text = save.Header.Level.ToString();

            //Specials Tab
            //SPECIALS
            txtStrength.Text = save.World.Strength.ToString();
            txtPerception.Text = save.World.Perception.ToString();
            txtEndurance.Text = save.World.Endurance.ToString();
            txtCharisma.Text = save.World.Charisma.ToString();
            txtIntelligence.Text = save.World.Intelligence.ToString();
            txtAglity.Text = save.World.Agility.ToString();
            txtLuck.Text = save.World.Luck.ToString();

            //Player Skills

            //col1
            txtBarter.Text = save.World.GetFalloutStat(FalloutNVSave.WorldData.FalloutStat.Barter).ToString();
            txtEnergyWeapons.Text = save.World.GetFalloutStat(FalloutNVSave.WorldData.FalloutStat.EnergyWeapons).ToString();
            txtExplosives.Text = save.World.GetFalloutStat(FalloutNVSave.WorldData.FalloutStat.Explosives).ToString();
            txtGuns.Text = save.World.GetFalloutStat(FalloutNVSave.WorldData.FalloutStat.Guns).ToString();
            txtLockpicks.Text = save.World.GetFalloutStat(FalloutNVSave.WorldData.FalloutStat.Lockpicks).ToString();
            txtMedicine.Text = save.World.GetFalloutStat(FalloutNVSave.WorldData.FalloutStat.Medicine).ToString();
            txtMelee.Text = save.World.GetFalloutStat(FalloutNVSave.WorldData.FalloutStat.Melee).ToString();

            //col2
            txtRepair.Text = save.World.GetFalloutStat(FalloutNVSave.WorldData.FalloutStat.Repair).ToString();
            txtScience.Text = save.World.GetFalloutStat(FalloutNVSave.WorldData.FalloutStat.Science).ToString();
            txtSneak.Text = save.World.GetFalloutStat(FalloutNVSave.WorldData.FalloutStat.Sneak).ToString();
            txtSpeech.Text = save.World.GetFalloutStat(FalloutNVSave.WorldData.FalloutStat.Speech).ToString();
            // Survivial is the enum member that backs the Survival box.
            txtSurvival.Text = save.World.GetFalloutStat(FalloutNVSave.WorldData.FalloutStat.Survivial).ToString();
            txtUnarmed.Text = save.World.GetFalloutStat(FalloutNVSave.WorldData.FalloutStat.Unarmed).ToString();
        }

        /// <summary>
        /// Parses every editable box back into the World tables, then writes them. Level is shown
        /// read-only and is not parsed back, so the header is never altered. byte.Parse throws on
        /// empty text, non-digits or values above 255, and float.Parse follows the current culture.
        /// Any such exception stops the method before save.Save runs, and the fields parsed earlier
        /// are then changed only in memory.
        /// </summary>
        public override void BeforeSave()
        {
            //Specials Tab
            //SPECIALS
            save.World.Strength = byte.Parse(txtStrength.Text);
            save.World.Perception = byte.Parse(txtPerception.Text);
            save.World.Endurance = byte.Parse(txtEndurance.Text);
            save.World.Charisma = byte.Parse(txtCharisma.Text);
            save.World.Intelligence = byte.Parse(txtIntelligence.Text);
            save.World.Agility = byte.Parse(txtAglity.Text);
            save.World.Luck = byte.Parse(txtLuck.Text);

            //Player Skills

            //col1
            save.World.SetFalloutStat(FalloutNVSave.WorldData.FalloutStat.Barter, float.Parse(txtBarter.Text));
            save.World.SetFalloutStat(FalloutNVSave.WorldData.FalloutStat.EnergyWeapons, float.Parse(txtEnergyWeapons.Text));
            save.World.SetFalloutStat(FalloutNVSave.WorldData.FalloutStat.Explosives, float.Parse(txtExplosives.Text));
            save.World.SetFalloutStat(FalloutNVSave.WorldData.FalloutStat.Guns, float.Parse(txtGuns.Text));
            save.World.SetFalloutStat(FalloutNVSave.WorldData.FalloutStat.Lockpicks, float.Parse(txtLockpicks.Text));
            save.World.SetFalloutStat(FalloutNVSave.WorldData.FalloutStat.Medicine, float.Parse(txtMedicine.Text));
            save.World.SetFalloutStat(FalloutNVSave.WorldData.FalloutStat.Melee, float.Parse(txtMelee.Text));

            //col2
            save.World.SetFalloutStat(FalloutNVSave.WorldData.FalloutStat.Repair, float.Parse(txtRepair.Text));
            save.World.SetFalloutStat(FalloutNVSave.WorldData.FalloutStat.Science, float.Parse(txtScience.Text));
            save.World.SetFalloutStat(FalloutNVSave.WorldData.FalloutStat.Sneak, float.Parse(txtSneak.Text));
            save.World.SetFalloutStat(FalloutNVSave.WorldData.FalloutStat.Speech, float.Parse(txtSpeech.Text));
            save.World.SetFalloutStat(FalloutNVSave.WorldData.FalloutStat.Survivial, float.Parse(txtSurvival.Text));
            save.World.SetFalloutStat(FalloutNVSave.WorldData.FalloutStat.Unarmed, float.Parse(txtUnarmed.Text));

            // Only at this point do the edited tables reach the file.
            save.Save();
        }

        /// <summary>
        /// Fills all seven attribute boxes with 10, the CustomMax each box is configured with. The
        /// file changes only when BeforeSave later parses these boxes.
        /// </summary>
        private void coreButton1_Click(object sender, EventArgs e)
        {
            txtStrength.Text = txtPerception.Text = txtEndurance.Text = txtCharisma.Text = txtIntelligence.Text = txtAglity.Text = txtLuck.Text = "10";
        }

        /// <summary>
        /// Fills all thirteen skill boxes with 100, their CustomMax.
        /// </summary>
        private void coreButton2_Click(object sender, EventArgs e)
        {
            txtBarter.Text = txtEnergyWeapons.Text = txtExplosives.Text = txtGuns.Text = txtLockpicks.Text = txtMedicine.Text = txtMelee.Text = "100";
            txtRepair.Text = txtScience.Text = txtSneak.Text = txtSpeech.Text = txtSurvival.Text = txtUnarmed.Text = "100";
        }

        /// <summary>
        /// Disposes the designer container when managed resources are being released, then lets the
        /// base class release the rest.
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
        /// Builds three group boxes. General holds a disabled, read-only Level box. S.P.E.C.I.A.L
        /// holds seven boxes configured with MinNumber 0 and CustomMax 10, plus the Max All button
        /// wired to coreButton1_Click. Player Skills holds thirteen boxes with CustomMax 100 and a
        /// second Max All button wired to coreButton2_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.coreIndentedBox1 = new Modio.Core.Controls.CoreIndentedBox();
            this.coreButton1 = new Modio.Core.Controls.CoreButton();
            this.txtLuck = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel7 = new Modio.Core.Controls.CoreLabel();
            this.txtAglity = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel6 = new Modio.Core.Controls.CoreLabel();
            this.txtIntelligence = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel5 = new Modio.Core.Controls.CoreLabel();
            this.txtCharisma = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel4 = new Modio.Core.Controls.CoreLabel();
            this.txtEndurance = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel3 = new Modio.Core.Controls.CoreLabel();
            this.txtPerception = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel2 = new Modio.Core.Controls.CoreLabel();
            this.txtStrength = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.txtExplosives = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel12 = new Modio.Core.Controls.CoreLabel();
            this.txtEnergyWeapons = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel13 = new Modio.Core.Controls.CoreLabel();
            this.txtBarter = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel14 = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox2 = new Modio.Core.Controls.CoreIndentedBox();
            this.coreButton2 = new Modio.Core.Controls.CoreButton();
            this.coreLabel20 = new Modio.Core.Controls.CoreLabel();
            this.txtUnarmed = new Modio.Core.Controls.CoreTextBox();
            this.txtSurvival = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel11 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel15 = new Modio.Core.Controls.CoreLabel();
            this.txtSneak = new Modio.Core.Controls.CoreTextBox();
            this.txtSpeech = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel16 = new Modio.Core.Controls.CoreLabel();
            this.txtScience = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel17 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel18 = new Modio.Core.Controls.CoreLabel();
            this.txtMelee = new Modio.Core.Controls.CoreTextBox();
            this.txtRepair = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel19 = new Modio.Core.Controls.CoreLabel();
            this.txtMedicine = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel8 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel9 = new Modio.Core.Controls.CoreLabel();
            this.txtGuns = new Modio.Core.Controls.CoreTextBox();
            this.txtLockpicks = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel10 = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox3 = new Modio.Core.Controls.CoreIndentedBox();
            this.coreLabel21 = new Modio.Core.Controls.CoreLabel();
            this.txtLevel = new Modio.Core.Controls.CoreTextBox();
            this.coreIndentedBox1.SuspendLayout();
            this.coreIndentedBox2.SuspendLayout();
            this.coreIndentedBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.coreButton1);
            this.coreIndentedBox1.Controls.Add(this.txtLuck);
            this.coreIndentedBox1.Controls.Add(this.coreLabel7);
            this.coreIndentedBox1.Controls.Add(this.txtAglity);
            this.coreIndentedBox1.Controls.Add(this.coreLabel6);
            this.coreIndentedBox1.Controls.Add(this.txtIntelligence);
            this.coreIndentedBox1.Controls.Add(this.coreLabel5);
            this.coreIndentedBox1.Controls.Add(this.txtCharisma);
            this.coreIndentedBox1.Controls.Add(this.coreLabel4);
            this.coreIndentedBox1.Controls.Add(this.txtEndurance);
            this.coreIndentedBox1.Controls.Add(this.coreLabel3);
            this.coreIndentedBox1.Controls.Add(this.txtPerception);
            this.coreIndentedBox1.Controls.Add(this.coreLabel2);
            this.coreIndentedBox1.Controls.Add(this.txtStrength);
            this.coreIndentedBox1.Controls.Add(this.coreLabel1);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 73);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(388, 126);
            this.coreIndentedBox1.TabIndex = 0;
            this.coreIndentedBox1.Title = "S.P.E.C.I.A.L";
            // 
            // coreButton1
            // 
            this.coreButton1.BackColor = System.Drawing.Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new System.Drawing.Point(146, 90);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new System.Drawing.Size(234, 26);
            this.coreButton1.TabIndex = 1;
            this.coreButton1.Text = "Max All";
            this.coreButton1.Click += new System.EventHandler(this.coreButton1_Click);
            // 
            // txtLuck
            // 
            this.txtLuck.BackColor = System.Drawing.Color.White;
            this.txtLuck.CustomMax = ((long)(10));
            this.txtLuck.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtLuck.ForeColor = System.Drawing.Color.Gray;
            this.txtLuck.Location = new System.Drawing.Point(101, 91);
            this.txtLuck.MinNumber = 0;
            this.txtLuck.Name = "txtLuck";
            this.txtLuck.Placeholder = "";
            this.txtLuck.Size = new System.Drawing.Size(39, 23);
            this.txtLuck.TabIndex = 14;
            this.txtLuck.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel7
            // 
            this.coreLabel7.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel7.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel7.GrayMode = false;
            this.coreLabel7.Location = new System.Drawing.Point(26, 91);
            this.coreLabel7.Name = "coreLabel7";
            this.coreLabel7.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel7.OverrideGlobalFontColor = false;
            this.coreLabel7.Size = new System.Drawing.Size(69, 23);
            this.coreLabel7.TabIndex = 13;
            this.coreLabel7.Text = "Luck";
            this.coreLabel7.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtAglity
            // 
            this.txtAglity.BackColor = System.Drawing.Color.White;
            this.txtAglity.CustomMax = ((long)(10));
            this.txtAglity.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtAglity.ForeColor = System.Drawing.Color.Gray;
            this.txtAglity.Location = new System.Drawing.Point(341, 62);
            this.txtAglity.MinNumber = 0;
            this.txtAglity.Name = "txtAglity";
            this.txtAglity.Placeholder = "";
            this.txtAglity.Size = new System.Drawing.Size(39, 23);
            this.txtAglity.TabIndex = 12;
            this.txtAglity.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel6
            // 
            this.coreLabel6.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel6.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel6.GrayMode = false;
            this.coreLabel6.Location = new System.Drawing.Point(266, 62);
            this.coreLabel6.Name = "coreLabel6";
            this.coreLabel6.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel6.OverrideGlobalFontColor = false;
            this.coreLabel6.Size = new System.Drawing.Size(69, 23);
            this.coreLabel6.TabIndex = 11;
            this.coreLabel6.Text = "Aglity";
            this.coreLabel6.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtIntelligence
            // 
            this.txtIntelligence.BackColor = System.Drawing.Color.White;
            this.txtIntelligence.CustomMax = ((long)(10));
            this.txtIntelligence.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtIntelligence.ForeColor = System.Drawing.Color.Gray;
            this.txtIntelligence.Location = new System.Drawing.Point(221, 62);
            this.txtIntelligence.MinNumber = 0;
            this.txtIntelligence.Name = "txtIntelligence";
            this.txtIntelligence.Placeholder = "";
            this.txtIntelligence.Size = new System.Drawing.Size(39, 23);
            this.txtIntelligence.TabIndex = 10;
            this.txtIntelligence.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel5
            // 
            this.coreLabel5.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel5.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel5.GrayMode = false;
            this.coreLabel5.Location = new System.Drawing.Point(146, 62);
            this.coreLabel5.Name = "coreLabel5";
            this.coreLabel5.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel5.OverrideGlobalFontColor = false;
            this.coreLabel5.Size = new System.Drawing.Size(69, 23);
            this.coreLabel5.TabIndex = 9;
            this.coreLabel5.Text = "Intelligence";
            this.coreLabel5.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtCharisma
            // 
            this.txtCharisma.BackColor = System.Drawing.Color.White;
            this.txtCharisma.CustomMax = ((long)(10));
            this.txtCharisma.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtCharisma.ForeColor = System.Drawing.Color.Gray;
            this.txtCharisma.Location = new System.Drawing.Point(101, 62);
            this.txtCharisma.MinNumber = 0;
            this.txtCharisma.Name = "txtCharisma";
            this.txtCharisma.Placeholder = "";
            this.txtCharisma.Size = new System.Drawing.Size(39, 23);
            this.txtCharisma.TabIndex = 8;
            this.txtCharisma.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel4
            // 
            this.coreLabel4.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel4.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel4.GrayMode = false;
            this.coreLabel4.Location = new System.Drawing.Point(26, 62);
            this.coreLabel4.Name = "coreLabel4";
            this.coreLabel4.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel4.OverrideGlobalFontColor = false;
            this.coreLabel4.Size = new System.Drawing.Size(69, 23);
            this.coreLabel4.TabIndex = 7;
            this.coreLabel4.Text = "Charisma";
            this.coreLabel4.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtEndurance
            // 
            this.txtEndurance.BackColor = System.Drawing.Color.White;
            this.txtEndurance.CustomMax = ((long)(10));
            this.txtEndurance.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtEndurance.ForeColor = System.Drawing.Color.Gray;
            this.txtEndurance.Location = new System.Drawing.Point(341, 33);
            this.txtEndurance.MinNumber = 0;
            this.txtEndurance.Name = "txtEndurance";
            this.txtEndurance.Placeholder = "";
            this.txtEndurance.Size = new System.Drawing.Size(39, 23);
            this.txtEndurance.TabIndex = 6;
            this.txtEndurance.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel3
            // 
            this.coreLabel3.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel3.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel3.GrayMode = false;
            this.coreLabel3.Location = new System.Drawing.Point(146, 33);
            this.coreLabel3.Name = "coreLabel3";
            this.coreLabel3.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel3.OverrideGlobalFontColor = false;
            this.coreLabel3.Size = new System.Drawing.Size(69, 23);
            this.coreLabel3.TabIndex = 5;
            this.coreLabel3.Text = "Perception";
            this.coreLabel3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtPerception
            // 
            this.txtPerception.BackColor = System.Drawing.Color.White;
            this.txtPerception.CustomMax = ((long)(10));
            this.txtPerception.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtPerception.ForeColor = System.Drawing.Color.Gray;
            this.txtPerception.Location = new System.Drawing.Point(221, 33);
            this.txtPerception.MinNumber = 0;
            this.txtPerception.Name = "txtPerception";
            this.txtPerception.Placeholder = "";
            this.txtPerception.Size = new System.Drawing.Size(39, 23);
            this.txtPerception.TabIndex = 4;
            this.txtPerception.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new System.Drawing.Point(266, 33);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.OverrideGlobalFontColor = false;
            this.coreLabel2.Size = new System.Drawing.Size(69, 23);
            this.coreLabel2.TabIndex = 3;
            this.coreLabel2.Text = "Endurance";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtStrength
            // 
            this.txtStrength.BackColor = System.Drawing.Color.White;
            this.txtStrength.CustomMax = ((long)(10));
            this.txtStrength.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtStrength.ForeColor = System.Drawing.Color.Gray;
            this.txtStrength.Location = new System.Drawing.Point(101, 33);
            this.txtStrength.MinNumber = 0;
            this.txtStrength.Name = "txtStrength";
            this.txtStrength.Placeholder = "";
            this.txtStrength.Size = new System.Drawing.Size(39, 23);
            this.txtStrength.TabIndex = 2;
            this.txtStrength.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(26, 33);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.OverrideGlobalFontColor = false;
            this.coreLabel1.Size = new System.Drawing.Size(69, 23);
            this.coreLabel1.TabIndex = 1;
            this.coreLabel1.Text = "Strength";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtExplosives
            // 
            this.txtExplosives.BackColor = System.Drawing.Color.White;
            this.txtExplosives.CustomMax = ((long)(100));
            this.txtExplosives.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtExplosives.ForeColor = System.Drawing.Color.Gray;
            this.txtExplosives.Location = new System.Drawing.Point(132, 91);
            this.txtExplosives.MinNumber = 0;
            this.txtExplosives.Name = "txtExplosives";
            this.txtExplosives.Placeholder = "";
            this.txtExplosives.Size = new System.Drawing.Size(39, 23);
            this.txtExplosives.TabIndex = 20;
            this.txtExplosives.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel12
            // 
            this.coreLabel12.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel12.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel12.GrayMode = false;
            this.coreLabel12.Location = new System.Drawing.Point(26, 62);
            this.coreLabel12.Name = "coreLabel12";
            this.coreLabel12.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel12.OverrideGlobalFontColor = false;
            this.coreLabel12.Size = new System.Drawing.Size(100, 23);
            this.coreLabel12.TabIndex = 19;
            this.coreLabel12.Text = "Energy Weapons";
            this.coreLabel12.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtEnergyWeapons
            // 
            this.txtEnergyWeapons.BackColor = System.Drawing.Color.White;
            this.txtEnergyWeapons.CustomMax = ((long)(100));
            this.txtEnergyWeapons.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtEnergyWeapons.ForeColor = System.Drawing.Color.Gray;
            this.txtEnergyWeapons.Location = new System.Drawing.Point(132, 62);
            this.txtEnergyWeapons.MinNumber = 0;
            this.txtEnergyWeapons.Name = "txtEnergyWeapons";
            this.txtEnergyWeapons.Placeholder = "";
            this.txtEnergyWeapons.Size = new System.Drawing.Size(39, 23);
            this.txtEnergyWeapons.TabIndex = 18;
            this.txtEnergyWeapons.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel13
            // 
            this.coreLabel13.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel13.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel13.GrayMode = false;
            this.coreLabel13.Location = new System.Drawing.Point(26, 91);
            this.coreLabel13.Name = "coreLabel13";
            this.coreLabel13.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel13.OverrideGlobalFontColor = false;
            this.coreLabel13.Size = new System.Drawing.Size(100, 23);
            this.coreLabel13.TabIndex = 17;
            this.coreLabel13.Text = "Explosives";
            this.coreLabel13.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtBarter
            // 
            this.txtBarter.BackColor = System.Drawing.Color.White;
            this.txtBarter.CustomMax = ((long)(100));
            this.txtBarter.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtBarter.ForeColor = System.Drawing.Color.Gray;
            this.txtBarter.Location = new System.Drawing.Point(132, 33);
            this.txtBarter.MinNumber = 0;
            this.txtBarter.Name = "txtBarter";
            this.txtBarter.Placeholder = "";
            this.txtBarter.Size = new System.Drawing.Size(39, 23);
            this.txtBarter.TabIndex = 16;
            this.txtBarter.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel14
            // 
            this.coreLabel14.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel14.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel14.GrayMode = false;
            this.coreLabel14.Location = new System.Drawing.Point(26, 33);
            this.coreLabel14.Name = "coreLabel14";
            this.coreLabel14.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel14.OverrideGlobalFontColor = false;
            this.coreLabel14.Size = new System.Drawing.Size(100, 23);
            this.coreLabel14.TabIndex = 15;
            this.coreLabel14.Text = "Barter";
            this.coreLabel14.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreIndentedBox2
            // 
            this.coreIndentedBox2.AutoScroll = true;
            this.coreIndentedBox2.Controls.Add(this.coreButton2);
            this.coreIndentedBox2.Controls.Add(this.coreLabel20);
            this.coreIndentedBox2.Controls.Add(this.txtUnarmed);
            this.coreIndentedBox2.Controls.Add(this.txtSurvival);
            this.coreIndentedBox2.Controls.Add(this.coreLabel11);
            this.coreIndentedBox2.Controls.Add(this.coreLabel15);
            this.coreIndentedBox2.Controls.Add(this.txtSneak);
            this.coreIndentedBox2.Controls.Add(this.txtSpeech);
            this.coreIndentedBox2.Controls.Add(this.coreLabel16);
            this.coreIndentedBox2.Controls.Add(this.txtScience);
            this.coreIndentedBox2.Controls.Add(this.coreLabel17);
            this.coreIndentedBox2.Controls.Add(this.coreLabel18);
            this.coreIndentedBox2.Controls.Add(this.txtMelee);
            this.coreIndentedBox2.Controls.Add(this.txtRepair);
            this.coreIndentedBox2.Controls.Add(this.coreLabel19);
            this.coreIndentedBox2.Controls.Add(this.txtMedicine);
            this.coreIndentedBox2.Controls.Add(this.coreLabel8);
            this.coreIndentedBox2.Controls.Add(this.coreLabel9);
            this.coreIndentedBox2.Controls.Add(this.txtGuns);
            this.coreIndentedBox2.Controls.Add(this.txtLockpicks);
            this.coreIndentedBox2.Controls.Add(this.coreLabel10);
            this.coreIndentedBox2.Controls.Add(this.txtExplosives);
            this.coreIndentedBox2.Controls.Add(this.coreLabel14);
            this.coreIndentedBox2.Controls.Add(this.coreLabel12);
            this.coreIndentedBox2.Controls.Add(this.txtBarter);
            this.coreIndentedBox2.Controls.Add(this.txtEnergyWeapons);
            this.coreIndentedBox2.Controls.Add(this.coreLabel13);
            this.coreIndentedBox2.Location = new System.Drawing.Point(3, 205);
            this.coreIndentedBox2.Name = "coreIndentedBox2";
            this.coreIndentedBox2.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox2.ShowText = true;
            this.coreIndentedBox2.Size = new System.Drawing.Size(388, 242);
            this.coreIndentedBox2.TabIndex = 29;
            this.coreIndentedBox2.Title = "Player Skills";
            // 
            // coreButton2
            // 
            this.coreButton2.BackColor = System.Drawing.Color.Transparent;
            this.coreButton2.Icon = null;
            this.coreButton2.Location = new System.Drawing.Point(177, 206);
            this.coreButton2.Name = "coreButton2";
            this.coreButton2.Size = new System.Drawing.Size(145, 26);
            this.coreButton2.TabIndex = 41;
            this.coreButton2.Text = "Max All";
            this.coreButton2.Click += new System.EventHandler(this.coreButton2_Click);
            // 
            // coreLabel20
            // 
            this.coreLabel20.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel20.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel20.GrayMode = false;
            this.coreLabel20.Location = new System.Drawing.Point(177, 178);
            this.coreLabel20.Name = "coreLabel20";
            this.coreLabel20.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel20.OverrideGlobalFontColor = false;
            this.coreLabel20.Size = new System.Drawing.Size(100, 23);
            this.coreLabel20.TabIndex = 39;
            this.coreLabel20.Text = "Unarmed";
            this.coreLabel20.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtUnarmed
            // 
            this.txtUnarmed.BackColor = System.Drawing.Color.White;
            this.txtUnarmed.CustomMax = ((long)(100));
            this.txtUnarmed.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtUnarmed.ForeColor = System.Drawing.Color.Gray;
            this.txtUnarmed.Location = new System.Drawing.Point(283, 178);
            this.txtUnarmed.MinNumber = 0;
            this.txtUnarmed.Name = "txtUnarmed";
            this.txtUnarmed.Placeholder = "";
            this.txtUnarmed.Size = new System.Drawing.Size(39, 23);
            this.txtUnarmed.TabIndex = 40;
            this.txtUnarmed.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // txtSurvival
            // 
            this.txtSurvival.BackColor = System.Drawing.Color.White;
            this.txtSurvival.CustomMax = ((long)(100));
            this.txtSurvival.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtSurvival.ForeColor = System.Drawing.Color.Gray;
            this.txtSurvival.Location = new System.Drawing.Point(283, 149);
            this.txtSurvival.MinNumber = 0;
            this.txtSurvival.Name = "txtSurvival";
            this.txtSurvival.Placeholder = "";
            this.txtSurvival.Size = new System.Drawing.Size(39, 23);
            this.txtSurvival.TabIndex = 38;
            this.txtSurvival.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel11
            // 
            this.coreLabel11.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel11.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel11.GrayMode = false;
            this.coreLabel11.Location = new System.Drawing.Point(177, 91);
            this.coreLabel11.Name = "coreLabel11";
            this.coreLabel11.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel11.OverrideGlobalFontColor = false;
            this.coreLabel11.Size = new System.Drawing.Size(100, 23);
            this.coreLabel11.TabIndex = 33;
            this.coreLabel11.Tag = "";
            this.coreLabel11.Text = "Sneak";
            this.coreLabel11.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel15
            // 
            this.coreLabel15.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel15.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel15.GrayMode = false;
            this.coreLabel15.Location = new System.Drawing.Point(177, 120);
            this.coreLabel15.Name = "coreLabel15";
            this.coreLabel15.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel15.OverrideGlobalFontColor = false;
            this.coreLabel15.Size = new System.Drawing.Size(100, 23);
            this.coreLabel15.TabIndex = 37;
            this.coreLabel15.Text = "Speech";
            this.coreLabel15.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtSneak
            // 
            this.txtSneak.BackColor = System.Drawing.Color.White;
            this.txtSneak.CustomMax = ((long)(100));
            this.txtSneak.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtSneak.ForeColor = System.Drawing.Color.Gray;
            this.txtSneak.Location = new System.Drawing.Point(283, 91);
            this.txtSneak.MinNumber = 0;
            this.txtSneak.Name = "txtSneak";
            this.txtSneak.Placeholder = "";
            this.txtSneak.Size = new System.Drawing.Size(39, 23);
            this.txtSneak.TabIndex = 34;
            this.txtSneak.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // txtSpeech
            // 
            this.txtSpeech.BackColor = System.Drawing.Color.White;
            this.txtSpeech.CustomMax = ((long)(100));
            this.txtSpeech.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtSpeech.ForeColor = System.Drawing.Color.Gray;
            this.txtSpeech.Location = new System.Drawing.Point(283, 120);
            this.txtSpeech.MinNumber = 0;
            this.txtSpeech.Name = "txtSpeech";
            this.txtSpeech.Placeholder = "";
            this.txtSpeech.Size = new System.Drawing.Size(39, 23);
            this.txtSpeech.TabIndex = 36;
            this.txtSpeech.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel16
            // 
            this.coreLabel16.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel16.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel16.GrayMode = false;
            this.coreLabel16.Location = new System.Drawing.Point(177, 149);
            this.coreLabel16.Name = "coreLabel16";
            this.coreLabel16.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel16.OverrideGlobalFontColor = false;
            this.coreLabel16.Size = new System.Drawing.Size(100, 23);
            this.coreLabel16.TabIndex = 35;
            this.coreLabel16.Text = "Survival";
            this.coreLabel16.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtScience
            // 
            this.txtScience.BackColor = System.Drawing.Color.White;
            this.txtScience.CustomMax = ((long)(100));
            this.txtScience.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtScience.ForeColor = System.Drawing.Color.Gray;
            this.txtScience.Location = new System.Drawing.Point(283, 62);
            this.txtScience.MinNumber = 0;
            this.txtScience.Name = "txtScience";
            this.txtScience.Placeholder = "";
            this.txtScience.Size = new System.Drawing.Size(39, 23);
            this.txtScience.TabIndex = 32;
            this.txtScience.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel17
            // 
            this.coreLabel17.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel17.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel17.GrayMode = false;
            this.coreLabel17.Location = new System.Drawing.Point(26, 207);
            this.coreLabel17.Name = "coreLabel17";
            this.coreLabel17.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel17.OverrideGlobalFontColor = false;
            this.coreLabel17.Size = new System.Drawing.Size(100, 23);
            this.coreLabel17.TabIndex = 27;
            this.coreLabel17.Text = "Melee";
            this.coreLabel17.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel18
            // 
            this.coreLabel18.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel18.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel18.GrayMode = false;
            this.coreLabel18.Location = new System.Drawing.Point(177, 33);
            this.coreLabel18.Name = "coreLabel18";
            this.coreLabel18.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel18.OverrideGlobalFontColor = false;
            this.coreLabel18.Size = new System.Drawing.Size(100, 23);
            this.coreLabel18.TabIndex = 31;
            this.coreLabel18.Text = "Repair";
            this.coreLabel18.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtMelee
            // 
            this.txtMelee.BackColor = System.Drawing.Color.White;
            this.txtMelee.CustomMax = ((long)(100));
            this.txtMelee.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtMelee.ForeColor = System.Drawing.Color.Gray;
            this.txtMelee.Location = new System.Drawing.Point(132, 207);
            this.txtMelee.MinNumber = 0;
            this.txtMelee.Name = "txtMelee";
            this.txtMelee.Placeholder = "";
            this.txtMelee.Size = new System.Drawing.Size(39, 23);
            this.txtMelee.TabIndex = 28;
            this.txtMelee.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // txtRepair
            // 
            this.txtRepair.BackColor = System.Drawing.Color.White;
            this.txtRepair.CustomMax = ((long)(100));
            this.txtRepair.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtRepair.ForeColor = System.Drawing.Color.Gray;
            this.txtRepair.Location = new System.Drawing.Point(283, 33);
            this.txtRepair.MinNumber = 0;
            this.txtRepair.Name = "txtRepair";
            this.txtRepair.Placeholder = "";
            this.txtRepair.Size = new System.Drawing.Size(39, 23);
            this.txtRepair.TabIndex = 30;
            this.txtRepair.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel19
            // 
            this.coreLabel19.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel19.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel19.GrayMode = false;
            this.coreLabel19.Location = new System.Drawing.Point(177, 62);
            this.coreLabel19.Name = "coreLabel19";
            this.coreLabel19.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel19.OverrideGlobalFontColor = false;
            this.coreLabel19.Size = new System.Drawing.Size(100, 23);
            this.coreLabel19.TabIndex = 29;
            this.coreLabel19.Text = "Science";
            this.coreLabel19.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtMedicine
            // 
            this.txtMedicine.BackColor = System.Drawing.Color.White;
            this.txtMedicine.CustomMax = ((long)(100));
            this.txtMedicine.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtMedicine.ForeColor = System.Drawing.Color.Gray;
            this.txtMedicine.Location = new System.Drawing.Point(132, 178);
            this.txtMedicine.MinNumber = 0;
            this.txtMedicine.Name = "txtMedicine";
            this.txtMedicine.Placeholder = "";
            this.txtMedicine.Size = new System.Drawing.Size(39, 23);
            this.txtMedicine.TabIndex = 26;
            this.txtMedicine.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel8
            // 
            this.coreLabel8.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel8.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel8.GrayMode = false;
            this.coreLabel8.Location = new System.Drawing.Point(26, 120);
            this.coreLabel8.Name = "coreLabel8";
            this.coreLabel8.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel8.OverrideGlobalFontColor = false;
            this.coreLabel8.Size = new System.Drawing.Size(100, 23);
            this.coreLabel8.TabIndex = 21;
            this.coreLabel8.Text = "Guns";
            this.coreLabel8.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel9
            // 
            this.coreLabel9.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel9.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel9.GrayMode = false;
            this.coreLabel9.Location = new System.Drawing.Point(26, 149);
            this.coreLabel9.Name = "coreLabel9";
            this.coreLabel9.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel9.OverrideGlobalFontColor = false;
            this.coreLabel9.Size = new System.Drawing.Size(100, 23);
            this.coreLabel9.TabIndex = 25;
            this.coreLabel9.Text = "Lockpicks";
            this.coreLabel9.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtGuns
            // 
            this.txtGuns.BackColor = System.Drawing.Color.White;
            this.txtGuns.CustomMax = ((long)(100));
            this.txtGuns.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtGuns.ForeColor = System.Drawing.Color.Gray;
            this.txtGuns.Location = new System.Drawing.Point(132, 120);
            this.txtGuns.MinNumber = 0;
            this.txtGuns.Name = "txtGuns";
            this.txtGuns.Placeholder = "";
            this.txtGuns.Size = new System.Drawing.Size(39, 23);
            this.txtGuns.TabIndex = 22;
            this.txtGuns.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // txtLockpicks
            // 
            this.txtLockpicks.BackColor = System.Drawing.Color.White;
            this.txtLockpicks.CustomMax = ((long)(100));
            this.txtLockpicks.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtLockpicks.ForeColor = System.Drawing.Color.Gray;
            this.txtLockpicks.Location = new System.Drawing.Point(132, 149);
            this.txtLockpicks.MinNumber = 0;
            this.txtLockpicks.Name = "txtLockpicks";
            this.txtLockpicks.Placeholder = "";
            this.txtLockpicks.Size = new System.Drawing.Size(39, 23);
            this.txtLockpicks.TabIndex = 24;
            this.txtLockpicks.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel10
            // 
            this.coreLabel10.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel10.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel10.GrayMode = false;
            this.coreLabel10.Location = new System.Drawing.Point(26, 178);
            this.coreLabel10.Name = "coreLabel10";
            this.coreLabel10.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel10.OverrideGlobalFontColor = false;
            this.coreLabel10.Size = new System.Drawing.Size(100, 23);
            this.coreLabel10.TabIndex = 23;
            this.coreLabel10.Text = "Medicine";
            this.coreLabel10.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreIndentedBox3
            // 
            this.coreIndentedBox3.AutoScroll = true;
            this.coreIndentedBox3.Controls.Add(this.coreLabel21);
            this.coreIndentedBox3.Controls.Add(this.txtLevel);
            this.coreIndentedBox3.Location = new System.Drawing.Point(3, 4);
            this.coreIndentedBox3.Name = "coreIndentedBox3";
            this.coreIndentedBox3.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox3.ShowText = true;
            this.coreIndentedBox3.Size = new System.Drawing.Size(388, 63);
            this.coreIndentedBox3.TabIndex = 30;
            this.coreIndentedBox3.Title = "General";
            // 
            // coreLabel21
            // 
            this.coreLabel21.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel21.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel21.GrayMode = false;
            this.coreLabel21.Location = new System.Drawing.Point(26, 33);
            this.coreLabel21.Name = "coreLabel21";
            this.coreLabel21.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel21.OverrideGlobalFontColor = false;
            this.coreLabel21.Size = new System.Drawing.Size(100, 23);
            this.coreLabel21.TabIndex = 33;
            this.coreLabel21.Text = "Level";
            this.coreLabel21.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtLevel
            // 
            this.txtLevel.BackColor = System.Drawing.Color.FromArgb(243, 244, 247);
            this.txtLevel.CustomMax = ((long)(999999999999999999));
            this.txtLevel.Enabled = false;
            this.txtLevel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtLevel.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.txtLevel.Location = new System.Drawing.Point(132, 33);
            this.txtLevel.MinNumber = 0;
            this.txtLevel.Name = "txtLevel";
            this.txtLevel.Placeholder = "";
            this.txtLevel.ReadOnly = true;
            this.txtLevel.Size = new System.Drawing.Size(248, 23);
            this.txtLevel.TabIndex = 32;
            this.txtLevel.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // FalloutNV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreIndentedBox3);
            this.Controls.Add(this.coreIndentedBox2);
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "FalloutNV";
            this.Size = new System.Drawing.Size(396, 451);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.coreIndentedBox2.ResumeLayout(false);
            this.coreIndentedBox2.PerformLayout();
            this.coreIndentedBox3.ResumeLayout(false);
            this.coreIndentedBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Parses a save from a CoreIO and keeps that stream so later writes go back into the same
        /// data. Only WorldData is ever written. The header, plugin names, the fields after the
        /// plugins and the twelve blocks are read to advance the stream, checked against stored
        /// offsets and then kept in memory.
        /// </summary>
        public class FalloutNVSave
        {
            private enum FalloutBlocks
            {
                Global_Struct   = 0,
                Test_Class      = 1,
                Proc            = 2,
                Specevent_Data  = 3,
                Weather         = 4,
                Unknown1        = 5,
                Created         = 6,
                Quick_Key       = 7,
                Ret             = 8,
                Interface       = 9,

                Region          = 16,
                
                Unknown2        = 17
            }

            /// <summary>
            /// One entry of the block list: index and size are the two Int32 values read before it,
            /// and data holds exactly size bytes.
            /// </summary>
            public struct FalloutBlock
            {
                public int      index;
                public int      size;
                public byte[]   data;
            }

            #region PRIVATE Variables

            private CoreIO                  io                              = null;
            private HeaderData              header                          = null;
            private Plugins                 plugins                         = null;
            /// <summary>
            /// These six values follow the plugin list in file order. nextObjectid and worldId are
            /// later compared with the stream position, so they act as the absolute offsets where
            /// the block list starts and where it ends.
            /// </summary>
            private int                     formIdOffset                    = 0;   
            private int                     recordsNumber                   = 0;
            private int                     nextObjectid                    = 0;
            private int                     worldId                         = 0;
            private float                   worldX                          = 0;
            private float                   worldY                          = 0;
            /// <summary>
            /// The 86 bytes after the two floats, kept unparsed.
            /// </summary>
            private byte[]                  pcData                          = null;
            private FalloutBlock[]          blocks = null;
            private WorldData               worldData                       = null;
            #endregion

            #region PUBLIC Feilds

            public HeaderData Header
            {
                get
                {
                    return header;
                }
                set
                {
                    header = value;
                }
            }

            public WorldData World
            {
                get
                {
                    return worldData;
                }
                set
                {
                    worldData = value;
                }
            }

            #endregion

            #region Constructor

            /// <summary>
            /// Parsing runs in the constructor, so an instance exists only if every check in load
            /// passed. The same CoreIO is kept and reused for writing.
            /// </summary>
            public FalloutNVSave(CoreIO io)
            {
                this.io = io;
                load();
            }

            #endregion

            /// <summary>
            /// Reads the sections in a fixed order, each parser starting where the previous one
            /// stopped. The two position checks throw if the bytes consumed so far disagree with
            /// the offsets stored in the file, which keeps the world-table search from starting at
            /// a wrong place.
            /// </summary>
            private void load()
            {
                // Compares the next 11 characters with the FO3SAVEGAME signature; the read starts
                // at the current position, so the stream must be at the file start.
                if(new String(io.Reader.ReadChars(11)) != "FO3SAVEGAME")
                {
                    throw new Exception("Not a valid Fallout 3 New Vegas save");
                }

                header = new HeaderData(io);
                // Two bytes between the header and the plugin list are skipped unread.
                io.Position += 2;
                plugins = new Plugins(io);

                readAfterPlugins();

                if(io.Position != nextObjectid)
                {
                    throw new Exception("Something has gone wrong ...");
                }

                readBlocks();

                if (io.Position != worldId)
                {
                    throw new Exception("Something has gone wrong ...");
                }

                worldData = new WorldData(io);
            }

            #region PrivateData Loading

            /// <summary>
            /// Reads four Int32 values and two Single values in file order, then keeps the next 86
            /// bytes raw, consuming 16 + 8 + 86 = 110 bytes in total.
            /// </summary>
            private void readAfterPlugins()
            {
                formIdOffset    = io.Reader.ReadInt32();
                recordsNumber   = io.Reader.ReadInt32();
                nextObjectid    = io.Reader.ReadInt32();
                worldId         = io.Reader.ReadInt32();
                worldX          = io.Reader.ReadSingle();
                worldY          = io.Reader.ReadSingle();

                pcData = io.Reader.ReadBytes(86);
            }

            /// <summary>
            /// Reads exactly twelve length-prefixed entries: an Int32 index, an Int32 size and then
            /// size bytes, so an entry with size 40 advances the stream by 48 bytes.
            /// </summary>
            private void readBlocks()
            {
                blocks = new FalloutBlock[12];

                for(int i = 0; i < 12; i++)
                {
                    int index           = io.Reader.ReadInt32();
                    int size            = io.Reader.ReadInt32();
                    byte[] blockData    = io.Reader.ReadBytes(size);

                    blocks[i] = new FalloutBlock() { index = index, size = size, data = blockData };
                }
            }
            #endregion

            /// <summary>
            /// Writes back only the attribute and skill tables, at the offsets recorded during
            /// load.
            /// </summary>
            public void Save()
            {
                worldData.Write();
            }

            #region Sub-Stucture Classes

            /// <summary>
            /// Parses the length-prefixed header block and the screenshot that follows it.
            /// </summary>
            public class HeaderData
            {
                private Int32   headerLength        = 0;
                private byte[]  headerData          = null;
                private Int32   screenshotWidth     = 0;
                private Int32   screenshotHeight    = 0;
                private byte[]  screenshotData      = null;
                private String  saveName            = null;
                private String  saveKarma           = null;
                private String  saveLocation        = null;
                private String  saveTime            = null;
                private Int32   level               = 0;
                private Int32   saveNumber          = 0;
                private Byte[]  padding             = null;

                public string SaveName
                {
                    get
                    {
                        return saveName;
                    }
                }

                /// <summary>
                /// Setting Level changes only this object; nothing here writes the header back.
                /// </summary>
                public int Level
                {
                    get { return level; }
                    set { level = value; }
                }

                /// <summary>
                /// Reads the Int32 length and that many bytes, and parses those bytes through a
                /// separate in-memory CoreIO, so the main stream is already past the header. It
                /// then reads the screenshot, which lies after the header block and is sized from
                /// the width and height found inside it.
                /// </summary>
                public HeaderData(CoreIO io)
                {
                    headerLength     = io.Reader.ReadInt32();
                    headerData       = io.Reader.ReadBytes(headerLength);

                    read(headerData);

                    // Three bytes per pixel: a 256 by 144 screenshot consumes 3 × 256 × 144 =
                    // 110,592 bytes. read must have set the width and height first, or zero bytes
                    // are read.
                    screenshotData   = io.Reader.ReadBytes(3 * screenshotWidth * screenshotHeight);
                }

                /// <summary>
                /// Walks thirteen fields in fixed order after skipping the four-byte version. Each
                /// string is preceded by an Int16 field holding its length, which localPos carries
                /// into the next pass.
                /// </summary>
                private void read(byte[] data)
                {
                    CoreIO io               = new CoreIO(data, Modio.Core.IO.EndianStyle.LittleEndian);
                    io.Position             += 4; //The Version
                    int blockLength         = 0;
                    int localPos            = -1;

                    for(int i = 0; i < 13; i++)
                    {
                        // The single byte before every field is skipped without checking its
                        // value.
                        io.Position += 1;
                        if(i == 0)
                        {
                            padding = io.Reader.ReadBytes(64);
                        }
                        else if(i == 1)
                        {
                            screenshotWidth = io.Reader.ReadInt32();
                        }
                        else if(i == 2)
                        {
                            screenshotHeight = io.Reader.ReadInt32();
                        }
                        else if(i == 3)
                        {
                            saveNumber = io.Reader.ReadInt32();
                        }
                        else if(i == 4)
                        {
                            // A length of 8 here makes the next pass read an 8-character save
                            // name.
                            localPos = io.Reader.ReadInt16();
                        }
                        else if(i == 5)
                        {
                            saveName = new String(io.Reader.ReadChars(localPos));
                        }
                        else if(i == 6)
                        {
                            localPos = io.Reader.ReadInt16();
                        }
                        else if(i == 7)
                        {
                            saveKarma = new String(io.Reader.ReadChars(localPos));
                        }
                        else if(i == 8)
                        {
                            // Level is a plain Int32 between the karma string and the location
                            // length; the General box shows this value.
                            level = io.Reader.ReadInt32();
                        }
                        else if(i == 9)
                        {
                            localPos = io.Reader.ReadInt16();
                        }
                        else if(i == 10)
                        {
                            saveLocation = new String(io.Reader.ReadChars(localPos));
                        }
                        else if(i == 11)
                        {
                            localPos = io.Reader.ReadInt16();
                        }
                        else if(i == 12)
                        {
                            saveTime = new String(io.Reader.ReadChars(localPos));
                        }
                    }
                }
            }

            /// <summary>
            /// Reads the plugin name list. Its count is read big-endian, while the other multi-byte
            /// values in this class are read little-endian.
            /// </summary>
            public class Plugins
            {
                private List<String>       plugins            = null;

                public Plugins(CoreIO io)
                {
                    int pluginCount = io.Reader.ReadInt32(Modio.Core.IO.EndianStyle.BigEndian);
                    plugins = new List<String>();

                    // Each name is framed by a skipped byte, an Int16 character count and another
                    // skipped byte. With one byte per character, names of 13 and 9 characters take
                    // 4 + 2 × 4 + 13 + 9 = 34 bytes, count included.
                    for(int i = 0; i < pluginCount; i++)
                    {
                        io.Position++;
                        int localPos = io.Reader.ReadInt16();
                        io.Position++;

                        plugins.Add(new String(io.Reader.ReadChars(localPos)));
                    }

                    // One more byte after the last name is skipped, which leaves the stream at the
                    // fields readAfterPlugins reads.
                    io.Position++;
                }
            }

            /// <summary>
            /// Finds two tables of 0x7C-separated byte runs by searching forward from the end of
            /// the block list and keeps them in memory. It exposes the seven attribute bytes and
            /// the stat floats, and Write puts both tables back where they were read.
            /// </summary>
            public class WorldData
            {
                private CoreIO io       = null;
                /// <summary>
                /// Sixty runs read in one batch; the run at specialsIndex holds the attribute
                /// bytes.
                /// </summary>
                private byte[][]        nextObject7CTable;
                /// <summary>
                /// Zero means no match yet. The search starts at 1, so a match is never 0, and zero
                /// serves as the loop condition in readSpecials.
                /// </summary>
                private Int32           specialsIndex;
                /// <summary>
                /// 215 runs indexed directly by FalloutStat values, each read as a four-byte
                /// Single; the highest member, Size = 214, is the last row.
                /// </summary>
                private byte[][]        statsTable;
                /// <summary>
                /// Positions where each table's read began; the writers seek back here.
                /// </summary>
                private Int64           specialsOffset;
                private Int64           statsOffset;

                /// <summary>
                /// Each value is a row number in statsTable, not a byte offset.
                /// </summary>
                public enum FalloutStat : int
                {
                    Throw = 82,
                    Reload = 87,
                    Action = 89,
                    Weight = 90,
                    Crit = 92,
                    Health = 93,
                    Damage = 95,
                    Rad = 96,
                    Speed = 98,
                    Karma = 100,
                    Exp = 101,
                    Barter = 109,
                    EnergyWeapons = 111,
                    Explosives = 112,
                    Lockpicks = 113,
                    Medicine = 114,
                    Melee = 115,
                    Repair = 116,
                    Science = 117,
                    Guns = 118,
                    Sneak = 119,
                    Speech = 120,
                    Survivial = 121,
                    Unarmed = 122,
                    H20 = 149,
                    Sleep = 151,
                    DamageT = 152,
                    Size = 214
                }

                /// <summary>
                /// The attributes are bytes 0 through 6 of the matched run, in the order Strength,
                /// Perception, Endurance, Charisma, Intelligence, Agility, Luck. The setters change
                /// only the in-memory run.
                /// </summary>
                public byte Strength
                {
                    get { return nextObject7CTable[specialsIndex][0]; }
                    set { nextObject7CTable[specialsIndex][0] = value; }
                }
                public byte Perception
                {
                    get { return nextObject7CTable[specialsIndex][1]; }
                    set { nextObject7CTable[specialsIndex][1] = value; }
                }
                public byte Endurance
                {
                    get { return nextObject7CTable[specialsIndex][2]; }
                    set { nextObject7CTable[specialsIndex][2] = value; }
                }
                public byte Charisma
                {
                    get { return nextObject7CTable[specialsIndex][3]; }
                    set { nextObject7CTable[specialsIndex][3] = value; }
                }
                public byte Intelligence
                {
                    get { return nextObject7CTable[specialsIndex][4]; }
                    set { nextObject7CTable[specialsIndex][4] = value; }
                }
                public byte Agility
                {
                    get { return nextObject7CTable[specialsIndex][5]; }
                    set { nextObject7CTable[specialsIndex][5] = value; }
                }
                public byte Luck
                {
                    get { return nextObject7CTable[specialsIndex][6]; }
                    set { nextObject7CTable[specialsIndex][6] = value; }
                }

                /// <summary>
                /// Both searches start from the current stream position, and readStats begins where
                /// readSpecials stopped, so the call order matters.
                /// </summary>
                public WorldData(CoreIO io)
                {
                    this.io = io;

                    readSpecials();
                    readStats();
                }

                /// <summary>
                /// Same order as reading; each writer seeks to its own saved offset first.
                /// </summary>
                public void Write()
                {
                    writeSpecials();
                    writeStats();
                }

                /// <summary>
                /// Starts 12 bytes before the first 0x7C ahead and reads 60-run batches until a run
                /// fits the attribute layout. It must follow a run that is one 0x00 byte. It must
                /// also be either 10 bytes long with its last two bytes giving the next run's
                /// length, or 7 bytes long with the next run's first two bytes giving the length of
                /// the run after that. A failed batch moves the stream back to the separator before
                /// its 58th run, so the next pass checks its last three runs again.
                /// </summary>
                private void readSpecials()
                {
                    io.Position = io.Reader.Find(new byte[] { 0x7C }, EndianReader.FindOrigin.Current, 1)[0] - 1;

                    io.Position -= 11;
                    while (specialsIndex == 0)
                    {
                        long offset = io.Position;
                        nextObject7CTable = read7CTable(io, 60);

                        // The bound Length - 2 keeps i + 1 and i + 2 inside the batch.
                        for (int i = 1; i < nextObject7CTable.Length - 2; i++)
                        {
                            short test1, test2;
                            if (nextObject7CTable[i - 1].Length == 1 && nextObject7CTable[i - 1].SequenceEqual(new byte[] { 0x00 }))
                            {
                                if (nextObject7CTable[i].Length == 10)
                                {
                                    // If bytes 8 and 9 are 05 00, BitConverter gives 5 on a
                                    // little-endian machine, so the following run must be exactly
                                    // 5 bytes long.
                                    test1 = BitConverter.ToInt16(new byte[] { nextObject7CTable[i][8], nextObject7CTable[i][9] }, 0);
                                    if (nextObject7CTable[i + 1].Length != test1)
                                    {
                                        continue;
                                    }
                                    specialsOffset = offset;
                                    specialsIndex = i;
                                    break;
                                }
                                else if (nextObject7CTable[i].Length == 7 && nextObject7CTable[i + 1].Length >= 2)
                                {
                                    test2 = BitConverter.ToInt16(nextObject7CTable[i + 1], 0);
                                    if (nextObject7CTable[i + 2].Length == test2)
                                    {
                                        specialsOffset = offset;
                                        specialsIndex = i;
                                        break;
                                    }
                                }
                            }
                        }
                        if (specialsIndex == 0)
                        {
                            io.Position = offset;
                            read7CTable(io, nextObject7CTable.Length - 3);
                        }
                    }
                }

                /// <summary>
                /// Re-reads the runs from specialsOffset to find the attribute run and writes only
                /// that run over its bytes. The setters change bytes but never run lengths.
                /// </summary>
                private void writeSpecials()
                {
                    io.Position = specialsOffset;
                    read7CTable(io, specialsIndex);
                    while (io.Reader.ReadByte() == 0x7C)
                    {
                    }
                    io.Position -= 1;
                    io.Writer.Write(nextObject7CTable[specialsIndex]);
                }

                /// <summary>
                /// Searches forward from where readSpecials stopped for the first match of a fixed
                /// five-byte pattern, and starts the stats table 1188 bytes before it.
                /// </summary>
                private void readStats()
                {
                    long pointer = io.Reader.Find(new byte[] { 0x7C, 0xF4, 0x0F, 0x49, 0x40 }, EndianReader.FindOrigin.Current, 1)[0];
                    pointer -= 1188;

                    io.Position = pointer;

                    statsOffset = io.Position;
                    statsTable = read7CTable(io, 215);
                }

                /// <summary>
                /// Each run is written back byte for byte after a 0x7C byte, so runs keep their
                /// length.
                /// </summary>
                private void writeStats()
                {
                    io.Position = statsOffset;
                    for (int i = 0; i < statsTable.Length; i++)
                    {
                        io.Writer.Write((byte)0x7C);
                        io.Writer.Write(statsTable[i]);
                    }
                }

                /// <summary>
                /// Indexes by the enum's numeric value, so Guns = 118 returns the Single in
                /// statsTable[118]; BitConverter uses the machine's byte order.
                /// </summary>
                public float GetFalloutStat(FalloutStat stat)
                {
                    byte[] statData = statsTable[(int)stat];
                    return BitConverter.ToSingle(statData, 0);
                }

                /// <summary>
                /// Replaces the whole row with the value's four bytes; nothing reaches the file
                /// until Write.
                /// </summary>
                public void SetFalloutStat(FalloutStat stat, float value)
                {
                    statsTable[(int)stat] = BitConverter.GetBytes(value);
                }

                /// <summary>
                /// Collects the bytes between 0x7C separators into runs until maxHits runs are
                /// complete. A separator with no bytes before it, such as a leading one or the
                /// second of two in a row, adds no run. With maxHits 2, the bytes 7C 01 02 7C 7C 03
                /// 7C give the runs {01 02} and {03}.
                /// </summary>
                private byte[][] read7CTable(CoreIO io, Int32 maxHits = 10)
                {
                    byte[][] table = new byte[maxHits][];

                    Int32 hit = 0;
                    byte[] arr = new byte[0];
                    while (hit < maxHits)
                    {
                        Byte b = io.Reader.ReadByte();
                        if (b == 0x7C)
                        {
                            if (arr.Length > 0)
                            {
                                table[hit] = new byte[arr.Length];
                                Buffer.BlockCopy(arr, 0, table[hit], 0, arr.Length);
                                arr = new byte[0];
                                hit++;
                            }
                        }
                        else
                        {
                            Array.Resize(ref arr, arr.Length + 1);
                            arr[arr.Length - 1] = b;
                        }
                    }
                    // Steps back onto the separator that closed the last run, so the next read or
                    // search starts at it.
                    io.Position -= 1;
                    return table;
                }
            }
            #endregion
        }
    }
}
