/*
 * Lets the user edit two values in this title's profile: DP, a float, and Tacos, an int. On open,
 * the three profile parts are joined, a 4-byte size is read from the front of part 1, and the rest
 * is LZO-decompressed into one buffer that SettingsBlock splits into tagged records. Before save,
 * the text box contents are parsed back into those records and the records are rewritten in place.
 * The buffer is then recompressed with a new size prefix and cut back into three parts. The Max
 * buttons only change text box contents.
 */
namespace Modio.Tools.Profile
{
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
    using Modio.FileSystems;

    public class Deadpool : ProfileTool
    {
        /// <summary>
        /// Built in AfterOpen and used in BeforeSave; it holds the decompressed data and its parsed
        /// records between the two calls.
        /// </summary>
        private DeadpoolSave save;
        private System.ComponentModel.IContainer components;
        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox1;
        private Modio.Core.Controls.CoreTextBox txtTacos;
        private Modio.Core.Controls.CoreLabel coreLabel2;
        private Modio.Core.Controls.CoreTextBox txtDP;
        private Modio.Core.Controls.CoreLabel coreLabel1;
        private Modio.Core.Controls.CoreButton btnTacosMax;
        private Modio.Core.Controls.CoreButton btnDPMax;

        public Deadpool()
            : base("415608EC", "Deadpool", false)
        {
            this.InitializeComponent();
        }

        public override void AfterOpen()
        {
            this.save = new DeadpoolSave(this.GetTitleSpecific(1), this.GetTitleSpecific(2), this.GetTitleSpecific(3));
            // If either record is missing, the property's unboxing cast throws before the text
            // boxes are filled.
            this.txtDP.Text = this.save.DP.ToString();
            this.txtTacos.Text = this.save.Tacos.ToString();
        }

        public override void BeforeSave()
        {
            // Single.Parse and Int32.Parse throw on text that is not a number, and Int32.Parse
            // also throws beyond the Int32 range. Either way, all three parts are left unchanged,
            // because the exception comes before any SetTitleSpecifc call.
            this.save.DP = Single.Parse(this.txtDP.Text);
            this.save.Tacos = Int32.Parse(this.txtTacos.Text);
            // Compile always returns three arrays. ret[0] and ret[1] are capped at the original
            // part sizes, while ret[2] can grow.
            byte[][] ret = this.save.Compile();
            this.SetTitleSpecifc(1, ret[0]);
            this.SetTitleSpecifc(2, ret[1]);
            this.SetTitleSpecifc(3, ret[2]);
        }

        private void btnDPMax_Click(object sender, EventArgs e)
        {
            // 999999999 matches the text box's CustomMax. Stored as a Single, it rounds to
            // 1000000000, the nearest float value.
            this.txtDP.Text = "999999999";
        }

