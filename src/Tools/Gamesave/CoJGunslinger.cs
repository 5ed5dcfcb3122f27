/*
 * Reads a gzip-compressed, big-endian save into GunslingerSave. That class walks to a record of
 * four weapon entries followed by an XP value and remembers where the record starts. AfterOpen
 * copies the parsed values into the form, enabling one row per weapon for as long as consecutive
 * weapon names are non-empty. BeforeSave reads the text boxes back, rebuilds those weapon entries
 * and calls WriteSave. WriteSave patches the kept decompressed buffer in place at the remembered
 * offset and replaces the whole file with a newly compressed copy, so AfterOpen must have built
 * the save before BeforeSave runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using CollectionsWithoutNativeSupport;
using Modio;
using Modio.Core;
using Modio.Core.Controls;
using Modio.Core.IO;
using Modio.Core.IO.GameSave;

namespace Modio.Tools.Gamesave {
    public partial class CoJGunslinger : Tool {
        /// <summary>
        /// Created in AfterOpen and reused by BeforeSave and its WriteSave call; null until a file
        /// has been opened.
        /// </summary>
        GunslingerSave save;

        /// <summary>
        /// Initializes a new instance of Call of Juarez: Gunslinger tool class.
        /// </summary>
        public CoJGunslinger()
            : base("584112B0", "Call of Juarez: Gunslinger", false, "autosave") {
            InitializeComponent();
        }

        /// <summary>
        /// Called by the Framework when the FileIo has been initialized
        /// </summary>
        public override void AfterOpen() {
            // Parsing happens in the constructor and throws on a bad header, so the controls below
            // are only filled for a file that passed that check.
            save = new GunslingerSave(FileIo);


            // The nesting shows a weapon row only if every earlier slot is also named; the first
            // empty slot stops the chain, so later rows stay disabled with their designer text "No
            // Weapon".
            if (save.Weapons[0].Name != string.Empty) {
                // The label shows the second underscore-separated piece of the stored name, e.g.
                // "a_b_c" shows "b"; the name must contain at least one underscore for index 1 to
                // exist.
                weapon1Lbl.Text = save.Weapons[0].Name.Split('_')[1];
                weapon1Ammo.Text = save.Weapons[0].Ammo.ToString();

                weapon1Lbl.Enabled = true;
                weapon1Ammo.Enabled = true;
                weapon1Max.Enabled = true;

                if (save.Weapons[1].Name != string.Empty) {
                    weapon2Lbl.Text = save.Weapons[1].Name.Split('_')[1];
                    weapon2Ammo.Text = save.Weapons[1].Ammo.ToString();

                    weapon2Lbl.Enabled = true;
                    weapon2Ammo.Enabled = true;
                    weapon2Max.Enabled = true;

                    if (save.Weapons[2].Name != string.Empty) {
                        weapon3Lbl.Text = save.Weapons[2].Name.Split('_')[1];
                        weapon3Ammo.Text = save.Weapons[2].Ammo.ToString();

                        weapon3Lbl.Enabled = true;
                        weapon3Ammo.Enabled = true;
                        weapon3Max.Enabled = true;

                        if (save.Weapons[3].Name != string.Empty) {
                            weapon4Lbl.Text = save.Weapons[3].Name.Split('_')[1];
                            weapon4Ammo.Text = save.Weapons[3].Ammo.ToString();

                            weapon4Lbl.Enabled = true;
                            weapon4Ammo.Enabled = true;
                            weapon4Max.Enabled = true;
                        }
                    }
                }
            }

            // XP is shown whatever the weapon slots hold.
            xp.Text = save.XP.ToString();
        }

        /// <summary>
        /// Called by the Framework right before the FileIo is closed and after .Save_Click
        /// </summary>
        public override void BeforeSave() {
            // Mirrors the nesting in AfterOpen so only enabled rows are read back. Each entry is
            // replaced whole because the List indexer returns a copy of the Weapon struct, so its
            // fields cannot be assigned in place.
            if (save.Weapons[0].Name != string.Empty) {
                // Name, Secondary, unk2 and Selected are carried over from the parsed entry, while
                // unk1 is written as 0.0f.
                save.Weapons[0] = new GunslingerSave.Weapon
                {
                    Ammo = int.Parse(weapon1Ammo.Text),
                    Name = save.Weapons[0].Name,
                    unk1 = 0.0f,
                    unk2 = save.Weapons[0].unk2,
                    Secondary = save.Weapons[0].Secondary,
                    Selected = save.Weapons[0].Selected
                };

                if (save.Weapons[1].Name != string.Empty) {
                    save.Weapons[1] = new GunslingerSave.Weapon
                    {
                        Ammo = int.Parse(weapon2Ammo.Text),
                        Name = save.Weapons[1].Name,
                        unk1 = 0.0f,
                        unk2 = save.Weapons[1].unk2,
                        Secondary = save.Weapons[1].Secondary,
                        Selected = save.Weapons[1].Selected
                    };

                    if (save.Weapons[2].Name != string.Empty) {
                        save.Weapons[2] = new GunslingerSave.Weapon
                        {
                            Ammo = int.Parse(weapon3Ammo.Text),
                            Name = save.Weapons[2].Name,
                            unk1 = 0.0f,
                            unk2 = save.Weapons[2].unk2,
                            Secondary = save.Weapons[2].Secondary,
                            Selected = save.Weapons[2].Selected
                        };

                        if (save.Weapons[3].Name != string.Empty) {
                            save.Weapons[3] = new GunslingerSave.Weapon
                            {
                                Ammo = int.Parse(weapon4Ammo.Text),
                                Name = save.Weapons[3].Name,
                                unk1 = 0.0f,
                                unk2 = save.Weapons[3].unk2,
                                Secondary = save.Weapons[3].Secondary,
                                Selected = save.Weapons[3].Selected
                            };
                        }
                    }
                }
            }

            // int.Parse throws on empty text or on values above int.MaxValue (2147483647); the
            // text boxes restrict input to non-negative numbers up to int.MaxValue.
            save.XP = int.Parse(xp.Text);
            // WriteSave both patches the buffer and rewrites the file, so every field must be set
            // before this call.
            save.WriteSave();
        }

        /// <summary>
        /// Sets the ammo count to a very high number, but not max.
        /// </summary>
        private void weapon1Max_Click(object sender, EventArgs e) {
            // 1073741823 is 0x3FFFFFFF (2^30 − 1), which stays inside the int range that int.Parse
            // accepts in BeforeSave.
            weapon1Ammo.Text = "1073741823";
        }

        /// <summary>
        /// Sets the ammo count to a very high number, but not max.
        /// </summary>
        private void weapon2Max_Click(object sender, EventArgs e) {
            weapon2Ammo.Text = "1073741823";
        }

        /// <summary>
        /// Sets the ammo count to a very high number, but not max.
        /// </summary>
        private void weapon3Max_Click(object sender, EventArgs e) {
            weapon3Ammo.Text = "1073741823";
        }

        /// <summary>
        /// Sets the ammo count to a very high number, but not max.
        /// </summary>
        private void weapon4Max_Click(object sender, EventArgs e) {
            weapon4Ammo.Text = "1073741823";
        }

        /// <summary>
        /// Sets XP to maximum (600,000).
        /// </summary>
        private void xpMax_Click(object sender, EventArgs e) {
            xp.Text = "600000";
        }

        /// <summary>
        /// Keeps the full decompressed bytes plus the weapon block offset, so WriteSave overwrites
        /// only the weapon and XP fields and leaves every other byte as read.
        /// </summary>
        public class GunslingerSave {
            CoreIO io;
            /// <summary>
            /// Whole decompressed save; WriteSave edits this array directly and compresses it
            /// again.
            /// </summary>
            byte[] decompressed;
            /// <summary>
            /// Always holds exactly four entries after construction; the form addresses indices 0
            /// to 3 directly.
            /// </summary>
            public List<Weapon> Weapons;
            public int XP;
            /// <summary>
            /// Offset of the first weapon entry in decompressed; WriteSave starts writing here.
            /// </summary>
            int weaponPos;

            /// <summary>
            /// Initializes a new instance of the <see cref="CoJGunslinger.GunslingerSave" /> class.
            /// </summary>
            /// <param name="io">The IO.</param>
            public GunslingerSave(CoreIO io) {
                this.io = io;

                // Reads the entire file into memory and decompresses it with the framework
                // GZipStream.
                GZipStream stream = new GZipStream(new MemoryStream(this.io.Reader.ReadBytes((int)this.io.Length)), CompressionMode.Decompress);
                // 12288 is only the starting capacity; the stream grows as CopyTo writes.
                MemoryStream ms = new MemoryStream(12288);
                stream.CopyTo(ms);

                EndianReader r = new EndianReader(ms, EndianStyle.BigEndian);
                // CopyTo leaves the position at the end, so it is rewound before parsing.
                r.BaseStream.Position = 0;

                // The first four bytes must all be 0xFF, otherwise the save is rejected.
                if (r.ReadUInt32() != 0xFFFFFFFF)
                    throw new Exception("Invalid save file!");

                // The int32 at 0x18 is an offset, and the counted list begins 0x50 past it; e.g. a
                // stored value of 0x100 resumes reading at 0x150.
                r.Seek(0x18);
                int p = r.ReadInt32();

                r.Seek(p + 0x50);

                // Skips a count-prefixed list of variable-size entries: each has a length byte
                // followed by that many plus 0x13 bytes, e.g. a length byte of 5 skips 24 more
                // bytes.
                int count = r.ReadInt32();
                for (int i = 0; i < count; i++) {
                    int unkCount = r.ReadByte();
                    r.BaseStream.Position += unkCount + 0x13;
                }

                // A fixed 28-byte gap lies between that list and the weapon block.
                r.BaseStream.Position += 28;

                weaponPos = (int)r.BaseStream.Position;
                Weapons = new List<Weapon>(4);
                // Each entry is an int32 Selected, length byte, one skipped byte, Name, length
                // byte, skipped byte, Secondary, float unk1, int32 Ammo and float unk2; a
                // 10-character name with an empty Secondary spans 4+2+10+2+0+12 = 30 bytes.
                for (int i = 0; i < 4; i++) {
                    Weapon wep = new Weapon();
                    wep.Selected = r.ReadInt32();

                    int len = (int)r.ReadByte();
                    // The byte after each length is stepped over, not read; WriteSave steps over
                    // it too, so it keeps its original value.
                    r.BaseStream.Position += 1;
                    wep.Name = r.ReadAsciiString(len);

                    len = (int)r.ReadByte();
                    r.BaseStream.Position += 1;
                    wep.Secondary = r.ReadAsciiString(len);

                    wep.unk1 = r.ReadSingle();
                    wep.Ammo = r.ReadInt32();
                    wep.unk2 = r.ReadSingle();
                    Weapons.Add(wep);
                }

                // 44 bytes separate the last weapon entry from XP; WriteSave skips the same
                // distance.
                r.BaseStream.Position += 44;

                XP = r.ReadInt32();

                // ToArray copies the whole stream contents regardless of the current position.
                decompressed = ms.ToArray();

                r.Close();
                stream.Close();
            }

            /// <summary>
            /// Writes the data around to the stream.
            /// </summary>
            public void WriteSave() {
                // Wrapping the existing array makes writes land in decompressed itself, and this
                // stream cannot grow. Names are copied unchanged in BeforeSave, so each entry
                // keeps its parsed length and XP ends up at the offset it was read from.
                MemoryStream stream = new MemoryStream(decompressed);
                EndianWriter w = new EndianWriter(stream, EndianStyle.BigEndian);

                w.BaseStream.Position = weaponPos;
                for (int i = 0; i < 4; i++) {
                    w.Write(Weapons[i].Selected);

                    // The length is stored as one byte; since names are carried over, it equals
                    // the length read during parsing.
                    w.Write((byte)Weapons[i].Name.Length);
                    w.BaseStream.Position += 0x01;
                    w.WriteAsciiString(Weapons[i].Name);

                    w.Write((byte)Weapons[i].Secondary.Length);
                    w.BaseStream.Position += 0x01;
                    w.WriteAsciiString(Weapons[i].Secondary);

                    w.Write(Weapons[i].unk1);
                    w.Write(Weapons[i].Ammo);
                    w.Write(Weapons[i].unk2);
                }

                w.BaseStream.Position += 44;
                w.Write(XP);

                byte[] data = stream.ToArray();
                // Compression uses DotNetZip's Ionic.Zlib rather than the framework class used for
                // reading.
                data = Ionic.Zlib.GZipStream.CompressBuffer(data);

                io.Position = 0;
                // Setting the length to the new compressed size leaves no stale trailing bytes
                // when the output is shorter than the original file.
                io.Stream.SetLength(data.Length);
                io.Writer.Write(data);
            }

            /// <summary>
            /// A value type, which is why BeforeSave replaces whole entries instead of assigning
            /// single fields.
            /// </summary>
            public struct Weapon {
                public string Name;
                public string Secondary;
                public float unk1;
                public int Ammo;
                public float unk2;
                public int Selected;
            }
        }
    }

    partial class CoJGunslinger {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.weaponsBox = new Modio.Core.Controls.CoreIndentedBox();
            this.weapon4Max = new Modio.Core.Controls.CoreButton();
            this.weapon4Ammo = new Modio.Core.Controls.CoreTextBox();
            this.weapon4Lbl = new Modio.Core.Controls.CoreLabel();
            this.weapon3Max = new Modio.Core.Controls.CoreButton();
            this.weapon3Ammo = new Modio.Core.Controls.CoreTextBox();
            this.weapon3Lbl = new Modio.Core.Controls.CoreLabel();
            this.weapon2Max = new Modio.Core.Controls.CoreButton();
            this.weapon2Ammo = new Modio.Core.Controls.CoreTextBox();
            this.weapon2Lbl = new Modio.Core.Controls.CoreLabel();
            this.weapon1Max = new Modio.Core.Controls.CoreButton();
            this.weapon1Ammo = new Modio.Core.Controls.CoreTextBox();
            this.weapon1Lbl = new Modio.Core.Controls.CoreLabel();
            this.xpBox = new Modio.Core.Controls.CoreIndentedBox();
            this.xpMax = new Modio.Core.Controls.CoreButton();
            this.xp = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.weaponsBox.SuspendLayout();
            this.xpBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // weaponsBox
            // 
            this.weaponsBox.AutoScroll = true;
            this.weaponsBox.Controls.Add(this.weapon4Max);
            this.weaponsBox.Controls.Add(this.weapon4Ammo);
            this.weaponsBox.Controls.Add(this.weapon4Lbl);
            this.weaponsBox.Controls.Add(this.weapon3Max);
            this.weaponsBox.Controls.Add(this.weapon3Ammo);
            this.weaponsBox.Controls.Add(this.weapon3Lbl);
            this.weaponsBox.Controls.Add(this.weapon2Max);
            this.weaponsBox.Controls.Add(this.weapon2Ammo);
            this.weaponsBox.Controls.Add(this.weapon2Lbl);
            this.weaponsBox.Controls.Add(this.weapon1Max);
            this.weaponsBox.Controls.Add(this.weapon1Ammo);
            this.weaponsBox.Controls.Add(this.weapon1Lbl);
            this.weaponsBox.Location = new System.Drawing.Point(3, 3);
            this.weaponsBox.Name = "weaponsBox";
            this.weaponsBox.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.weaponsBox.ShowText = true;
            this.weaponsBox.Size = new System.Drawing.Size(304, 148);
            this.weaponsBox.TabIndex = 0;
            this.weaponsBox.Title = "Weapons";
            // 
            // weapon4Max
            // 
            this.weapon4Max.BackColor = System.Drawing.Color.Transparent;
            this.weapon4Max.Enabled = false;
            this.weapon4Max.Icon = null;
            this.weapon4Max.Location = new System.Drawing.Point(213, 118);
            this.weapon4Max.Name = "weapon4Max";
            this.weapon4Max.Size = new System.Drawing.Size(80, 26);
            this.weapon4Max.TabIndex = 11;
            this.weapon4Max.Text = "Max";
            this.weapon4Max.Click += new System.EventHandler(this.weapon4Max_Click);
            // 
            // weapon4Ammo
            // 
            this.weapon4Ammo.BackColor = System.Drawing.Color.White;
            this.weapon4Ammo.CustomMax = int.MaxValue;
            this.weapon4Ammo.Enabled = false;
            this.weapon4Ammo.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.weapon4Ammo.ForeColor = System.Drawing.Color.Gray;
            this.weapon4Ammo.Location = new System.Drawing.Point(107, 120);
            this.weapon4Ammo.MinNumber = 0;
            this.weapon4Ammo.Name = "weapon4Ammo";
            this.weapon4Ammo.Placeholder = "";
            this.weapon4Ammo.Size = new System.Drawing.Size(100, 23);
            this.weapon4Ammo.TabIndex = 10;
            this.weapon4Ammo.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // weapon4Lbl
            // 
            this.weapon4Lbl.BackColor = System.Drawing.Color.Transparent;
            this.weapon4Lbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.weapon4Lbl.Enabled = false;
            this.weapon4Lbl.GrayMode = false;
            this.weapon4Lbl.Location = new System.Drawing.Point(26, 120);
            this.weapon4Lbl.Name = "weapon4Lbl";
            this.weapon4Lbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.weapon4Lbl.Size = new System.Drawing.Size(75, 23);
            this.weapon4Lbl.TabIndex = 9;
            this.weapon4Lbl.Text = "No Weapon";
            this.weapon4Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // weapon3Max
            // 
            this.weapon3Max.BackColor = System.Drawing.Color.Transparent;
            this.weapon3Max.Enabled = false;
            this.weapon3Max.Icon = null;
            this.weapon3Max.Location = new System.Drawing.Point(213, 89);
            this.weapon3Max.Name = "weapon3Max";
            this.weapon3Max.Size = new System.Drawing.Size(80, 26);
            this.weapon3Max.TabIndex = 8;
            this.weapon3Max.Text = "Max";
            this.weapon3Max.Click += new System.EventHandler(this.weapon3Max_Click);
            // 
            // weapon3Ammo
            // 
            this.weapon3Ammo.BackColor = System.Drawing.Color.White;
            this.weapon3Ammo.CustomMax = int.MaxValue;
            this.weapon3Ammo.Enabled = false;
            this.weapon3Ammo.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.weapon3Ammo.ForeColor = System.Drawing.Color.Gray;
            this.weapon3Ammo.Location = new System.Drawing.Point(107, 91);
            this.weapon3Ammo.MinNumber = 0;
            this.weapon3Ammo.Name = "weapon3Ammo";
            this.weapon3Ammo.Placeholder = "";
            this.weapon3Ammo.Size = new System.Drawing.Size(100, 23);
            this.weapon3Ammo.TabIndex = 7;
            this.weapon3Ammo.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // weapon3Lbl
            // 
            this.weapon3Lbl.BackColor = System.Drawing.Color.Transparent;
            this.weapon3Lbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.weapon3Lbl.Enabled = false;
            this.weapon3Lbl.GrayMode = false;
            this.weapon3Lbl.Location = new System.Drawing.Point(26, 91);
            this.weapon3Lbl.Name = "weapon3Lbl";
            this.weapon3Lbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.weapon3Lbl.Size = new System.Drawing.Size(75, 23);
            this.weapon3Lbl.TabIndex = 6;
            this.weapon3Lbl.Text = "No Weapon";
            this.weapon3Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // weapon2Max
            // 
            this.weapon2Max.BackColor = System.Drawing.Color.Transparent;
            this.weapon2Max.Enabled = false;
            this.weapon2Max.Icon = null;
            this.weapon2Max.Location = new System.Drawing.Point(213, 60);
            this.weapon2Max.Name = "weapon2Max";
            this.weapon2Max.Size = new System.Drawing.Size(80, 26);
            this.weapon2Max.TabIndex = 5;
            this.weapon2Max.Text = "Max";
            this.weapon2Max.Click += new System.EventHandler(this.weapon2Max_Click);
            // 
            // weapon2Ammo
            // 
            this.weapon2Ammo.BackColor = System.Drawing.Color.White;
            this.weapon2Ammo.CustomMax = int.MaxValue;
            this.weapon2Ammo.Enabled = false;
            this.weapon2Ammo.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.weapon2Ammo.ForeColor = System.Drawing.Color.Gray;
            this.weapon2Ammo.Location = new System.Drawing.Point(107, 62);
            this.weapon2Ammo.MinNumber = 0;
            this.weapon2Ammo.Name = "weapon2Ammo";
            this.weapon2Ammo.Placeholder = "";
            this.weapon2Ammo.Size = new System.Drawing.Size(100, 23);
            this.weapon2Ammo.TabIndex = 4;
            this.weapon2Ammo.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // weapon2Lbl
            // 
            this.weapon2Lbl.BackColor = System.Drawing.Color.Transparent;
            this.weapon2Lbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.weapon2Lbl.Enabled = false;
            this.weapon2Lbl.GrayMode = false;
            this.weapon2Lbl.Location = new System.Drawing.Point(26, 62);
            this.weapon2Lbl.Name = "weapon2Lbl";
            this.weapon2Lbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.weapon2Lbl.Size = new System.Drawing.Size(75, 23);
            this.weapon2Lbl.TabIndex = 3;
            this.weapon2Lbl.Text = "No Weapon";
            this.weapon2Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // weapon1Max
            // 
            this.weapon1Max.BackColor = System.Drawing.Color.Transparent;
            this.weapon1Max.Enabled = false;
            this.weapon1Max.Icon = null;
            this.weapon1Max.Location = new System.Drawing.Point(213, 31);
            this.weapon1Max.Name = "weapon1Max";
            this.weapon1Max.Size = new System.Drawing.Size(80, 26);
            this.weapon1Max.TabIndex = 2;
            this.weapon1Max.Text = "Max";
            this.weapon1Max.Click += new System.EventHandler(this.weapon1Max_Click);
            // 
            // weapon1Ammo
            // 
            this.weapon1Ammo.BackColor = System.Drawing.Color.White;
            this.weapon1Ammo.CustomMax = int.MaxValue;
            this.weapon1Ammo.Enabled = false;
            this.weapon1Ammo.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.weapon1Ammo.ForeColor = System.Drawing.Color.Gray;
            this.weapon1Ammo.Location = new System.Drawing.Point(107, 33);
            this.weapon1Ammo.MinNumber = 0;
            this.weapon1Ammo.Name = "weapon1Ammo";
            this.weapon1Ammo.Placeholder = "";
            this.weapon1Ammo.Size = new System.Drawing.Size(100, 23);
            this.weapon1Ammo.TabIndex = 1;
            this.weapon1Ammo.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // weapon1Lbl
            // 
            this.weapon1Lbl.BackColor = System.Drawing.Color.Transparent;
            this.weapon1Lbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.weapon1Lbl.Enabled = false;
            this.weapon1Lbl.GrayMode = false;
            this.weapon1Lbl.Location = new System.Drawing.Point(26, 33);
            this.weapon1Lbl.Name = "weapon1Lbl";
            this.weapon1Lbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.weapon1Lbl.Size = new System.Drawing.Size(75, 23);
            this.weapon1Lbl.TabIndex = 0;
            this.weapon1Lbl.Text = "No Weapon";
            this.weapon1Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // xpBox
            // 
            this.xpBox.AutoScroll = true;
            this.xpBox.Controls.Add(this.xpMax);
            this.xpBox.Controls.Add(this.xp);
            this.xpBox.Controls.Add(this.coreLabel1);
            this.xpBox.Location = new System.Drawing.Point(3, 157);
            this.xpBox.Name = "xpBox";
            this.xpBox.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.xpBox.ShowText = true;
            this.xpBox.Size = new System.Drawing.Size(304, 64);
            this.xpBox.TabIndex = 1;
            this.xpBox.Title = "XP";
            // 
            // xpMax
            // 
            this.xpMax.BackColor = System.Drawing.Color.Transparent;
            this.xpMax.Icon = null;
            this.xpMax.Location = new System.Drawing.Point(213, 31);
            this.xpMax.Name = "xpMax";
            this.xpMax.Size = new System.Drawing.Size(80, 26);
            this.xpMax.TabIndex = 13;
            this.xpMax.Text = "Max";
            this.xpMax.Click += new System.EventHandler(this.xpMax_Click);
            // 
            // xp
            // 
            this.xp.BackColor = System.Drawing.Color.White;
            this.xp.CustomMax = int.MaxValue;
            this.xp.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.xp.ForeColor = System.Drawing.Color.Gray;
            this.xp.Location = new System.Drawing.Point(107, 33);
            this.xp.MinNumber = 0;
            this.xp.Name = "xp";
            this.xp.Placeholder = "";
            this.xp.Size = new System.Drawing.Size(100, 23);
            this.xp.TabIndex = 12;
            this.xp.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(26, 33);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.Size = new System.Drawing.Size(75, 23);
            this.coreLabel1.TabIndex = 0;
            this.coreLabel1.Text = "XP";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CoJGunslinger
            // 
            this.Controls.Add(this.xpBox);
            this.Controls.Add(this.weaponsBox);
            this.Name = "CoJGunslinger";
            this.Size = new System.Drawing.Size(312, 226);
            this.weaponsBox.ResumeLayout(false);
            this.weaponsBox.PerformLayout();
            this.xpBox.ResumeLayout(false);
            this.xpBox.PerformLayout();
            this.ResumeLayout(false);

        }

        private CoreIndentedBox weaponsBox;
        private CoreLabel weapon4Lbl;
        private CoreButton weapon4Max;
        private CoreTextBox weapon4Ammo;
        private CoreButton weapon3Max;
        private CoreTextBox weapon3Ammo;
        private CoreLabel weapon3Lbl;
        private CoreButton weapon2Max;
        private CoreTextBox weapon2Ammo;
        private CoreLabel weapon2Lbl;
        private CoreButton weapon1Max;
        private CoreTextBox weapon1Ammo;
        private CoreLabel weapon1Lbl;
        private CoreIndentedBox xpBox;
        private CoreButton xpMax;
        private CoreTextBox xp;
        private CoreLabel coreLabel1;



        #endregion
    }
}
