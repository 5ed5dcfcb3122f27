/*
 * Shows every level record of a save as one checked list and rewrites the records from the check
 * marks. MonacoSave reads two counted arrays of fixed 16-int records and keeps the CoreIO so that
 * Save can write them back in place. The list holds the first array's levels followed by the
 * second's, and BeforeSave maps list index i back to Levels[i] or to Levels2[i - Levels.Length].
 * AfterOpen must run first, because it builds the save object and the list entries that BeforeSave
 * reads.
 */
using System;
using System.IO;
using Modio.Core.IO;

namespace Modio.Tools.Gamesave
{
	public partial class Monaco : Tool
	{
        /// <summary>
        /// Display names, looked up by list position: the first Levels.Length names belong to the
        /// first array and the rest to Levels2. There are 33 names, so the two record counts
        /// together must not exceed 33, or AfterOpen throws on the index.
        /// </summary>
        private static readonly string[] levelNames = {
            "THE PRISON BREAK",
            "HIJACK AT THE HAIRPIN",
            "THE LEBANESE EMBASSY",
            "BANQUE ALBERT",
            "MANOIR MOUCHARDER",
            "LE PORT DE LA CONDAMINE",
            "SCORPION AND THE FROG",
            "CENTRE HOSPITALIER",
            "SECURITECH CORP",
            "MUSÉE OCÉANOGRAPHIQUE",
            "DISCOTHÈQUE ROUGE",
            "QUARTIER DIAMANT",
            "GALERIE D'ART",
            "PLACE DU PALAIS",
            "CASINO DE MONTE CARLO",
            "HÔTEL DE MONACO",
            "ÉPILOGUE",
            "THE SOUND OF VIOLENCE",
            "FOREIGN AFFAIRS",
            "LIQUIDITY",
            "TURF WAR",
            "CONTRABAND",
            "DROWNED RATS",
            "FALSE TEETH",
            "DEVIL'S TRICK",
            "SCENT OF A RIVAL",
            "THE RED CARPET",
            "THE PRESTIGE",
            "PEARLS BEFORE SWINE",
            "ROYAL FLUSH",
            "ONE LAST JOB",
            "AU REVOIR",
            "IDENTITY",
        };

        class MonacoSave
        {
			CoreIO io;
            /// <summary>
            /// One record as stored: sixteen consecutive 32-bit ints, read and written in this
            /// field order, making 64 bytes. In the file each record is preceded by 8 more bytes
            /// that are not kept here.
            /// </summary>
            public struct Level
            {
                public int Unlocked;
                public int Unk1;
                public int Unk2;
                public int Unk3;
                public int Unk4;
                public int Coins;
                public int Score1;
                public int Score2;
                public int Unk5;
                public int Unk6;
                public int Unk7;
                public int Unk8;
                public int Unk9;
                public int Unk10;
                public int Unk11;
                public int Unk12;
            };

            public Level[] Levels;
            public Level[] Levels2;

            public MonacoSave(CoreIO io)
            {
                this.io = io;
                io.Position = 8;
                // The first array's count is the int at offset 8, and its records start right
                // after it at offset 12.
                Levels = new Level[io.Reader.ReadInt32()];
                for (int i = 0; i < Levels.Length; i++)
                {
                    // Skips the 8-byte prefix of each record, so one record spans 72 bytes; with 3
                    // records the second count would sit at 12 + 3*72 = 228.
                    io.Position += 8;
                    Level level = new Level();
                    level.Unlocked = io.Reader.ReadInt32();
                    level.Unk1 = io.Reader.ReadInt32();
                    level.Unk2 = io.Reader.ReadInt32();
                    level.Unk3 = io.Reader.ReadInt32();
                    level.Unk4 = io.Reader.ReadInt32();
                    level.Coins = io.Reader.ReadInt32();
                    level.Score1 = io.Reader.ReadInt32();
                    level.Score2 = io.Reader.ReadInt32();
                    level.Unk5 = io.Reader.ReadInt32();
                    level.Unk6 = io.Reader.ReadInt32();
                    level.Unk7 = io.Reader.ReadInt32();
                    level.Unk8 = io.Reader.ReadInt32();
                    level.Unk9 = io.Reader.ReadInt32();
                    level.Unk10 = io.Reader.ReadInt32();
                    level.Unk11 = io.Reader.ReadInt32();
					level.Unk12 = io.Reader.ReadInt32();

                    Levels[i] = level;
                }

                // The second count directly follows the last record of the first array and is read
                // at whatever position the loop ended.
                Levels2 = new Level[io.Reader.ReadInt32()];
                for (int i = 0; i < Levels2.Length; i++)
                {
                    io.Position += 8;
                    Level level = new Level();
                    level.Unlocked = io.Reader.ReadInt32();
                    level.Unk1 = io.Reader.ReadInt32();
                    level.Unk2 = io.Reader.ReadInt32();
                    level.Unk3 = io.Reader.ReadInt32();
                    level.Unk4 = io.Reader.ReadInt32();
                    level.Coins = io.Reader.ReadInt32();
                    level.Score1 = io.Reader.ReadInt32();
                    level.Score2 = io.Reader.ReadInt32();
                    level.Unk5 = io.Reader.ReadInt32();
                    level.Unk6 = io.Reader.ReadInt32();
                    level.Unk7 = io.Reader.ReadInt32();
                    level.Unk8 = io.Reader.ReadInt32();
                    level.Unk9 = io.Reader.ReadInt32();
                    level.Unk10 = io.Reader.ReadInt32();
                    level.Unk11 = io.Reader.ReadInt32();
					level.Unk12 = io.Reader.ReadInt32();

                    Levels2[i] = level;
                }
            }