        private void btnTacosMax_Click(object sender, EventArgs e)
        {
            // 999999999 is below the Int32 maximum of 2147483647, so Int32.Parse accepts it.
            this.txtTacos.Text = "999999999";
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.coreIndentedBox1 = new Modio.Core.Controls.CoreIndentedBox();
            this.btnTacosMax = new Modio.Core.Controls.CoreButton();
            this.btnDPMax = new Modio.Core.Controls.CoreButton();
            this.txtTacos = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel2 = new Modio.Core.Controls.CoreLabel();
            this.txtDP = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.btnTacosMax);
            this.coreIndentedBox1.Controls.Add(this.btnDPMax);
            this.coreIndentedBox1.Controls.Add(this.txtTacos);
            this.coreIndentedBox1.Controls.Add(this.coreLabel2);
            this.coreIndentedBox1.Controls.Add(this.txtDP);
            this.coreIndentedBox1.Controls.Add(this.coreLabel1);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(290, 100);
            this.coreIndentedBox1.TabIndex = 0;
            this.coreIndentedBox1.Title = "General";
            // 
            // btnTacosMax
            // 
            this.btnTacosMax.BackColor = System.Drawing.Color.Transparent;
            this.btnTacosMax.Icon = null;
            this.btnTacosMax.Location = new System.Drawing.Point(225, 61);
            this.btnTacosMax.Name = "btnTacosMax";
            this.btnTacosMax.Size = new System.Drawing.Size(54, 26);
            this.btnTacosMax.TabIndex = 5;
            this.btnTacosMax.Text = "Max";
            this.btnTacosMax.Click += new System.EventHandler(this.btnTacosMax_Click);
            // 
            // btnDPMax
            // 
            this.btnDPMax.BackColor = System.Drawing.Color.Transparent;
            this.btnDPMax.Icon = null;
            this.btnDPMax.Location = new System.Drawing.Point(225, 32);
            this.btnDPMax.Name = "btnDPMax";
            this.btnDPMax.Size = new System.Drawing.Size(54, 26);
            this.btnDPMax.TabIndex = 4;
            this.btnDPMax.Text = "Max";
            this.btnDPMax.Click += new System.EventHandler(this.btnDPMax_Click);
            // 
            // txtTacos
            // 
            this.txtTacos.BackColor = System.Drawing.Color.White;
            this.txtTacos.CustomMax = 999999999L;
            this.txtTacos.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtTacos.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.txtTacos.Location = new System.Drawing.Point(78, 62);
            this.txtTacos.MinNumber = 0;
            this.txtTacos.Name = "txtTacos";
            this.txtTacos.Placeholder = "";
            this.txtTacos.Size = new System.Drawing.Size(141, 23);
            this.txtTacos.TabIndex = 3;
            this.txtTacos.Text = "0";
            this.txtTacos.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new System.Drawing.Point(26, 62);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.Size = new System.Drawing.Size(46, 19);
            this.coreLabel2.TabIndex = 2;
            this.coreLabel2.Text = "Tacos :";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDP
            // 
            this.txtDP.BackColor = System.Drawing.Color.White;
            this.txtDP.CustomMax = 999999999L;
            this.txtDP.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtDP.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.txtDP.Location = new System.Drawing.Point(78, 33);
            this.txtDP.MinNumber = 0;
            this.txtDP.Name = "txtDP";
            this.txtDP.Placeholder = "";
            this.txtDP.Size = new System.Drawing.Size(141, 23);
            this.txtDP.TabIndex = 1;
            this.txtDP.Text = "0";
            this.txtDP.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(26, 33);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.Size = new System.Drawing.Size(46, 19);
            this.coreLabel1.TabIndex = 1;
            this.coreLabel1.Text = "DP :";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Deadpool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "Deadpool";
            this.Size = new System.Drawing.Size(296, 107);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        public class DeadpoolSave
        {
            /// <summary>
            /// Original byte lengths of the three parts, kept so Compile can cut the recompressed
            /// data back into pieces of no more than these sizes.
            /// </summary>
            private int ts1Length;
            private int ts2Length;
            private int ts3Length;
            /// <summary>
            /// Decompressed profile data; the settings are parsed from it and later written back
            /// into it in place.
            /// </summary>
            private CoreIO io;

            private SettingsBlock ueSettings;

            public DeadpoolSave(byte[] ts1, byte[] ts2, byte[] ts3)
            {
                this.Load(ts1, ts2, ts3);
                // Must follow Load, because Load is what assigns the io field this reads.
                this.ueSettings = new SettingsBlock(io);
            }

            private void Load(byte[] ts1, byte[] ts2, byte[] ts3)
            {
                uint size = 0;

                // The first 4 bytes of part 1, read big-endian, give the decompressed size that is
                // passed to LZODecompress.
                CoreIO io = new CoreIO(ts1, EndianStyle.BigEndian);
                size = io.Reader.ReadUInt32();
                io.Close();

                ts1Length = ts1.Length;
                ts2Length = ts2.Length;
                ts3Length = ts3.Length;

                //Remove 4 bytes of Ts1 because we are using its size
                byte[] buffer = new byte[ts1.Length + ts2.Length + ts3.Length - 4];
                // Joins part 1 without its size prefix, then part 2, then part 3. For example,
                // lengths 100, 50 and 0 give a 146-byte buffer, with part 2 starting at offset 96.
                Buffer.BlockCopy(ts1, 4, buffer, 0, ts1.Length - 4);

                // Copies are skipped for empty parts. The offsets already allow for the 4 bytes
                // dropped from part 1.
                if (ts2.Length > 0)
                    Buffer.BlockCopy(ts2, 0, buffer, ts1.Length - 4, ts2.Length);

                if (ts3.Length > 0)
                    Buffer.BlockCopy(ts3, 0, buffer, ts1.Length - 4 + ts2.Length, ts3.Length);

                byte[] data = ByteExtensions.LZODecompress(buffer, (int)size);
                // This io becomes the working copy for SettingsBlock and Compile; the local io
                // above was used only to read the prefix.
                this.io = new CoreIO(data, EndianStyle.BigEndian);
            }

            /// <summary>
            /// Compiles the data in the current instance of this save
            /// </summary>
            /// <returns>Byte[][(Ts1, Ts2, Ts3)]</returns>
            public byte[][] Compile() // Will return the data that completes the save parts in the form of t1[],ts2,ts3}
            {
                // Add settings
                ueSettings.SaveSettings(this.io);

                // Turn data into bytes

                byte[] cdata = this.io.ToArray();
                // A separate big-endian io builds the output: the uncompressed length followed by
                // the LZO-compressed data, the same layout Load reads at the start of part 1.
                CoreIO io = new CoreIO(EndianStyle.BigEndian);

                io.Writer.Write(cdata.Length);
                io.Writer.Write(cdata.LZOCompress());

                byte[] buffer = io.ToArray();
                io.Close();

                // Part 1 is filled up to its original length, then part 2 up to its original
                // length, and everything left goes to part 3. With originals of 1000, 500 and 0, a
                // 1200-byte buffer splits into 1000, 200 and 0, while a 1600-byte buffer splits
                // into 1000, 500 and 100.
                byte[] ts1 = new byte[Math.Min(this.ts1Length, buffer.Length)];
                byte[] ts2 = new byte[Math.Min(this.ts2Length, buffer.Length - ts1.Length)];
                byte[] ts3 = new byte[buffer.Length - ts1.Length - ts2.Length];

                Buffer.BlockCopy(buffer, 0, ts1, 0, ts1.Length);

                // Empty pieces are skipped, so a short buffer simply yields zero-length arrays for
                // parts 2 and 3.
                if (ts2.Length > 0)
                    Buffer.BlockCopy(buffer, ts1.Length, ts2, 0, ts2.Length);

                if (ts3.Length > 0)
                    Buffer.BlockCopy(buffer, ts1.Length + ts2.Length, ts3, 0, ts3.Length);

                return new byte[][] { ts1, ts2, ts3 };
            }

            /// <summary>
            /// Record 0x45 must exist and must have been read as Float. The getter unboxes it as
            /// Single, and Write later casts the stored value by the record's dataType, so any
            /// other type makes the cast throw.
            /// </summary>
            public Single DP
            {
                get { return (Single)this.ueSettings.GetSetting((byte)SettingKeys.DP);}
                set { this.ueSettings.SetSetting((byte)SettingKeys.DP, value); }
            }

            /// <summary>
            /// Record 0x80 must exist and must have been read as Int, for the same unboxing reasons
            /// as DP.
            /// </summary>
            public Int32 Tacos
            {
                get { return (Int32)this.ueSettings.GetSetting((byte)SettingKeys.Tacos); }
                set { this.ueSettings.SetSetting((byte)SettingKeys.Tacos, value);}
            }

            /// <summary>
            /// These values are matched against each record's id byte.
            /// </summary>
            private enum SettingKeys : byte
            {
                DP = 0x45,
                Tacos = 0x80
            }
        }
        /// <summary>
        /// Holds the records parsed from the decompressed data, in file order, starting after the
        /// data's first 4 bytes.
        /// </summary>
        private class SettingsBlock
        {
            private List<Setting> settings;

