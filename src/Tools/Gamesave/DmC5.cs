/*
 * Edits a game profile by decrypting it with BlowfishDecrypt, reading a money value and a table of
 * named typed settings, and showing them in check boxes and a settings list. Checkbox edits go
 * straight into the parsed items through the setting name held in each box's Tag. On save the
 * parser writes money and the item table into the decrypted buffer, stores a SHA-1 of a
 * length-prefixed region, encrypts the whole buffer again with the same key and replaces the
 * opened file's contents. Every handler uses dmc, so AfterOpen must run first.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Modio.Core.IO;
using Modio.Fusion;

#endregion

namespace Modio.Tools.Gamesave
{
    public partial class DmC5 : Tool
    {
        public DmC5() : base("43430824", "DmC Devil May Cry 5", true, "PROFILE")
        {
            InitializeComponent();
        }

        #region Overrides of Tool

        /// <summary>
        /// Called after the save is opened into the tool.
        /// </summary>
        public override void AfterOpen()
        {
            dmc = new DmC5Parser(FileIo);

            txtMoney.Text = dmc.monies.ToString();

            // Flags are numeric items; Convert.ToBoolean checks the box for any nonzero value.
            chkAllLevels.Checked = Convert.ToBoolean(dmc.Items[dmc.GetSetting("MISSION_MISSIONSCOMPLETED_ALL")].GetValue());
            chkEasy.Checked = Convert.ToBoolean(dmc.Items[dmc.GetSetting("MISSION_MISSIONSCOMPLETED_EASY")].GetValue());
            chkMedium.Checked = Convert.ToBoolean(dmc.Items[dmc.GetSetting("MISSION_MISSIONSCOMPLETED_MEDIUM")].GetValue());
            chkHard.Checked = Convert.ToBoolean(dmc.Items[dmc.GetSetting("MISSION_MISSIONSCOMPLETED_HARD")].GetValue());

            // Names are added in Items order, so a list index is also the Items index used when
            // the selection changes.
            foreach (DmC5Parser.Item item in dmc.Items)
            {
                ccbAdvancedSettings.Items.Add(item.name);
            }
            if (ccbAdvancedSettings.Items.Count > 0)
            {
                ccbAdvancedSettings.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Called before the save is written back.
        /// </summary>
        public override void BeforeSave()
        {
            dmc.monies = int.Parse(txtMoney.Text);
            dmc.Save();
        }

        #endregion

        private DmC5Parser dmc;

        private void coreIndentedBox3_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        private void ccbAdvancedSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtAdvanced.Text = Convert.ToString(dmc.Items[ccbAdvancedSettings.SelectedIndex].GetValue());
        }

        private void txtAdvanced_TextChanged(object sender, EventArgs e)
        {
            // The text a selection shows is set back only once edited: a Single may show rounded.
            DmC5Parser.Item item = dmc.Items[ccbAdvancedSettings.SelectedIndex];
            if (txtAdvanced.Text != Convert.ToString(item.GetValue()))
                item.SetValue(txtAdvanced.Text);
        }

        private void chkAnyBoxChanged(object sender, EventArgs e)
        {
            var cb = sender as Core.Controls.CoreCheckBox;
            // Tag holds the item name; SetValue converts the bool to 1 or 0 for UInt32 and Single
            // items.
            dmc.Items[dmc.GetSetting(cb.Tag as string)].SetValue(cb.Checked);
        }

        #region Nested type: DmC5Parser

        private class DmC5Parser
        {
            public List<Item> Items = new List<Item>();
            public int monies;
            private CoreIO dio;
            private CoreIO iio;
            private byte[] key = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            private long moniesOffset;
            private long itemsOffset;

            public DmC5Parser(CoreIO io)
            {
                iio = io;
                Parse();
            }

            private void Parse()
            {
                iio.Position = 0;
                // The whole file is decrypted at once; all later reads and writes use the
                // decrypted copy in dio.
                byte[] data = iio.Reader.ReadBytes((int) iio.Length);

                data = ByteExtensions.BlowfishDecrypt(data, key);

                dio = new CoreIO(data, EndianStyle.BigEndian);
                dio.Position = 0x152A;
                int itemsLength = dio.Reader.ReadInt32();
                // Money follows a length-prefixed block at 0x152A: with a length of 16 the
                // position after the length is 0x152E, so money sits at 0x152E + 16 + 4 = 0x1542,
                // which Save reuses.
                dio.Position = (moniesOffset = dio.Position + itemsLength + 4);
                monies = (int) dio.Reader.ReadUInt32();

                // Scans for a fixed 21-byte marker: each miss reads 21 bytes and steps back 20, a
                // net advance of one byte; the loop has no other exit.
                while (ByteExtensions.ToHexString(dio.Reader.ReadBytes(21)) != "47454E4552414C5F544F54414C47414D4554494D45")
                {
                    dio.Position -= 20;
                }
                // A match leaves the position 21 bytes past the marker start, so going back 29
                // lands 8 bytes before it: the item count, then the first name's length, making
                // the marker the start of the first name. Save rewrites the table from there.
                dio.Position = (itemsOffset = dio.Position - 29);

                int numItems = dio.Reader.ReadInt32();
                int strLength = 0;
                string strBuffer = "";
                byte typeBuffer = 0;
                byte[] stateBuffer;

                for (int i = 0; i < numItems; i++)
                {
                    strLength = dio.Reader.ReadInt32();
                    strBuffer = dio.Reader.ReadBytes(strLength).ToASCIIString().TrimEnd('\0');
                    typeBuffer = dio.Reader.ReadByte();
                    // Types 21 and 23 carry 8 value bytes and all others 4, so the type byte alone
                    // sets the width.
                    switch (typeBuffer)
                    {
                        case 21:
                        case 23:
                            stateBuffer = dio.Reader.ReadBytes(8);
                            break;
                        default:
                            stateBuffer = dio.Reader.ReadBytes(4);
                            break;
                    }

                    // Reversed from big-endian file order for BitConverter on a little-endian
                    // machine: a UInt32 stored as 00 00 00 05 becomes 05 00 00 00 and GetValue
                    // gives 5.
                    Array.Reverse(stateBuffer);

                    Items.Add(new Item
                              {
                                  name = strBuffer,
                                  type = typeBuffer,
                                  buffer = stateBuffer
                              });
                }
            }

            /// <summary>
            /// Returns the first exact name match, or -1 when none.
            /// </summary>
            public int GetSetting(string str)
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    if (Items[i].name == str)
                    {
                        return i;
                    }
                }
                return -1;
            }

            public void SetSetting(int i, object val)
            {
            }

            public void Save()
            {
                dio.Position = moniesOffset;
                dio.Writer.Write(monies);

                // The table is rewritten where Parse found it, as a count, then per item a length
                // that includes a trailing NUL, the name with that NUL, the type byte and the value
                // bytes reversed back to file order, then reversed again for GetValue.
                dio.Position = itemsOffset;

                dio.Writer.Write(Items.Count);
                foreach (Item item in Items)
                {
                    dio.Writer.Write(item.name.Length + 1);
                    dio.Writer.WriteAsciiString(item.name + '\x00');
                    dio.Writer.Write(item.type);
                    Array.Reverse(item.buffer);
                    dio.Writer.Write(item.buffer);
                    Array.Reverse(item.buffer);
                }

                EncryptHashData();

                dio.Position = 0;
                byte[] data = dio.Reader.ReadBytes((int)dio.Length);
                // dio goes back to plain text for a later save.
                dio.Position = 0;
                dio.Writer.Write(data.BlowfishDecrypt(key));

                iio.Position = 0;
                iio.Writer.Write(data);
                // Truncates the original stream to the bytes just written.
                iio.Stream.SetLength(iio.Position);
            }

            /// <summary>
            /// The hash is taken from the plaintext after all edits and before encryption: it
            /// covers the bytes after the 32-bit length at offset 24, and its 20 bytes fill offsets
            /// 4 to 23.
            /// </summary>
            private void EncryptHashData()
            {
                dio.Position = 24;
                int length = dio.Reader.ReadInt32();
                byte[] checkData = dio.Reader.ReadBytes(length);
                dio.Position = 4;
                dio.Writer.Write(checkData.SHA1());
                dio.Position = 0;
                byte[] data = dio.Reader.ReadBytes((int) dio.Length);
                data = data.BlowfishEncrypt(key);
                dio.Position = 0;
                dio.Writer.Write(data);
            }

            public class Item
            {
                public string name;
                public byte type;
                public byte[] buffer;

                /// <summary>
                /// Only types 0x14 (20) and 0x16 (22) are decoded; every other type, including the
                /// 8-byte ones, reads as 0.
                /// </summary>
                public object GetValue()
                {
                    switch ((ArrayType) type)
                    {
                        case ArrayType.UInt32:
                            return BitConverter.ToUInt32(buffer, 0);
                        case ArrayType.Single:
                            return BitConverter.ToSingle(buffer, 0);
                    }
                    return 0;
                }

                /// <summary>
                /// Replaces the buffer with 4 bytes for the two decoded types; other types keep
                /// their bytes.
                /// </summary>
                public void SetValue(object val)
                {
                    switch ((ArrayType) type)
                    {
                        case ArrayType.UInt32:
                            buffer = BitConverter.GetBytes(Convert.ToUInt32(val));
                            break;
                        case ArrayType.Single:
                            buffer = BitConverter.GetBytes(Convert.ToSingle(val));
                            break;
                    }
                }
            }

            public enum ArrayType : byte
            {
                UInt32 = 0x14,
                Single = 0x16
            }
        }

        #endregion
    }
}