            /// <summary>
            /// Rewrites both arrays over the layout the constructor read, using the CoreIO stored
            /// then; the arrays keep the lengths that were read, so every record lands on its
            /// original bytes.
            /// </summary>
            public void Save()
            {
                // Offset 12 is just past the first count, which stays as it is in the file.
                io.Position = 12;
                for (int i = 0; i < Levels.Length; i++)
                {
                    // Of each 8-byte prefix, the first 4 bytes are left untouched and the second 4
                    // are overwritten with the record's index in the array.
                    io.Stream.Position += 4;
                    io.Writer.Write(i);
                    io.Writer.Write(Levels[i].Unlocked);
                    io.Writer.Write(Levels[i].Unk1);
                    io.Writer.Write(Levels[i].Unk2);
                    io.Writer.Write(Levels[i].Unk3);
                    io.Writer.Write(Levels[i].Unk4);
                    io.Writer.Write(Levels[i].Coins);
                    io.Writer.Write(Levels[i].Score1);
                    io.Writer.Write(Levels[i].Score2);
                    io.Writer.Write(Levels[i].Unk5);
                    io.Writer.Write(Levels[i].Unk6);
                    io.Writer.Write(Levels[i].Unk7);
                    io.Writer.Write(Levels[i].Unk8);
                    io.Writer.Write(Levels[i].Unk9);
                    io.Writer.Write(Levels[i].Unk10);
                    io.Writer.Write(Levels[i].Unk11);
                    io.Writer.Write(Levels[i].Unk12);
                }

				// Overwrites the second count with the array length, which equals the value read
				// there.
				io.Writer.Write(Levels2.Length);

                for (int i = 0; i < Levels2.Length; i++)
                {
                    // Unlike the first array, the whole 8-byte prefix is skipped here, so it stays
                    // unchanged.
                    io.Stream.Position += 8;
                    io.Writer.Write(Levels2[i].Unlocked);
                    io.Writer.Write(Levels2[i].Unk1);
                    io.Writer.Write(Levels2[i].Unk2);
                    io.Writer.Write(Levels2[i].Unk3);
                    io.Writer.Write(Levels2[i].Unk4);
                    io.Writer.Write(Levels2[i].Coins);
                    io.Writer.Write(Levels2[i].Score1);
                    io.Writer.Write(Levels2[i].Score2);
                    io.Writer.Write(Levels2[i].Unk5);
                    io.Writer.Write(Levels2[i].Unk6);
                    io.Writer.Write(Levels2[i].Unk7);
                    io.Writer.Write(Levels2[i].Unk8);
                    io.Writer.Write(Levels2[i].Unk9);
                    io.Writer.Write(Levels2[i].Unk10);
                    io.Writer.Write(Levels2[i].Unk11);
					io.Writer.Write(Levels2[i].Unk12);
                }
            }
        }

        MonacoSave save;

		// Setup
		public Monaco() : base("58411297", "Monaco", false, "HighScores.bin")
		{
			InitializeComponent();
		}

		public override void AfterOpen()
		{
            save = new MonacoSave(FileIo);
            for (int i = 0; i < save.Levels.Length; i++)
            {
                // A level shows as checked only when its Unlocked field is exactly 1; any other
                // stored value shows as unchecked.
                levels.Items.Add(levelNames[i], save.Levels[i].Unlocked == 1);
            }

            for (int i = 0; i < save.Levels2.Length; i++)
            {
                // Offset by Levels.Length so that the second array's names and list items follow
                // the first array's.
                levels.Items.Add(levelNames[i + save.Levels.Length], save.Levels2[i].Unlocked == 1);
            }
		}