            public SettingsBlock(CoreIO io)
            {
                this.settings = new List<Setting>();
                // Records start at offset 4. SaveSettings writes from the same offset, so the two
                // must stay in step.
                io.Position = 4;
                while (io.Position < io.Length)
                    this.settings.Add(new Setting(io));
            }

            /// <summary>
            /// Returns the value of the first record with this id. It returns null for id 0 or when
            /// no record matches.
            /// </summary>
            public object GetSetting(byte id)
            {
                if (id == 0)
                    return null;

                for (int i = 0; i < this.settings.Count; i++)
                {
                    if (this.settings[i].id == id)
                        return this.settings[i].value;
                }
                return null;
            }

            /// <summary>
            /// Only the first record with the id is updated. Unknown ids, id 0 and null values are
            /// ignored, and no record is ever added, so the record count stays as read.
            /// </summary>
            public void SetSetting(byte id, object value)
            {
                if (id == 0)
                    return;

                if (value == null)
                    return;

                for (int i = 0; i < this.settings.Count; i++)
                {
                    if (this.settings[i].id == id)
                    {
                        this.settings[i].value = value;
                        return;
                    }
                }
            }

            /// <summary>
            /// Rewrites every record from offset 4 in the order read, then restores the caller's
            /// position. Because the write is in place, each record must take the same number of
            /// bytes it was read from; a String whose length changed would shift every record after
            /// it.
            /// </summary>
            public void SaveSettings(CoreIO io)
            {
                long position = io.Position;
                io.Position = 4;
                for (int i = 0; i < this.settings.Count; i++)
                    this.settings[i].Write(io);
                io.Position = position;
            }

