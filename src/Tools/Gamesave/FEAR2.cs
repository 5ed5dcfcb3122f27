/*
 * Lists the name/value settings stored in the first compressed block of a save and lets the user
 * edit them. The FEAR2Save constructor reads the header, splits the rest into length-prefixed
 * blocks, and keeps the large values found between blocks as checksums. It then ZLIB-decompresses
 * block 0 and reads settings until it reaches a zero-length name. The ListView shows one row per
 * setting, with the setting object in the row's Tag. Selecting a row fills the name label and the
 * value box, and Set Value writes the text back into that setting object. BeforeSave passes the
 * opened file to Save, which recompresses block 0 and rewrites the header and the blocks with
 * each checksum in its recorded position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Modio.Core;
using Modio.Core.Controls;
using Modio.Core.IO;

namespace Modio.Tools.Gamesave {
    public class FEAR2 : Tool {
        private FEAR2Save save;
        private System.ComponentModel.IContainer components = null;
        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox1;
        private Modio.Core.Controls.CorePanel corePanel1;
        private Modio.Core.Controls.CoreLabel lblSettingName;
        private Modio.Core.Controls.CoreLabel coreLabel2;
        private Modio.Core.Controls.CoreLabel coreLabel1;
        private Modio.Core.Controls.CoreTextBox txtSettingValue;
        private Modio.Core.Controls.CoreButton btnSetValue;
        private System.Windows.Forms.ListView lsvSettings;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;

        public FEAR2() : base ("575207D3", "F.E.A.R 2", false) {
            InitializeComponent();
        }

        public override void AfterOpen() {
            save = new FEAR2.FEAR2Save(FileIo);
            loadUI();
        }

        /// <summary>
        /// Each row's Tag holds the setting object itself, so an edit made through the handlers
        /// changes the same object that Save writes.
        /// </summary>
        private void loadUI() {
            ListViewItem item; 
            foreach (var sett in save.FEAR2Settings) {
                item = new ListViewItem(sett.Name);
                item.SubItems.Add(sett.Value);
                item.Tag = sett;
                lsvSettings.Items.Add(item);
            }
        }

        public override void BeforeSave() {
            save.Save(FileIo);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.coreIndentedBox1 = new Modio.Core.Controls.CoreIndentedBox();
            this.lsvSettings = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.corePanel1 = new Modio.Core.Controls.CorePanel();
            this.lblSettingName = new Modio.Core.Controls.CoreLabel();
            this.coreLabel2 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.txtSettingValue = new Modio.Core.Controls.CoreTextBox();
            this.btnSetValue = new Modio.Core.Controls.CoreButton();
            this.coreIndentedBox1.SuspendLayout();
            this.corePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.lsvSettings);
            this.coreIndentedBox1.Controls.Add(this.corePanel1);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(461, 220);
            this.coreIndentedBox1.TabIndex = 0;
            this.coreIndentedBox1.Title = "Settings";
            // 
            // lsvSettings
            // 
            this.lsvSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lsvSettings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lsvSettings.Location = new System.Drawing.Point(26, 33);
            this.lsvSettings.Name = "lsvSettings";
            this.lsvSettings.Size = new System.Drawing.Size(425, 111);
            this.lsvSettings.TabIndex = 2;
            this.lsvSettings.UseCompatibleStateImageBehavior = false;
            this.lsvSettings.View = System.Windows.Forms.View.Details;
            this.lsvSettings.SelectedIndexChanged += new System.EventHandler(this.lsvSettings_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 199;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Value";
            this.columnHeader2.Width = 200;
            // 
            // corePanel1
            // 
            this.corePanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.corePanel1.Banner = null;
            this.corePanel1.Controls.Add(this.lblSettingName);
            this.corePanel1.Controls.Add(this.coreLabel2);
            this.corePanel1.Controls.Add(this.coreLabel1);
            this.corePanel1.Controls.Add(this.txtSettingValue);
            this.corePanel1.Controls.Add(this.btnSetValue);
            this.corePanel1.Location = new System.Drawing.Point(26, 150);
            this.corePanel1.Name = "corePanel1";
            this.corePanel1.Size = new System.Drawing.Size(425, 64);
            this.corePanel1.TabIndex = 1;
            // 
            // lblSettingName
            // 
            this.lblSettingName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSettingName.BackColor = System.Drawing.Color.Transparent;
            this.lblSettingName.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.lblSettingName.GrayMode = false;
            this.lblSettingName.Location = new System.Drawing.Point(69, 5);
            this.lblSettingName.Name = "lblSettingName";
            this.lblSettingName.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.lblSettingName.Size = new System.Drawing.Size(353, 23);
            this.lblSettingName.TabIndex = 4;
            this.lblSettingName.Text = ". . .";
            this.lblSettingName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new System.Drawing.Point(3, 5);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.Size = new System.Drawing.Size(60, 23);
            this.coreLabel2.TabIndex = 3;
            this.coreLabel2.Text = "Name :";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(3, 34);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.Size = new System.Drawing.Size(60, 23);
            this.coreLabel1.TabIndex = 2;
            this.coreLabel1.Text = "Value :";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSettingValue
            // 
            this.txtSettingValue.BackColor = System.Drawing.Color.White;
            this.txtSettingValue.CustomMax = long.MaxValue;
            this.txtSettingValue.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtSettingValue.ForeColor = System.Drawing.Color.Gray;
            this.txtSettingValue.Location = new System.Drawing.Point(69, 35);
            this.txtSettingValue.MinNumber = 0;
            this.txtSettingValue.Name = "txtSettingValue";
            this.txtSettingValue.Placeholder = "";
            this.txtSettingValue.Size = new System.Drawing.Size(244, 23);
            this.txtSettingValue.TabIndex = 1;
            this.txtSettingValue.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            // 
            // btnSetValue
            // 
            this.btnSetValue.BackColor = System.Drawing.Color.Transparent;
            this.btnSetValue.Icon = null;
            this.btnSetValue.Location = new System.Drawing.Point(319, 34);
            this.btnSetValue.Name = "btnSetValue";
            this.btnSetValue.Size = new System.Drawing.Size(101, 26);
            this.btnSetValue.TabIndex = 0;
            this.btnSetValue.Text = "Set Value";
            this.btnSetValue.Click += new System.EventHandler(this.btnSetValue_Click);
            // 
            // FEAR2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "FEAR2";
            this.Size = new System.Drawing.Size(469, 227);
            this.coreIndentedBox1.ResumeLayout(false);
            this.corePanel1.ResumeLayout(false);
            this.corePanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        //Save Code Starts Here

        public class FEAR2Save {
            string mapLocation;
            string saveName;
            uint unk1;
            uint unk2;
            uint unk3;
            /// <summary>
            /// blocks holds each block's raw bytes in file order. blockChecksums holds every value
            /// above 0xFFFF found where a size was expected, and blockChecksumLocations holds the
            /// index of the block that followed each one.
            /// </summary>
            byte[][] blocks;
            uint[] blockChecksums;
            int[] blockChecksumLocations;
            /// <summary>
            /// settingsOffset is the position in decompressed block 0 where the first setting
            /// starts, and saveSettings writes from there.
            /// </summary>
            long settingsOffset;
            /// <summary>
            /// endOfFileData holds the bytes after the last setting, starting with the 3-byte end
            /// marker.
            /// </summary>
            byte[] endOfFileData;
            FEAR2Setting[] fear2settings;
            public FEAR2Setting[] FEAR2Settings { get { return fear2settings; } set { fear2settings = value; } }

            public FEAR2Save(CoreIO io) {
                loadBlocks(io);
                // loadSettings reads blocks[0], so it can only run after loadBlocks, and it throws
                // if no block was read.
                loadSettings();
            }

            private void loadBlocks(CoreIO io) {
                uint size = 0;
                int i = 0;
                // The first int must match the expected value, or loading stops.
                if (io.Reader.ReadInt32() != 0x89C)
                    throw new Exception("Invalid F.E.A.R 2 Magic");
                // The map location is an ASCII string and the save name a Unicode string, each
                // read after a 16-bit length.
                mapLocation = io.Reader.ReadAsciiString(io.Reader.ReadInt16());
                saveName = io.Reader.ReadUnicodeString(io.Reader.ReadInt16());
                io.Position += 1;
                unk1 = io.Reader.ReadUInt32();
                unk2 = io.Reader.ReadUInt32();
                unk3 = io.Reader.ReadUInt32();
                blocks = new byte[0][];
                blockChecksums = new uint[0];
                blockChecksumLocations = new int[0];
                // Each uint is a block size, a checksum or the end marker. A value above 0xFFFF is
                // stored as a checksum tagged with the next block's index, 0 ends the loop, and
                // any other value is the number of bytes in the next block. For example, 0x120,
                // 0x12345678, 0x80, 0 gives blocks 0 and 1 with one checksum at location 1.
                while (true) {
                    size = io.Reader.ReadUInt32();
                    if (size > 0xFFFF) {
                        Array.Resize(ref blockChecksums, blockChecksums.Length + 1);
                        blockChecksums[blockChecksums.Length - 1] = size;
                        Array.Resize(ref blockChecksumLocations, blockChecksumLocations.Length + 1);
                        blockChecksumLocations[blockChecksumLocations.Length - 1] = i;
                        continue;
                    } else if (size == 0)
                        break;
                    Array.Resize(ref blocks, blocks.Length + 1);
                    blocks[i] = new byte[size];
                    blocks[i] = io.Reader.ReadBytes((int)size);
                    i++;
                }
            }

            private void loadSettings() {
                byte[] data = blocks[0].ZLIBDecompress();
                FEAR2Setting item;
                CoreIO io = new CoreIO(data,EndianStyle.BigEndian);
                fear2settings = new FEAR2Setting[0];
                io.Reader.ReadAsciiString(io.Reader.ReadInt16());
                // Settings follow one length-prefixed string and 518 skipped bytes.
                io.Position += 518;
                settingsOffset = io.Position;
                // Reading stops at the first setting whose IsValid is false. Its constructor has
                // stepped back over the marker bytes, so those bytes begin endOfFileData.
                while (true) {
                    item = new FEAR2Setting(io);
                    if (!item.IsValid)
                        break;
                    Array.Resize(ref fear2settings, fear2settings.Length + 1);
                    fear2settings[fear2settings.Length - 1] = item;
                }
                endOfFileData = io.Reader.ReadBytes((int)io.Length - (int)io.Position);
            }

            //Save Code Starts Here

            public void Save(CoreIO io) {
                io.Position = 0;
                saveSettings();
                saveBlocks(io);
            }

            /// <summary>
            /// Decompresses block 0 again and writes every setting in list order from
            /// settingsOffset, followed by the saved trailing bytes, cuts the block there and
            /// compresses the result back into block 0. A value whose length changed therefore
            /// shifts everything after it.
            /// </summary>
            private void saveSettings() {
                CoreIO io = new CoreIO(blocks[0].ZLIBDecompress(), EndianStyle.BigEndian);
                io.Position = settingsOffset;
                for (int i = 0; i < fear2settings.Length; i++)
                    fear2settings[i].Save(io);
                io.Writer.Write(endOfFileData);
                io.Stream.SetLength(io.Position);
                blocks[0] = io.ToArray().ZLIBCompress();
            }

            /// <summary>
            /// Writes the header fields in the order loadBlocks read them, with the byte skipped on
            /// load written as 0. For each block, it writes any checksum recorded before it, then
            /// the block's size and its (compressed) bytes; a 0 size ends the file.
            /// </summary>
            private void saveBlocks(CoreIO io) {
                byte[] values;
                int j = 0;
                io.Writer.Write(0x89C);
                io.Writer.Write((short)mapLocation.Length);
                io.Writer.WriteAsciiString(mapLocation);
                io.Writer.Write((short)saveName.Length);
                io.Writer.Write(System.Text.Encoding.BigEndianUnicode.GetBytes(saveName));
                io.Writer.Write((byte)0);
                io.Writer.Write(unk1);
                io.Writer.Write(unk2);
                io.Writer.Write(unk3);
                for (int i = 0; i < blocks.Length; i++) {
                    // j moves through blockChecksumLocations in step with i, which relies on the
                    // locations being ascending, as loadBlocks records them.
                    if (j < blockChecksumLocations.Length && i == blockChecksumLocations[j]) {
                        io.Writer.Write(blockChecksums[j]);
                        j++;
                    }
                    values = blocks[i];
                    io.Writer.Write((uint)values.Length);
                    io.Writer.Write(values);
                }
                io.Writer.Write(0);
                io.Stream.SetLength(io.Position);
            }

            /// <summary>
            /// On disk a setting is a bool, a 16-bit name length, the ASCII name, a 16-bit value
            /// length and the ASCII value. A name length of 0 marks the end of the list.
            /// </summary>
            public class FEAR2Setting {
                bool unk1;
                string name;
                string value;
                bool isValue = true;

                public bool IsValid { get { return isValue; } }
                public string Name { get { return name; } }
                public string Value { get { return value; } set { this.value = value; } }

                public FEAR2Setting(CoreIO io) {
                    unk1 = io.Reader.ReadBoolean();
                    short size = io.Reader.ReadInt16();
                    // Stepping back 3 bytes, over the bool and the length just read, leaves the
                    // stream at the end marker. Name and value stay null.
                    if (size == 0) {
                        io.Position -= 3;
                        isValue = false;
                        return;
                    }
                    name = io.Reader.ReadAsciiString(size);
                    short size2 = io.Reader.ReadInt16();
                    value = io.Reader.ReadAsciiString(size2);
                }

                /// <summary>
                /// Both lengths are taken from the current strings, so an edited value is written
                /// with its new length.
                /// </summary>
                public void Save(CoreIO io) {
                    io.Writer.Write(unk1);
                    io.Writer.Write((short)name.Length);
                    io.Writer.WriteAsciiString(name);
                    io.Writer.Write((short)value.Length);
                    io.Writer.WriteAsciiString(value);
                }
            }
        }

        private void lsvSettings_SelectedIndexChanged(object sender, EventArgs e) {
            if (lsvSettings.SelectedItems.Count < 1)
                return;
            // Reads the setting from the first selected row's Tag. With nothing selected, the
            // label and text box keep their last contents.
            FEAR2Save.FEAR2Setting setting = (FEAR2Save.FEAR2Setting)lsvSettings.Items[lsvSettings.SelectedItems[0].Index].Tag;
            lblSettingName.Text = setting.Name;
            txtSettingValue.Text = setting.Value;
        }

        private void btnSetValue_Click(object sender, EventArgs e) {
            if (lsvSettings.SelectedItems.Count < 1)
                return;
            FEAR2Save.FEAR2Setting setting = (FEAR2Save.FEAR2Setting)lsvSettings.Items[lsvSettings.SelectedItems[0].Index].Tag;
            // Only the setting object changes, and the row's Value column keeps showing the old
            // text.
            setting.Value = txtSettingValue.Text;
        }
    }
}
