/*
 * Reads the block table of a save and scans one block for records, but writes nothing back, since
 * BeforeSave is empty. The loader reads an entry count at offset 8 and then that many 20-byte
 * entries. It copies the bytes of entry 3 into a separate big-endian CoreIO and walks unk1 records
 * of that block. Whenever a record's id matches a fixed value, it shows that record's saveTime in
 * a message box.
 */
namespace Modio.Tools.Gamesave
{
    using System;
    using System.Windows.Forms;

    using Modio.Core.IO;
    using Modio.FileSystem;

    public partial class ResientEvilORC : Tool
    {
        private ResidentEvilORCSave save;

        /// <summary>
        ///   Initializes a new instance of the <see cref="ResientEvilORC" /> class.
        /// </summary>
        public ResientEvilORC()
            : base("4343081D", "Resident Evil ORC", false)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// After opening the tool, load all data for GUI
        /// </summary>
        public override void AfterOpen()
        {
            // All parsing runs in the constructor, so its exceptions come out of AfterOpen.
            this.save = new ResidentEvilORCSave(this.FileIo);
        }

        /// <summary>
        /// Before saving / injecting hax etc.
        /// </summary>
        public override void BeforeSave()
        {
        }

        public class ResidentEvilORCSave
        {
            private CoreIO io;
            private ResidentEvilORCBlockEntry[] blockEntrys;
            public ResidentEvilORCSave(CoreIO io)
            {
                this.io = io;
                this.load();
            }

            private void load()
            {
                io.Position = 0x8;
                int entriesCount = io.Reader.ReadInt32();
                // A count of zero or less throws an Exception with an empty message. Entry 3 is
                // used below, so a count under 4 fails there with an IndexOutOfRangeException.
                if (entriesCount <= 0)
                {
                    throw new Exception("");
                }
                blockEntrys = new ResidentEvilORCBlockEntry[entriesCount];
                // Entries follow the count directly, and each is five 4-byte fields, so entry n
                // starts at 0xC + 20 * n.
                for (int n = 0; n < entriesCount; n++)
                {
                    blockEntrys[n] = new ResidentEvilORCBlockEntry()
                    {
                        index = io.Reader.ReadInt32(),
                        unk1 = io.Reader.ReadInt32(),
                        offset = io.Reader.ReadInt32(),
                        length = io.Reader.ReadInt32(),
                        checksum = io.Reader.ReadUInt32()
                    };
                }
                io.Position = blockEntrys[3].offset;
                byte[] data = io.Reader.ReadBytes(blockEntrys[3].length);
                // The block is parsed from this copy, so dio positions count from 0 at the block's
                // first byte, and reads from it are big-endian.
                CoreIO dio = new CoreIO(data, EndianStyle.BigEndian);

                // Entry 3's unk1 serves as the record count. Each record is 12 bytes: a uint id, 4
                // skipped bytes and the int saveTime.
                for (int a = 0; a < blockEntrys[3].unk1; a++)
                {
                    uint characterId = dio.Reader.ReadUInt32();
                    dio.Position += 4;
                    int saveTime = dio.Reader.ReadInt32();
                    if (characterId == 0xB8485450)
                    {
                        MessageBox.Show(saveTime.ToString());
                    }
                }
            }

            public struct ResidentEvilORCBlockEntry
            {
                public int index;
                public int unk1;
                public int offset;
                public int length;
                public uint checksum;
            }
        }
    }
}
