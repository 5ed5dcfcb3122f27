/*
 * Edits one game save through a Tool page. AfterOpen builds a Halo3ODSTSave from the open file.
 * That walks a linked chain of pool objects into memory and picks the player object and its two
 * weapon objects, and the form shows their grenade, clip and ammo values. Player and Weapon read
 * and write big-endian fields straight inside their object's data array, so every change stays in
 * memory. BeforeSave parses the text boxes back into those arrays, then SaveFile rewrites the
 * chain and stores a keyed digest. AfterOpen must run before BeforeSave or the shields button,
 * since both use the save object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Modio.Core.Controls;
using Modio.Core.IO;
using System.Security.Cryptography;

namespace Modio.Tools.Gamesave
{
    public class Halo3ODST : Tool
    {
        /// <summary>
        /// Owns the parsed pool chain for one open file and exposes the player through Player and
        /// Weapon wrappers that share the same PoolObject instances.
        /// </summary>
        public class Halo3ODSTSave
        {
            /// <summary>
            /// Kept so SaveFile writes back through the same stream the constructor read from.
            /// </summary>
            private CoreIO io;
            /// <summary>
            /// Holds the objects in the order the chain was walked; SaveFile writes them back in
            /// this same order.
            /// </summary>
            private List<PoolObject> objects;
            public Player player;

            public Halo3ODSTSave(CoreIO io)
            {
                this.io = io;

                // The chain's offsets are relative to this position, so the 11-byte tag check here
                // confirms the base before anything is parsed; a mismatch throws and the form is
                // never filled.
                io.Reader.Seek(0x47E54C);

                if (io.Reader.ReadAsciiString(0xB) != "poolobjects")
                    throw new Exception("No pool objects string!");

                objects = new List<PoolObject>();

                // The first object's header starts 0x44 bytes past the tag.
                io.Reader.Seek(0x47E590);

                PoolObject poolObj;

                do
                {
                    // Each object is a 16-byte header (size, id, next, prev) followed by size
                    // minus 0x10 bytes of body, e.g. size 0x29A0 gives a 0x2990-byte data array.
                    poolObj = new PoolObject();

                    poolObj.size = io.Reader.ReadInt32();
                    poolObj.id = io.Reader.ReadUInt32();
                    poolObj.nextOffset = io.Reader.ReadInt32();
                    poolObj.prevOffset = io.Reader.ReadInt32();
                    poolObj.data = io.Reader.ReadBytes(poolObj.size - 0x10);

                    objects.Add(poolObj);

                    // A zero next offset ends the chain, so the last object is still added before
                    // the loop stops.
                    if (poolObj.nextOffset == 0) break;

                    io.Reader.Seek(0x47E54C + poolObj.nextOffset);
                }
                while (true);

                io.Reader.Seek(0x1491D8);
                io.Reader.ReadUInt32();
                if (io.Reader.ReadUInt32() != 0x40E00000)
                {
                    io.Reader.Seek(0x146878);
                    io.Reader.ReadUInt32();
                }

                if (io.Reader.ReadUInt32() != 0x40E00000)
                {
                    io.Reader.Seek(0x147B9C);
                    io.Reader.ReadUInt32();
                }

                // The player is recognised only by its total size; the first match wins, and if
                // none matches playerObj is null and the data reads below throw.
                PoolObject playerObj = objects.Find((PoolObject obj) =>
                {
                    return obj.size == 0x29A0;
                });

                player = new Player(playerObj);

                // The weapon ids are stored big-endian, e.g. bytes E1 23 00 05 give 0xE1230005,
                // and are matched against each object's header id.
                uint weapon1Id = (uint)(playerObj.data[0x270] << 24 | playerObj.data[0x271] << 16 | playerObj.data[0x272] << 8 | playerObj.data[0x273]);
                uint weapon2Id = (uint)(playerObj.data[0x274] << 24 | playerObj.data[0x275] << 16 | playerObj.data[0x276] << 8 | playerObj.data[0x277]);

                // Find yields null when no id matches; Weapon then reports 0 and ignores writes.
                player.weapon1 = new Weapon(objects.Find((PoolObject obj) =>
                {
                    return obj.id == weapon1Id;
                }));

                player.weapon2 = new Weapon(objects.Find((PoolObject obj) =>
                {
                    return obj.id == weapon2Id;
                }));
            }

            /// <summary>
            /// Must run after the wrappers have been updated, because it serialises the shared data
            /// arrays as they stand.
            /// </summary>
            public void SaveFile()
            {
                // Starts where the read loop started and follows each nextOffset, so every object
                // lands back at the place it was read from, with the same header and body length.
                io.Writer.Seek(0x47E590);

                foreach (var obj in objects)
                {
                    io.Writer.Write(obj.size);
                    io.Writer.Write(obj.id);
                    io.Writer.Write(obj.nextOffset);
                    io.Writer.Write(obj.prevOffset);
                    io.Writer.Write(obj.data);

                    io.Writer.Seek(0x47E54C + obj.nextOffset);
                }

                // The copy is taken after the objects are written, so the digest covers the edited
                // data.
                byte[] saveFile = io.ToArray();
                // placeholder: the save signing key
                byte[] key = new byte[0x22];

                // The 20-byte signature area is cleared in the copy so the digest is computed as
                // if no signature were present, and then the result is written over that same
                // area.
                for (int x = 0; x < 0x14; x++)
                {
                    saveFile[0xF138 + x] = 0;
                }

                io.Writer.Seek(0xF138);
                io.Writer.Write(ByteExtensions.SHA1WithKey(saveFile, key));
            }

            /// <summary>
            /// Wraps the player's pool object; every property reads or writes its data array
            /// directly, and a null object makes getters return 0 and setters do nothing.
            /// </summary>
            public class Player
            {
                private PoolObject baseObj;

                public Weapon weapon1, weapon2;

                /// <summary>
                /// Each grenade count is one byte; the setter keeps only the low byte, so 300 would
                /// be stored as 44.
                /// </summary>
                public short fragGrenades
                {
                    get
                    {
                        if (baseObj != null)
                            return (short)baseObj.data[0x29C];
                        return 0;
                    }
                    set
                    {
                        if (baseObj != null)
                            baseObj.data[0x29C] = (byte)value;
                    }
                }
                public short plasmaGrenades
                {
                    get
                    {
                        if (baseObj != null)
                            return (short)baseObj.data[0x29D];
                        return 0;
                    }
                    set
                    {
                        if (baseObj != null)
                            baseObj.data[0x29D] = (byte)value;
                    }
                }
                public short spikeGrenades
                {
                    get
                    {
                        if (baseObj != null)
                            return (short)baseObj.data[0x29E];
                        return 0;
                    }
                    set
                    {
                        if (baseObj != null)
                            baseObj.data[0x29E] = (byte)value;
                    }
                }
                public short fireBombGrenades
                {
                    get
                    {
                        if (baseObj != null)
                            return (short)baseObj.data[0x29F];
                        return 0;
                    }
                    set
                    {
                        if (baseObj != null)
                            baseObj.data[0x29F] = (byte)value;
                    }
                }

                /// <summary>
                /// Four bytes at 0xF8, most significant first; health uses the next four bytes in
                /// the same layout.
                /// </summary>
                public uint sheilds
                {
                    get
                    {
                        if (baseObj != null)
                            return (uint)(baseObj.data[0xF8] << 24 | baseObj.data[0xF9] << 16 | baseObj.data[0xFA] << 8 | baseObj.data[0xFB]);
                        return 0;
                    }
                    set
                    {
                        if (baseObj != null)
                        {
                            baseObj.data[0xF8] = (byte)((value & 0xFF000000) >> 24);
                            baseObj.data[0xF9] = (byte)((value & 0xFF0000) >> 16);
                            baseObj.data[0xFA] = (byte)((value & 0xFF00) >> 8);
                            baseObj.data[0xFB] = (byte)(value & 0xFF);
                        }
                    }
                }
                public uint health
                {
                    get
                    {
                        if (baseObj != null)
                            return (uint)(baseObj.data[0xFC] << 24 | baseObj.data[0xFD] << 16 | baseObj.data[0xFE] << 8 | baseObj.data[0xFF]);
                        return 0;
                    }
                    set
                    {
                        if (baseObj != null)
                        {
                            baseObj.data[0xFC] = (byte)((value & 0xFF000000) >> 24);
                            baseObj.data[0xFD] = (byte)((value & 0xFF0000) >> 16);
                            baseObj.data[0xFE] = (byte)((value & 0xFF00) >> 8);
                            baseObj.data[0xFF] = (byte)(value & 0xFF);
                        }
                    }
                }

                public Player(PoolObject playerObject)
                {
                    baseObj = playerObject;
                }
            }

            /// <summary>
            /// Wraps a weapon's pool object with 16-bit big-endian fields for reserve ammo at 0x23A
            /// and clip at 0x23E.
            /// </summary>
            public class Weapon
            {
                private PoolObject baseObj;
                public short ammo
                {
                    get
                    {
                        if (baseObj != null)
                            return (short)(baseObj.data[0x23A] << 8 | baseObj.data[0x23B]);
                        return 0;
                    }
                    set
                    {
                        if (baseObj != null)
                        {
                            // For a negative short the value is widened with its sign, but masking
                            // with 0xFF00 still yields the correct high byte, e.g. -1 stores FF
                            // FF.
                            baseObj.data[0x23A] = (byte)((value & 0xFF00) >> 8);
                            baseObj.data[0x23B] = (byte)(value & 0xFF);
                        }
                    }
                }
                public short clip
                {
                    get
                    {
                        if (baseObj != null)
                            return (short)(baseObj.data[0x23E] << 8 | baseObj.data[0x23F]);
                        return 0;
                    }
                    set
                    {
                        if (baseObj != null)
                        {
                            baseObj.data[0x23E] = (byte)((value & 0xFF00) >> 8);
                            baseObj.data[0x23F] = (byte)(value & 0xFF);
                        }
                    }
                }

                public Weapon(PoolObject weaponObject)
                {
                    baseObj = weaponObject;
                }
            }

            /// <summary>
            /// In-memory copy of one chain entry; size counts the 16-byte header plus data, and the
            /// two offsets are relative to the pool tag position.
            /// </summary>
            public class PoolObject
            {
                public int size;
                public uint id;
                public int nextOffset;
                public int prevOffset;
                public byte[] data;
            }
        }

        /// <summary>
        /// Null until AfterOpen runs.
        /// </summary>
        private Halo3ODSTSave save;
        private System.ComponentModel.IContainer components;
        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox3;
        private Modio.Core.Controls.CoreButton weap2AmmoMaxBtn;
        private Modio.Core.Controls.CoreButton weap2ClipMaxBtn;
        private Modio.Core.Controls.CoreTextBox weapon2Ammo;
        private Modio.Core.Controls.CoreTextBox weapon2Clip;
        private Modio.Core.Controls.CoreLabel weap2AmmoLbl;
        private Modio.Core.Controls.CoreLabel weap2ClipLbl;
        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox2;
        private Modio.Core.Controls.CoreButton weap1AmmoMaxBtn;
        private Modio.Core.Controls.CoreButton weap1ClipMaxBtn;
        private Modio.Core.Controls.CoreTextBox weapon1Ammo;
        private Modio.Core.Controls.CoreTextBox weapon1Clip;
        private Modio.Core.Controls.CoreLabel weap1AmmoLbl;
        private Modio.Core.Controls.CoreLabel weap1ClipLbl;
        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox1;
        private Modio.Core.Controls.CoreButton fireGrenadesMaxBtn;
        private Modio.Core.Controls.CoreTextBox fireGrenades;
        private Modio.Core.Controls.CoreLabel fireGrenadesLbl;
        private Modio.Core.Controls.CoreButton coreButton8;
        private Modio.Core.Controls.CoreButton spikeGrenadesMaxBtn;
        private Modio.Core.Controls.CoreButton plasmaGrenadesMaxBtn;
        private Modio.Core.Controls.CoreButton fragGrenadesMaxBtn;
        private Modio.Core.Controls.CoreTextBox fragGrenades;
        private Modio.Core.Controls.CoreTextBox spikeGrenades;
        private Modio.Core.Controls.CoreTextBox plasmaGrenades;
        private Modio.Core.Controls.CoreLabel spikeGrenadesLbl;
        private Modio.Core.Controls.CoreLabel fragGrandesLbl;
        private Modio.Core.Controls.CoreLabel plasmaGrenadesLbl;

        /// <summary>
        /// Passes fixed identifiers to the Tool base and builds the controls.
        /// </summary>
        public Halo3ODST() : base("4D530877", "Halo 3: ODST", false, "mmiof.bmf")
        {
            InitializeComponent();
        }

        public override void AfterOpen()
        {
            // Parsing happens here, so a missing tag or player object throws before any text box
            // is filled.
            save = new Halo3ODSTSave(FileIo);

            fragGrenades.Text = save.player.fragGrenades.ToString();
            plasmaGrenades.Text = save.player.plasmaGrenades.ToString();
            spikeGrenades.Text = save.player.spikeGrenades.ToString();
            fireGrenades.Text = save.player.fireBombGrenades.ToString();

            weapon1Clip.Text = save.player.weapon1.clip.ToString();
            weapon1Ammo.Text = save.player.weapon1.ammo.ToString();

            weapon2Clip.Text = save.player.weapon2.clip.ToString();
            weapon2Ammo.Text = save.player.weapon2.ammo.ToString();
        }

        /// <summary>
        /// Every field is parsed before SaveFile runs; an empty or non-numeric box throws
        /// FormatException and a value outside the Int16 range throws OverflowException, so nothing
        /// is written in either case.
        /// </summary>
        public override void BeforeSave()
        {
            save.player.fragGrenades = Int16.Parse(fragGrenades.Text);
            save.player.plasmaGrenades = Int16.Parse(plasmaGrenades.Text);
            save.player.spikeGrenades = Int16.Parse(spikeGrenades.Text);
            save.player.fireBombGrenades = Int16.Parse(fireGrenades.Text);

            save.player.weapon1.clip = Int16.Parse(weapon1Clip.Text);
            save.player.weapon1.ammo = Int16.Parse(weapon1Ammo.Text);

            save.player.weapon2.clip = Int16.Parse(weapon2Clip.Text);
            save.player.weapon2.ammo = Int16.Parse(weapon2Ammo.Text);

            // Runs last, so the values just pushed into the data arrays are the ones serialised
            // and signed.
            save.SaveFile();
        }

        /// <summary>
        /// Writes the bit pattern of float.MaxValue into shields and health. GetBytes gives host
        /// byte order, which on little-endian hosts is FF FF 7F 7F. Reversing gives 7F 7F FF FF,
        /// assembled here as 0x7F7FFFFF, which the setters store most significant byte first. This
        /// changes the player data at once, not a text box, and takes effect on the next save.
        /// </summary>
        private void coreButton8_Click(object sender, EventArgs e)
        {
            byte[] b = BitConverter.GetBytes(float.MaxValue);
            Array.Reverse(b);

            uint max = (uint)(b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3]);

            save.player.sheilds = max;
            save.player.health = max;
        }

        private void fragGrenadesMaxBtn_Click(object sender, EventArgs e)
        {
            // 127 matches the CustomMax set on the grenade boxes.
            fragGrenades.Text = "127";
        }

        private void plasmaGrenadesMaxBtn_Click(object sender, EventArgs e)
        {
            plasmaGrenades.Text = "127";
        }

        private void spikeGrenadesMaxBtn_Click(object sender, EventArgs e)
        {
            spikeGrenades.Text = "127";
        }

        private void fireGrenadesMaxBtn_Click(object sender, EventArgs e)
        {
            fireGrenades.Text = "127";
        }

        private void weap1ClipMaxBtn_Click(object sender, EventArgs e)
        {
            // 32767 is Int16.MaxValue, the largest value BeforeSave's Int16.Parse accepts.
            weapon1Clip.Text = "32767";
        }

        private void weap1AmmoMaxBtn_Click(object sender, EventArgs e)
        {
            weapon1Ammo.Text = "32767";
        }

        private void weap2ClipMaxBtn_Click(object sender, EventArgs e)
        {
            weapon2Clip.Text = "32767";
        }

        private void weap2AmmoMaxBtn_Click(object sender, EventArgs e)
        {
            weapon2Ammo.Text = "32767";
        }

        private void coreIndentedBox1_Paint(object sender, PaintEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three group boxes: Player with the four grenade rows and the shields and health
        /// button, then Weapon 1 and Weapon 2 with clip and ammo rows. Grenade boxes use the
        /// custom-maximum number style with a cap of 127, and weapon boxes use the Int16 style.
        /// </summary>
        private void InitializeComponent()
        {
            this.coreIndentedBox3 = new Modio.Core.Controls.CoreIndentedBox();
            this.weap2AmmoMaxBtn = new Modio.Core.Controls.CoreButton();
            this.weap2ClipMaxBtn = new Modio.Core.Controls.CoreButton();
            this.weapon2Ammo = new Modio.Core.Controls.CoreTextBox();
            this.weapon2Clip = new Modio.Core.Controls.CoreTextBox();
            this.weap2AmmoLbl = new Modio.Core.Controls.CoreLabel();
            this.weap2ClipLbl = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox2 = new Modio.Core.Controls.CoreIndentedBox();
            this.weap1AmmoMaxBtn = new Modio.Core.Controls.CoreButton();
            this.weap1ClipMaxBtn = new Modio.Core.Controls.CoreButton();
            this.weapon1Ammo = new Modio.Core.Controls.CoreTextBox();
            this.weapon1Clip = new Modio.Core.Controls.CoreTextBox();
            this.weap1AmmoLbl = new Modio.Core.Controls.CoreLabel();
            this.weap1ClipLbl = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox1 = new Modio.Core.Controls.CoreIndentedBox();
            this.fireGrenadesMaxBtn = new Modio.Core.Controls.CoreButton();
            this.fireGrenades = new Modio.Core.Controls.CoreTextBox();
            this.fireGrenadesLbl = new Modio.Core.Controls.CoreLabel();
            this.coreButton8 = new Modio.Core.Controls.CoreButton();
            this.spikeGrenadesMaxBtn = new Modio.Core.Controls.CoreButton();
            this.plasmaGrenadesMaxBtn = new Modio.Core.Controls.CoreButton();
            this.fragGrenadesMaxBtn = new Modio.Core.Controls.CoreButton();
            this.fragGrenades = new Modio.Core.Controls.CoreTextBox();
            this.spikeGrenades = new Modio.Core.Controls.CoreTextBox();
            this.plasmaGrenades = new Modio.Core.Controls.CoreTextBox();
            this.spikeGrenadesLbl = new Modio.Core.Controls.CoreLabel();
            this.fragGrandesLbl = new Modio.Core.Controls.CoreLabel();
            this.plasmaGrenadesLbl = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox3.SuspendLayout();
            this.coreIndentedBox2.SuspendLayout();
            this.coreIndentedBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox3
            // 
            this.coreIndentedBox3.AutoScroll = true;
            this.coreIndentedBox3.Controls.Add(this.weap2AmmoMaxBtn);
            this.coreIndentedBox3.Controls.Add(this.weap2ClipMaxBtn);
            this.coreIndentedBox3.Controls.Add(this.weapon2Ammo);
            this.coreIndentedBox3.Controls.Add(this.weapon2Clip);
            this.coreIndentedBox3.Controls.Add(this.weap2AmmoLbl);
            this.coreIndentedBox3.Controls.Add(this.weap2ClipLbl);
            this.coreIndentedBox3.Location = new System.Drawing.Point(3, 258);
            this.coreIndentedBox3.Name = "coreIndentedBox3";
            this.coreIndentedBox3.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox3.ShowText = true;
            this.coreIndentedBox3.Size = new System.Drawing.Size(293, 94);
            this.coreIndentedBox3.TabIndex = 12;
            this.coreIndentedBox3.Title = "Weapon 2";
            // 
            // weap2AmmoMaxBtn
            // 
            this.weap2AmmoMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.weap2AmmoMaxBtn.Icon = null;
            this.weap2AmmoMaxBtn.Location = new System.Drawing.Point(214, 60);
            this.weap2AmmoMaxBtn.Name = "weap2AmmoMaxBtn";
            this.weap2AmmoMaxBtn.Size = new System.Drawing.Size(69, 26);
            this.weap2AmmoMaxBtn.TabIndex = 16;
            this.weap2AmmoMaxBtn.Text = "Max";
            this.weap2AmmoMaxBtn.Click += new System.EventHandler(this.weap2AmmoMaxBtn_Click);
            // 
            // weap2ClipMaxBtn
            // 
            this.weap2ClipMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.weap2ClipMaxBtn.Icon = null;
            this.weap2ClipMaxBtn.Location = new System.Drawing.Point(214, 31);
            this.weap2ClipMaxBtn.Name = "weap2ClipMaxBtn";
            this.weap2ClipMaxBtn.Size = new System.Drawing.Size(69, 26);
            this.weap2ClipMaxBtn.TabIndex = 14;
            this.weap2ClipMaxBtn.Text = "Max";
            this.weap2ClipMaxBtn.Click += new System.EventHandler(this.weap2ClipMaxBtn_Click);
            // 
            // weapon2Ammo
            // 
            this.weapon2Ammo.BackColor = System.Drawing.Color.White;
            this.weapon2Ammo.CustomMax = 127L;
            this.weapon2Ammo.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.weapon2Ammo.ForeColor = System.Drawing.Color.Gray;
            this.weapon2Ammo.Location = new System.Drawing.Point(138, 62);
            this.weapon2Ammo.MinNumber = 0;
            this.weapon2Ammo.Name = "weapon2Ammo";
            this.weapon2Ammo.Placeholder = "";
            this.weapon2Ammo.Size = new System.Drawing.Size(70, 23);
            this.weapon2Ammo.TabIndex = 15;
            this.weapon2Ammo.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int16;
            // 
            // weapon2Clip
            // 
            this.weapon2Clip.BackColor = System.Drawing.Color.White;
            this.weapon2Clip.CustomMax = 127L;
            this.weapon2Clip.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.weapon2Clip.ForeColor = System.Drawing.Color.Gray;
            this.weapon2Clip.Location = new System.Drawing.Point(138, 33);
            this.weapon2Clip.MinNumber = 0;
            this.weapon2Clip.Name = "weapon2Clip";
            this.weapon2Clip.Placeholder = "";
            this.weapon2Clip.Size = new System.Drawing.Size(70, 23);
            this.weapon2Clip.TabIndex = 13;
            this.weapon2Clip.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int16;
            // 
            // weap2AmmoLbl
            // 
            this.weap2AmmoLbl.BackColor = System.Drawing.Color.Transparent;
            this.weap2AmmoLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.weap2AmmoLbl.GrayMode = false;
            this.weap2AmmoLbl.Location = new System.Drawing.Point(26, 62);
            this.weap2AmmoLbl.Name = "weap2AmmoLbl";
            this.weap2AmmoLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.weap2AmmoLbl.Size = new System.Drawing.Size(51, 23);
            this.weap2AmmoLbl.TabIndex = 3;
            this.weap2AmmoLbl.Text = "Ammo :";
            this.weap2AmmoLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // weap2ClipLbl
            // 
            this.weap2ClipLbl.BackColor = System.Drawing.Color.Transparent;
            this.weap2ClipLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.weap2ClipLbl.GrayMode = false;
            this.weap2ClipLbl.Location = new System.Drawing.Point(26, 33);
            this.weap2ClipLbl.Name = "weap2ClipLbl";
            this.weap2ClipLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.weap2ClipLbl.Size = new System.Drawing.Size(51, 20);
            this.weap2ClipLbl.TabIndex = 2;
            this.weap2ClipLbl.Text = "Clip :";
            this.weap2ClipLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreIndentedBox2
            // 
            this.coreIndentedBox2.AutoScroll = true;
            this.coreIndentedBox2.Controls.Add(this.weap1AmmoMaxBtn);
            this.coreIndentedBox2.Controls.Add(this.weap1ClipMaxBtn);
            this.coreIndentedBox2.Controls.Add(this.weapon1Ammo);
            this.coreIndentedBox2.Controls.Add(this.weapon1Clip);
            this.coreIndentedBox2.Controls.Add(this.weap1AmmoLbl);
            this.coreIndentedBox2.Controls.Add(this.weap1ClipLbl);
            this.coreIndentedBox2.Location = new System.Drawing.Point(3, 159);
            this.coreIndentedBox2.Name = "coreIndentedBox2";
            this.coreIndentedBox2.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox2.ShowText = true;
            this.coreIndentedBox2.Size = new System.Drawing.Size(293, 93);
            this.coreIndentedBox2.TabIndex = 11;
            this.coreIndentedBox2.Title = "Weapon 1";
            // 
            // weap1AmmoMaxBtn
            // 
            this.weap1AmmoMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.weap1AmmoMaxBtn.Icon = null;
            this.weap1AmmoMaxBtn.Location = new System.Drawing.Point(214, 61);
            this.weap1AmmoMaxBtn.Name = "weap1AmmoMaxBtn";
            this.weap1AmmoMaxBtn.Size = new System.Drawing.Size(69, 26);
            this.weap1AmmoMaxBtn.TabIndex = 12;
            this.weap1AmmoMaxBtn.Text = "Max";
            this.weap1AmmoMaxBtn.Click += new System.EventHandler(this.weap1AmmoMaxBtn_Click);
            // 
            // weap1ClipMaxBtn
            // 
            this.weap1ClipMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.weap1ClipMaxBtn.Icon = null;
            this.weap1ClipMaxBtn.Location = new System.Drawing.Point(214, 32);
            this.weap1ClipMaxBtn.Name = "weap1ClipMaxBtn";
            this.weap1ClipMaxBtn.Size = new System.Drawing.Size(69, 26);
            this.weap1ClipMaxBtn.TabIndex = 10;
            this.weap1ClipMaxBtn.Text = "Max";
            this.weap1ClipMaxBtn.Click += new System.EventHandler(this.weap1ClipMaxBtn_Click);
            // 
            // weapon1Ammo
            // 
            this.weapon1Ammo.BackColor = System.Drawing.Color.White;
            this.weapon1Ammo.CustomMax = 127L;
            this.weapon1Ammo.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.weapon1Ammo.ForeColor = System.Drawing.Color.Gray;
            this.weapon1Ammo.Location = new System.Drawing.Point(138, 62);
            this.weapon1Ammo.MinNumber = 0;
            this.weapon1Ammo.Name = "weapon1Ammo";
            this.weapon1Ammo.Placeholder = "";
            this.weapon1Ammo.Size = new System.Drawing.Size(70, 23);
            this.weapon1Ammo.TabIndex = 11;
            this.weapon1Ammo.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int16;
            // 
            // weapon1Clip
            // 
            this.weapon1Clip.BackColor = System.Drawing.Color.White;
            this.weapon1Clip.CustomMax = 127L;
            this.weapon1Clip.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.weapon1Clip.ForeColor = System.Drawing.Color.Gray;
            this.weapon1Clip.Location = new System.Drawing.Point(138, 33);
            this.weapon1Clip.MinNumber = 0;
            this.weapon1Clip.Name = "weapon1Clip";
            this.weapon1Clip.Placeholder = "";
            this.weapon1Clip.Size = new System.Drawing.Size(70, 23);
            this.weapon1Clip.TabIndex = 9;
            this.weapon1Clip.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int16;
            // 
            // weap1AmmoLbl
            // 
            this.weap1AmmoLbl.BackColor = System.Drawing.Color.Transparent;
            this.weap1AmmoLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.weap1AmmoLbl.GrayMode = false;
            this.weap1AmmoLbl.Location = new System.Drawing.Point(26, 62);
            this.weap1AmmoLbl.Name = "weap1AmmoLbl";
            this.weap1AmmoLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.weap1AmmoLbl.Size = new System.Drawing.Size(51, 23);
            this.weap1AmmoLbl.TabIndex = 3;
            this.weap1AmmoLbl.Text = "Ammo :";
            this.weap1AmmoLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // weap1ClipLbl
            // 
            this.weap1ClipLbl.BackColor = System.Drawing.Color.Transparent;
            this.weap1ClipLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.weap1ClipLbl.GrayMode = false;
            this.weap1ClipLbl.Location = new System.Drawing.Point(26, 33);
            this.weap1ClipLbl.Name = "weap1ClipLbl";
            this.weap1ClipLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.weap1ClipLbl.Size = new System.Drawing.Size(51, 23);
            this.weap1ClipLbl.TabIndex = 2;
            this.weap1ClipLbl.Text = "Clip :";
            this.weap1ClipLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.fireGrenadesMaxBtn);
            this.coreIndentedBox1.Controls.Add(this.fireGrenades);
            this.coreIndentedBox1.Controls.Add(this.fireGrenadesLbl);
            this.coreIndentedBox1.Controls.Add(this.coreButton8);
            this.coreIndentedBox1.Controls.Add(this.spikeGrenadesMaxBtn);
            this.coreIndentedBox1.Controls.Add(this.plasmaGrenadesMaxBtn);
            this.coreIndentedBox1.Controls.Add(this.fragGrenadesMaxBtn);
            this.coreIndentedBox1.Controls.Add(this.fragGrenades);
            this.coreIndentedBox1.Controls.Add(this.spikeGrenades);
            this.coreIndentedBox1.Controls.Add(this.plasmaGrenades);
            this.coreIndentedBox1.Controls.Add(this.spikeGrenadesLbl);
            this.coreIndentedBox1.Controls.Add(this.fragGrandesLbl);
            this.coreIndentedBox1.Controls.Add(this.plasmaGrenadesLbl);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(377, 150);
            this.coreIndentedBox1.TabIndex = 10;
            this.coreIndentedBox1.Title = "Player";
            this.coreIndentedBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.coreIndentedBox1_Paint);
            // 
            // fireGrenadesMaxBtn
            // 
            this.fireGrenadesMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.fireGrenadesMaxBtn.Icon = null;
            this.fireGrenadesMaxBtn.Location = new System.Drawing.Point(211, 119);
            this.fireGrenadesMaxBtn.Name = "fireGrenadesMaxBtn";
            this.fireGrenadesMaxBtn.Size = new System.Drawing.Size(69, 26);
            this.fireGrenadesMaxBtn.TabIndex = 7;
            this.fireGrenadesMaxBtn.Text = "Max";
            this.fireGrenadesMaxBtn.Click += new System.EventHandler(this.fireGrenadesMaxBtn_Click);
            // 
            // fireGrenades
            // 
            this.fireGrenades.BackColor = System.Drawing.Color.White;
            this.fireGrenades.CustomMax = 127L;
            this.fireGrenades.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.fireGrenades.ForeColor = System.Drawing.Color.Gray;
            this.fireGrenades.Location = new System.Drawing.Point(135, 120);
            this.fireGrenades.MinNumber = 0;
            this.fireGrenades.Name = "fireGrenades";
            this.fireGrenades.Placeholder = "";
            this.fireGrenades.Size = new System.Drawing.Size(70, 23);
            this.fireGrenades.TabIndex = 6;
            this.fireGrenades.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // fireGrenadesLbl
            // 
            this.fireGrenadesLbl.BackColor = System.Drawing.Color.Transparent;
            this.fireGrenadesLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.fireGrenadesLbl.GrayMode = false;
            this.fireGrenadesLbl.Location = new System.Drawing.Point(23, 120);
            this.fireGrenadesLbl.Name = "fireGrenadesLbl";
            this.fireGrenadesLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.fireGrenadesLbl.Size = new System.Drawing.Size(106, 23);
            this.fireGrenadesLbl.TabIndex = 22;
            this.fireGrenadesLbl.Text = "Fire Grenades :";
            this.fireGrenadesLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreButton8
            // 
            this.coreButton8.BackColor = System.Drawing.Color.Transparent;
            this.coreButton8.Icon = null;
            this.coreButton8.Location = new System.Drawing.Point(286, 32);
            this.coreButton8.Name = "coreButton8";
            this.coreButton8.Size = new System.Drawing.Size(78, 113);
            this.coreButton8.TabIndex = 8;
            this.coreButton8.Text = "Max Shields + Health";
            this.coreButton8.Click += new System.EventHandler(this.coreButton8_Click);
            // 
            // spikeGrenadesMaxBtn
            // 
            this.spikeGrenadesMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.spikeGrenadesMaxBtn.Icon = null;
            this.spikeGrenadesMaxBtn.Location = new System.Drawing.Point(211, 90);
            this.spikeGrenadesMaxBtn.Name = "spikeGrenadesMaxBtn";
            this.spikeGrenadesMaxBtn.Size = new System.Drawing.Size(69, 26);
            this.spikeGrenadesMaxBtn.TabIndex = 5;
            this.spikeGrenadesMaxBtn.Text = "Max";
            this.spikeGrenadesMaxBtn.Click += new System.EventHandler(this.spikeGrenadesMaxBtn_Click);
            // 
            // plasmaGrenadesMaxBtn
            // 
            this.plasmaGrenadesMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.plasmaGrenadesMaxBtn.Icon = null;
            this.plasmaGrenadesMaxBtn.Location = new System.Drawing.Point(211, 61);
            this.plasmaGrenadesMaxBtn.Name = "plasmaGrenadesMaxBtn";
            this.plasmaGrenadesMaxBtn.Size = new System.Drawing.Size(69, 26);
            this.plasmaGrenadesMaxBtn.TabIndex = 3;
            this.plasmaGrenadesMaxBtn.Text = "Max";
            this.plasmaGrenadesMaxBtn.Click += new System.EventHandler(this.plasmaGrenadesMaxBtn_Click);
            // 
            // fragGrenadesMaxBtn
            // 
            this.fragGrenadesMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.fragGrenadesMaxBtn.Icon = null;
            this.fragGrenadesMaxBtn.Location = new System.Drawing.Point(211, 32);
            this.fragGrenadesMaxBtn.Name = "fragGrenadesMaxBtn";
            this.fragGrenadesMaxBtn.Size = new System.Drawing.Size(69, 26);
            this.fragGrenadesMaxBtn.TabIndex = 1;
            this.fragGrenadesMaxBtn.Text = "Max";
            this.fragGrenadesMaxBtn.Click += new System.EventHandler(this.fragGrenadesMaxBtn_Click);
            // 
            // fragGrenades
            // 
            this.fragGrenades.BackColor = System.Drawing.Color.White;
            this.fragGrenades.CustomMax = 127L;
            this.fragGrenades.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.fragGrenades.ForeColor = System.Drawing.Color.Gray;
            this.fragGrenades.Location = new System.Drawing.Point(135, 33);
            this.fragGrenades.MinNumber = 0;
            this.fragGrenades.Name = "fragGrenades";
            this.fragGrenades.Placeholder = "";
            this.fragGrenades.Size = new System.Drawing.Size(70, 23);
            this.fragGrenades.TabIndex = 0;
            this.fragGrenades.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // spikeGrenades
            // 
            this.spikeGrenades.BackColor = System.Drawing.Color.White;
            this.spikeGrenades.CustomMax = 127L;
            this.spikeGrenades.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.spikeGrenades.ForeColor = System.Drawing.Color.Gray;
            this.spikeGrenades.Location = new System.Drawing.Point(135, 91);
            this.spikeGrenades.MinNumber = 0;
            this.spikeGrenades.Name = "spikeGrenades";
            this.spikeGrenades.Placeholder = "";
            this.spikeGrenades.Size = new System.Drawing.Size(70, 23);
            this.spikeGrenades.TabIndex = 4;
            this.spikeGrenades.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // plasmaGrenades
            // 
            this.plasmaGrenades.BackColor = System.Drawing.Color.White;
            this.plasmaGrenades.CustomMax = 127L;
            this.plasmaGrenades.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.plasmaGrenades.ForeColor = System.Drawing.Color.Gray;
            this.plasmaGrenades.Location = new System.Drawing.Point(135, 62);
            this.plasmaGrenades.MinNumber = 0;
            this.plasmaGrenades.Name = "plasmaGrenades";
            this.plasmaGrenades.Placeholder = "";
            this.plasmaGrenades.Size = new System.Drawing.Size(70, 23);
            this.plasmaGrenades.TabIndex = 3;
            this.plasmaGrenades.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // spikeGrenadesLbl
            // 
            this.spikeGrenadesLbl.BackColor = System.Drawing.Color.Transparent;
            this.spikeGrenadesLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.spikeGrenadesLbl.GrayMode = false;
            this.spikeGrenadesLbl.Location = new System.Drawing.Point(23, 91);
            this.spikeGrenadesLbl.Name = "spikeGrenadesLbl";
            this.spikeGrenadesLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.spikeGrenadesLbl.Size = new System.Drawing.Size(106, 23);
            this.spikeGrenadesLbl.TabIndex = 13;
            this.spikeGrenadesLbl.Text = "Spike Grenades :";
            this.spikeGrenadesLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fragGrandesLbl
            // 
            this.fragGrandesLbl.BackColor = System.Drawing.Color.Transparent;
            this.fragGrandesLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.fragGrandesLbl.GrayMode = false;
            this.fragGrandesLbl.Location = new System.Drawing.Point(23, 33);
            this.fragGrandesLbl.Name = "fragGrandesLbl";
            this.fragGrandesLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.fragGrandesLbl.Size = new System.Drawing.Size(106, 23);
            this.fragGrandesLbl.TabIndex = 8;
            this.fragGrandesLbl.Text = "Frag Grenades :";
            this.fragGrandesLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // plasmaGrenadesLbl
            // 
            this.plasmaGrenadesLbl.BackColor = System.Drawing.Color.Transparent;
            this.plasmaGrenadesLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.plasmaGrenadesLbl.GrayMode = false;
            this.plasmaGrenadesLbl.Location = new System.Drawing.Point(23, 62);
            this.plasmaGrenadesLbl.Name = "plasmaGrenadesLbl";
            this.plasmaGrenadesLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.plasmaGrenadesLbl.Size = new System.Drawing.Size(106, 23);
            this.plasmaGrenadesLbl.TabIndex = 9;
            this.plasmaGrenadesLbl.Text = "Plasma Grenades :";
            this.plasmaGrenadesLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Halo3ODST
            // 
            this.Controls.Add(this.coreIndentedBox3);
            this.Controls.Add(this.coreIndentedBox2);
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "Halo3ODST";
            this.Size = new System.Drawing.Size(385, 356);
            this.coreIndentedBox3.ResumeLayout(false);
            this.coreIndentedBox3.PerformLayout();
            this.coreIndentedBox2.ResumeLayout(false);
            this.coreIndentedBox2.PerformLayout();
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
