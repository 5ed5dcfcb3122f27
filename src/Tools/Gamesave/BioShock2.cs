/*
 * Opens a BioShock 2 save package, finds one zlib-compressed block by scanning for a marker value,
 * inflates it and reads money and Adam as big-endian 32-bit ints found by a byte-pattern search.
 * AfterOpen takes the second entry of the first directory in the package as FileIo, builds
 * BioShock2Save over it and fills the text boxes. BeforeSave parses the boxes back and has the
 * save patch the inflated buffer, recompress it and rebuild the file around the kept surrounding
 * bytes. It then copies the result into the package. The constructor's Read must run before Save,
 * which relies on the positions and byte pieces it stores.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Modio.FileSystem;
using Modio.Core.Controls;
using Modio.Core.IO;
using Ionic.Zlib;

namespace Modio.Tools.Gamesave
{
	public partial class BioShock2 : Tool
	{
        /// <summary>
        /// Splits the file into three pieces (bytes before the block, the block, bytes after) so
        /// that Save can reassemble it with only the block changed.
        /// </summary>
        public class BioShock2Save
        {
            private CoreIO io;
            private byte[] dataBeforeBlock0;
            private byte[] dataAfterBlock0;
            private byte[] originalCompressedBlock0Data;
            private byte[] uncompressedBlock0Data;

            private int money;
            private int adam;
            /// <summary>
            /// These are offsets into uncompressedBlock0Data, not into the file, and stay -1 until
            /// Read locates them.
            /// </summary>
            private long moneyPos = -1;
            private long adamPos = -1;

            public int Money { get { return money; } set { money = value; } }
            public int Adam { get { return adam; } set { adam = value; } }

            public BioShock2Save(CoreIO io)
            {
                this.io = io;
                Read();
            }

            private void Read()
            {
                // The file must begin with a fixed 32-bit value; the marker scan then starts at
                // offset 12.
                if (io.Reader.ReadUInt32() != 2653586369)
                    throw new Exception("Invalid file.");
                io.Position = 12;

                long pos;
                // Steps forward 4 bytes at a time and tests the int 4 bytes ahead; on a match the
                // position is rewound so it points at the block header (compressed length, then
                // uncompressed length).
                while (true)
                {
                    pos = io.Position;
                    io.Position += 4;
                    if (io.Reader.ReadInt32() == 32768)
                    {
                        io.Position = pos;
                        break;
                    }
                    io.Position = pos + 4;
                }
                // Everything before the header is kept verbatim in dataBeforeBlock0, and
                // everything after the compressed bytes is kept in dataAfterBlock0.
                int beforeBlockOffset = (int)io.Position;

                io.Position = 0;
                dataBeforeBlock0 = io.Reader.ReadBytes(beforeBlockOffset);
                int compressedLen = io.Reader.ReadInt32();
                int uncompressedLen = io.Reader.ReadInt32();
                originalCompressedBlock0Data = io.Reader.ReadBytes(compressedLen);
                dataAfterBlock0 = io.Reader.ReadBytes((int)io.Length - (int)io.Position);
                try { uncompressedBlock0Data = ZlibStream.UncompressBuffer(originalCompressedBlock0Data); }
                catch { throw new Exception("Unable to expand player data"); }

                // The inflated size must equal the length stored in the header, or the block is
                // rejected.
                if (uncompressedBlock0Data.Length != uncompressedLen)
                    throw new Exception("Player data invalid size.");

                CoreIO data = new CoreIO(uncompressedBlock0Data, EndianStyle.BigEndian);
                byte[] segment1 = { 0x44, 0x00, 0x65, 0x00, 0x66, 0x00, 0x61, 0x00, 0x75, 0x00,
                                    0x6C, 0x00, 0x74 };
                byte[] segment2 = { 0x03, 0x00, 0x00, 0x00, 0x00, 0x22 };
                byte[] segment3 = { 0x41 };
                int segment3DistFromMatch = 9;

                // 'Default'
                long[] matches = data.Reader.Find(segment1, EndianReader.FindOrigin.Begin, 1);
                if (matches.Length == 0)
                    throw new Exception("Unable to parse player data: error 1");

                // (somewhere between)
                data.Position = matches[0];
                // Each search starts from the previous match, so the 0x22 byte and segment2 are
                // only accepted when they follow the first pattern in that order.
                matches = data.Reader.Find(new byte[] { 0x22 }, EndianReader.FindOrigin.Current, 1);
                if (matches.Length == 0)
                    throw new Exception("Unable to parse player data: error 2");
                // [unknown]
                data.Position = matches[0];
                matches = data.Reader.Find(segment2, EndianReader.FindOrigin.Current, 1);
                if (matches.Length == 0)
                    throw new Exception("Unable to parse player data: error 3");

                // verify
                data.Position = matches[0] + segment2.Length + segment3DistFromMatch;
                // The match is confirmed only if the byte 9 past the end of segment2 is 0x22.
                if (data.Reader.ReadByte() != 0x22)
                    throw new Exception("Unable to parse player data: error 4");

                data.Position = matches[0] + segment2.Length;

                // Money is the int right after segment2 and Adam is 10 bytes later; for example,
                // if segment2 is found at 100, money is at 106, Adam at 116, and the verify byte
                // at 115.
                moneyPos = data.Position;
                adamPos = data.Position + 10;

                data.Position = moneyPos;
                money = data.Reader.ReadInt32();

                data.Position = adamPos;
                adam = data.Reader.ReadInt32();

                data.Close();
            }

            /// <summary>
            /// Overwrites both ints in the inflated buffer, then rebuilds the file with the header
            /// lengths taken from the new compressed size, so the header stays correct when
            /// recompression changes the size.
            /// </summary>
            public void Save()
            {
                CoreIO data = new CoreIO(uncompressedBlock0Data, EndianStyle.BigEndian);

                data.Position = moneyPos;
                data.Writer.Write(money);

                data.Position = adamPos;
                data.Writer.Write(adam);

                // update uncomp. data
                uncompressedBlock0Data = data.ToArray();

                data.Close();

                // Truncating first means a shorter recompressed block leaves no old bytes at the
                // end of the file.
                io.Stream.SetLength(0);
                io.Writer.Write(dataBeforeBlock0);
                byte[] newBlock = ZlibStream.CompressBuffer(uncompressedBlock0Data);
                io.Writer.Write(newBlock.Length);
                io.Writer.Write(uncompressedBlock0Data.Length);
                io.Writer.Write(newBlock);
                io.Writer.Write(dataAfterBlock0);
            }
        }

        BioShock2Save save;

		public BioShock2()
            : base("54540861", "BioShock 2", false, true)
		{
			InitializeComponent();
		}

        public override void AfterOpen()
        {
            base.AfterOpen();
            SetFileIo(Package.Filesystem.GetEntries(Package.Filesystem.GetEntries("")[0].Path)[1], EndianStyle.BigEndian);
            save = new BioShock2Save(FileIo);

            txtMoney.Text = save.Money.ToString();
            txtAdam.Text = save.Adam.ToString();
        }

        public override void BeforeSave()
        {
            base.BeforeSave();
            // int.Parse throws on empty or non-numeric text; the designer sets these boxes to
            // numbers from 0 up to 999 and 9999.
            save.Money = int.Parse(txtMoney.Text);
            save.Adam = int.Parse(txtAdam.Text);

            save.Save();
            // Save changes only FileIo, so the change is kept only once these bytes are copied
            // back to the same package entry.
            Package.Filesystem.SetFileData(Package.Filesystem.GetEntries(Package.Filesystem.GetEntries("")[0].Path)[1].Path, FileIo.ToArray());
        }
	}
}
