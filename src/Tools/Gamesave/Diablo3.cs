/*
 * Decrypts the first character save found under the package's heroes folder and parses it into a
 * Diablo3Save. It then fills five list panels with the dial ids, the block indices of three tables
 * and the main-hand items. Parsing is one forward pass over a big-endian stream: fixed header
 * fields, a length-prefixed name, then each section read where the previous one stopped, with
 * fixed skips between them. Diablo3Table is the shared reader, since the dial, the main-hand
 * inventory and the three tables are all runs of splitter, length and payload records. The two
 * buttons export the decrypted save to disk and encrypt a chosen file back into the package.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Modio.Settings;
using Modio;
using Modio.FileSystem;
using Modio.Extensions;


using Modio.Core;
using Modio.Core.IO;

namespace Modio.Tools.Gamesave
{
    public class Diablo3 : Tool
    {
        public class Diablo3Save
        {
            /// <summary>
            /// unk1 and unk1Copy are separate big-endian ints read at offsets 0 and 6; saveNumber
            /// is at offset 4, followed by one skipped byte.
            /// </summary>
            public int unk1;
            public byte saveNumber;
            public int unk1Copy;

            /// <summary>
            /// Read as ASCII after a one-byte length at offset 32, so the name holds at most 255
            /// characters, and every later offset moves with its length.
            /// </summary>
            public string playerName;

            public Diablo3Dial dial;

            public Diablo3Table table1;
            public Diablo3Table table2;
            public Diablo3Table table3;

            public Diablo3MainHand mainHand;

            /// <summary>
            /// The skips between sections are relative, so the sections must be parsed in this
            /// order. A table stops after consuming the first byte that is not its splitter, and
            /// the next skip counts from just past that byte.
            /// </summary>
            public Diablo3Save(CoreIO io)
            {
                byte[] data = io.ToArray();
                byte[] decData = Decrypt(data);

                CoreIO io2 = new CoreIO(decData, EndianStyle.BigEndian);

                unk1 = io2.Reader.ReadInt32();
                saveNumber = io2.Reader.ReadByte();
                io2.Position += 1;
                unk1Copy = io2.Reader.ReadInt32();

                io2.Position += 22;

                byte playerNameLength = io2.Reader.ReadByte();
                playerName = io2.Reader.ReadAsciiString(playerNameLength);

                io2.Position += 13;

                dial = new Diablo3Dial(io2);

                io2.Position += 55;

                table1 = new Diablo3Table(io2, 0x12, true);

                io2.Position += 9;

                table2 = new Diablo3Table(io2, 0x0A, false);

                io2.Position += 71;

                table3 = new Diablo3Table(io2, 0x52, false);

                io2.Position += 29;

                mainHand = new Diablo3MainHand(io2);

            }

            /// <summary>
            /// Running-key XOR done in place on the given array, which is also returned. Each
            /// output byte is the input XORed with the key's low byte. The key then shifts right
            /// one byte, and its new top byte is that low byte XORed with the plaintext byte.
            /// Example: low key byte 0x10 and plaintext 0x41 give a new top byte of 0x51.
            /// </summary>
            public byte[] Decrypt(byte[] data)
            {
                ulong key = 0x305F92D82EC9A01B;

                for (int i = 0; i < data.Length; i++)
                {
                    byte d = (byte)(data[i] ^ (key & 0xFF));

                    data[i] = d;

                    key = ((key ^ d) << 56) | (key >> 8);
                }

                return data;
            }

            /// <summary>
            /// Mirrors Decrypt, so Decrypt(Encrypt(x)) gives back x. The plaintext byte is kept in
            /// e before it is overwritten because the key always advances with plaintext, never
            /// with ciphertext; the array is changed in place.
            /// </summary>
            public byte[] Encrypt(byte[] data)
            {
                ulong key = 0x305F92D82EC9A01B;

                for (int i = 0; i < data.Length; i++)
                {
                    byte e = data[i];

                    byte d = (byte)(data[i] ^ (key & 0xFF));

                    data[i] = d;

                    key = ((key ^ e) << 56) | (key >> 8);
                }

                return data;
            }


            /// <summary>
            /// The dial is a sub-buffer with a one-byte length, so it is at most 255 bytes. It is
            /// parsed on its own stream as a 0x0A-split table, so the dial table can also end at
            /// the end of that buffer.
            /// </summary>
            public class Diablo3Dial
            {
                public Diablo3Table dialTable;

                public Diablo3Dial(CoreIO io)
                {
                    byte length = io.Reader.ReadByte();

                    byte[] data = io.Reader.ReadBytes(length);

                    CoreIO io2 = new CoreIO(data, EndianStyle.BigEndian);

                    dialTable = new Diablo3Table(io2, 0x0A, false);
                }

                /// <summary>
                /// Returns 0 when the block's first byte is not 0x0D. Otherwise the bytes taken by
                /// Get(1, 4) are reversed so BitConverter yields their big-endian value; bytes 00
                /// 00 01 2C give 0x12C. An index outside Blocks throws.
                /// </summary>
                public uint DialItem(int i)
                {
                    byte[] block = dialTable.Blocks[i];

                    if (block[0] != 0x0D)
                        return 0;

                    byte[] idBytes = block.Get(1, 4);
                    Array.Reverse(idBytes);

                    return BitConverter.ToUInt32(idBytes, 0);
                }
            }

            /// <summary>
            /// Reads one 0x0A-split table from the main stream and parses each of its blocks, in
            /// order, into a Diablo3MainHandItem on the block's own stream.
            /// </summary>
            public class Diablo3MainHand
            {
                private Diablo3Table inventoryTable;

                private Diablo3MainHandItem[] mainHandItems;

                public Diablo3MainHandItem[] MainHandItems
                {
                    get { return this.mainHandItems; }
                }

                public Diablo3MainHand(CoreIO io)
                {
                    this.inventoryTable = new Diablo3Table(io, 0x0A, false);

                    this.mainHandItems = new Diablo3MainHandItem[] { };

                    for (int i = 0; i < this.inventoryTable.Blocks.Length; i++)
                    {
                        CoreIO io2 = new CoreIO(this.inventoryTable.Blocks[i], EndianStyle.BigEndian);

                        Diablo3MainHandItem item = new Diablo3MainHandItem(io2);

                        // The array grows by one per parsed block, so MainHandItems ends up with
                        // one item for each table block.
                        Array.Resize(ref this.mainHandItems, this.mainHandItems.Length + 1);

                        this.mainHandItems[this.mainHandItems.Length - 1] = item;
                    }
                }

                public class Diablo3MainHandItem
                {
                    public uint blockId;

                    public int unk1;

                    public uint dialId;

                    /// <summary>
                    /// Block layout: tag 0x0A at offset 0 (any other value throws), blockId at 5,
                    /// unk1 at 13 and dialId at 32, all big-endian, so a block needs at least 36
                    /// bytes.
                    /// </summary>
                    public Diablo3MainHandItem(CoreIO io)
                    {
                        byte unkA = io.Reader.ReadByte();

                        if (unkA != 0x0A)
                        {
                            throw new Exception("Unexpected byte");
                        }

                        io.Position += 4;

                        this.blockId = io.Reader.ReadUInt32();

                        io.Position += 4;

                        this.unk1 = io.Reader.ReadInt32();

                        io.Position += 15;

                        this.dialId = io.Reader.ReadUInt32();
                    }
                }
            }

            public class Diablo3Table
            {
                private byte[][] blocks;

                public byte[][] Blocks
                {
                    get { return this.blocks; }
                }

                /// <summary>
                /// Reads records of a splitter byte, a length byte and that many payload bytes. It
                /// stops at the end of the stream or after consuming a byte that is not the
                /// splitter. With ignoreFirstSplitter, one mismatching byte is still treated as a
                /// splitter; because first only turns false on a mismatch, that allowance lasts
                /// until the first mismatch. Example with splitter 0x0A: 0A 03 AA BB CC 0A 01 DD 12
                /// gives [AA BB CC] and [DD], then stops after reading 12.
                /// </summary>
                public Diablo3Table(CoreIO io, byte splitter, bool ignoreFirstSplitter)
                {
                    this.blocks = new byte[][] { };

                    bool first = true;

                    while (io.Position < io.Length)
                    {
                        if (io.Reader.ReadByte() != splitter)
                        {
                            if (!first || !ignoreFirstSplitter)
                                break;

                            first = false;
                        }

                        byte blockLength = io.Reader.ReadByte();

                        byte[] block = io.Reader.ReadBytes(blockLength);

                        Array.Resize(ref this.blocks, this.blocks.Length + 1);

                        this.blocks[this.blocks.Length - 1] = block;

                    }

                }
            }
        }

        /// <summary>
        /// Set by AfterOpen. Both button handlers call Decrypt and Encrypt through this field, so
        /// AfterOpen must have run before either button is used.
        /// </summary>
        private Diablo3Save save;

        private System.ComponentModel.IContainer components;
        private Modio.Core.Controls.CoreButton coreButton1;
        private Modio.Core.Controls.CoreButton coreButton2;
        private Modio.Core.Controls.CoreListView clvDial;
        private Modio.Core.Controls.CoreIndentedBox cibDial;
        private Modio.Core.Controls.CoreIndentedBox cibTable1;
        private Modio.Core.Controls.CoreListView clvTable1;
        private Modio.Core.Controls.CoreIndentedBox cibTable3;
        private Modio.Core.Controls.CoreListView clvTable3;
        private Modio.Core.Controls.CoreIndentedBox cibTable2;
        private Modio.Core.Controls.CoreListView clvTable2;
        private Modio.Core.Controls.CoreIndentedBox cibMainHand;
        private Modio.Core.Controls.CoreListView clvMainHand;

        public Diablo3()
            : base("394F07D1", "Diablo 3", true)
        {
            InitializeComponent();
        }

        public override void AfterOpen()
        {
            // Only the first entry listed under heroes is parsed and shown; an empty folder makes
            // the [0] index throw.
            CoreIO io = new CoreIO(Package.Filesystem.GetFileData(@"heroes\" + Package.Filesystem.GetEntries(@"heroes\")[0].Name), EndianStyle.BigEndian);

            this.save = new Diablo3Save(io);

            Modio.Core.Controls.CoreListView.CoreListViewItem item;
            for (int i = 0; i < this.save.dial.dialTable.Blocks.Length; i++)
            {
                item = new Core.Controls.CoreListView.CoreListViewItem(this.save.dial.DialItem(i).ToString("X"));

                this.clvDial.Items.Add(item);
            }
            // Each box title gets its row count appended, for example "Dial (12)".
            this.cibDial.Title += String.Format(" ({0})", this.clvDial.Items.Count);

            for (int i = 0; i < this.save.table1.Blocks.Length; i++)
            {
                item = new Core.Controls.CoreListView.CoreListViewItem(i.ToString());

                this.clvTable1.Items.Add(item);
            }
            this.cibTable1.Title += String.Format(" ({0})", this.clvTable1.Items.Count);

            for (int i = 0; i < this.save.table2.Blocks.Length; i++)
            {
                item = new Core.Controls.CoreListView.CoreListViewItem(i.ToString());

                this.clvTable2.Items.Add(item);
            }
            this.cibTable2.Title += String.Format(" ({0})", this.clvTable2.Items.Count);

            for (int i = 0; i < this.save.table3.Blocks.Length; i++)
            {
                item = new Core.Controls.CoreListView.CoreListViewItem(i.ToString());

                this.clvTable3.Items.Add(item);
            }
            this.cibTable3.Title += String.Format(" ({0})", this.clvTable3.Items.Count);

            for (int i = 0; i < this.save.mainHand.MainHandItems.Length; i++)
            {
                // Each row shows blockId, then dialId in brackets, both in hex, so rows can be
                // matched against the values in the Dial list.
                item = new Core.Controls.CoreListView.CoreListViewItem(String.Format("{0} ({1})", this.save.mainHand.MainHandItems[i].blockId.ToString("X"), this.save.mainHand.MainHandItems[i].dialId.ToString("X")));

                this.clvMainHand.Items.Add(item);
            }
            this.cibMainHand.Title += String.Format(" ({0})", this.clvMainHand.Items.Count);
        }

        private void coreButton1_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // Exports by decrypting the first hero's data as the package holds it now, not
                    // the parsed save.
                    System.IO.File.WriteAllBytes(sfd.FileName, this.save.Decrypt(Package.Filesystem.GetFileData("heroes/" + Package.Filesystem.GetEntries("heroes/")[0].Name)));
                }
            }
        }

        private void coreButton2_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    string heroPath = @"heroes\" + Package.Filesystem.GetEntries("heroes/")[0].Name;

                    // The chosen file is encrypted as it is, with no parsing or size check, and
                    // written over the first hero entry. The whole package is then saved at once,
                    // and the lists on screen are not refreshed.
                    byte[] data = this.save.Encrypt(System.IO.File.ReadAllBytes(ofd.FileName));

                    Package.Filesystem.SetFileData(heroPath, data);

                    Package.Save();
                }
            }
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
            this.coreButton1 = new Modio.Core.Controls.CoreButton();
            this.coreButton2 = new Modio.Core.Controls.CoreButton();
            this.clvDial = new Modio.Core.Controls.CoreListView();
            this.cibDial = new Modio.Core.Controls.CoreIndentedBox();
            this.cibTable1 = new Modio.Core.Controls.CoreIndentedBox();
            this.clvTable1 = new Modio.Core.Controls.CoreListView();
            this.cibTable3 = new Modio.Core.Controls.CoreIndentedBox();
            this.clvTable3 = new Modio.Core.Controls.CoreListView();
            this.cibTable2 = new Modio.Core.Controls.CoreIndentedBox();
            this.clvTable2 = new Modio.Core.Controls.CoreListView();
            this.cibMainHand = new Modio.Core.Controls.CoreIndentedBox();
            this.clvMainHand = new Modio.Core.Controls.CoreListView();
            this.cibDial.SuspendLayout();
            this.cibTable1.SuspendLayout();
            this.cibTable3.SuspendLayout();
            this.cibTable2.SuspendLayout();
            this.cibMainHand.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreButton1
            // 
            this.coreButton1.BackColor = System.Drawing.Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new System.Drawing.Point(3, 3);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new System.Drawing.Size(120, 26);
            this.coreButton1.TabIndex = 0;
            this.coreButton1.Text = "Extract Hero";
            this.coreButton1.Click += new System.EventHandler(this.coreButton1_Click);
            // 
            // coreButton2
            // 
            this.coreButton2.BackColor = System.Drawing.Color.Transparent;
            this.coreButton2.Icon = null;
            this.coreButton2.Location = new System.Drawing.Point(129, 3);
            this.coreButton2.Name = "coreButton2";
            this.coreButton2.Size = new System.Drawing.Size(120, 26);
            this.coreButton2.TabIndex = 1;
            this.coreButton2.Text = "Inject Hero";
            this.coreButton2.Click += new System.EventHandler(this.coreButton2_Click);
            // 
            // clvDial
            // 
            this.clvDial.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom 
                                  | System.Windows.Forms.AnchorStyles.Left 
                                  | System.Windows.Forms.AnchorStyles.Right;
            this.clvDial.AutoScroll = true;
            this.clvDial.Display = Modio.Core.Controls.CoreListView.CoreListViewCanvas.CoreListViewDisplayStyle.Rows;
            this.clvDial.ExpandTiles = true;
            this.clvDial.Location = new System.Drawing.Point(26, 33);
            this.clvDial.Name = "clvDial";
            this.clvDial.SelectedIndex = -1;
            this.clvDial.Size = new System.Drawing.Size(211, 91);
            this.clvDial.TabIndex = 2;
            this.clvDial.TabStop = true;
            // 
            // cibDial
            // 
            this.cibDial.AutoScroll = true;
            this.cibDial.Controls.Add(this.clvDial);
            this.cibDial.Location = new System.Drawing.Point(3, 35);
            this.cibDial.Name = "cibDial";
            this.cibDial.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.cibDial.ShowText = true;
            this.cibDial.Size = new System.Drawing.Size(246, 130);
            this.cibDial.TabIndex = 3;
            this.cibDial.Title = "Dial";
            // 
            // cibTable1
            // 
            this.cibTable1.AutoScroll = true;
            this.cibTable1.Controls.Add(this.clvTable1);
            this.cibTable1.Location = new System.Drawing.Point(255, 35);
            this.cibTable1.Name = "cibTable1";
            this.cibTable1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.cibTable1.ShowText = true;
            this.cibTable1.Size = new System.Drawing.Size(246, 130);
            this.cibTable1.TabIndex = 4;
            this.cibTable1.Title = "Table 1";
            // 
            // clvTable1
            // 
            this.clvTable1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom 
                                  | System.Windows.Forms.AnchorStyles.Left 
                                  | System.Windows.Forms.AnchorStyles.Right;
            this.clvTable1.AutoScroll = true;
            this.clvTable1.Display = Modio.Core.Controls.CoreListView.CoreListViewCanvas.CoreListViewDisplayStyle.Rows;
            this.clvTable1.ExpandTiles = true;
            this.clvTable1.Location = new System.Drawing.Point(26, 33);
            this.clvTable1.Name = "clvTable1";
            this.clvTable1.SelectedIndex = -1;
            this.clvTable1.Size = new System.Drawing.Size(214, 91);
            this.clvTable1.TabIndex = 2;
            this.clvTable1.TabStop = true;
            // 
            // cibTable3
            // 
            this.cibTable3.AutoScroll = true;
            this.cibTable3.Controls.Add(this.clvTable3);
            this.cibTable3.Location = new System.Drawing.Point(255, 171);
            this.cibTable3.Name = "cibTable3";
            this.cibTable3.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.cibTable3.ShowText = true;
            this.cibTable3.Size = new System.Drawing.Size(246, 130);
            this.cibTable3.TabIndex = 6;
            this.cibTable3.Title = "Table 3";
            // 
            // clvTable3
            // 
            this.clvTable3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom 
                                  | System.Windows.Forms.AnchorStyles.Left 
                                  | System.Windows.Forms.AnchorStyles.Right;
            this.clvTable3.AutoScroll = true;
            this.clvTable3.Display = Modio.Core.Controls.CoreListView.CoreListViewCanvas.CoreListViewDisplayStyle.Rows;
            this.clvTable3.ExpandTiles = true;
            this.clvTable3.Location = new System.Drawing.Point(26, 33);
            this.clvTable3.Name = "clvTable3";
            this.clvTable3.SelectedIndex = -1;
            this.clvTable3.Size = new System.Drawing.Size(214, 91);
            this.clvTable3.TabIndex = 2;
            this.clvTable3.TabStop = true;
            // 
            // cibTable2
            // 
            this.cibTable2.AutoScroll = true;
            this.cibTable2.Controls.Add(this.clvTable2);
            this.cibTable2.Location = new System.Drawing.Point(3, 171);
            this.cibTable2.Name = "cibTable2";
            this.cibTable2.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.cibTable2.ShowText = true;
            this.cibTable2.Size = new System.Drawing.Size(246, 130);
            this.cibTable2.TabIndex = 5;
            this.cibTable2.Title = "Table 2";
            // 
            // clvTable2
            // 
            this.clvTable2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom 
                                  | System.Windows.Forms.AnchorStyles.Left 
                                  | System.Windows.Forms.AnchorStyles.Right;
            this.clvTable2.AutoScroll = true;
            this.clvTable2.Display = Modio.Core.Controls.CoreListView.CoreListViewCanvas.CoreListViewDisplayStyle.Rows;
            this.clvTable2.ExpandTiles = true;
            this.clvTable2.Location = new System.Drawing.Point(26, 33);
            this.clvTable2.Name = "clvTable2";
            this.clvTable2.SelectedIndex = -1;
            this.clvTable2.Size = new System.Drawing.Size(211, 91);
            this.clvTable2.TabIndex = 2;
            this.clvTable2.TabStop = true;
            // 
            // cibMainHand
            // 
            this.cibMainHand.AutoScroll = true;
            this.cibMainHand.Controls.Add(this.clvMainHand);
            this.cibMainHand.Location = new System.Drawing.Point(3, 307);
            this.cibMainHand.Name = "cibMainHand";
            this.cibMainHand.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.cibMainHand.ShowText = true;
            this.cibMainHand.Size = new System.Drawing.Size(246, 130);
            this.cibMainHand.TabIndex = 7;
            this.cibMainHand.Title = "Main Hand";
            // 
            // clvMainHand
            // 
            this.clvMainHand.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom 
                                  | System.Windows.Forms.AnchorStyles.Left 
                                  | System.Windows.Forms.AnchorStyles.Right;
            this.clvMainHand.AutoScroll = true;
            this.clvMainHand.Display = Modio.Core.Controls.CoreListView.CoreListViewCanvas.CoreListViewDisplayStyle.Rows;
            this.clvMainHand.ExpandTiles = true;
            this.clvMainHand.Location = new System.Drawing.Point(26, 33);
            this.clvMainHand.Name = "clvMainHand";
            this.clvMainHand.SelectedIndex = -1;
            this.clvMainHand.Size = new System.Drawing.Size(211, 91);
            this.clvMainHand.TabIndex = 2;
            this.clvMainHand.TabStop = true;
            // 
            // Diablo3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cibMainHand);
            this.Controls.Add(this.cibTable3);
            this.Controls.Add(this.cibTable2);
            this.Controls.Add(this.cibTable1);
            this.Controls.Add(this.cibDial);
            this.Controls.Add(this.coreButton2);
            this.Controls.Add(this.coreButton1);
            this.Name = "Diablo3";
            this.Size = new System.Drawing.Size(504, 504);
            this.cibDial.ResumeLayout(false);
            this.cibTable1.ResumeLayout(false);
            this.cibTable3.ResumeLayout(false);
            this.cibTable2.ResumeLayout(false);
            this.cibMainHand.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
