/*
 * Reads a Black Ops II save file, checks its header, hashes and decrypts its payload, then takes
 * one LZO-compressed block out of it and lists the name/value string pairs that block holds. The
 * BlackOps2Save constructor does all the parsing in one pass over the file's CoreIO and fills
 * Dvars and block. The tool's AfterOpen builds it from the opened file and copies both into the
 * list view and the status label. Crypt_CTR is the only helper, and it is called once, after the
 * hash has been computed over the still-encrypted payload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Parameters;

namespace Modio.Tools.Gamesave
{
    public class BlackOps2 : Tool
    {
        /// <summary>
        /// Parsed form of one save: Dvars and block are set by the constructor, and any parse
        /// failure throws before an instance is returned.
        /// </summary>
        private class BlackOps2Save
        {
            public Dictionary<string, string> Dvars;
            /// <summary>
            /// Which decompressed block held the values: 5 for the first candidate and 6 for the
            /// second; the user sees it only as a plain number.
            /// </summary>
            public int block = 0;
            private Core.IO.CoreIO io;

            /// <summary>
            /// Key for the counter-mode decryption in Crypt_CTR; its 32 bytes make it a 256-bit
            /// Rijndael key.
            /// </summary>
            public readonly byte[] ctrKey = new byte[]
            {
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
            };

            /// <summary>
            /// Goes into the hash ahead of the IV and the payload; exactly 0x10 bytes of it are
            /// used.
            /// </summary>
            public readonly byte[] hashSalt = new byte[]
            {
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
            };

            public BlackOps2Save(Core.IO.CoreIO io)
            {
                this.io = io;
                // Header layout read below: a 12-byte file name at 0x3E0, the payload size at
                // 0x450, the 32-byte expected hash at 0x458, the 32-byte IV at 0x478 and the
                // payload at 0x580.
                io.Stream.Position = 0x3E0;
                // Any file whose name field isn't exactly this text is rejected before anything
                // else is read.
                if (io.Reader.ReadAsciiString(0xC) != "savegame.svg") throw new Exception("Save file not valid!");

                io.Stream.Position = 0x450;
                // hashedSize is both the number of payload bytes read and the number hashed, so
                // the hash covers the whole encrypted payload.
                int hashedSize = io.Reader.ReadInt32();

                io.Position = 0x458;
                byte[] correctHash = io.Reader.ReadBytes(0x20);

                io.Stream.Position = 0x478;
                byte[] iv = io.Reader.ReadBytes(0x20);

                io.Stream.Position = 0x580;
                byte[] data = io.Reader.ReadBytes(hashedSize);

                // The hash input is the salt (16 bytes), then the IV (32 bytes), then the payload,
                // fed in that order; Hash can only be read after TransformFinalBlock.
                SHA256 sha256 = new SHA256Managed();
                sha256.TransformBlock(this.hashSalt, 0, 0x10, null, 0);
                sha256.TransformBlock(iv, 0, 0x20, null, 0);
                sha256.TransformFinalBlock(data, 0, hashedSize);
                byte[] hash = sha256.Hash;

                MessageBox.Show(hash.CompareTo(correctHash).ToString());

                // The hash has to be computed before this call, because Crypt_CTR advances the iv
                // array in place and iv no longer holds the header value afterwards.
                byte[] dec = Crypt_CTR(data, iv);

                // The decrypted payload is a run of big-endian Int32 length-prefixed sections; the
                // first five are stepped over to reach the compressed blocks.
                Core.IO.EndianReader r = new Core.IO.EndianReader(new MemoryStream(dec), Core.IO.EndianStyle.BigEndian);

                int zzKnownMagic1 = r.ReadInt32();
                r.Seek(zzKnownMagic1 + 4);
                // From here on, the cursor moves past each read length, plus 4 extra bytes for
                // this section and the next; e.g. a length of 0x20 read at 0x100 leaves the cursor
                // at 0x128.
                int zzNotVeryRandomData1 = r.ReadInt32();
                r.BaseStream.Position += zzNotVeryRandomData1 + 4;
                int zzStatsK = r.ReadInt32();
                r.BaseStream.Position += zzStatsK + 4;
                int save = r.ReadInt32();
                r.BaseStream.Position += save;
                int zzNotVeryRandomData2 = r.ReadInt32();
                r.BaseStream.Position += zzNotVeryRandomData2;

                byte[] viableBlock = null;
                LZO lzo = new LZO();

                // First candidate block: an Int32 byte count, then that many LZO1X-compressed
                // bytes, which are decompressed before the check.
                int len = r.ReadInt32();
                byte[] block1 = r.ReadBytes(len).LZO1XDecompress();
                // A block is accepted only if its decompressed byte at 0xEE3 equals 29; a block
                // shorter than 0xEE4 bytes throws IndexOutOfRangeException here.
                if (block1[0xEE3] == 29)
                {
                    viableBlock = block1;
                    block = 5;
                }

                // The second block is read only when the first one failed the check; the cursor
                // then sits right after the first block.
                if (viableBlock == null)
                {
                    lzo = new LZO();
                    int len2 = r.ReadInt32();
                    byte[] block2 = r.ReadBytes(len2).LZO1XDecompress();
                    if (block2[0xEE3] == 29)
                    {
                        viableBlock = block2;
                        block = 6;
                    }
                }

                // If neither block passed, viableBlock is still null, and constructing the
                // MemoryStream for it below throws ArgumentNullException, so Dvars is never
                // created.
                r.Close();

                // Variables are in the around the same area usually, so we'll just search 
                // from 0xF50, should be efficient enough

                Core.IO.EndianReader br = new Core.IO.EndianReader(new MemoryStream(viableBlock), Core.IO.EndianStyle.BigEndian);
                Dvars = new Dictionary<string, string>();

                br.Seek(0xF50);

                // Entries are pairs of ASCII strings, each with an Int32 length prefix, name first
                // and value second; a name length of -1 ends the list, and there is no other stop
                // condition.
                while (true)
                {
                    int dvarlength = br.ReadInt32();
                    if (dvarlength == -1) break;
                    string name = br.ReadAsciiString(dvarlength);
                    int valLength = br.ReadInt32();
                    string value = br.ReadAsciiString(valLength);
                    // Dictionary.Add throws ArgumentException when a name repeats, which aborts
                    // the whole parse.
                    Dvars.Add(name, value);
                }

                br.Close();
            }

            /// <summary>
            /// Decrypts with Rijndael in counter mode, one 16-byte block at a time, into a copy;
            /// data is left unchanged, but iv is advanced in place.
            /// </summary>
            private byte[] Crypt_CTR(byte[] data, byte[] iv)
            {
                byte[] dec = new byte[data.Length];
                Buffer.BlockCopy(data, 0, dec, 0, data.Length);
                RijndaelEngine engine = new RijndaelEngine();

                // Integer division drops a trailing partial block: e.g. 100 bytes give 6 blocks,
                // and bytes 96 to 99 are returned as copied, still encrypted.
                int blockCount = dec.Length / 16;
                for (int i = 0; i < blockCount; i++)
                {
                    // A fresh SicBlockCipher is built for each block from the current iv, so only
                    // the manual increment below moves the counter forward.
                    SicBlockCipher cipher = new SicBlockCipher(engine);
                    // The counter is one 16-byte cipher block: the IV's first 16 bytes.
                    cipher.Init(false, new ParametersWithIV(new KeyParameter(ctrKey), iv, 0, 16));

                    int pos = i * 16;
                    cipher.ProcessBlock(dec, pos, dec, pos);

                    // Adds 1 to the counter with byte 0 as the lowest byte and carries upward
                    // through bytes 0 to 0x1E at most; e.g. FF 03 becomes 00 04, and the carry
                    // stops at the first byte that doesn't wrap to zero.
                    for (int j = 0; j < 0x1F; j++)
                    {
                        iv[j] = Convert.ToByte((iv[j] + 1) & 0xFF);
                        if (iv[j] != 0) break;
                    }
                }
                return dec;
            }
        }

        /// <summary>
        /// Set by AfterOpen and null until a file has been opened.
        /// </summary>
        BlackOps2Save save;

        /// <summary>
        /// Registers the tool with its title id and display name as a gamesave tool, which is the
        /// type ToolList filters on.
        /// </summary>
        public BlackOps2() : base("415608C3", "COD: Black Ops II", false, ToolTypes.Gamesave)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Any parse exception from the save constructor leaves this method before the list is
        /// touched; otherwise each Dvars entry becomes one row of name and value.
        /// </summary>
        public override void AfterOpen()
        {
            save = new BlackOps2Save(FileIo);
            foreach (string dvar in save.Dvars.Keys)
            {
                ListViewItem item = new ListViewItem(dvar);
                item.SubItems.Add(save.Dvars[dvar]);
                listView1.Items.Add(item);
            }

            coreLabel1.Text = "Block: " + save.block.ToString();
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private Modio.Core.Controls.CoreLabel coreLabel1;
        private Modio.Core.Controls.CoreLabel coreLabel2;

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
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel2 = new Modio.Core.Controls.CoreLabel();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(3, 50);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(443, 306);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Dvar";
            this.columnHeader1.Width = 245;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Value";
            this.columnHeader2.Width = 118;
            // 
            // coreLabel1
            // 
            this.coreLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.Location = new System.Drawing.Point(3, 362);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.Size = new System.Drawing.Size(103, 23);
            this.coreLabel1.TabIndex = 1;
            this.coreLabel1.Text = "No save loaded";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel2
            // 
            this.coreLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.Location = new System.Drawing.Point(3, 9);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.Size = new System.Drawing.Size(443, 35);
            this.coreLabel2.TabIndex = 2;
            this.coreLabel2.Text = "Try this on many saves. Report whether it worked and which block it says and then " +
    "upload the save to the site.";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // BlackOps2
            // 
            this.Controls.Add(this.coreLabel2);
            this.Controls.Add(this.coreLabel1);
            this.Controls.Add(this.listView1);
            this.Name = "BlackOps2";
            this.Size = new System.Drawing.Size(451, 388);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
