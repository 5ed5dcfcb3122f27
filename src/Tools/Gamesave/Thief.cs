/*
 * Parses a save made of zlib-compressed blocks placed one after another. AfterOpen builds a
 * ThiefSave from the opened file, and its constructor reads one Block after another until the
 * stream ends. Each Block reads its own header and payload, and then OpenIO wraps that payload in
 * a big-endian reader that decompresses it. Nothing from the parsed blocks is shown on screen.
 */
using System;
using System.Windows.Forms;
using System.IO;

using Modio.Core.IO;

using Ionic.Zlib;

namespace Modio.Tools.Gamesave
{
    public class Thief : Tool
    {
        ThiefSave save;

        private System.ComponentModel.IContainer components = null;

        public Thief()
            : base("53510803", "Thief", false, "R.sav")
        {
            InitializeComponent();
        }

        public override void AfterOpen()
        {
            save = new ThiefSave(FileIo);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        public class ThiefSave
        {
            private MemoryStream save;

            public ThiefSave(CoreIO io)
            {
                save = new MemoryStream((int)io.Stream.Length);

                // Each Block constructor moves io past its padding, header and payload, so the
                // loop ends once the last block's bytes have been read.
                while (io.Position < io.Length)
                {
                    Block block = new Block(io);
                    block.OpenIO();
                }
            }

            private void ReadBlock(CoreIO io, MemoryStream ms)
            {
                if (io.Reader.ReadUInt32() != 0x01)
                {
                    throw new Exception("Invalid block magic!");
                }
                io.Stream.Position += 4;

                int allocatedSize = io.Reader.ReadInt32();
                int usedSize = io.Reader.ReadInt32();

                io.Stream.Position += 8;

                ms.Write(io.Reader.ReadBytes(usedSize - 24), 0, usedSize - 24);
                io.Stream.Position += allocatedSize - usedSize;
            }

            public class Block
            {
                public uint Unk1;
                public uint Unk2;
                public uint Magic;
                public uint Unk3;
                public int Type;
                public int AllocatedSize;
                public int UsedSize;
                public uint Unk4;
                public int CompressedSize;
                public uint Unk5;

                public byte[] CompressedData;

                public CoreIO io;

                public Block(CoreIO reader)
                {
                    // Blocks start on 8-byte boundaries, so padding is skipped first; for example,
                    // a position of 45 moves to 48 before the header is read.
                    while (reader.Position % 8 != 0)
                    {
                        reader.Position += 1;
                    }

                    // The header is ten 32-bit values (40 bytes) read in this fixed order.
                    // CompressedSize, the ninth value, gives how many payload bytes follow.
                    Unk1 = reader.Reader.ReadUInt32();
                    Unk2 = reader.Reader.ReadUInt32();
                    Magic = reader.Reader.ReadUInt32();
                    Unk3 = reader.Reader.ReadUInt32();
                    Type = reader.Reader.ReadInt32();
                    AllocatedSize = reader.Reader.ReadInt32();
                    UsedSize = reader.Reader.ReadInt32();
                    Unk4 = reader.Reader.ReadUInt32();
                    CompressedSize = reader.Reader.ReadInt32();
                    Unk5 = reader.Reader.ReadUInt32();

                    CompressedData = reader.Reader.ReadBytes(CompressedSize);
                }

                public void OpenIO()
                {
                    // The payload is zlib data whose inflated content is read as big-endian, and
                    // it is inflated only as bytes are read from io.
                    io = new CoreIO(new ZlibStream(new MemoryStream(CompressedData), CompressionMode.Decompress), EndianStyle.BigEndian);
                    // When that folder exists, the first AllocatedSize decompressed bytes are
                    // written to a file named after Unk1 in hexadecimal; for example, an Unk1 of
                    // 255 gives the name "FF".
                    if (Directory.Exists("D:\\Thief\\"))
                        File.WriteAllBytes("D:\\Thief\\" + Unk1.ToString("X"), io.Reader.ReadBytes(AllocatedSize));
                }
            }
        }
    }
}