            private class Setting
            {
                /// <summary>
                /// The 4 bytes before the id; they are kept as read and written back unchanged.
                /// </summary>
                private byte[] unknown;

                public byte id;
                public DataType dataType;
                public object value;

                public Setting(CoreIO io)
                {
                    this.Read(io);
                }

                /// <summary>
                /// Each record is 4 unknown bytes, an id byte, a type byte, the payload, then one
                /// trailing byte that is skipped. A Float record is 4+1+1+4+1 = 11 bytes, and a
                /// type byte of 0 means no payload, giving 7 bytes.
                /// </summary>
                private void Read(CoreIO io)
                {
                    this.unknown = io.Reader.ReadBytes(4);
                    this.id = io.Reader.ReadByte();
                    byte tmp = io.Reader.ReadByte();
                    // For type 0, dataType keeps its default of None and value stays null.
                    if (tmp == 0)
                    {
                        io.Position += 1;
                        return;
                    }
                    this.dataType = (DataType)tmp;
                    switch (this.dataType)
                    {
                        case DataType.Byte:
                            this.value = io.Reader.ReadByte();
                            break;
                        // Bytes, Bool and Long are all read as a 4-byte UInt32, which is why Write
                        // casts them back to UInt32.
                        case DataType.Bytes:
                            this.value = io.Reader.ReadUInt32();
                            break;
                        case DataType.Bool:
                            this.value = io.Reader.ReadUInt32();
                            break;
                        case DataType.Int:
                            this.value = io.Reader.ReadInt32();
                            break;
                        case DataType.Float:
                            this.value = io.Reader.ReadSingle();
                            break;
                        case DataType.Long:
                            this.value = io.Reader.ReadUInt32();
                            break;
                        case DataType.String:
                            // A String is an Int32 length followed by that many ASCII bytes.
                            this.value = io.Reader.ReadAsciiString(io.Reader.ReadInt32());
                            break;
                        case DataType.None:
                            break;
                    }
                    // A type byte not listed in DataType reads no payload, only this trailing
                    // byte.
                    io.Position += 1;
                }

                /// <summary>
                /// Mirrors Read field by field, so each record lands back on the bytes it came
                /// from. The trailing byte and the byte after a type of 0 are skipped rather than
                /// written, so they keep the values already in io.
                /// </summary>
                public void Write(CoreIO io)
                {
                    io.Writer.Write(this.unknown);
                    io.Writer.Write(this.id);
                    io.Writer.Write((byte)this.dataType);
                    if (this.dataType == DataType.None)
                    {
                        io.Position += 1;
                        return;
                    }
                    switch (this.dataType)
                    {
                        case DataType.Byte:
                            io.Writer.Write((byte)this.value);
                            break;
                        case DataType.Bytes:
                            io.Writer.Write((UInt32)this.value);
                            break;
                        case DataType.Bool:
                            io.Writer.Write((UInt32)this.value);
                            break;
                        case DataType.Int:
                            io.Writer.Write((Int32)this.value);
                            break;
                        case DataType.Float:
                            io.Writer.Write((Single)this.value);
                            break;
                        case DataType.Long:
                            io.Writer.Write((UInt32)this.value);
                            break;
                        case DataType.String:
                            // Written as an Int32 length followed by the ASCII bytes, matching
                            // Read.
                            String s = (String)this.value;
                            io.Writer.Write(s.Length);
                            io.Writer.Write(s.ToAsciiBytes());
                            break;
                        case DataType.None:
                            break;
                    }
                    io.Position += 1;
                }

                /// <summary>
                /// Each value is the type byte as stored in a record.
                /// </summary>
                public enum DataType : byte
                { 
                    Bytes = 0x06,
                    Bool = 0x07,
                    Int = 0x01,
                    Long = 0x02,
                    Byte = 0x08,
                    None = 0x00,
                    Float = 0x05,
                    String = 0x04
                }
            }
        }
    }
}
