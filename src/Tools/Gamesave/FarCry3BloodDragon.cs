/*
 * Reads a compressed save and shows its length-prefixed data blocks in a TreeView, parsing each
 * level only when the user selects a node. AfterOpen creates the save object, whose constructor
 * checks the header, skips the header fields and the name table, LZO-decompresses the payload and
 * parses the children of the top-level block. Each tree node's Tag holds its FarCryBlock, and
 * selecting a node calls ParseBlocks on that block before adding its children as nodes, so the
 * tree grows one level at a time. BeforeSave is empty, so this tool only browses the save.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Modio.Core.IO;
using Modio.Core;

namespace Modio.Tools.Gamesave {
    public class FarCry3BloodDragon : Tool {
        private FarCry3BloodDragonSave save;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TreeView treeView1;

        public FarCry3BloodDragon()
            : base("584113BF", "Far Cry 3: Blood Dragon", false) {
            InitializeComponent();
        }

        public override void AfterOpen() {
            save = new FarCry3BloodDragonSave(this.FileIo);
            // The root node has no text, and its Tag carries the top-level block, which the
            // constructor has already parsed.
            TreeNode tn = new TreeNode() { Tag = save.MainBlock };
            populateTree(tn);
            treeView1.Nodes.Add(tn);
        }

        /// <summary>
        /// Adds one child node per inner block, labelled with the id in decimal and the data
        /// length; for example, id 7 with 12 bytes shows as "7 12". A block whose innerBlocks is
        /// still null gets no children. Selecting a node fills it only while it has none, so its
        /// children show once.
        /// </summary>
        private void populateTree(TreeNode tn) {
            FarCry3BloodDragonSave.FarCryBlock block = (FarCry3BloodDragonSave.FarCryBlock)tn.Tag;
            if (block == null || block.innerBlocks == null)
                return;
            for (int i = 0; i < block.innerBlocks.Length; i++) {
                TreeNode tn2 = new TreeNode(block.innerBlocks[i].id.ToString() + " " + block.innerBlocks[i].data.Length.ToString());
                tn2.Tag = block.innerBlocks[i];
                tn.Nodes.Add(tn2);
            }
            tn.Expand();
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e) {
            // ParseBlocks replaces the block's innerBlocks before populateTree reads them.
            if (e.Node.Tag is FarCry3BloodDragonSave.FarCryBlock && e.Node.Nodes.Count == 0) {
                save.ParseBlocks((FarCry3BloodDragonSave.FarCryBlock)e.Node.Tag);
                populateTree(e.Node);
            }
        }

        public override void BeforeSave() {
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView1.Location = new System.Drawing.Point(3, 3);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(144, 144);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // FarCry3BloodDragon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView1);
            this.Name = "FarCry3BloodDragon";
            this.ResumeLayout(false);
        }

        public class FarCry3BloodDragonSave {
            private CoreIO io;
            private byte[] decompressedData;
            private FarCryBlock mainBlock;

            public FarCryBlock MainBlock {
                get {
                    return mainBlock;
                }
                set {
                    mainBlock = value;
                }
            }

            /// <summary>
            /// Loading runs inside the constructor, so a bad header makes construction throw.
            /// </summary>
            public FarCry3BloodDragonSave(CoreIO io) {
                this.io = io;
                load();
            }

            private void load() {
                // The first int must equal 15, or loading stops before any other field is read.
                if (io.Reader.ReadInt32() != 15)
                    throw new Exception("Invalid Far Cry 3: Blood Dragon Magic");
                // Two length-prefixed ASCII strings start at offset 0x14 and are read only to move
                // past them.
                io.Position = 0x14;
                io.Reader.ReadAsciiString(io.Reader.ReadInt32());
                io.Reader.ReadAsciiString(io.Reader.ReadInt32());
                // After 32 skipped bytes, four ints are multiplied to give a byte count to skip;
                // for example, 2, 3, 4 and 5 skip 120 bytes.
                io.Position += 32;
                int unk1 = io.Reader.ReadInt32();
                int unk2 = io.Reader.ReadInt32();
                int unk3 = io.Reader.ReadInt32();
                int unk4 = io.Reader.ReadInt32();
                int unk5 = unk4 * unk3 * unk2 * unk1;
                io.Position += unk5;
                // Each name-table entry is two length-prefixed strings, read only to advance the
                // position.
                int filenameBlocks = io.Reader.ReadInt32();//filename info blocks
                int lengths = 0;
                for (int i = 0; i < filenameBlocks; i++) {
                    lengths = io.Reader.ReadInt32();
                    io.Reader.ReadAsciiString(lengths);
                    lengths = io.Reader.ReadInt32();
                    io.Reader.ReadAsciiString(lengths);
                }
                io.Position += 4;
                // A flag byte of 1 or more means a payload follows: an int used as the number of
                // compressed bytes to read, then 4 skipped bytes. With 0, nothing is decompressed
                // and MainBlock stays null.
                if (io.Reader.ReadByte() >= 1) {
                    int decompressedLength2 = io.Reader.ReadInt32();
                    io.Position += 4;
                    byte[] compressedData = io.Reader.ReadBytes(decompressedLength2);
                    decompressedData = compressedData.LZO2ADecompress();
                    parseDecompressedData();
                }
            }

            private void parseDecompressedData() {
                // The decompressed bytes are read little-endian, and the 4-byte value at offset 1
                // must match the expected constant. Everything after that value becomes the
                // top-level block.
                CoreIO io2 = new CoreIO(decompressedData,EndianStyle.LittleEndian);
                io2.Position = 0x01;
                if(io2.Reader.ReadInt32()!=0x4643626E)
                    throw new Exception("Invalid Far Cry save magic detected.");
                io.Position += 8;
                mainBlock = new FarCryBlock() { data=io2.Reader.ReadBytes((int)(io2.Length-io2.Position))};
                parseBlocks(mainBlock);
            }
            public void ParseBlocks(FarCryBlock block) { parseBlocks(block); }
            /// <summary>
            /// Block data is laid out as one skipped byte, a uint id that is read and then
            /// overwritten, and a count byte. That many entries follow, each a uint id, one length
            /// byte and that many data bytes, so no child holds more than 255 bytes. Data shorter
            /// than 10 bytes is left unparsed. If an entry's length would run past the end, parsing
            /// stops and only the earlier entries are kept; for example, count 3 with a truncated
            /// third entry gives two children.
            /// </summary>
            private void parseBlocks(FarCryBlock block) {
                if (block.data.Length < 10)
                    return;
                CoreIO io2 = new CoreIO(block.data, EndianStyle.LittleEndian);
                io2.Reader.ReadByte();
                uint id = io2.Reader.ReadUInt32();
                int blockcount = io2.Reader.ReadByte();
                int dataLength = 0;
                FarCryBlock[] innerBlocks = new FarCryBlock[0];
                for (int i = 0; i < blockcount; i++) {
                    id = io2.Reader.ReadUInt32();
                    dataLength = io2.Reader.ReadByte();
                    if (io2.Position + dataLength > io2.Length) {
                        Console.WriteLine("");
                        break;
                    }
                    byte[] data = io2.Reader.ReadBytes(dataLength);
                    Array.Resize(ref innerBlocks, i + 1);
                    innerBlocks[i] = new FarCryBlock() { id = id, data = data, parentBlock=block };
                }
                block.innerBlocks = innerBlocks;
            }
            /// <summary>
            /// Searches only the block's parsed children and returns the first whose id matches. It
            /// throws if none match, and it fails when innerBlocks is still null.
            /// </summary>
            public FarCryBlock FindBlock(FarCryBlock block, uint id) {
                for (int i = 0; i < block.innerBlocks.Length; i++)
                    if (block.innerBlocks[i].id == id) {
                        return block.innerBlocks[i];
                        
                    }
                throw new Exception("Could not find block by 0x" + id.ToString("X"));
            }
            #region ClassesEtc
            /// <summary>
            /// innerBlocks stays null until parseBlocks runs on the block, and it is empty when no
            /// entry could be read.
            /// </summary>
            public class FarCryBlock {
                public uint id;
                public byte[] data;
                public FarCryBlock parentBlock;
                public FarCryBlock[] innerBlocks;
            }
            #endregion
        }
    }
}
