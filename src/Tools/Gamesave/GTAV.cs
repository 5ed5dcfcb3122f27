/*
 * Connects the three characters' cash and skill stats in a save to this tool's controls. AfterOpen
 * builds a GTAVSave from FileIo, which decrypts and parses it, and copies the three cash values
 * into the text boxes. BeforeSave parses the boxes back into the stat table and overwrites a fixed
 * set of skill stats for each ticked character. It then calls WriteSave, which rebuilds,
 * checksums, encrypts and writes the file. GTAVSave is the only state the two methods share, so
 * BeforeSave depends on AfterOpen having run first.
 */
using Modio.Core.IO;
using System.Windows.Forms;
using System.IO.Compression;
using System.Security.Cryptography;

namespace Modio.Tools.Gamesave
{
    public partial class GTAV : Tool
    {
        #region Fields

        /// <summary>
        /// Replaced on every AfterOpen; holds the parsed stat table that BeforeSave edits, and is
        /// null until a file has been opened.
        /// </summary>
        private GTAVSave save;

        #endregion Fields

        #region Constructors

        public GTAV() : base("545408A7", "GTA V", true)
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Constructing GTAVSave reads and decrypts the whole of FileIo. If a cash ID is not in the
        /// loaded table, the lookup throws here.
        /// </summary>
        public override void AfterOpen()
        {
            save = new GTAVSave(FileIo);
            michaelMoneyBox.Text = save.GetValue(GTAVSave.StatIDs.Michael_Cash).ToString();
            franklinMoneyBox.Text = save.GetValue(GTAVSave.StatIDs.Franklin_Cash).ToString();
            trevorMoneyBox.Text = save.GetValue(GTAVSave.StatIDs.Trevor_Cash).ToString();
        }

        public override void BeforeSave()
        {
            // uint.Parse throws on empty, non-numeric or negative text, so a bad entry stops the
            // save before anything is written. Values set here stay in memory until WriteSave.
            save.SetValue(GTAVSave.StatIDs.Michael_Cash, uint.Parse(michaelMoneyBox.Text));
            save.SetValue(GTAVSave.StatIDs.Franklin_Cash, uint.Parse(franklinMoneyBox.Text));
            save.SetValue(GTAVSave.StatIDs.Trevor_Cash, uint.Parse(trevorMoneyBox.Text));

            // Every listed skill stat of a ticked character gets this same value, and each
            // SetValue replaces the whole 32-bit value it held before.
            uint hiddenOutfitsAndFeats = 0xF00000;

            // Each checkbox is read on its own, so any mix of characters can be raised; unticked
            // characters keep the values loaded from the file.
            if(michaelStatCb.Checked)
            {
                save.SetValue(GTAVSave.StatIDs.Michael_Driving, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Michael_Driving_1, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Michael_Flying, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Michael_Flying_1, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Michael_Lung_Capacity, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Michael_Shooting, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Michael_Shooting_1, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Michael_Shooting_2, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Michael_Special, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Michael_Stamina, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Michael_Stealth, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Michael_Stealth_1, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Michael_Strength, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Michael_Strength_1, hiddenOutfitsAndFeats);
            }
            if (franklinStatCb.Checked)
            {
                save.SetValue(GTAVSave.StatIDs.Franklin_Driving, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Franklin_Driving_1, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Franklin_Flying, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Franklin_Flying_1, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Franklin_Lung_Capacity, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Franklin_Shooting, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Franklin_Shooting_1, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Franklin_Shooting_2, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Franklin_Special, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Franklin_Stamina, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Franklin_Stealth, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Franklin_Stealth_1, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Franklin_Strength, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Franklin_Strength_1, hiddenOutfitsAndFeats);
            }
            if (trevorStatCb.Checked)
            {
                save.SetValue(GTAVSave.StatIDs.Trevor_Driving, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Trevor_Driving_1, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Trevor_Driving_2, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Trevor_Flying, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Trevor_Lung_Capacity, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Trevor_Shooting, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Trevor_Shooting_1, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Trevor_Shooting_2, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Trevor_Special, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Trevor_Stamina, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Trevor_Stealth, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Trevor_Stealth_1, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Trevor_Strength, hiddenOutfitsAndFeats);
                save.SetValue(GTAVSave.StatIDs.Trevor_Strength_1, hiddenOutfitsAndFeats);
            }

            // Must follow every SetValue: WriteSave takes the table bytes from the parser at this
            // moment, so a later change would never reach the file.
            save.WriteSave();
        }

        #endregion Methods
    }
}
