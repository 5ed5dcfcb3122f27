/*
 * Loads eight fixed character records from a save stream, shows the selected one in text boxes,
 * and writes every record back in place. AfterOpen builds ChildofLightSave, whose constructor
 * walks the file once and records where each Character starts. Filling the combo box then triggers
 * the selection handler, which copies one record into the boxes. Each box's TextChanged handler
 * parses its text straight into the selected Character, so edits made to several characters all
 * survive until BeforeSave re-parses the visible boxes and calls Save. Save then rewrites every
 * record at its recorded offset.
 */
using System;
using System.Collections.Generic;

using Modio.FileSystem;
using Modio.Core.IO;

namespace Modio.Tools.Gamesave
{
    public partial class ChildofLight : Tool
    {
        /// <summary>
        /// Created once per opened file in AfterOpen and used by the selection handler and
        /// BeforeSave.
        /// </summary>
        private ChildofLightSave save;

        /// <summary>
        /// The record currently bound to the text boxes. The TextChanged handlers write into it
        /// only while it is non-null.
        /// </summary>
        private ChildofLightSave.Character character;

        /// <summary>
        /// Passes fixed values to the Tool base. InitializeComponent then creates the controls and
        /// attaches the click, selection and TextChanged handlers defined here.
        /// </summary>
        public ChildofLight()
            : base("5841140D", "Child of Light", false, "Savegame.sav")
        {
            InitializeComponent();
        }

        /// <summary>
        /// Functionality that occurs after the file is opened
        /// </summary>
        public override void AfterOpen()
        {
            // The constructor reads every character from FileIo at fixed positions right away, so
            // all later edits work on these in-memory records.
            save = new ChildofLightSave(FileIo);

            foreach (string name in save.Characters.Keys)
            {
                coreComboBox1.Items.Add(name);
            }

            // Setting the index raises SelectedIndexChanged, which fills the boxes. The table
            // always gets eight keys, so index 2, the third name added, exists.
            coreComboBox1.SelectedIndex = 2;
        }

        /// <summary>
        /// Functionality that occurs before the file is saved
        /// </summary>
        public override void BeforeSave()
        {
            // Copies every visible box into the selected character once more; Save then rewrites
            // all eight records, including ones edited earlier under another selection. A box
            // whose text doesn't parse throws here, before anything is written.
            character.Level = int.Parse(level.Text);
            character.XP = int.Parse(xp.Text);
            character.HP = int.Parse(hp.Text);
            character.Magic = int.Parse(magic.Text);
            character.HPTotal = float.Parse(stat1.Text);
            character.MagicTotal = float.Parse(stat2.Text);
            character.Dodge = float.Parse(stat3.Text);
            character.CriticalHit = float.Parse(stat4.Text);
            character.Speed = float.Parse(stat5.Text);
            character.Strength = float.Parse(stat6.Text);
            character.Defense = float.Parse(stat7.Text);
            character.MagicStat = float.Parse(stat8.Text);
            character.MagicDefense = float.Parse(stat9.Text);
            save.Save();
        }

        private void ChildofLight_Load(object sender, EventArgs e)
        {

        }

        private void coreComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try {
                // Null first, so the TextChanged handlers fired by clearing the boxes skip parsing
                // an empty string into the previous character.
                character = null;
                level.Text = string.Empty;
                xp.Text = string.Empty;
                hp.Text = string.Empty;
                magic.Text = string.Empty;
                stat1.Text = string.Empty;
                stat2.Text = string.Empty;
                stat3.Text = string.Empty;
                stat4.Text = string.Empty;
                stat5.Text = string.Empty;
                stat6.Text = string.Empty;
                stat7.Text = string.Empty;
                stat8.Text = string.Empty;
                stat9.Text = string.Empty;
                // If this lookup throws, for example with no selected item, the empty catch leaves
                // the boxes blank and character null. Once a record is bound, each assignment
                // below raises TextChanged, which parses the text back into the same field.
                character = save.Characters[coreComboBox1.SelectedItem.ToString()];
                level.Text = character.Level.ToString();
                xp.Text = character.XP.ToString();
                hp.Text = character.HP.ToString();
                magic.Text = character.Magic.ToString();
                stat1.Text = character.HPTotal.ToString();
                stat2.Text = character.MagicTotal.ToString();
                stat3.Text = character.Dodge.ToString();
                stat4.Text = character.CriticalHit.ToString();
                stat5.Text = character.Speed.ToString();
                stat6.Text = character.Strength.ToString();
                stat7.Text = character.Defense.ToString();
                stat8.Text = character.MagicStat.ToString();
                stat9.Text = character.MagicDefense.ToString();
            } catch
            {

            }
        }

        private void coreButton1_Click(object sender, EventArgs e)
        {
            // Setting Text raises level_TextChanged, so 2147483647 lands in the selected character
            // at once, not only at save time.
            level.Text = int.MaxValue.ToString();
        }

