/*
 * Lists every file in the opened package that passes the character-save checks, lets the user edit
 * one character at a time, and writes all of them back when the package is saved. AfterOpen parses
 * each file into a DarkSouls2Save, keeps the ones isSave accepts in a dictionary keyed by file
 * name, and fills the combo box. Choosing an entry first writes the text boxes back into the
 * character being left, then shows the new one. BeforeSave flushes the visible edits, then has
 * each save rewrite its stat block and checksum into its own buffer before the bytes replace the
 * package file.
 */
using System;
using System.IO;
using System.Linq;
using Modio.Core.Controls;
using Modio.Core.IO;
using Modio.Core.IO.Filesystems;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace Modio.Tools.Gamesave
{
    public class DarkSouls2 : Tool
    {
        /// <summary>
        /// The character whose values are in the text boxes; it stays null until the combo box
        /// first selects an entry, and SaveStats does nothing while it is null.
        /// </summary>
        private DarkSouls2Save save;
        /// <summary>
        /// Keyed by the package entry name, which BeforeSave passes back to SetFileData, so each
        /// buffer is written to the file it came from.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, DarkSouls2Save> saves;
        private System.ComponentModel.IContainer components;
        private CoreIndentedBox attributesBox;
        private CoreTextBox fthTxt;
        private CoreLabel fthLbl;
        private CoreTextBox intTxt;
        private CoreLabel intLbl;
        private CoreTextBox adpTxt;
        private CoreLabel adpLbl;
        private CoreTextBox dexTxt;
        private CoreLabel dexLbl;
        private CoreTextBox strTxt;
        private CoreLabel strLbl;
        private CoreTextBox atnTxt;
        private CoreLabel atnLbl;
        private CoreTextBox vitTxt;
        private CoreLabel vitLbl;
        private CoreTextBox endTxt;
        private CoreLabel endLbl;
        private CoreTextBox vgrTxt;
        private CoreLabel vgrLbl;
        private CoreIndentedBox performanceBox;
        private CoreTextBox soulsTxt;
        private CoreLabel soulsLbl;
        private CoreTextBox hpTxt;
        private CoreLabel hpLbl;
        private CoreComboBox saveComboBox;
        private CoreButton fthMax;
        private CoreButton intMax;
        private CoreButton adpMax;
        private CoreButton dexMax;
        private CoreButton strMax;
        private CoreButton atnMax;
        private CoreButton vitMax;
        private CoreButton endMax;
        private CoreButton vgrMax;
        private CoreLabel coreLabel1;
        private CoreButton soulsMax;
        private CoreButton hpMax;

        public DarkSouls2() : base("465307E4", "Dark Souls 2", true, "USER_DATA")
        {
            InitializeComponent();
        }

        public override void AfterOpen()
        {
            // Every file is parsed before the isSave check. A repeated entry name would make
            // Dictionary.Add throw.
            saves = new Dictionary<string, DarkSouls2Save>();
            for (int i = 0; i < Package.Filesystem.GetFiles("").Count; i++)
            {
                Entry entry = Package.Filesystem.GetFileEntryFromIndex(i);
                DarkSouls2Save tempsave = new DarkSouls2Save(new CoreIO(Package.Filesystem.GetFileData(i), EndianStyle.BigEndian));
                if (tempsave.isSave())
                {
                    saves.Add(entry.Name, tempsave);
                }
            } //save all saves to saves
            foreach (string key in saves.Keys)
            {
                saveComboBox.Items.Add(key);
            }
            if (saves.Count > 0)
            {
                // Setting the index raises SelectedIndexChanged; save is still null then, so
                // nothing is flushed and the first character is loaded and shown.
                saveComboBox.SelectedIndex = 0;
            }
        }

        public override void BeforeSave()
        {
            // Without this, edits to the character currently on screen would never reach its save
            // object, because SaveStats otherwise runs only when the selection changes.
            SaveStats();
            foreach (string key in saves.Keys)
            {
                // Save must come before ToArray so the returned bytes hold the new stats and
                // checksum.
                saves[key].Save();
                Package.Filesystem.SetFileData(key, saves[key].ToArray());
            }
        }

        private void PopulateStats()
        {
            vgrTxt.Text = save.Vgr.ToString();
            endTxt.Text = save.End.ToString();
            vitTxt.Text = save.Vit.ToString();
            atnTxt.Text = save.Atn.ToString();
            strTxt.Text = save.Str.ToString();
            dexTxt.Text = save.Dex.ToString();
            adpTxt.Text = save.Adp.ToString();
            intTxt.Text = save.Int.ToString();
            fthTxt.Text = save.Fth.ToString();
            hpTxt.Text = save.Hp.ToString();
            soulsTxt.Text = save.Souls.ToString();
        }

        /// <summary>
        /// Int16.Parse and Int32.Parse throw on empty or non-numeric text and on values outside
        /// their type's range, so a blank box stops the flush partway through.
        /// </summary>
        public void SaveStats()
        {
            if (save != null)
            {
                save.Vgr = Int16.Parse(vgrTxt.Text);
                save.End = Int16.Parse(endTxt.Text);
                save.Vit = Int16.Parse(vitTxt.Text);
                save.Atn = Int16.Parse(atnTxt.Text);
                save.Str = Int16.Parse(strTxt.Text);
                save.Dex = Int16.Parse(dexTxt.Text);
                save.Adp = Int16.Parse(adpTxt.Text);
                save.Int = Int16.Parse(intTxt.Text);
                save.Fth = Int16.Parse(fthTxt.Text);
                save.Hp = Int32.Parse(hpTxt.Text);
                save.Souls = Int32.Parse(soulsTxt.Text);
            }
        }

        private void saveComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (saves.ContainsKey(saveComboBox.SelectedItem.ToString()))
            { // Only save to previous character if a valid save file was selected, otherwise we overwrite all saves
                // Order matters: the boxes still show the previous character, so they are flushed
                // into the old save before save is reassigned and the boxes are overwritten.
                SaveStats();
                save = saves[saveComboBox.SelectedItem.ToString()];
                PopulateStats();
            }
        }

        #region Max
        /// <summary>
        /// The Max buttons only change box text; the value reaches the save object at the next
        /// SaveStats, from a selection change or BeforeSave.
        /// </summary>
        private void vgrMax_Click(object sender, System.EventArgs e)
        {
            vgrTxt.Text = "99";
        }

        private void endMax_Click(object sender, System.EventArgs e)
        {
            endTxt.Text = "99";
        }

        private void vitMax_Click(object sender, System.EventArgs e)
        {
            vitTxt.Text = "99";
        }

        private void atnMax_Click(object sender, System.EventArgs e)
        {
            atnTxt.Text = "99";
        }

        private void strMax_Click(object sender, System.EventArgs e)
        {
            strTxt.Text = "99";
        }

        private void dexMax_Click(object sender, System.EventArgs e)
        {
            dexTxt.Text = "99";
        }

        private void adpMax_Click(object sender, System.EventArgs e)
        {
            adpTxt.Text = "99";
        }

        private void intMax_Click(object sender, System.EventArgs e)
        {
            intTxt.Text = "99";
        }

        private void fthMax_Click(object sender, System.EventArgs e)
        {
            fthTxt.Text = "99";
        }

        private void hpMax_Click(object sender, System.EventArgs e)
        {
            // 999999999 is within Int32 range, so Int32.Parse in SaveStats accepts it.
            hpTxt.Text = "999999999";
        }

        private void soulsMax_Click(object sender, System.EventArgs e)
        {
            soulsTxt.Text = "999999999";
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

        /// <summary>
        /// Builds the attribute and performance panels. Each attribute box is capped at 99 through
        /// CustomMax, and the HP and souls boxes are capped at Int32.MaxValue.
        /// </summary>
        private void InitializeComponent()
        {
            attributesBox = new CoreIndentedBox();
            fthTxt = new Modio.Core.Controls.CoreTextBox();
            fthLbl = new Modio.Core.Controls.CoreLabel();
            intTxt = new Modio.Core.Controls.CoreTextBox();
            intLbl = new Modio.Core.Controls.CoreLabel();
            adpTxt = new Modio.Core.Controls.CoreTextBox();
            adpLbl = new Modio.Core.Controls.CoreLabel();
            dexTxt = new Modio.Core.Controls.CoreTextBox();
            dexLbl = new Modio.Core.Controls.CoreLabel();
            strTxt = new Modio.Core.Controls.CoreTextBox();
            strLbl = new Modio.Core.Controls.CoreLabel();
            atnTxt = new Modio.Core.Controls.CoreTextBox();
            atnLbl = new Modio.Core.Controls.CoreLabel();
            vitTxt = new Modio.Core.Controls.CoreTextBox();
            vitLbl = new Modio.Core.Controls.CoreLabel();
            endTxt = new Modio.Core.Controls.CoreTextBox();
            endLbl = new Modio.Core.Controls.CoreLabel();
            vgrTxt = new Modio.Core.Controls.CoreTextBox();
            vgrLbl = new Modio.Core.Controls.CoreLabel();
            performanceBox = new Modio.Core.Controls.CoreIndentedBox();
            soulsTxt = new Modio.Core.Controls.CoreTextBox();
            soulsLbl = new Modio.Core.Controls.CoreLabel();
            hpTxt = new Modio.Core.Controls.CoreTextBox();
            hpLbl = new Modio.Core.Controls.CoreLabel();
            saveComboBox = new Modio.Core.Controls.CoreComboBox();
            coreLabel1 = new Modio.Core.Controls.CoreLabel();
            vgrMax = new Modio.Core.Controls.CoreButton();
            endMax = new Modio.Core.Controls.CoreButton();
            vitMax = new Modio.Core.Controls.CoreButton();
            atnMax = new Modio.Core.Controls.CoreButton();
            strMax = new Modio.Core.Controls.CoreButton();
            dexMax = new Modio.Core.Controls.CoreButton();
            adpMax = new Modio.Core.Controls.CoreButton();
            intMax = new Modio.Core.Controls.CoreButton();
            fthMax = new Modio.Core.Controls.CoreButton();
            hpMax = new Modio.Core.Controls.CoreButton();
            soulsMax = new Modio.Core.Controls.CoreButton();
            attributesBox.SuspendLayout();
            performanceBox.SuspendLayout();
            SuspendLayout();
            // 
            // attributesBox
            // 
            this.attributesBox.AutoScroll = true;
            this.attributesBox.Controls.Add(this.fthMax);
            this.attributesBox.Controls.Add(this.intMax);
            this.attributesBox.Controls.Add(this.adpMax);
            this.attributesBox.Controls.Add(this.dexMax);
            this.attributesBox.Controls.Add(this.strMax);
            this.attributesBox.Controls.Add(this.atnMax);
            this.attributesBox.Controls.Add(this.vitMax);
            this.attributesBox.Controls.Add(this.endMax);
            this.attributesBox.Controls.Add(this.vgrMax);
            this.attributesBox.Controls.Add(this.fthTxt);
            this.attributesBox.Controls.Add(this.fthLbl);
            this.attributesBox.Controls.Add(this.intTxt);
            this.attributesBox.Controls.Add(this.intLbl);
            this.attributesBox.Controls.Add(this.adpTxt);
            this.attributesBox.Controls.Add(this.adpLbl);
            this.attributesBox.Controls.Add(this.dexTxt);
            this.attributesBox.Controls.Add(this.dexLbl);
            this.attributesBox.Controls.Add(this.strTxt);
            this.attributesBox.Controls.Add(this.strLbl);
            this.attributesBox.Controls.Add(this.atnTxt);
            this.attributesBox.Controls.Add(this.atnLbl);
            this.attributesBox.Controls.Add(this.vitTxt);
            this.attributesBox.Controls.Add(this.vitLbl);
            this.attributesBox.Controls.Add(this.endTxt);
            this.attributesBox.Controls.Add(this.endLbl);
            this.attributesBox.Controls.Add(this.vgrTxt);
            this.attributesBox.Controls.Add(this.vgrLbl);
            this.attributesBox.Location = new System.Drawing.Point(3, 32);
            this.attributesBox.Name = "attributesBox";
            this.attributesBox.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.attributesBox.ShowText = true;
            this.attributesBox.Size = new System.Drawing.Size(185, 296);
            this.attributesBox.TabIndex = 0;
            this.attributesBox.Title = "Attributes";
            // 
            // fthTxt
            // 
            this.fthTxt.BackColor = System.Drawing.Color.White;
            this.fthTxt.CustomMax = 99L;
            this.fthTxt.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.fthTxt.ForeColor = System.Drawing.Color.Gray;
            this.fthTxt.Location = new System.Drawing.Point(72, 265);
            this.fthTxt.MinNumber = 0;
            this.fthTxt.Name = "fthTxt";
            this.fthTxt.Placeholder = "";
            this.fthTxt.Size = new System.Drawing.Size(40, 23);
            this.fthTxt.TabIndex = 17;
            this.fthTxt.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // fthLbl
            // 
            this.fthLbl.BackColor = System.Drawing.Color.Transparent;
            this.fthLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.fthLbl.GrayMode = false;
            this.fthLbl.Location = new System.Drawing.Point(26, 265);
            this.fthLbl.Name = "fthLbl";
            this.fthLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.fthLbl.OverrideGlobalFontColor = false;
            this.fthLbl.Size = new System.Drawing.Size(40, 23);
            this.fthLbl.TabIndex = 16;
            this.fthLbl.Text = "FTH:";
            this.fthLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // intTxt
            // 
            this.intTxt.BackColor = System.Drawing.Color.White;
            this.intTxt.CustomMax = 99L;
            this.intTxt.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.intTxt.ForeColor = System.Drawing.Color.Gray;
            this.intTxt.Location = new System.Drawing.Point(72, 236);
            this.intTxt.MinNumber = 0;
            this.intTxt.Name = "intTxt";
            this.intTxt.Placeholder = "";
            this.intTxt.Size = new System.Drawing.Size(40, 23);
            this.intTxt.TabIndex = 15;
            this.intTxt.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // intLbl
            // 
            this.intLbl.BackColor = System.Drawing.Color.Transparent;
            this.intLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.intLbl.GrayMode = false;
            this.intLbl.Location = new System.Drawing.Point(26, 236);
            this.intLbl.Name = "intLbl";
            this.intLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.intLbl.OverrideGlobalFontColor = false;
            this.intLbl.Size = new System.Drawing.Size(40, 23);
            this.intLbl.TabIndex = 14;
            this.intLbl.Text = "INT:";
            this.intLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // adpTxt
            // 
            this.adpTxt.BackColor = System.Drawing.Color.White;
            this.adpTxt.CustomMax = 99L;
            this.adpTxt.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.adpTxt.ForeColor = System.Drawing.Color.Gray;
            this.adpTxt.Location = new System.Drawing.Point(72, 207);
            this.adpTxt.MinNumber = 0;
            this.adpTxt.Name = "adpTxt";
            this.adpTxt.Placeholder = "";
            this.adpTxt.Size = new System.Drawing.Size(40, 23);
            this.adpTxt.TabIndex = 13;
            this.adpTxt.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // adpLbl
            // 
            this.adpLbl.BackColor = System.Drawing.Color.Transparent;
            this.adpLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.adpLbl.GrayMode = false;
            this.adpLbl.Location = new System.Drawing.Point(26, 207);
            this.adpLbl.Name = "adpLbl";
            this.adpLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.adpLbl.OverrideGlobalFontColor = false;
            this.adpLbl.Size = new System.Drawing.Size(40, 23);
            this.adpLbl.TabIndex = 12;
            this.adpLbl.Text = "ADP:";
            this.adpLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // dexTxt
            // 
            this.dexTxt.BackColor = System.Drawing.Color.White;
            this.dexTxt.CustomMax = 99L;
            this.dexTxt.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dexTxt.ForeColor = System.Drawing.Color.Gray;
            this.dexTxt.Location = new System.Drawing.Point(72, 178);
            this.dexTxt.MinNumber = 0;
            this.dexTxt.Name = "dexTxt";
            this.dexTxt.Placeholder = "";
            this.dexTxt.Size = new System.Drawing.Size(40, 23);
            this.dexTxt.TabIndex = 11;
            this.dexTxt.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // dexLbl
            // 
            this.dexLbl.BackColor = System.Drawing.Color.Transparent;
            this.dexLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.dexLbl.GrayMode = false;
            this.dexLbl.Location = new System.Drawing.Point(26, 178);
            this.dexLbl.Name = "dexLbl";
            this.dexLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.dexLbl.OverrideGlobalFontColor = false;
            this.dexLbl.Size = new System.Drawing.Size(40, 23);
            this.dexLbl.TabIndex = 10;
            this.dexLbl.Text = "DEX:";
            this.dexLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // strTxt
            // 
            this.strTxt.BackColor = System.Drawing.Color.White;
            this.strTxt.CustomMax = 99L;
            this.strTxt.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.strTxt.ForeColor = System.Drawing.Color.Gray;
            this.strTxt.Location = new System.Drawing.Point(72, 149);
            this.strTxt.MinNumber = 0;
            this.strTxt.Name = "strTxt";
            this.strTxt.Placeholder = "";
            this.strTxt.Size = new System.Drawing.Size(40, 23);
            this.strTxt.TabIndex = 9;
            this.strTxt.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // strLbl
            // 
            this.strLbl.BackColor = System.Drawing.Color.Transparent;
            this.strLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.strLbl.GrayMode = false;
            this.strLbl.Location = new System.Drawing.Point(26, 149);
            this.strLbl.Name = "strLbl";
            this.strLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.strLbl.OverrideGlobalFontColor = false;
            this.strLbl.Size = new System.Drawing.Size(40, 23);
            this.strLbl.TabIndex = 8;
            this.strLbl.Text = "STR:";
            this.strLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // atnTxt
            // 
            this.atnTxt.BackColor = System.Drawing.Color.White;
            this.atnTxt.CustomMax = 99L;
            this.atnTxt.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.atnTxt.ForeColor = System.Drawing.Color.Gray;
            this.atnTxt.Location = new System.Drawing.Point(72, 120);
            this.atnTxt.MinNumber = 0;
            this.atnTxt.Name = "atnTxt";
            this.atnTxt.Placeholder = "";
            this.atnTxt.Size = new System.Drawing.Size(40, 23);
            this.atnTxt.TabIndex = 7;
            this.atnTxt.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // atnLbl
            // 
            this.atnLbl.BackColor = System.Drawing.Color.Transparent;
            this.atnLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.atnLbl.GrayMode = false;
            this.atnLbl.Location = new System.Drawing.Point(26, 120);
            this.atnLbl.Name = "atnLbl";
            this.atnLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.atnLbl.OverrideGlobalFontColor = false;
            this.atnLbl.Size = new System.Drawing.Size(40, 23);
            this.atnLbl.TabIndex = 6;
            this.atnLbl.Text = "ATN:";
            this.atnLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // vitTxt
            // 
            this.vitTxt.BackColor = System.Drawing.Color.White;
            this.vitTxt.CustomMax = 99L;
            this.vitTxt.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.vitTxt.ForeColor = System.Drawing.Color.Gray;
            this.vitTxt.Location = new System.Drawing.Point(72, 91);
            this.vitTxt.MinNumber = 0;
            this.vitTxt.Name = "vitTxt";
            this.vitTxt.Placeholder = "";
            this.vitTxt.Size = new System.Drawing.Size(40, 23);
            this.vitTxt.TabIndex = 5;
            this.vitTxt.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // vitLbl
            // 
            this.vitLbl.BackColor = System.Drawing.Color.Transparent;
            this.vitLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.vitLbl.GrayMode = false;
            this.vitLbl.Location = new System.Drawing.Point(26, 91);
            this.vitLbl.Name = "vitLbl";
            this.vitLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.vitLbl.OverrideGlobalFontColor = false;
            this.vitLbl.Size = new System.Drawing.Size(40, 23);
            this.vitLbl.TabIndex = 4;
            this.vitLbl.Text = "VIT:";
            this.vitLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // endTxt
            // 
            this.endTxt.BackColor = System.Drawing.Color.White;
            this.endTxt.CustomMax = 99L;
            this.endTxt.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.endTxt.ForeColor = System.Drawing.Color.Gray;
            this.endTxt.Location = new System.Drawing.Point(72, 62);
            this.endTxt.MinNumber = 0;
            this.endTxt.Name = "endTxt";
            this.endTxt.Placeholder = "";
            this.endTxt.Size = new System.Drawing.Size(40, 23);
            this.endTxt.TabIndex = 3;
            this.endTxt.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // endLbl
            // 
            this.endLbl.BackColor = System.Drawing.Color.Transparent;
            this.endLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.endLbl.GrayMode = false;
            this.endLbl.Location = new System.Drawing.Point(26, 62);
            this.endLbl.Name = "endLbl";
            this.endLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.endLbl.OverrideGlobalFontColor = false;
            this.endLbl.Size = new System.Drawing.Size(40, 23);
            this.endLbl.TabIndex = 2;
            this.endLbl.Text = "END:";
            this.endLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // vgrTxt
            // 
            this.vgrTxt.BackColor = System.Drawing.Color.White;
            this.vgrTxt.CustomMax = 99L;
            this.vgrTxt.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.vgrTxt.ForeColor = System.Drawing.Color.Gray;
            this.vgrTxt.Location = new System.Drawing.Point(72, 33);
            this.vgrTxt.MinNumber = 0;
            this.vgrTxt.Name = "vgrTxt";
            this.vgrTxt.Placeholder = "";
            this.vgrTxt.Size = new System.Drawing.Size(40, 23);
            this.vgrTxt.TabIndex = 1;
            this.vgrTxt.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // vgrLbl
            // 
            this.vgrLbl.BackColor = System.Drawing.Color.Transparent;
            this.vgrLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.vgrLbl.GrayMode = false;
            this.vgrLbl.Location = new System.Drawing.Point(26, 33);
            this.vgrLbl.Name = "vgrLbl";
            this.vgrLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.vgrLbl.OverrideGlobalFontColor = false;
            this.vgrLbl.Size = new System.Drawing.Size(40, 23);
            this.vgrLbl.TabIndex = 0;
            this.vgrLbl.Text = "VGR:";
            this.vgrLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // performanceBox
            // 
            this.performanceBox.AutoScroll = true;
            this.performanceBox.Controls.Add(this.soulsMax);
            this.performanceBox.Controls.Add(this.hpMax);
            this.performanceBox.Controls.Add(this.soulsTxt);
            this.performanceBox.Controls.Add(this.soulsLbl);
            this.performanceBox.Controls.Add(this.hpTxt);
            this.performanceBox.Controls.Add(this.hpLbl);
            this.performanceBox.Location = new System.Drawing.Point(194, 32);
            this.performanceBox.Name = "performanceBox";
            this.performanceBox.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.performanceBox.ShowText = true;
            this.performanceBox.Size = new System.Drawing.Size(233, 296);
            this.performanceBox.TabIndex = 1;
            this.performanceBox.Title = "Performance:";
            // 
            // soulsTxt
            // 
            this.soulsTxt.BackColor = System.Drawing.Color.White;
            this.soulsTxt.CustomMax = 2147483647L;
            this.soulsTxt.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.soulsTxt.ForeColor = System.Drawing.Color.Gray;
            this.soulsTxt.Location = new System.Drawing.Point(77, 62);
            this.soulsTxt.MinNumber = 0;
            this.soulsTxt.Name = "soulsTxt";
            this.soulsTxt.Placeholder = "";
            this.soulsTxt.Size = new System.Drawing.Size(81, 23);
            this.soulsTxt.TabIndex = 3;
            this.soulsTxt.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // soulsLbl
            // 
            this.soulsLbl.BackColor = System.Drawing.Color.Transparent;
            this.soulsLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.soulsLbl.GrayMode = false;
            this.soulsLbl.Location = new System.Drawing.Point(26, 62);
            this.soulsLbl.Name = "soulsLbl";
            this.soulsLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.soulsLbl.OverrideGlobalFontColor = false;
            this.soulsLbl.Size = new System.Drawing.Size(45, 23);
            this.soulsLbl.TabIndex = 2;
            this.soulsLbl.Text = "Souls:";
            this.soulsLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // hpTxt
            // 
            this.hpTxt.BackColor = System.Drawing.Color.White;
            this.hpTxt.CustomMax = 2147483647L;
            this.hpTxt.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.hpTxt.ForeColor = System.Drawing.Color.Gray;
            this.hpTxt.Location = new System.Drawing.Point(77, 33);
            this.hpTxt.MinNumber = -1;
            this.hpTxt.Name = "hpTxt";
            this.hpTxt.Placeholder = "";
            this.hpTxt.Size = new System.Drawing.Size(81, 23);
            this.hpTxt.TabIndex = 1;
            this.hpTxt.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // hpLbl
            // 
            this.hpLbl.BackColor = System.Drawing.Color.Transparent;
            this.hpLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.hpLbl.GrayMode = false;
            this.hpLbl.Location = new System.Drawing.Point(26, 33);
            this.hpLbl.Name = "hpLbl";
            this.hpLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.hpLbl.OverrideGlobalFontColor = false;
            this.hpLbl.Size = new System.Drawing.Size(35, 23);
            this.hpLbl.TabIndex = 0;
            this.hpLbl.Text = "HP:";
            this.hpLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // saveComboBox
            // 
            this.saveComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.saveComboBox.FormattingEnabled = true;
            this.saveComboBox.Location = new System.Drawing.Point(66, 5);
            this.saveComboBox.Name = "saveComboBox";
            this.saveComboBox.Size = new System.Drawing.Size(127, 21);
            this.saveComboBox.TabIndex = 2;
            this.saveComboBox.SelectedIndexChanged += new System.EventHandler(this.saveComboBox_SelectedIndexChanged);
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(3, 3);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.OverrideGlobalFontColor = false;
            this.coreLabel1.Size = new System.Drawing.Size(57, 23);
            this.coreLabel1.TabIndex = 3;
            this.coreLabel1.Text = "Save File:";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // vgrMax
            // 
            this.vgrMax.BackColor = System.Drawing.Color.Transparent;
            this.vgrMax.Icon = null;
            this.vgrMax.Location = new System.Drawing.Point(118, 30);
            this.vgrMax.Name = "vgrMax";
            this.vgrMax.Size = new System.Drawing.Size(57, 26);
            this.vgrMax.TabIndex = 18;
            this.vgrMax.Text = "Max";
            this.vgrMax.Click += new System.EventHandler(this.vgrMax_Click);
            // 
            // endMax
            // 
            this.endMax.BackColor = System.Drawing.Color.Transparent;
            this.endMax.Icon = null;
            this.endMax.Location = new System.Drawing.Point(118, 59);
            this.endMax.Name = "endMax";
            this.endMax.Size = new System.Drawing.Size(57, 26);
            this.endMax.TabIndex = 19;
            this.endMax.Text = "Max";
            this.endMax.Click += new System.EventHandler(this.endMax_Click);
            // 
            // vitMax
            // 
            this.vitMax.BackColor = System.Drawing.Color.Transparent;
            this.vitMax.Icon = null;
            this.vitMax.Location = new System.Drawing.Point(118, 88);
            this.vitMax.Name = "vitMax";
            this.vitMax.Size = new System.Drawing.Size(57, 26);
            this.vitMax.TabIndex = 20;
            this.vitMax.Text = "Max";
            this.vitMax.Click += new System.EventHandler(this.vitMax_Click);
            // 
            // atnMax
            // 
            this.atnMax.BackColor = System.Drawing.Color.Transparent;
            this.atnMax.Icon = null;
            this.atnMax.Location = new System.Drawing.Point(118, 117);
            this.atnMax.Name = "atnMax";
            this.atnMax.Size = new System.Drawing.Size(57, 26);
            this.atnMax.TabIndex = 21;
            this.atnMax.Text = "Max";
            this.atnMax.Click += new System.EventHandler(this.atnMax_Click);
            // 
            // strMax
            // 
            this.strMax.BackColor = System.Drawing.Color.Transparent;
            this.strMax.Icon = null;
            this.strMax.Location = new System.Drawing.Point(118, 146);
            this.strMax.Name = "strMax";
            this.strMax.Size = new System.Drawing.Size(57, 26);
            this.strMax.TabIndex = 22;
            this.strMax.Text = "Max";
            this.strMax.Click += new System.EventHandler(this.strMax_Click);
            // 
            // dexMax
            // 
            this.dexMax.BackColor = System.Drawing.Color.Transparent;
            this.dexMax.Icon = null;
            this.dexMax.Location = new System.Drawing.Point(118, 175);
            this.dexMax.Name = "dexMax";
            this.dexMax.Size = new System.Drawing.Size(57, 26);
            this.dexMax.TabIndex = 23;
            this.dexMax.Text = "Max";
            this.dexMax.Click += new System.EventHandler(this.dexMax_Click);
            // 
            // adpMax
            // 
            this.adpMax.BackColor = System.Drawing.Color.Transparent;
            this.adpMax.Icon = null;
            this.adpMax.Location = new System.Drawing.Point(118, 204);
            this.adpMax.Name = "adpMax";
            this.adpMax.Size = new System.Drawing.Size(57, 26);
            this.adpMax.TabIndex = 24;
            this.adpMax.Text = "Max";
            this.adpMax.Click += new System.EventHandler(this.adpMax_Click);
            // 
            // intMax
            // 
            this.intMax.BackColor = System.Drawing.Color.Transparent;
            this.intMax.Icon = null;
            this.intMax.Location = new System.Drawing.Point(118, 233);
            this.intMax.Name = "intMax";
            this.intMax.Size = new System.Drawing.Size(57, 26);
            this.intMax.TabIndex = 25;
            this.intMax.Text = "Max";
            this.intMax.Click += new System.EventHandler(this.intMax_Click);
            // 
            // fthMax
            // 
            this.fthMax.BackColor = System.Drawing.Color.Transparent;
            this.fthMax.Icon = null;
            this.fthMax.Location = new System.Drawing.Point(118, 262);
            this.fthMax.Name = "fthMax";
            this.fthMax.Size = new System.Drawing.Size(57, 26);
            this.fthMax.TabIndex = 26;
            this.fthMax.Text = "Max";
            this.fthMax.Click += new System.EventHandler(this.fthMax_Click);
            // 
            // hpMax
            // 
            this.hpMax.BackColor = System.Drawing.Color.Transparent;
            this.hpMax.Icon = null;
            this.hpMax.Location = new System.Drawing.Point(164, 30);
            this.hpMax.Name = "hpMax";
            this.hpMax.Size = new System.Drawing.Size(57, 26);
            this.hpMax.TabIndex = 19;
            this.hpMax.Text = "Max";
            this.hpMax.Click += new System.EventHandler(this.hpMax_Click);
            // 
            // soulsMax
            // 
            this.soulsMax.BackColor = System.Drawing.Color.Transparent;
            this.soulsMax.Icon = null;
            this.soulsMax.Location = new System.Drawing.Point(164, 59);
            this.soulsMax.Name = "soulsMax";
            this.soulsMax.Size = new System.Drawing.Size(57, 26);
            this.soulsMax.TabIndex = 20;
            this.soulsMax.Text = "Max";
            this.soulsMax.Click += new System.EventHandler(this.soulsMax_Click);
            // 
            // DarkSouls2
            // 
            this.Controls.Add(this.coreLabel1);
            this.Controls.Add(this.saveComboBox);
            this.Controls.Add(this.performanceBox);
            this.Controls.Add(this.attributesBox);
            this.Name = "DarkSouls2";
            this.Size = new System.Drawing.Size(433, 333);
            attributesBox.ResumeLayout(false);
            attributesBox.PerformLayout();
            performanceBox.ResumeLayout(false);
            performanceBox.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Holds one character file in a big-endian CoreIO and keeps the parsed fields in sync with
        /// fixed offsets in that buffer. Only the stat block and checksum are ever rewritten, and
        /// every other byte is returned unchanged by ToArray.
        /// </summary>
        public class DarkSouls2Save
        {
            CoreIO io;
            public short Vgr;
            public short End;
            public short Vit;
            public short Atn;
            public short Str;
            public short Dex;
            public short Adp;
            public short Int;
            public short Fth;
            /// <summary>
            /// unk, Level, UnkStat1 and UnkStat2 are not shown in the editor. They are read and
            /// written back so the fields after them keep their offsets.
            /// </summary>
            public int unk;
            public int Level;
            public int Souls;
            public int UnkStat1;
            public int UnkStat2;
            public int Hp;
            public string Name;

            public DarkSouls2Save(CoreIO io)
            {
                this.io = io;
                if (io.Length != 111308)
                {
                    return; // isSave rejects this length, so nothing is parsed
                }

                // The nine 16-bit attributes take 18 bytes, ending at 0x32. After 2 skipped bytes,
                // the six 32-bit values run from 0x34 to 0x4C.
                io.Position = 0x20; // Skip save header(32)
                Vgr = io.Reader.ReadInt16();
                End = io.Reader.ReadInt16();
                Vit = io.Reader.ReadInt16();
                Atn = io.Reader.ReadInt16();
                Str = io.Reader.ReadInt16();
                Dex = io.Reader.ReadInt16();
                Adp = io.Reader.ReadInt16();
                Int = io.Reader.ReadInt16();
                Fth = io.Reader.ReadInt16();
                io.Position += 2;
                unk = io.Reader.ReadInt32();
                Level = io.Reader.ReadInt32();
                Souls = io.Reader.ReadInt32();
                UnkStat1 = io.Reader.ReadInt32();
                UnkStat2 = io.Reader.ReadInt32();
                Hp = io.Reader.ReadInt32();

                io.Position = 0x3C0; // Skip to name location(960)
                // Name is only read here; Save never writes it.
                Name = io.Reader.ReadUnicodeString(32); // Name
            }

            /// <summary>
            /// The writes must mirror the constructor's order and offsets exactly, or each value
            /// lands in its neighbour's slot.
            /// </summary>
            public void Save()
            {
                io.Position = 0x20; // Skip save header(32)
                io.Writer.Write(Vgr);
                io.Writer.Write(End);
                io.Writer.Write(Vit);
                io.Writer.Write(Atn);
                io.Writer.Write(Str);
                io.Writer.Write(Dex);
                io.Writer.Write(Adp);
                io.Writer.Write(Int);
                io.Writer.Write(Fth);
                // This skip advances io.Stream rather than io.Position, but it covers the same 2
                // bytes the constructor skips.
                io.Stream.Position += 2;
                io.Writer.Write(unk);
                io.Writer.Write(Level);
                io.Writer.Write(Souls);
                io.Writer.Write(UnkStat1);
                io.Writer.Write(UnkStat2);
                io.Writer.Write(Hp);

                io.Position = 0x0; // Skip to checksum base position(0)
                // Reading 111292 bytes from offset 0 leaves the position at 111292, so the
                // checksum is written after the hashed data. Together they fill the 111308 bytes
                // isSave requires.
                byte[] checkSum = io.Reader.ReadBytes(111292).MD5();
                io.Writer.Write(checkSum);
            }

            /// <summary>
            /// Rewinds first, because Save leaves the position after the checksum and the read
            /// would otherwise start there.
            /// </summary>
            public byte[] ToArray()
            {
                io.Position = 0;
                return io.Reader.ReadBytes((int)io.Length);
            }

            /// <summary>
            /// All four checks must pass: an exact length, a fixed 32-bit value at 0x8, a zero
            /// first byte at the name offset, and a value at 0x1B2B8 that must differ from the one
            /// tested.
            /// </summary>
            public bool isSave()
            {
                if(io.Length != 111308)
                {
                    return false;
                }
                io.Position = 0x8;
                if(io.Reader.ReadInt32() != 860)
                {
                    return false;
                }
                io.Position = 0x3C0;
                if(io.Reader.ReadByte() != 0)
                {
                    return false;
                }
                io.Position = 0x1B2B8;
                if(io.Reader.ReadInt32() == 370546198)
                {
                    return false;
                }
                return true;
            }
        }
    }
}