		public override void BeforeSave()
		{
            for (int i = 0; i < save.Levels.Length; i++)
            {
                // Every record is rewritten whatever it held before: a checked level gets Unlocked
                // 1, Coins int.MaxValue and -1 in every other field.
                if (levels.GetItemChecked(i))
                {
					save.Levels[i].Unk1 = -1;
					save.Levels[i].Unk2 = -1;
					save.Levels[i].Unk3 = -1;
					save.Levels[i].Unk4 = -1;
					save.Levels[i].Unk5 = -1;
					save.Levels[i].Unk6 = -1;
					save.Levels[i].Unk7 = -1;
					save.Levels[i].Unk8 = -1;
					save.Levels[i].Unk9 = -1;
					save.Levels[i].Unk10 = -1;
					save.Levels[i].Unk11 = -1;
					save.Levels[i].Unk12 = -1;
					save.Levels[i].Coins = int.MaxValue;
					save.Levels[i].Score1 = -1;
					save.Levels[i].Score2 = -1;  
					save.Levels[i].Unlocked = 1;
                }
                else
                {
					// An unchecked level is reset to this fixed pattern with Unlocked 0, so any
					// coins and scores already stored for it are cleared to 0.
					save.Levels[i].Unk1 = 0;
					save.Levels[i].Unk2 = 1;
					save.Levels[i].Unk3 = -1;
					save.Levels[i].Unk4 = 0;
					save.Levels[i].Unk5 = 0;
					save.Levels[i].Unk6 = 0;
					save.Levels[i].Unk7 = 1;
					save.Levels[i].Unk8 = -1;
					save.Levels[i].Unk9 = 0;
					save.Levels[i].Unk10 = 0;
					save.Levels[i].Unk11 = 0;
					save.Levels[i].Unk12 = 0;
					save.Levels[i].Coins = 0;
					save.Levels[i].Score1 = 0;
					save.Levels[i].Score2 = 0;  
					save.Levels[i].Unlocked = 0;
                }
            }

            // Same rewrite for the second array, whose list items start at index Levels.Length.
            for (int i = 0; i < save.Levels2.Length; i++)
            {
                if (levels.GetItemChecked(i + save.Levels.Length))
                {
					save.Levels2[i].Unk1 = -1;
					save.Levels2[i].Unk2 = -1;
					save.Levels2[i].Unk3 = -1;
					save.Levels2[i].Unk4 = -1;
					save.Levels2[i].Unk5 = -1;
					save.Levels2[i].Unk6 = -1;
					save.Levels2[i].Unk7 = -1;
					save.Levels2[i].Unk8 = -1;
					save.Levels2[i].Unk9 = -1;
					save.Levels2[i].Unk10 = -1;
					save.Levels2[i].Unk11 = -1;
					save.Levels2[i].Unk12 = -1;
					save.Levels2[i].Coins = int.MaxValue;
					save.Levels2[i].Score1 = -1;
					save.Levels2[i].Score2 = -1;  
					save.Levels2[i].Unlocked = 1;
                }
                else
                {
					save.Levels2[i].Unk1 = 0;
					save.Levels2[i].Unk2 = 1;
					save.Levels2[i].Unk3 = -1;
					save.Levels2[i].Unk4 = 0;
					save.Levels2[i].Unk5 = 0;
					save.Levels2[i].Unk6 = 0;
					save.Levels2[i].Unk7 = 1;
					save.Levels2[i].Unk8 = -1;
					save.Levels2[i].Unk9 = 0;
					save.Levels2[i].Unk10 = 0;
					save.Levels2[i].Unk11 = 0;
					save.Levels2[i].Unk12 = 0;
					save.Levels2[i].Coins = 0;
					save.Levels2[i].Score1 = 0;
					save.Levels2[i].Score2 = 0;  
					save.Levels2[i].Unlocked = 0;
                }
            }

            // The loops above only update records in memory; this call writes them through the
            // CoreIO the save was read from.
            save.Save();
		}

        /// <summary>
        /// Sets the check mark on every list entry; nothing reaches the file until BeforeSave reads
        /// the marks.
        /// </summary>
        void SetItemCheckState(bool state)
        {
            for (int i = 0; i < levels.Items.Count; i++)
            {
                levels.SetItemChecked(i, state);
            }
        }

        void btnUnlockAllLevels_Click(object sender, EventArgs e)
        {
            SetItemCheckState(true);
        }

        void btnLockAllLevels_Click(object sender, EventArgs e)
        {
            SetItemCheckState(false);
        }
	}
}