        private void coreButton2_Click(object sender, EventArgs e)
        {
            xp.Text = int.MaxValue.ToString();
        }

        private void coreButton3_Click(object sender, EventArgs e)
        {
            hp.Text = 100000.ToString();
        }

        private void coreButton4_Click(object sender, EventArgs e)
        {
            magic.Text = 1000.ToString();
        }

        private void coreButton5_Click(object sender, EventArgs e)
        {
            stat1.Text = 100000.ToString();
        }

        private void coreButton6_Click(object sender, EventArgs e)
        {
            stat2.Text = 1000.ToString();
        }

        private void coreButton7_Click(object sender, EventArgs e)
        {
            // 0.5 is formatted with the current culture, the same culture float.Parse uses in
            // stat3_TextChanged, so the text parses back to 0.5.
            stat3.Text = 0.5.ToString();
        }

        private void coreButton8_Click(object sender, EventArgs e)
        {
            stat4.Text = 0.5.ToString();
        }

        private void coreButton9_Click(object sender, EventArgs e)
        {
            stat5.Text = 50.ToString();
        }

        private void coreButton10_Click(object sender, EventArgs e)
        {
            stat6.Text = 999.ToString();
        }

        private void coreButton11_Click(object sender, EventArgs e)
        {
            stat7.Text = 600.ToString();
        }

        private void coreButton12_Click(object sender, EventArgs e)
        {
            stat8.Text = 999.ToString();
        }

        private void coreButton13_Click(object sender, EventArgs e)
        {
            stat9.Text = 600.ToString();
        }

        private void level_TextChanged(object sender, EventArgs e)
        {
            // Skips parsing while no record is bound, such as while the selection handler clears
            // the boxes. With a record bound, empty or non-numeric text is skipped and the field
            // keeps its last value.
            if (character != null)
            {
                int value;
                if (int.TryParse(level.Text, out value)) character.Level = value;
            }
        }

        private void xp_TextChanged(object sender, EventArgs e)
        {
            if (character != null)
            {
                int value;
                if (int.TryParse(xp.Text, out value)) character.XP = value;
            }
        }

        private void hp_TextChanged(object sender, EventArgs e)
        {
            if (character != null)
            {
                int value;
                if (int.TryParse(hp.Text, out value)) character.HP = value;
            }
        }

        private void magic_TextChanged(object sender, EventArgs e)
        {
            if (character != null)
            {
                int value;
                if (int.TryParse(magic.Text, out value)) character.Magic = value;
            }
        }

        private void stat1_TextChanged(object sender, EventArgs e)
        {
            if (character != null)
            {
                // The stat boxes parse as float to match the four-byte singles stored for these
                // fields.
                float value;
                if (float.TryParse(stat1.Text, out value)) character.HPTotal = value;
            }
        }

        private void stat2_TextChanged(object sender, EventArgs e)
        {
            if (character != null)
            {
                float value;
                if (float.TryParse(stat2.Text, out value)) character.MagicTotal = value;
            }
        }

        private void stat3_TextChanged(object sender, EventArgs e)
        {
            if (character != null)
            {
                float value;
                if (float.TryParse(stat3.Text, out value)) character.Dodge = value;
            }
        }

        private void stat4_TextChanged(object sender, EventArgs e)
        {
            if (character != null)
            {
                float value;
                if (float.TryParse(stat4.Text, out value)) character.CriticalHit = value;
            }
        }

        private void stat5_TextChanged(object sender, EventArgs e)
        {
            if (character != null)
            {
                float value;
                if (float.TryParse(stat5.Text, out value)) character.Speed = value;
            }
        }

        private void stat6_TextChanged(object sender, EventArgs e)
        {
            if (character != null)
            {
                float value;
                if (float.TryParse(stat6.Text, out value)) character.Strength = value;
            }
        }

        private void stat7_TextChanged(object sender, EventArgs e)
        {
            if (character != null)
            {
                float value;
                if (float.TryParse(stat7.Text, out value)) character.Defense = value;
            }
        }

        private void stat8_TextChanged(object sender, EventArgs e)
        {
            if (character != null)
            {
                float value;
                if (float.TryParse(stat8.Text, out value)) character.MagicStat = value;
            }
        }

        private void stat9_TextChanged(object sender, EventArgs e)
        {
            if (character != null)
            {
                float value;
                if (float.TryParse(stat9.Text, out value)) character.MagicDefense = value;
            }
        }

        /// <summary>
        /// Owns one Character per fixed name plus the stream they were read from; Save writes back
        /// through that same stream.
        /// </summary>
        public class ChildofLightSave
        {
            CoreIO io;

            public Dictionary<string, Character> Characters;

            /// <summary>
            /// Stream position just past the two length-prefixed strings; the character table is
            /// located relative to it because the string lengths vary.
            /// </summary>
            int headerSize;

