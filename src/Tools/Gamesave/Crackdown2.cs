/*
 * Edits the five skill levels held in a save made of tagged blocks. Crackdown2Save parses the
 * stream block by block, stops at the block whose Id is 1, and reads five skills from that block's
 * data through a second, big-endian CoreIO named statio. AfterOpen builds the save from FileIo and
 * shows the levels in the text boxes. BeforeSave parses the boxes back and calls SaveFile, which
 * writes the skills into statio, copies its bytes into the Id 1 block and rewrites every kept
 * block from offset 0 with a recomputed checksum. The Max buttons only change box text, so nothing
 * reaches the file until a save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Modio.Classes;
using Modio.Extensions;
using Modio.FileSystem;
using Modio.Collections;
using Modio.Core;

using Modio.Core.Controls;
using Modio.Core.IO;

namespace Modio.Tools.Gamesave
{
    public partial class Crackdown2 : Tool
    {
        #region "Structures"

        public class Crackdown2Save
        {
            /// <summary>
            /// io is the whole file and is rewritten in place; statio wraps only the Id 1 block's
            /// data and is replaced after each save.
            /// </summary>
            private CoreIO io;
            private CoreIO statio;

            /// <summary>
            /// Each block has a 20-byte header of four UInt32 fields and an Int32 Size, followed by
            /// Size bytes of Data.
            /// </summary>
            public struct CrakBlock
            {
                public UInt32 Magic;
                public UInt32 Version;
                public UInt32 Id;
                public UInt32 Checksum;
                public Int32 Size;
                public Byte[] Data;
            }

            List<CrakBlock> blocks;

            /// <summary>
            /// One skill takes 10 bytes in the stats data: the Level byte, one byte the reader
            /// skips, then two Singles.
            /// </summary>
            public struct Skill
            {
                public Byte Level;
                public Single float1;
                public Single float2;
            }

            public Skill Agility;
            public Skill Driving;
            public Skill Explosives;
            public Skill Strength;
            public Skill Firearms;

            /// <summary>
            /// Reads from the stream's current position. Blocks after the first Id 1 block are not
            /// read into the list, and if no block has Id 1, statio stays null and every skill
            /// keeps its zero default.
            /// </summary>
            public Crackdown2Save(CoreIO io)
            {
                this.io = io;
                blocks = new List<CrakBlock>();

                while (this.io.Position < this.io.Length)
                {
                    CrakBlock block = new CrakBlock();

                    block.Magic = this.io.Reader.ReadUInt32();
                    block.Version = this.io.Reader.ReadUInt32();
                    block.Id = this.io.Reader.ReadUInt32();
                    block.Checksum = this.io.Reader.ReadUInt32();
                    block.Size = this.io.Reader.ReadInt32();
                    block.Data = this.io.Reader.ReadBytes(block.Size);

                    blocks.Add(block);

                    if (block.Id == 1)
                    {
                        break;
                    }
                }

                // Only the last entry can have Id 1, because reading stopped there.
                for (int i = 0; i < blocks.Count; i++)
                {
                    if (blocks[i].Id == 1)
                    {
                        statio = new CoreIO(blocks[i].Data, EndianStyle.BigEndian);
                        statio.Open();

                        // Skills are read back to back from offset 1. Agility's level is at 1 and
                        // its floats at 3 and 7, so Driving starts at 11, Explosives at 21,
                        // Strength at 31 and Firearms at 41.
                        statio.Position = 0x1;
                        Byte AgilityLevel = statio.Reader.ReadByte();
                        statio.Position = statio.Position + 0x1;
                        Single AgilityFloat1 = statio.Reader.ReadSingle();
                        Single AgilityFloat2 = statio.Reader.ReadSingle();

                        Agility = new Skill()
                        {
                            Level = AgilityLevel,
                            float1 = AgilityFloat1,
                            float2 = AgilityFloat2
                        };

                        Byte DrivingLevel = statio.Reader.ReadByte();
                        statio.Position = statio.Position + 0x1;
                        Single DrivingFloat1 = statio.Reader.ReadSingle();
                        Single DrivingFloat2 = statio.Reader.ReadSingle();

                        Driving = new Skill()
                        {
                            Level = DrivingLevel,
                            float1 = DrivingFloat1,
                            float2 = DrivingFloat2
                        };

                        Byte ExplosiveLevel = statio.Reader.ReadByte();
                        statio.Position = statio.Position + 0x1;
                        Single ExplosiveFloat1 = statio.Reader.ReadSingle();
                        Single ExplosiveFloat2 = statio.Reader.ReadSingle();

                        Explosives = new Skill()
                        {
                            Level = ExplosiveLevel,
                            float1 = ExplosiveFloat1,
                            float2 = ExplosiveFloat2
                        };

                        Byte StrengthLevel = statio.Reader.ReadByte();
                        statio.Position = statio.Position + 0x1;
                        Single StrengthFloat1 = statio.Reader.ReadSingle();
                        Single StrengthFloat2 = statio.Reader.ReadSingle();

                        Strength = new Skill()
                        {
                            Level = StrengthLevel,
                            float1 = StrengthFloat1,
                            float2 = StrengthFloat2
                        };

                        Byte FirearmsLevel = statio.Reader.ReadByte();
                        statio.Position = statio.Position + 0x1;
                        Single FirearmsFloat1 = statio.Reader.ReadSingle();
                        Single FirearmsFloat2 = statio.Reader.ReadSingle();

                        Firearms = new Skill()
                        {
                            Level = FirearmsLevel,
                            float1 = FirearmsFloat1,
                            float2 = FirearmsFloat2
                        };
                    }
                }
            }

            /// <summary>
            /// Needs the constructor to have found an Id 1 block, since statio is otherwise null.
            /// Skills are written from offset 1 in the same order in which the constructor read
            /// them.
            /// </summary>
            public void SaveFile()
            {
                // Rewinds so that the blocks overwrite the file from its start.
                io.Position = 0;

                statio.Position = 0x1;

                statio.Writer.Write(Agility.Level);
                statio.Writer.Write(Agility.Level);
                statio.Writer.Write(Agility.float1);
                statio.Writer.Write(Agility.float2);

                statio.Writer.Write(Driving.Level);
                statio.Writer.Write(Driving.Level);
                statio.Writer.Write(Driving.float1);
                statio.Writer.Write(Driving.float2);

                statio.Writer.Write(Explosives.Level);
                statio.Writer.Write(Explosives.Level);
                statio.Writer.Write(Explosives.float1);
                statio.Writer.Write(Explosives.float2);

                statio.Writer.Write(Strength.Level);
                statio.Writer.Write(Strength.Level);
                statio.Writer.Write(Strength.float1);
                statio.Writer.Write(Strength.float2);

                statio.Writer.Write(Firearms.Level);
                statio.Writer.Write(Firearms.Level);
                statio.Writer.Write(Firearms.float1);
                statio.Writer.Write(Firearms.float2);

                for (int i = 0; i < blocks.Count; i++)
                {
                    if (blocks[i].Id == 1)
                    {
                        // CrakBlock is a struct, so a list element cannot be changed through the
                        // indexer. A whole new value is stored instead, with only Data replaced by
                        // statio's current bytes and Size kept as it was.
                        blocks[i] = new CrakBlock()
                        {
                            Magic = blocks[i].Magic,
                            Version = blocks[i].Version,
                            Id = blocks[i].Id,
                            Checksum = this.blocks[i].Checksum,
                            Size = blocks[i].Size,
                            Data = statio.ToArray()
                        };

                        // statio is reopened over the new Data so that a later SaveFile call can
                        // write again.
                        statio.Close();

                        statio = new CoreIO(blocks[i].Data, EndianStyle.BigEndian);
                        statio.Open();
                    }
                }

                for (int i = 0; i < blocks.Count; i++)
                {
                    io.Writer.Write(blocks[i].Magic);
                    io.Writer.Write(blocks[i].Version);
                    io.Writer.Write(blocks[i].Id);
                    // The stored Checksum is not used here; each block's checksum is recomputed
                    // from its Data.
                    io.Writer.Write(CRAKCalculate(blocks[i].Data));
                    io.Writer.Write(blocks[i].Size);
                    io.Writer.Write(blocks[i].Data);
                }
            }

            /// <summary>
            /// The three steps compute (s | buffer) &amp; ~(s &amp; buffer), which equals s XOR
            /// buffer, so the result is the XOR of all bytes and fits in the low eight bits. For
            /// example, bytes 0x12 and 0x34 give 0x12 ^ 0x34 = 0x26. Empty data returns 0.
            /// </summary>
            private UInt32 CRAKCalculate(Byte[] Data)
            {
                UInt32 buffer = 0;

                for (int i = 0; i < Data.Length; i++)
                {
                    UInt32 s_crcTable = Data[i];

                    UInt32 crc1 = s_crcTable | buffer;
                    buffer = (buffer & s_crcTable);
                    buffer = (crc1 & ~buffer);
                }

                return buffer;
            }
        }

        #endregion

        public Crackdown2()
            : base("4D5308BC", "Crackdown 2", false)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by AfterOpen; BeforeSave relies on it.
        /// </summary>
        Crackdown2Save save;

        /// <summary>
        /// Builds the save from FileIo and shows each level byte as decimal text.
        /// </summary>
        public override void AfterOpen()
        {
            save = new Crackdown2Save(FileIo);

            agility.Text = save.Agility.Level.ToString();
            driving.Text = save.Driving.Level.ToString();
            explosive.Text = save.Explosives.Level.ToString();
            strength.Text = save.Strength.Level.ToString();
            firearms.Text = save.Firearms.Level.ToString();
        }

        /// <summary>
        /// Byte.Parse throws on empty or non-numeric text and on values above 255. The designer
        /// sets each box up as a number input with MinNumber 0 and CustomMax 5.
        /// </summary>
        public override void BeforeSave()
        {
            save.Agility.Level = Byte.Parse(agility.Text);
            save.Driving.Level = Byte.Parse(driving.Text);
            save.Explosives.Level = Byte.Parse(explosive.Text);
            save.Strength.Level = Byte.Parse(strength.Text);
            save.Firearms.Level = Byte.Parse(firearms.Text);

            save.SaveFile();
        }

        /// <summary>
        /// Each Max button writes 5, the same value as its box's CustomMax; the level reaches the
        /// save only in BeforeSave.
        /// </summary>
        private void agilityMaxBtn_Click(object sender, EventArgs e)
        {
            this.agility.Text = "5";
        }

        private void drivingMaxBtn_Click(object sender, EventArgs e)
        {
            this.driving.Text = "5";
        }

        private void explosiveMaxBtn_Click(object sender, EventArgs e)
        {
            this.explosive.Text = "5";
        }

        private void strengthMaxBtn_Click(object sender, EventArgs e)
        {
            this.strength.Text = "5";
        }

        private void firearmsMaxBtn_Click(object sender, EventArgs e)
        {
            this.firearms.Text = "5";
        }
    }
}
