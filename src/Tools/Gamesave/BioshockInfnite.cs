/*
 * Reads a BioShock Infinite save through FileIo. It locates the player block at the first
 * occurrence of a two-byte pattern, inflates it with zlib, skips two counted tables and reads
 * money and lockpicks after a 4-byte marker. Save writes the two ints back, recompresses, and
 * rebuilds the file from the kept prefix and suffix. It also rewrites the size fields in the block
 * header and adjusts the int at offset 16 by the change in compressed size.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Modio.FileSystem;
using Modio.Core;
using Modio.Core.Controls;
using Modio.Core.IO;
using Ionic.Zlib;

namespace Modio.Tools.Gamesave
{
    public partial class BioshockInfnite : Tool
    {
        public class BioShockInfiniteSave
        {
            private CoreIO io;
            private byte[] dataBeforeBlock0;
            private byte[] dataAfterBlock0;
            private byte[] originalCompressedBlock0Data;
            private byte[] uncompressedBlock0Data;

            private int money;
            private int lockpicks;
            private long moneyPos = -1;
            private long lockpickPos = -1;

            public BioShockInfiniteSave(CoreIO io)
            {
                this.io = io;
                Read();
            }

            private void Read()
            {
                io.Position = 0;
                // The first four bytes must match a fixed value.
                if (io.Reader.ReadUInt32() != 3259523290)
                    throw new Exception("Invalid file.");

                // there is a repeating 16 byte block with headers or something
                // so I just find the first 120 DA before the player data
                long[] firstBlockOffset = io.Reader.Find(new byte[] { 0x78, 0xDA }, EndianReader.FindOrigin.Begin, 1);
                if (firstBlockOffset.Length != 1)
                    throw new Exception("Player data not found.");
                io.Position = 0;
                // The block header is the 16 bytes before the pattern; the code skips its first 8
                // and reads the compressed and uncompressed lengths from the last 8. For example,
                // a pattern at 200 gives a prefix of 0..183 and lengths at 192 and 196.
                dataBeforeBlock0 = io.Reader.ReadBytes((int)firstBlockOffset[0] - 16);

                io.Position = io.Position + 8;
                int totalDataLength = io.Reader.ReadInt32();
                int uncompressedLength1 = io.Reader.ReadInt32();
                byte[] compressedBlock0Data = io.Reader.ReadBytes(totalDataLength);
                originalCompressedBlock0Data = compressedBlock0Data;
                dataAfterBlock0 = io.Reader.ReadBytes((int)io.Length - (int)io.Position);
                try { uncompressedBlock0Data = ZlibStream.UncompressBuffer(compressedBlock0Data); }
                catch { throw new Exception("Unable to expand player data"); }

                if (uncompressedBlock0Data.Length != uncompressedLength1)
                    throw new Exception("Player data invalid size.");

                CoreIO data = new CoreIO(uncompressedBlock0Data, EndianStyle.BigEndian);
                // The first int of the inflated data must equal the number of bytes that follow
                // it.
                if (data.Reader.ReadInt32() != data.Length - 4)
                    throw new Exception("Player data is invalid.");
                // Skips a counted table at offset 45 with 16-byte entries (a float and three
                // 4-byte ints). It then skips 4 bytes, a second table of 21-byte entries and 1
                // more byte, so three entries in the second table skip 4 + 63 + 1 = 68 bytes.
                data.Position = 45;
                int countValues = data.Reader.ReadInt32();
                data.Position += countValues * (sizeof(float) + 3 * 4);
                int countMaxValues = data.Reader.ReadInt32();
                data.Position += 4 + countMaxValues * (4 + 1 + (2 * sizeof(double))) + 1;

                // Because the search starts after the tables, earlier copies of the marker are
                // ignored; money follows the marker directly and lockpicks sit 28 bytes further
                // on.
                long[] money = data.Reader.Find(new byte[] { 0xC1, 0x25, 0x81, 0xB2 }, EndianReader.FindOrigin.Current, 1);
                if (money.Length != 1)
                    throw new Exception("Player data parse error.");

                moneyPos = money[0] + 4;
                lockpickPos = moneyPos + 28;

                data.Position = moneyPos;
                this.money = data.Reader.ReadInt32();

                data.Position = lockpickPos;
                lockpicks = data.Reader.ReadInt32();

                data.Close();
            }

            public int Money { get { return money; } set { money = value; } }
            public int Lockpicks { get { return lockpicks; } set { lockpicks = value; } }

            public void Save()
            {
                CoreIO data = new CoreIO(uncompressedBlock0Data, EndianStyle.BigEndian);

                data.Position = moneyPos;
                data.Writer.Write(money);

                data.Position = lockpickPos;
                data.Writer.Write(lockpicks);

                uncompressedBlock0Data = data.ToArray();

                data.Close();

                io.Stream.SetLength(0);
                io.Writer.Write(dataBeforeBlock0);

                byte[] newBlock = ZlibStream.CompressBuffer(uncompressedBlock0Data);
                // After the prefix is written, the code steps back 12 bytes to set a field to the
                // new compressed length plus 24, then returns to the prefix end and writes both
                // length pairs of the 16-byte header.
                io.Position -= 12;
                io.Writer.Write(newBlock.Length + 24);
                io.Position += 8;
                io.Writer.Write(newBlock.Length);
                io.Writer.Write(uncompressedBlock0Data.Length);
                io.Writer.Write(newBlock.Length);
                io.Writer.Write(uncompressedBlock0Data.Length);
                io.Writer.Write(newBlock);

                io.Writer.Write(dataAfterBlock0);

                // The int at offset 16 moves by the change in compressed size; for example, 5000
                // bytes shrinking to 4900 lowers it by 100.
                io.Position = 16;
                int bytesToEnd = io.Reader.ReadInt32();
                io.Position = 16;
                io.Writer.Write(bytesToEnd + (newBlock.Length - originalCompressedBlock0Data.Length));
            }
        }

		BioShockInfiniteSave save;

        public BioshockInfnite()
            : base("5454085d", "BioShock Infinite", true)
		{
			InitializeComponent();
		}

        public override void AfterOpen()
        {
            save = new BioShockInfiniteSave(FileIo);

            txtMoney.Text = save.Money.ToString();
            txtLockpicks.Text = save.Lockpicks.ToString();
        }

        public override void BeforeSave()
        {
            // The designer limits these boxes to 0..99999 and 0..999; int.Parse throws on empty
            // text.
            save.Money = int.Parse(txtMoney.Text);
            save.Lockpicks = int.Parse(txtLockpicks.Text);

            save.Save();
        }
	}
}