            public ChildofLightSave(CoreIO io)
            {
                this.io = io;

                io.Position = 0x158;

                // Each string is a 32-bit length followed by that many ASCII bytes, read here only
                // to move past them. For example, lengths 10 and 3 give headerSize = 0x158 + 4 +
                // 10 + 4 + 3 = 365.
                int size = io.Reader.ReadInt32();

                string Name = io.Reader.ReadAsciiString(size);

                int size1 = io.Reader.ReadInt32();

                string Version = io.Reader.ReadAsciiString(size1);

                headerSize = (int)io.Position;

                Characters = new Dictionary<string, Character>();

                // Each later record is found from where the previous read stopped. A Character
                // read consumes 96 bytes (five ints, ten floats, nine skipped words), so the
                // second record starts at headerSize + 0x224 + 96 + 0x534. Reordering these steps
                // shifts every later record.
                io.Position = headerSize + 0x224;
                Characters.Add("Gen", new Character(io));

                io.Position = io.Position + 0x534;
                Characters.Add("Tristis", new Character(io));

                io.Position = io.Position + 0x5D4;
                Characters.Add("Aurora", new Character(io));

                io.Position = io.Position + 0x660;
                Characters.Add("Rubella", new Character(io));

                io.Position = io.Position + 0x624;
                Characters.Add("Finn", new Character(io));

                io.Position = io.Position + 0x634;
                Characters.Add("Óengus", new Character(io));

                io.Position = io.Position + 0x574;
                Characters.Add("Robert", new Character(io));

                io.Position = io.Position + 0x594;
                Characters.Add("Norah", new Character(io));
            }


            public void Save()
            {
                // Each record seeks to its own stored offset, so write order doesn't matter. Only
                // the bytes Character.Write covers change.
                foreach (string name in Characters.Keys)
                {
                    Characters[name].Write(io);
                }
            }

            public class Character
            {
                /// <summary>
                /// Absolute position of Level, captured before any read so Write can return to it.
                /// </summary>
                public int offset;

                public int Level;

                public int XP;

                public int HP;

                public int Magic;

                /// <summary>
                /// Read and written back unchanged; no box edits it.
                /// </summary>
                public int unk1;

                public float HPTotal;

                public float MagicTotal;

                public float Dodge;

                public float CriticalHit;

                public float Speed;

                public float Strength;

                public float Defense;

                public float MagicStat;

                public float MagicDefense;

                /// <summary>
                /// Like unk1, kept only so Write can put back the value it read.
                /// </summary>
                public float Stat10;

                public Character(CoreIO io)
                {
                    offset = (int)io.Position;

                    Level = io.Reader.ReadInt32();

                    XP = io.Reader.ReadInt32();

                    HP = io.Reader.ReadInt32();

                    Magic = io.Reader.ReadInt32();

                    unk1 = io.Reader.ReadInt32();

                    HPTotal = io.Reader.ReadSingle();
                    // The four-byte word after each float is skipped, not stored. Write skips the
                    // same words, so their bytes in the stream are never touched.
                    io.Position += 4;
                    MagicTotal = io.Reader.ReadSingle();
                    io.Position += 4;
                    Dodge = io.Reader.ReadSingle();
                    io.Position += 4;
                    CriticalHit = io.Reader.ReadSingle();
                    io.Position += 4;
                    Speed = io.Reader.ReadSingle();
                    io.Position += 4;
                    Strength = io.Reader.ReadSingle();
                    io.Position += 4;
                    Defense = io.Reader.ReadSingle();
                    io.Position += 4;
                    MagicStat = io.Reader.ReadSingle();
                    io.Position += 4;
                    MagicDefense = io.Reader.ReadSingle();
                    io.Position += 4;
                    Stat10 = io.Reader.ReadSingle();

                }

                public void Write(CoreIO io)
                {
                    // Writes mirror the read order field for field; changing one side without the
                    // other misaligns every later field.
                    io.Position = offset;
                    io.Writer.Write(Level);

                    io.Writer.Write(XP);

                    io.Writer.Write(HP);

                    io.Writer.Write(Magic);

                    io.Writer.Write(unk1);

                    io.Writer.Write(HPTotal);
                    io.Position += 4;

                    io.Writer.Write(MagicTotal);
                    io.Position += 4;

                    io.Writer.Write(Dodge);
                    io.Position += 4;

                    io.Writer.Write(CriticalHit);
                    io.Position += 4;

                    io.Writer.Write(Speed);
                    io.Position += 4;

                    io.Writer.Write(Strength);
                    io.Position += 4;

                    io.Writer.Write(Defense);
                    io.Position += 4;

                    io.Writer.Write(MagicStat);
                    io.Position += 4;

                    io.Writer.Write(MagicDefense);
                    io.Position += 4;

                    io.Writer.Write(Stat10);
                    // Leaves the position 100 bytes past offset. Nothing depends on it, because
                    // each Write first seeks to its own offset.
                    io.Position += 4;
                }
            }
        }
    }
}
