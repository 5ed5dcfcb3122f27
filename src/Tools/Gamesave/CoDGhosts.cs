/*
 * Reads and rewrites the dvars stored in a console save. The constructor splits the file at 0x500
 * into eight length-prefixed blocks and parses the dvar list out of block 2 into Dvars. It also
 * records the list's encoded size and every byte after the list. Edits go through SetDvar and
 * RemoveDvar, or straight into Dvars from the list view; SetDvar calls PadDvars so the encoded
 * list keeps its original size. Write re-encodes the list into block 2, writes all blocks back
 * with a total length at 0x484, and stores an Adler32 checksum at offset 8. The tool control
 * builds the save after a file opens; before saving, it applies the checked options and calls
 * Write.
 */
using System;
using Modio;
using Modio.Core.IO;
using Modio.Core.Controls;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Modio.Tools.Gamesave
{
    public class CoDGhosts : Tool
    {
        public class CoDGhostsSave
        {
            /// <summary>
            /// One block as stored after 0x500: a 4-byte length that counts itself and the id byte,
            /// then the id, then the data.
            /// </summary>
            private struct CoDBlock
            {
                public byte id;
                public byte[] data;
            }
            public Dictionary<string, string> Dvars;
            private long dvarOffset;
            private CoreIO io;
            private CoreIO blockIo;
            /// <summary>
            /// Source of filler key names; PadDvars takes runs of up to 32 characters from it.
            /// </summary>
            private string dummyDvar = "hereIsACoolDvarWithAReallyLongNameForTestingStuffIsntItCoolIDunnoIfItsLongEnoughYetLetsAddMore";
            /// <summary>
            /// Keys whose value ended in 'B' when read, mapped to the byte that came before their
            /// value length; CompileDvarBlock writes that byte back in place of the usual
            /// length-minus-one prefix.
            /// </summary>
            private Dictionary<string, byte> stupidDvars;
            /// <summary>
            /// Every name passed to SetDvar, so a later SetDvar never swaps one of them out.
            /// </summary>
            private List<string> addedDvars;
            /// <summary>
            /// Entries that PadDvars may lengthen by renaming, or drop, to bring the list back to
            /// its original size; they are tried in this order.
            /// </summary>
            private string[] overwriteDvars = { 
                "glass_damageToDestroy",
                "ai_eventDistGunShot",
                "grenadeRestThreshold",
                "vehHelicopterDecelerationUp",
                "fx_alphaThreshold",
                "grenadeWobbleSideDamp",
                "vehHudTargetScreenEdgeClampBufferTop",
                "player_swimDragHandFrictionMin",
                "r_thermalFadeControl",
                "missileJavClimbToOwner",
                "bg_viewBobAmplitudeDucked",
                "vehHelicopterJitterJerkyness",
                "r_lightGridIntensity"
            };
            /// <summary>
            /// Encoded byte size of the list as first read, counted by dvarBlockLen; PadDvars
            /// steers toward it.
            /// </summary>
            private int targetDvarLen;
            private CoDBlock[] blocks;

            /// <summary>
            /// Block-2 bytes from the 0xFF terminator to the end, appended unchanged after the
            /// re-encoded list.
            /// </summary>
            private byte[] dvarEndData;

            public CoDGhostsSave(CoreIO io)
            {
                this.io = io;
                GetBlocks();
                blockIo = new CoreIO(blocks[2].data, EndianStyle.BigEndian);
                // The list starts at the first match of this byte pattern in block 2, which is
                // read big-endian.
                dvarOffset = blockIo.Reader.Find(new byte[] { 0x0F, 0x10, 0x70, 0x6C, 0x61, 0x79, 0x65 }, EndianReader.FindOrigin.Current, 1)[0];
                blockIo.Position = dvarOffset;
                dvarOffset = blockIo.Position;
                Dvars = new Dictionary<string,string>();
                stupidDvars = new Dictionary<string,byte>();
                addedDvars = new List<string>();
                // Each entry is a prefix byte, key length, key bytes, another byte, value length
                // and value bytes; a prefix of 0xFF ends the list.
                byte flag = blockIo.Reader.ReadByte();
                while (flag != 0xFF)
                {
                    byte b;
                    int stringLen = blockIo.Reader.ReadByte();
                    StringBuilder key = new StringBuilder(stringLen);
                    // Keys of three or more characters carry one extra byte before their last
                    // character: 'g_speed' (7) is read as 6 chars, one skipped byte, then 'd'.
                    if (stringLen < 3)
                    {

                        key.Append(blockIo.Reader.ReadChars(stringLen));
                    }
                    else
                    {
                        key.Append(blockIo.Reader.ReadChars(stringLen - 1));
                        blockIo.Position += 1;
                        key.Append(blockIo.Reader.ReadChar());
                    }
                    // Byte before the value length; it is kept only for values ending in 'B'.
                    b = blockIo.Reader.ReadByte();
                    int vallen = blockIo.Reader.ReadByte();
                    StringBuilder val = new StringBuilder(vallen);
                    bool skip = false;
                    // Longer values also carry one extra byte before their last character, so
                    // '400' is read as the four chars '40B0' and the character at Length-2 is
                    // removed below. ai_busyEventDistGrenadePing is read without that byte,
                    // matching the 6, 3, '256' form that CompileDvarBlock writes for it.
                    if (vallen > 2 && key.ToString() != "ai_busyEventDistGrenadePing")
                    {
                        val.Append(blockIo.Reader.ReadChars(vallen + 1));
                        skip = true;
                    }
                    else
                    {
                        val.Append(blockIo.Reader.ReadChars(vallen));
                    }

                    if (val.ToString().EndsWith("B"))
                    {
                        val.Append(blockIo.Reader.ReadChar());
                        stupidDvars.Add(key.ToString(), b);
                    }
                    if (skip)
                    {
                        val.Remove(val.Length - 2, 1);
                    }
                    // A key seen twice keeps its last value.
                    if (Dvars.ContainsKey(key.ToString()))
                    {
                        Dvars[key.ToString()] = val.ToString();
                    }
                    else
                    {
                        Dvars.Add(key.ToString(), val.ToString());
                    }
                    flag = blockIo.Reader.ReadByte();
                }
                // Measured before any edit, so this is the size every later rebuild must match.
                targetDvarLen = dvarBlockLen();
                // Step back over the 0xFF just read so that dvarEndData starts with the
                // terminator.
                blockIo.Position -= 1;
                dvarEndData = blockIo.Reader.ReadBytes((int)(blockIo.Length - blockIo.Position));
            }
            /// <summary>
            /// Reads the eight blocks in sequence from 0x500; each stored length includes its own 4
            /// bytes and the id byte, hence len - 5 data bytes.
            /// </summary>
            private void GetBlocks()
            {
                io.Position = 0x500;
                blocks = new CoDBlock[8];
                for (int i = 0; i < 8; i++)
                {
                    int len = io.Reader.ReadInt32();
                    byte id = io.Reader.ReadByte();
                    byte[] data = io.Reader.ReadBytes(len - 5);
                    CoDBlock block = new CoDBlock() { id = id, data = data };
                    blocks[i] = block;
                }
            }
            /// <summary>
            /// Order matters: the list is rebuilt into block 2, then the blocks are written with
            /// the total length at 0x484, and only then is the checksum computed from that length.
            /// Removing and re-adding ai_busyEventDistGrenadePing forces its value to '256';
            /// CompileDvarBlock writes that entry last by itself.
            /// </summary>
            public void Write()
            {
                if (Dvars.ContainsKey("ai_busyEventDistGrenadePing"))
                {
                    Dvars.Remove("ai_busyEventDistGrenadePing");
                }
                Dvars.Add("ai_busyEventDistGrenadePing", "256");
                CompileDvarBlock();
                WriteBlocks();
                Checksum();
            }
            /// <summary>
            /// Brings the encoded size back to targetDvarLen, recursing until no branch changes
            /// anything. A shortfall under 12 bytes renames the first listed overwrite entry by
            /// appending that many filler characters, which grows it by exactly that many bytes: 5
            /// short turns 'fx_alphaThreshold' into 'fx_alphaThresholdhereI'. A larger shortfall
            /// adds an entry valued 'aaa' with a key of k = pad - 9 characters; it costs 2 + (k+1)
            /// + 2 + 4 = k + 9 bytes, so pad 20 adds an 11-character key.
            /// </summary>
            private void PadDvars()
            {
                int tlen = dvarBlockLen();
                if (tlen < targetDvarLen)
                {
                    int pad = targetDvarLen - tlen;
                    if (pad < 12)
                    {
                        foreach (string replace in overwriteDvars)
                        {
                            if (Dvars.ContainsKey(replace))
                            {
                                string dv = Dvars[replace];
                                Dvars.Remove(replace);
                                Dvars.Add(replace + dummyDvar.Substring(0, pad), dv);
                                PadDvars();
                                break;
                            }
                        }

                    }
                    else
                    {
                        int keyPad = pad - 9;
                        // Keys are capped at 32 characters, so one such entry adds at most 41
                        // bytes.
                        if (keyPad <= 32)
                        {
                            Dvars.Add(FillerKey(keyPad), "aaa");
                        }
                        else
                        {
                            Dvars.Add(FillerKey(32), "aaa");
                        }
                        PadDvars();
                    }
                }
                else if (tlen > targetDvarLen)
                {
                    // When the list is too long, drop the first listed overwrite entry present and
                    // re-check; the re-check may then fall into the padding branches.
                    foreach (string replace in overwriteDvars)
                    {
                        if (Dvars.ContainsKey(replace))
                        {
                            Dvars.Remove(replace);
                            PadDvars();
                            break;
                        }
                    }
                }
                tlen = dvarBlockLen();
            }
            /// <summary>
            /// First run of len filler characters, searched from the start, that is not yet a key.
            /// </summary>
            private string FillerKey(int len)
            {
                int start = 0;
                while (start + len < dummyDvar.Length && Dvars.ContainsKey(dummyDvar.Substring(start, len)))
                {
                    start++;
                }
                return dummyDvar.Substring(start, len);
            }
            /// <summary>
            /// Writes the dvars over block 2 from dvarOffset in the layout the constructor reads,
            /// using 'B' as the extra byte. Then it writes the special entry and dvarEndData, and
            /// replaces blocks[2].data with the result.
            /// </summary>
            private void CompileDvarBlock()
            {
                blockIo.Position = dvarOffset;
                BinaryWriter writer = blockIo.Writer;
                foreach (string key in Dvars.Keys)
                {
                    // Entries with an empty name or value have no stored form, so they are left
                    // out here and in dvarBlockLen.
                    if (key == "ai_busyEventDistGrenadePing" || key.Length == 0 || Dvars[key].Length == 0)
                    {
                        continue;
                    }
                    // Key '0' takes 0x8C as its prefix byte and has no extra byte; other keys use
                    // their length minus one as the prefix.
                    if (key == "0")
                    {
                        writer.Write((byte)0x8C);
                    }
                    else
                    {
                        writer.Write((byte)(key.Length - 1));
                    }
                    writer.Write((byte)key.Length);
                    if (key == "0")
                    {
                        blockIo.Writer.Write(key.ToAsciiBytes());
                    }
                    else
                    {
                        blockIo.Writer.Write(key.Substring(0, key.Length - 1).ToAsciiBytes());
                        writer.Write('B');
                        blockIo.Writer.Write(key.Substring(key.Length - 1, 1).ToAsciiBytes());
                    }
                    // Values longer than two characters get 'B' before their last character. For
                    // stupidDvars keys the string is one longer than the stored length, so the
                    // kept byte is written first and Length - 1 goes in the length slot.
                    if (Dvars[key].Length > 2 && Dvars[key] != "ai_busyEventDistGrenadePing")
                    {
                        if (stupidDvars.ContainsKey(key))
                        {
                            writer.Write(stupidDvars[key]);
                            writer.Write((byte)(Dvars[key].Length - 1));
                        }
                        else
                        {
                            writer.Write((byte)(Dvars[key].Length - 1));
                            writer.Write((byte)Dvars[key].Length);
                        }
                        blockIo.Writer.Write(Dvars[key].Substring(0, Dvars[key].Length - 1).ToAsciiBytes());
                        writer.Write('B');
                        blockIo.Writer.Write(Dvars[key].Substring(Dvars[key].Length - 1, 1).ToAsciiBytes());
                    }
                    else if (Dvars[key].Length == 2)
                    {
                        // Two- and one-character values use the fixed prefix bytes 0xC2 and 0x82
                        // and carry no extra byte.
                        writer.Write((byte)0xC2);
                        writer.Write((byte)Dvars[key].Length);
                        blockIo.Writer.Write(Dvars[key].ToAsciiBytes());
                    }
                    else if (Dvars[key].Length == 1)
                    {
                        writer.Write((byte)0x82);
                        writer.Write((byte)Dvars[key].Length);
                        blockIo.Writer.Write(Dvars[key].ToAsciiBytes());
                    }
                }
                // The special entry is written by hand in the same key layout, with 'B' before its
                // last character, followed by 6, 3 and '256'. These 35 bytes match what
                // dvarBlockLen counts for it.
                writer.Write((byte)("ai_busyEventDistGrenadePing".Length - 1));
                writer.Write((byte)("ai_busyEventDistGrenadePing".Length));
                blockIo.Writer.Write("ai_busyEventDistGrenadePinBg".ToAsciiBytes());
                writer.Write((byte)6);
                writer.Write((byte)3);
                blockIo.Writer.Write("256".ToAsciiBytes());
                
                blockIo.Writer.Write(dvarEndData);
                blocks[2].data = blockIo.ToArray();
            }
            /// <summary>
            /// Mirrors CompileDvarBlock's byte count: 2 for prefix and length, then the key bytes
            /// plus one extra (just 1 for key '0'), then 2 more, then the value bytes plus one when
            /// longer than two characters. 'g_speed' = '400' costs 2 + 8 + 2 + 4 = 16.
            /// </summary>
            private int dvarBlockLen()
            {
                int rc = 0;
                foreach (string key in Dvars.Keys)
                {
                    if (key.Length == 0 || Dvars[key].Length == 0)
                    {
                        continue;
                    }
                    rc += 2;
                    if (key == "0")
                    {
                        rc += 1;
                    }
                    else
                    {
                        rc += (key.Length + 1);
                    }
                    rc += 2;
                    if (Dvars[key].Length > 2 && key != "ai_busyEventDistGrenadePing")
                    {
                        rc += (Dvars[key].Length + 1);
                    }
                    else
                    {
                        rc += Dvars[key].Length;
                    }
                }
                return rc;
            }
            /// <summary>
            /// Writes every block back from 0x500 as length (data + 5), id, data. It first stores
            /// at 0x484 the byte count that Checksum later hashes: the file length minus 0x484,
            /// 0x70 and 4.
            /// </summary>
            private void WriteBlocks()
            {
                io.Position = 0x484;
                io.Writer.Write((int)(io.Length - io.Position - 0x70 - 4));
                io.Position = 0x500;
                for (int i = 0; i < blocks.Length; i++)
                {
                    io.Writer.Write(blocks[i].data.Length + 5);
                    io.Writer.Write(blocks[i].id);
                    io.Writer.Write(blocks[i].data);
                }
            }
            /// <summary>
            /// Hashes csumLen bytes from 0x500 with the Adler32 extension and writes the result at
            /// offset 8; it relies on WriteBlocks having stored csumLen at 0x484.
            /// </summary>
            private void Checksum()
            {
                io.Position = 8;
                io.Reader.ReadBytes(4);
                io.Position = 0x484;
                int csumLen = io.Reader.ReadInt32();
                io.Position = 0x500;
                byte[] csum = io.Reader.ReadBytes(csumLen).Adler32();
                io.Position = 8;
                io.Writer.Write(csum);
            }

            /// <summary>
            /// Absent names are ignored; unlike SetDvar, this does not call PadDvars.
            /// </summary>
            public void RemoveDvar(string dvar)
            {
                if (Dvars.ContainsKey(dvar))
                {
                    Dvars.Remove(dvar);
                }
            }
            /// <summary>
            /// Keeps the list size stable where it can. An existing dvar takes the new value, and
            /// PadDvars rebalances if the value's length changed. A new dvar instead replaces the
            /// first existing entry that was not set through SetDvar, is not player_swimSpeed, and
            /// has equal key and value lengths, so the size stays the same: 'g_ai' = '0' can take
            /// the place of another 4-character key holding a 1-character value. Failing that, the
            /// dvar is added and the list is padded.
            /// </summary>
            public void SetDvar(string dvar, string value)
            {
                // Recorded first so that later calls never swap this name out.
                addedDvars.Add(dvar);
                if (Dvars.ContainsKey(dvar))
                {
                    if (Dvars[dvar].Length == value.Length)
                    {
                        Dvars[dvar] = value;
                    }
                    else
                    {
                        Dvars[dvar] = value;
                        PadDvars();
                    }
                }
                else
                {
                    foreach (string k in Dvars.Keys)
                    {
                        if (!addedDvars.Contains(k) && k.Length == dvar.Length && k != "player_swimSpeed" && Dvars[k].Length == value.Length)
                        {
                            Dvars.Remove(k);
                            // The loop breaks straight after changing Dvars, so enumeration does
                            // not go on over the altered dictionary.
                            Dvars.Add(dvar, value);
                            break;
                        }
                    }
                }
                if (!Dvars.ContainsKey(dvar))
                {
                    Dvars.Add(dvar, value);
                    PadDvars();
                }
            }
        }

        /// <summary>
        /// Created in AfterOpen; null until a file is open.
        /// </summary>
        private CoDGhostsSave save;

        private System.ComponentModel.IContainer components;
        private Panel dvarPanel;
        private CoreButton setDvarBtn;
        private CoreTextBox dvarValue;
        private CoreTextBox dvarName;
        private ListView dvarView;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Panel easyPanel;
        private CoreCheckBox infiniteSprint;
        private CoreCheckBox disableAi;
        private CoreCheckBox invincible;
        private CoreCheckBox superSpeed;

        public CoDGhosts()
            : base("415608FC", "Call of Duty: Ghosts", true)
        {
            InitializeComponent();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
        /// <summary>
        /// Runs once a file is open; parses it through FileIo and lists its dvars.
        /// </summary>
        public override void AfterOpen()
        {
            save = new CoDGhostsSave(FileIo);
            PopulateDvarListView();
        }
        private void PopulateDvarListView()
        {
            dvarView.Items.Clear();
            foreach (string key in save.Dvars.Keys)
            {
                ListViewItem item = new ListViewItem(key);
                item.SubItems.Add(save.Dvars[key]);
                dvarView.Items.Add(item);
            }
        }
        /// <summary>
        /// Each checked option goes through SetDvar so the list keeps its size. Write must come
        /// last to rebuild the blocks and the checksum.
        /// </summary>
        public override void BeforeSave()
        {
            if (superSpeed.Checked) //Super Speed
            {
                save.SetDvar("g_speed", "400");
            }
            if (disableAi.Checked)//Disable AI
            {
                save.SetDvar("g_ai", "0");
            }
            if (infiniteSprint.Checked) //Inf Sprint
            {
                save.SetDvar("player_sprintUnlimited", "1");
            }
            if (invincible.Checked)//Super Health
            {
                save.SetDvar("player_damageMultiplier", "0");
            }
            save.Write();
        }

        /// <summary>
        /// Copies the selected name and its current value into the edit boxes.
        /// </summary>
        private void dvarView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (dvarView.SelectedItems.Count > 0)
            {
                dvarName.Text = dvarView.SelectedItems[0].Text;
                dvarValue.Text = save.Dvars[dvarName.Text];
            }
        }

        /// <summary>
        /// Writes straight into Dvars, bypassing SetDvar, so a changed value length is not padded
        /// here. The name comes from dvarName, so an edited name not already in Dvars is added as a
        /// new key.
        /// </summary>
        private void setDvarBtn_Click(object sender, EventArgs e)
        {
            if (dvarView.SelectedItems.Count > 0)
            {
                save.Dvars[dvarName.Text] = dvarValue.Text;
                dvarView.SelectedItems[0].SubItems[1].Text = dvarValue.Text;
            }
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
        /// Places both panels at the same spot; dvarPanel starts hidden and disabled, so only
        /// easyPanel's four option boxes show.
        /// </summary>
        private void InitializeComponent()
        {
            dvarPanel = new Panel();
            setDvarBtn = new CoreButton();
            dvarValue = new CoreTextBox();
            dvarName = new CoreTextBox();
            dvarView = new ListView();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            easyPanel = new Panel();
            infiniteSprint = new CoreCheckBox();
            disableAi = new CoreCheckBox();
            invincible = new CoreCheckBox();
            superSpeed = new CoreCheckBox();
            dvarPanel.SuspendLayout();
            easyPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // dvarPanel
            // 
            dvarPanel.Controls.Add(setDvarBtn);
            dvarPanel.Controls.Add(dvarValue);
            dvarPanel.Controls.Add(dvarName);
            dvarPanel.Controls.Add(dvarView);
            dvarPanel.Enabled = false;
            dvarPanel.Location = new System.Drawing.Point(3, 3);
            dvarPanel.Name = "dvarPanel";
            dvarPanel.Size = new System.Drawing.Size(166, 132);
            dvarPanel.TabIndex = 2;
            dvarPanel.Visible = false;
            // 
            // setDvarBtn
            // 
            setDvarBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            setDvarBtn.BackColor = System.Drawing.Color.Transparent;
            setDvarBtn.Icon = null;
            setDvarBtn.Location = new System.Drawing.Point(82, 102);
            setDvarBtn.Name = "setDvarBtn";
            setDvarBtn.Size = new System.Drawing.Size(81, 26);
            setDvarBtn.TabIndex = 3;
            setDvarBtn.Text = "Set Dvar";
            setDvarBtn.Click += new EventHandler(setDvarBtn_Click);
            // 
            // dvarValue
            // 
            dvarValue.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            dvarValue.BackColor = System.Drawing.Color.White;
            dvarValue.CustomMax = long.MaxValue;
            dvarValue.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dvarValue.ForeColor = System.Drawing.Color.Gray;
            dvarValue.Location = new System.Drawing.Point(-9, 102);
            dvarValue.MinNumber = 0;
            dvarValue.Name = "dvarValue";
            dvarValue.Placeholder = "";
            dvarValue.Size = new System.Drawing.Size(85, 23);
            dvarValue.TabIndex = 2;
            dvarValue.TextInput = CoreTextBox.TextInputStyle.Normal;
            // 
            // dvarName
            // 
            dvarName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dvarName.BackColor = System.Drawing.Color.White;
            dvarName.CustomMax = long.MaxValue;
            dvarName.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dvarName.ForeColor = System.Drawing.Color.Gray;
            dvarName.Location = new System.Drawing.Point(3, 102);
            dvarName.MinNumber = 0;
            dvarName.Name = "dvarName";
            dvarName.Placeholder = "";
            dvarName.Size = new System.Drawing.Size(0, 23);
            dvarName.TabIndex = 1;
            dvarName.TextInput = CoreTextBox.TextInputStyle.Normal;
            // 
            // dvarView
            // 
            dvarView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dvarView.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2 });
            dvarView.Location = new System.Drawing.Point(3, 3);
            dvarView.Name = "dvarView";
            dvarView.Size = new System.Drawing.Size(160, 93);
            dvarView.TabIndex = 0;
            dvarView.UseCompatibleStateImageBehavior = false;
            dvarView.View = View.Details;
            dvarView.SelectedIndexChanged += new EventHandler(dvarView_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "Dvar";
            columnHeader1.Width = 216;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "Value";
            columnHeader2.Width = 88;
            // 
            // easyPanel
            // 
            easyPanel.Controls.Add(infiniteSprint);
            easyPanel.Controls.Add(disableAi);
            easyPanel.Controls.Add(invincible);
            easyPanel.Controls.Add(superSpeed);
            easyPanel.Location = new System.Drawing.Point(3, 3);
            easyPanel.Name = "easyPanel";
            easyPanel.Size = new System.Drawing.Size(166, 117);
            easyPanel.TabIndex = 3;
            // 
            // infiniteSprint
            // 
            infiniteSprint.BackColor = System.Drawing.Color.Transparent;
            infiniteSprint.BoxType = CoreCheckBox.BoxDisplayType.Checkbox;
            infiniteSprint.Checked = false;
            infiniteSprint.Location = new System.Drawing.Point(3, 3);
            infiniteSprint.Name = "infiniteSprint";
            infiniteSprint.Size = new System.Drawing.Size(115, 23);
            infiniteSprint.TabIndex = 5;
            infiniteSprint.Text = "Infinite Sprint";
            // 
            // disableAi
            // 
            disableAi.BackColor = System.Drawing.Color.Transparent;
            disableAi.BoxType = CoreCheckBox.BoxDisplayType.Checkbox;
            disableAi.Checked = false;
            disableAi.Location = new System.Drawing.Point(3, 61);
            disableAi.Name = "disableAi";
            disableAi.Size = new System.Drawing.Size(115, 23);
            disableAi.TabIndex = 4;
            disableAi.Text = "Disable AI";
            // 
            // invincible
            // 
            invincible.BackColor = System.Drawing.Color.Transparent;
            invincible.BoxType = CoreCheckBox.BoxDisplayType.Checkbox;
            invincible.Checked = false;
            invincible.Location = new System.Drawing.Point(3, 90);
            invincible.Name = "invincible";
            invincible.Size = new System.Drawing.Size(115, 23);
            invincible.TabIndex = 2;
            invincible.Text = "Super Health";
            // 
            // superSpeed
            // 
            superSpeed.BackColor = System.Drawing.Color.Transparent;
            superSpeed.BoxType = CoreCheckBox.BoxDisplayType.Checkbox;
            superSpeed.Checked = false;
            superSpeed.Location = new System.Drawing.Point(3, 32);
            superSpeed.Name = "superSpeed";
            superSpeed.Size = new System.Drawing.Size(115, 23);
            superSpeed.TabIndex = 1;
            superSpeed.Text = "Super Speed";
            // 
            // CoDGhosts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(easyPanel);
            this.Controls.Add(dvarPanel);
            this.Name = "CoDGhosts";
            this.Size = new System.Drawing.Size(174, 143);
            dvarPanel.ResumeLayout(false);
            dvarPanel.PerformLayout();
            easyPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
