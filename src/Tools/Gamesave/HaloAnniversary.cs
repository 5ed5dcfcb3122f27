/*
 * Loads a save into a parser that walks a chain of object records and finds the player record by
 * an id read from a fixed place. From the player's data bytes it takes god mode, the grenade
 * counts and the two weapon ids, and each weapon id leads to that weapon's record for clip and
 * ammo. AfterOpen copies these values into the controls, and BeforeSave parses the controls back
 * into the parser and calls Save. Save patches the bytes in memory, rewrites every record at the
 * offsets it was read from, and then recomputes a CRC32 over the rest of the block. The parser is
 * the only state shared between opening and saving, so BeforeSave needs AfterOpen to have run
 * first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Modio.Core.IO;
using Modio.Core.Controls;

namespace Modio.Tools.Gamesave
{
    public partial class HaloAnniversary : Tool
    {
        /// <summary>
        /// Created in AfterOpen and null until then, so BeforeSave depends on a file having been
        /// opened.
        /// </summary>
        private HaloAnniversaryParser haloAnnParser;

        public HaloAnniversary() : base("4D5309B1", "Halo Anniversary", false, "saves.cfg")
        {
            InitializeComponent();
        }

        public override void AfterOpen()
        {
            // The parser reads the whole record chain in its constructor, and it throws if the
            // player record or a weapon record can't be matched by id.
            haloAnnParser = new HaloAnniversaryParser(this.FileIo);

            // Weapons whose id is 0xFFFFFFFF are never read, so their boxes show 0.
            weapon1Clip.Text = haloAnnParser.weap1Clip.ToString();
            weapon1Ammo.Text = haloAnnParser.weap1Ammo.ToString();
            weapon2Clip.Text = haloAnnParser.weap2Clip.ToString();
            weapon2Ammo.Text = haloAnnParser.weap2Ammo.ToString();
            chkGodMode.Checked = haloAnnParser.invincible;
            fragGrenades.Text = haloAnnParser.fragNades.ToString();
            plasmaGrenades.Text = haloAnnParser.plasmaNades.ToString();
        }

        public override void BeforeSave()
        {
            // Int16.Parse throws on text that is not a number in range; the weapon boxes take
            // Int16 input and the grenade boxes are capped at 127.
            haloAnnParser.weap1Clip = Int16.Parse(weapon1Clip.Text);
            haloAnnParser.weap1Ammo = Int16.Parse(weapon1Ammo.Text);
            haloAnnParser.weap2Clip = Int16.Parse(weapon2Clip.Text);
            haloAnnParser.weap2Ammo = Int16.Parse(weapon2Ammo.Text);
            haloAnnParser.invincible = chkGodMode.Checked;
            haloAnnParser.fragNades = Int16.Parse(fragGrenades.Text);
            haloAnnParser.plasmaNades = Int16.Parse(plasmaGrenades.Text);

            // Save writes the records and then the checksum, so every field must be set before it
            // runs.
            haloAnnParser.Save();
        }
        
        private void fragGrenadesMaxBtn_Click(object sender, EventArgs e)
        {
            // 127 matches the box's CustomMax and fits the single byte that each grenade count is
            // stored in.
            fragGrenades.Text = "127";
        }

        private void plasmaGrenadesMaxBtn_Click(object sender, EventArgs e)
        {
            plasmaGrenades.Text = "127";
        }

        private void weap1MaxClipBtn_Click(object sender, EventArgs e)
        {
            // 32767 is the largest value the signed two-byte field can hold.
            weapon1Clip.Text = Int16.MaxValue.ToString();
        }

        private void weap1MaxAmmoBtn_Click(object sender, EventArgs e)
        {
            weapon1Ammo.Text = Int16.MaxValue.ToString();
        }

        /// <summary>
        /// coreButton2 is the clip button of the Weapon 2 box.
        /// </summary>
        private void coreButton2_Click(object sender, EventArgs e)
        {
            weapon2Clip.Text = Int16.MaxValue.ToString();
        }

        /// <summary>
        /// coreButton1 is the ammo button of the Weapon 2 box.
        /// </summary>
        private void coreButton1_Click(object sender, EventArgs e)
        {
            weapon2Ammo.Text = Int16.MaxValue.ToString();
        }

        private class HaloAnniversaryParser
        {
            private CoreIO io;
            /// <summary>
            /// Start of the block the checksum covers; the player id and the record list offsets
            /// lie at fixed distances past it.
            /// </summary>
            int startOffset;

            uint playerId;

            /// <summary>
            /// File positions of the first and last record headers, already passed through
            /// GetFileOffset.
            /// </summary>
            int firstOffset;
            int lastOffset;

            /// <summary>
            /// Records in chain order, as followed through nextOffset; Save writes them back in
            /// this same order.
            /// </summary>
            public List<Head> objects;

            public uint weap1Id;
            public uint weap2Id;
            public short weap1Clip;
            public short weap1Ammo;
            public short weap2Clip;
            public short weap2Ammo;
            public short fragNades;
            public short plasmaNades;
            public bool invincible;

            public HaloAnniversaryParser(CoreIO io)
            {
                this.io = io;

                objects = new List<Head>();

                Parse();
            }

            private void Parse()
            {
                io.Position = 8;
                // Three 32-bit values at positions 8, 12 and 16 are summed and 24 is added; for
                // example, 100 + 200 + 300 + 24 gives 624.
                startOffset = io.Reader.ReadInt32() + io.Reader.ReadInt32() + io.Reader.ReadInt32() + 24;
                io.Position = startOffset + 9506;
                playerId = io.Reader.ReadUInt32();
                io.Position = startOffset + 370958;
                // The stored values are offsets, which GetFileOffset turns into file positions.
                firstOffset = GetFileOffset(io.Reader.ReadInt32());
                lastOffset = GetFileOffset(io.Reader.ReadInt32());

                io.Position = firstOffset;
                Head head = new Head();
                head.magic = io.Reader.ReadUInt32();
                head.size = io.Reader.ReadInt32();
                head.objectDataOffset = io.Reader.ReadInt32();
                head.nextOffset = io.Reader.ReadInt32();
                head.prevOffset = io.Reader.ReadInt32();
                // The id, unk1 and tail offset sit 8 bytes before the object data offset that the
                // header points to.
                io.Position = GetFileOffset(head.objectDataOffset - 8);
                head.objectData = new ObjectData();
                head.objectData.id = io.Reader.ReadUInt32();
                head.objectData.unk1 = io.Reader.ReadUInt32();
                head.objectData.tailOffset = io.Reader.ReadInt32();
                io.Position = GetFileOffset(head.objectData.tailOffset);
                head.tail = new Tail();
                head.tail.tagId = io.Reader.ReadUInt32();
                // A header size of 1000 gives 972 data bytes; the edits index into these bytes.
                head.tail.data = io.Reader.ReadBytes(head.size - 28);
                // The first record is read outside the loop, so the loop starts at its successor.
                io.Position = GetFileOffset(head.nextOffset);
                objects.Add(head);

                // Each step jumps to the next record, so the order follows nextOffset rather than
                // file order; a nextOffset of 0 ends the walk after that record.
                while (io.Position <= lastOffset)
                {
                    head = new Head();
                    head.magic = io.Reader.ReadUInt32();

                    head.size = io.Reader.ReadInt32();

                    head.objectDataOffset = io.Reader.ReadInt32();

                    head.nextOffset = io.Reader.ReadInt32();

                    head.prevOffset = io.Reader.ReadInt32();

                    io.Position = GetFileOffset(head.objectDataOffset - 8);

                    head.objectData = new ObjectData();
                    head.objectData.id = io.Reader.ReadUInt32();
                    head.objectData.unk1 = io.Reader.ReadUInt32();
                    head.objectData.tailOffset = io.Reader.ReadInt32();

                    io.Position = GetFileOffset(head.objectData.tailOffset);

                    head.tail = new Tail();
                    head.tail.tagId = io.Reader.ReadUInt32();
                    head.tail.data = io.Reader.ReadBytes(head.size - 28);
                    objects.Add(head);

                    if (head.nextOffset == 0)
                        break;

                    io.Position = GetFileOffset(head.nextOffset);
                }

                // God mode counts as on only when all eight bytes at 212–219 of the player data
                // are zero.
                invincible = true;
                for (int i = 0; i < 8; i++)
                    if (objects[GetObjectIndexFromId(playerId)].tail.data[212 + i] != 0x00)
                    {
                        invincible = false;
                        break;
                    }

                // Each grenade count is one byte, so it reads as a value from 0 to 255.
                fragNades = objects[GetObjectIndexFromId(playerId)].tail.data[794];

                plasmaNades = objects[GetObjectIndexFromId(playerId)].tail.data[795];

                // Weapon ids are four bytes with the high byte first; an id of 0xFFFFFFFF is
                // skipped below, which leaves its clip and ammo at 0.
                weap1Id = (((uint)objects[GetObjectIndexFromId(playerId)].tail.data[756]) << 24 |
                    ((uint)objects[GetObjectIndexFromId(playerId)].tail.data[757]) << 16 |
                    ((uint)objects[GetObjectIndexFromId(playerId)].tail.data[758]) << 8 |
                    ((uint)objects[GetObjectIndexFromId(playerId)].tail.data[759]));

                weap2Id = (((uint)objects[GetObjectIndexFromId(playerId)].tail.data[760]) << 24 |
                    ((uint)objects[GetObjectIndexFromId(playerId)].tail.data[761]) << 16 |
                    ((uint)objects[GetObjectIndexFromId(playerId)].tail.data[762]) << 8 |
                    ((uint)objects[GetObjectIndexFromId(playerId)].tail.data[763]));

                if (weap1Id != 0xFFFFFFFF)
                {
                    // Ammo and clip are two-byte values with the high byte first, so bytes 0x01
                    // and 0x2C give 300; the cast to short makes values above 32767 negative.
                    weap1Ammo = (short)(((uint)objects[GetObjectIndexFromId(weap1Id)].tail.data[690]) << 8 |
                        ((uint)objects[GetObjectIndexFromId(weap1Id)].tail.data[691]));

                    weap1Clip = (short)(((uint)objects[GetObjectIndexFromId(weap1Id)].tail.data[692]) << 8 |
                        ((uint)objects[GetObjectIndexFromId(weap1Id)].tail.data[693]));
                }

                if (weap2Id != 0xFFFFFFFF)
                {
                    weap2Ammo = (short)(((uint)objects[GetObjectIndexFromId(weap2Id)].tail.data[690]) << 8 |
                        ((uint)objects[GetObjectIndexFromId(weap2Id)].tail.data[691]));

                    weap2Clip = (short)(((uint)objects[GetObjectIndexFromId(weap2Id)].tail.data[692]) << 8 |
                        ((uint)objects[GetObjectIndexFromId(weap2Id)].tail.data[693]));
                }
            }

            public void Save()
            {
                // Only the checked case writes anything: the eight bytes at 212–219 are zeroed,
                // and when unchecked they keep what was read.
                if (invincible)
                {
                    byte[] empty1 = new byte[4];
                    Array.Copy(empty1, 0, objects[GetObjectIndexFromId(playerId)].tail.data, 212, 4);
                    byte[] empty2 = new byte[4];
                    Array.Copy(empty2, 0, objects[GetObjectIndexFromId(playerId)].tail.data, 216, 4);
                }

                // The (byte) cast keeps the low 8 bits, so 300 would be stored as 44; the text
                // boxes cap entries at 127.
                objects[GetObjectIndexFromId(playerId)].tail.data[794] = (byte)fragNades;
                objects[GetObjectIndexFromId(playerId)].tail.data[795] = (byte)plasmaNades;

                if (weap1Id != 0xFFFFFFFF)
                {
                    // Splits each short back into its high byte and then its low byte, the reverse
                    // of Parse; 300 becomes 0x01 and 0x2C.
                    objects[GetObjectIndexFromId(weap1Id)].tail.data[690] = (byte)((weap1Ammo & 0xFF00) >> 8);
                    objects[GetObjectIndexFromId(weap1Id)].tail.data[691] = (byte)(weap1Ammo & 0x00FF);

                    objects[GetObjectIndexFromId(weap1Id)].tail.data[692] = (byte)((weap1Clip & 0xFF00) >> 8);
                    objects[GetObjectIndexFromId(weap1Id)].tail.data[693] = (byte)(weap1Clip & 0x00FF);
                }

                if (weap2Id != 0xFFFFFFFF)
                {
                    objects[GetObjectIndexFromId(weap2Id)].tail.data[690] = (byte)((weap2Ammo & 0xFF00) >> 8);
                    objects[GetObjectIndexFromId(weap2Id)].tail.data[691] = (byte)(weap2Ammo & 0x00FF);

                    objects[GetObjectIndexFromId(weap2Id)].tail.data[692] = (byte)((weap2Clip & 0xFF00) >> 8);
                    objects[GetObjectIndexFromId(weap2Id)].tail.data[693] = (byte)(weap2Clip & 0x00FF);
                }

                // Every record is rewritten at the same positions it was read from, so the layout
                // does not change and only the tail bytes carry edits.
                io.Position = firstOffset;

                foreach (Head head in objects)
                {
                    io.Writer.Write(head.magic);
                    io.Writer.Write(head.size);
                    io.Writer.Write(head.objectDataOffset);
                    io.Writer.Write(head.nextOffset);
                    io.Writer.Write(head.prevOffset);

                    // GetFileOffset(x) - 8 gives the same position as GetFileOffset(x - 8), which
                    // Parse uses.
                    io.Position = GetFileOffset(head.objectDataOffset) - 8;

                    io.Writer.Write(head.objectData.id);
                    io.Writer.Write(head.objectData.unk1);
                    io.Writer.Write(head.objectData.tailOffset);

                    io.Position = GetFileOffset(head.objectData.tailOffset);

                    io.Writer.Write(head.tail.tagId);
                    io.Writer.Write(head.tail.data);

                    if (head.nextOffset != 0)
                        io.Position = GetFileOffset(head.nextOffset);
                }

                // The checksum is computed last because it must cover the bytes just written: a
                // CRC32 of everything from startOffset + 4 to the end, stored at startOffset.
                io.Position = startOffset + 4;
                byte[] crc = io.Reader.ReadBytes((int)io.Length - (startOffset + 4)).CRC32();
                io.Position = startOffset;
                io.Writer.Write(crc);
            }

            private int GetFileOffset(int memOffset)
            {
                // Turns an offset stored in the save into a file position by subtracting a fixed
                // base; Parse and Save both go through it, so reads and writes agree.
                return memOffset - 450540;
            }

            private int GetObjectIndexFromId(uint id)
            {
                // Matches on the high 16 bits only, so 0x00070000 and 0x0007FFFF find the same
                // record; the first match in chain order wins, and no match throws.
                for (int i = 0; i < objects.Count; i++)
                    if ((objects[i].objectData.id & 0xFFFF0000) == (id & 0xFFFF0000))
                        return i;

                throw new Exception("Object at 0x" + id.ToString("X") + " could not be found!");
            }

            /// <summary>
            /// Head is a struct, so objects[i] yields a copy; edits through tail.data still reach
            /// the stored record because the array is shared, but changes to the struct's own
            /// fields would not.
            /// </summary>
            public struct Head
            {
                public uint magic;
                public int size;
                public int objectDataOffset;
                public ObjectData objectData;
                public int nextOffset;
                public int prevOffset;
                public Tail tail;
            }

            /// <summary>
            /// Read from 8 bytes before the header's object data offset; tailOffset gives the
            /// position of the Tail.
            /// </summary>
            public struct ObjectData
            {
                public int tailOffset;
                public uint id;
                public uint unk1;
            }

            /// <summary>
            /// tagId is written back unchanged, and data holds the bytes the edits index into, such
            /// as 794 and 795 for the grenade counts.
            /// </summary>
            public struct Tail
            {
                public uint tagId;
                public byte[] data;
            }
        }
    }
}
