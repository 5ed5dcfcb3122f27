/*
 * Reads the save as a run of blocks, each a header of four unsigned 32-bit fields and a signed
 * length followed by that many data bytes, and decodes five skill records from the block with Id
 * 3. AfterOpen builds the CrackdownSave from FileIo and copies each level into its text box; the
 * Max buttons only change that text. BeforeSave parses the boxes back into bytes, and SaveFile
 * patches them into the Id 3 data, then rewrites every block it read from offset zero with a
 * recalculated checksum. AfterOpen must run first, because BeforeSave uses the save object it
 * creates.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Modio.Core.IO;

#endregion

namespace Modio.Tools.Gamesave
{
    public class Crackdown : Tool
    {
        /// <summary>
        /// Created in AfterOpen and reused by BeforeSave; null until a file has been opened.
        /// </summary>
        private CrackdownSave save;

        public Crackdown()
            : base("4D5307DC", "Crackdown", false, "Crackdown.sav")
        {
            InitializeComponent();
        }

        public override void AfterOpen()
        {
            save = new CrackdownSave(FileIo);
            //SKILLS
            agility.Text = save.Agility.Level.ToString();
            driving.Text = save.Driving.Level.ToString();
            explosive.Text = save.Explosives.Level.ToString();
            strength.Text = save.Strength.Level.ToString();
            firearms.Text = save.Firearms.Level.ToString();
        }


        /// <summary>
        /// byte.Parse throws FormatException on empty or non-numeric text and OverflowException
        /// above 255, so a failure stops before SaveFile runs, though skills assigned earlier in
        /// this list are already changed in memory.
        /// </summary>
        public override void BeforeSave()
        {
            //SKILLS
            save.Agility.Level = byte.Parse(agility.Text);
            save.Driving.Level = byte.Parse(driving.Text);
            save.Explosives.Level = byte.Parse(explosive.Text);
            save.Strength.Level = byte.Parse(strength.Text);
            save.Firearms.Level = byte.Parse(firearms.Text);
            save.SaveFile();
        }

        /// <summary>
        /// Each Max button writes 5, the same value set as CustomMax on its text box; the save
        /// itself changes only when BeforeSave runs.
        /// </summary>
        private void agilityMaxBtn_Click(object sender, EventArgs e)
        {
            agility.Text = 5.ToString();
        }

        private void drivingMaxBtn_Click(object sender, EventArgs e)
        {
            driving.Text = 5.ToString();
        }

        private void explosiveMaxBtn_Click(object sender, EventArgs e)
        {
            explosive.Text = 5.ToString();
        }

        private void strengthMaxBtn_Click(object sender, EventArgs e)
        {
            strength.Text = 5.ToString();
        }

        private void firearmsMaxBtn_Click(object sender, EventArgs e)
        {
            firearms.Text = 5.ToString();
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Frees the designer components only on an explicit dispose, then lets the base control
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds one box titled Skills with five rows of label, numeric text box and Max button;
        /// explosivesLbl is that container box, while the Explosives label is explosiveLbl. Every
        /// text box has MinNumber 0 and CustomMax 5.
        /// </summary>
        private void InitializeComponent()
        {
            this.explosivesLbl = new Modio.Core.Controls.CoreIndentedBox();
            this.firearmsMaxBtn = new Modio.Core.Controls.CoreButton();
            this.firearms = new Modio.Core.Controls.CoreTextBox();
            this.firearmsLbl = new Modio.Core.Controls.CoreLabel();
            this.strengthMaxBtn = new Modio.Core.Controls.CoreButton();
            this.strength = new Modio.Core.Controls.CoreTextBox();
            this.strengthLbl = new Modio.Core.Controls.CoreLabel();
            this.explosiveMaxBtn = new Modio.Core.Controls.CoreButton();
            this.explosive = new Modio.Core.Controls.CoreTextBox();
            this.explosiveLbl = new Modio.Core.Controls.CoreLabel();
            this.drivingMaxBtn = new Modio.Core.Controls.CoreButton();
            this.driving = new Modio.Core.Controls.CoreTextBox();
            this.drivingLbl = new Modio.Core.Controls.CoreLabel();
            this.agilityMaxBtn = new Modio.Core.Controls.CoreButton();
            this.agility = new Modio.Core.Controls.CoreTextBox();
            this.agilityLbl = new Modio.Core.Controls.CoreLabel();
            this.explosivesLbl.SuspendLayout();
            this.SuspendLayout();
            // 
            // explosivesLbl
            // 
            this.explosivesLbl.AutoScroll = true;
            this.explosivesLbl.Controls.Add(this.firearmsMaxBtn);
            this.explosivesLbl.Controls.Add(this.firearms);
            this.explosivesLbl.Controls.Add(this.firearmsLbl);
            this.explosivesLbl.Controls.Add(this.strengthMaxBtn);
            this.explosivesLbl.Controls.Add(this.strength);
            this.explosivesLbl.Controls.Add(this.strengthLbl);
            this.explosivesLbl.Controls.Add(this.explosiveMaxBtn);
            this.explosivesLbl.Controls.Add(this.explosive);
            this.explosivesLbl.Controls.Add(this.explosiveLbl);
            this.explosivesLbl.Controls.Add(this.drivingMaxBtn);
            this.explosivesLbl.Controls.Add(this.driving);
            this.explosivesLbl.Controls.Add(this.drivingLbl);
            this.explosivesLbl.Controls.Add(this.agilityMaxBtn);
            this.explosivesLbl.Controls.Add(this.agility);
            this.explosivesLbl.Controls.Add(this.agilityLbl);
            this.explosivesLbl.Location = new System.Drawing.Point(3, 3);
            this.explosivesLbl.Name = "explosivesLbl";
            this.explosivesLbl.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.explosivesLbl.ShowText = true;
            this.explosivesLbl.Size = new System.Drawing.Size(222, 185);
            this.explosivesLbl.TabIndex = 0;
            this.explosivesLbl.Title = "Skills";
            // 
            // firearmsMaxBtn
            // 
            this.firearmsMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.firearmsMaxBtn.Icon = null;
            this.firearmsMaxBtn.Location = new System.Drawing.Point(149, 149);
            this.firearmsMaxBtn.Name = "firearmsMaxBtn";
            this.firearmsMaxBtn.Size = new System.Drawing.Size(64, 26);
            this.firearmsMaxBtn.TabIndex = 10;
            this.firearmsMaxBtn.Text = "Max";
            this.firearmsMaxBtn.Click += new System.EventHandler(this.firearmsMaxBtn_Click);
            // 
            // firearms
            // 
            this.firearms.BackColor = System.Drawing.Color.White;
            this.firearms.CustomMax = ((long)(5));
            this.firearms.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.firearms.ForeColor = System.Drawing.Color.Gray;
            this.firearms.Location = new System.Drawing.Point(107, 149);
            this.firearms.MinNumber = 0;
            this.firearms.Name = "firearms";
            this.firearms.Placeholder = "";
            this.firearms.Size = new System.Drawing.Size(36, 23);
            this.firearms.TabIndex = 9;
            this.firearms.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // firearmsLbl
            // 
            this.firearmsLbl.BackColor = System.Drawing.Color.Transparent;
            this.firearmsLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.firearmsLbl.GrayMode = false;
            this.firearmsLbl.Location = new System.Drawing.Point(26, 149);
            this.firearmsLbl.Name = "firearmsLbl";
            this.firearmsLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.firearmsLbl.Size = new System.Drawing.Size(75, 23);
            this.firearmsLbl.TabIndex = 11;
            this.firearmsLbl.Text = "Firearms:";
            this.firearmsLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // strengthMaxBtn
            // 
            this.strengthMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.strengthMaxBtn.Icon = null;
            this.strengthMaxBtn.Location = new System.Drawing.Point(149, 120);
            this.strengthMaxBtn.Name = "strengthMaxBtn";
            this.strengthMaxBtn.Size = new System.Drawing.Size(64, 26);
            this.strengthMaxBtn.TabIndex = 8;
            this.strengthMaxBtn.Text = "Max";
            this.strengthMaxBtn.Click += new System.EventHandler(this.strengthMaxBtn_Click);
            // 
            // strength
            // 
            this.strength.BackColor = System.Drawing.Color.White;
            this.strength.CustomMax = ((long)(5));
            this.strength.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.strength.ForeColor = System.Drawing.Color.Gray;
            this.strength.Location = new System.Drawing.Point(107, 120);
            this.strength.MinNumber = 0;
            this.strength.Name = "strength";
            this.strength.Placeholder = "";
            this.strength.Size = new System.Drawing.Size(36, 23);
            this.strength.TabIndex = 7;
            this.strength.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // strengthLbl
            // 
            this.strengthLbl.BackColor = System.Drawing.Color.Transparent;
            this.strengthLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.strengthLbl.GrayMode = false;
            this.strengthLbl.Location = new System.Drawing.Point(26, 120);
            this.strengthLbl.Name = "strengthLbl";
            this.strengthLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.strengthLbl.Size = new System.Drawing.Size(75, 23);
            this.strengthLbl.TabIndex = 8;
            this.strengthLbl.Text = "Strength:";
            this.strengthLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // explosiveMaxBtn
            // 
            this.explosiveMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.explosiveMaxBtn.Icon = null;
            this.explosiveMaxBtn.Location = new System.Drawing.Point(149, 91);
            this.explosiveMaxBtn.Name = "explosiveMaxBtn";
            this.explosiveMaxBtn.Size = new System.Drawing.Size(64, 26);
            this.explosiveMaxBtn.TabIndex = 6;
            this.explosiveMaxBtn.Text = "Max";
            this.explosiveMaxBtn.Click += new System.EventHandler(this.explosiveMaxBtn_Click);
            // 
            // explosive
            // 
            this.explosive.BackColor = System.Drawing.Color.White;
            this.explosive.CustomMax = ((long)(5));
            this.explosive.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.explosive.ForeColor = System.Drawing.Color.Gray;
            this.explosive.Location = new System.Drawing.Point(107, 91);
            this.explosive.MinNumber = 0;
            this.explosive.Name = "explosive";
            this.explosive.Placeholder = "";
            this.explosive.Size = new System.Drawing.Size(36, 23);
            this.explosive.TabIndex = 5;
            this.explosive.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // explosiveLbl
            // 
            this.explosiveLbl.BackColor = System.Drawing.Color.Transparent;
            this.explosiveLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.explosiveLbl.GrayMode = false;
            this.explosiveLbl.Location = new System.Drawing.Point(26, 91);
            this.explosiveLbl.Name = "explosiveLbl";
            this.explosiveLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.explosiveLbl.Size = new System.Drawing.Size(75, 23);
            this.explosiveLbl.TabIndex = 5;
            this.explosiveLbl.Text = "Explosives:";
            this.explosiveLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // drivingMaxBtn
            // 
            this.drivingMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.drivingMaxBtn.Icon = null;
            this.drivingMaxBtn.Location = new System.Drawing.Point(149, 62);
            this.drivingMaxBtn.Name = "drivingMaxBtn";
            this.drivingMaxBtn.Size = new System.Drawing.Size(64, 26);
            this.drivingMaxBtn.TabIndex = 4;
            this.drivingMaxBtn.Text = "Max";
            this.drivingMaxBtn.Click += new System.EventHandler(this.drivingMaxBtn_Click);
            // 
            // driving
            // 
            this.driving.BackColor = System.Drawing.Color.White;
            this.driving.CustomMax = ((long)(5));
            this.driving.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.driving.ForeColor = System.Drawing.Color.Gray;
            this.driving.Location = new System.Drawing.Point(107, 62);
            this.driving.MinNumber = 0;
            this.driving.Name = "driving";
            this.driving.Placeholder = "";
            this.driving.Size = new System.Drawing.Size(36, 23);
            this.driving.TabIndex = 3;
            this.driving.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // drivingLbl
            // 
            this.drivingLbl.BackColor = System.Drawing.Color.Transparent;
            this.drivingLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.drivingLbl.GrayMode = false;
            this.drivingLbl.Location = new System.Drawing.Point(26, 62);
            this.drivingLbl.Name = "drivingLbl";
            this.drivingLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.drivingLbl.Size = new System.Drawing.Size(75, 23);
            this.drivingLbl.TabIndex = 2;
            this.drivingLbl.Text = "Driving:";
            this.drivingLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // agilityMaxBtn
            // 
            this.agilityMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.agilityMaxBtn.Icon = null;
            this.agilityMaxBtn.Location = new System.Drawing.Point(149, 33);
            this.agilityMaxBtn.Name = "agilityMaxBtn";
            this.agilityMaxBtn.Size = new System.Drawing.Size(64, 26);
            this.agilityMaxBtn.TabIndex = 2;
            this.agilityMaxBtn.Text = "Max";
            this.agilityMaxBtn.Click += new System.EventHandler(this.agilityMaxBtn_Click);
            // 
            // agility
            // 
            this.agility.BackColor = System.Drawing.Color.White;
            this.agility.CustomMax = ((long)(5));
            this.agility.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.agility.ForeColor = System.Drawing.Color.Gray;
            this.agility.Location = new System.Drawing.Point(107, 33);
            this.agility.MinNumber = 0;
            this.agility.Name = "agility";
            this.agility.Placeholder = "";
            this.agility.Size = new System.Drawing.Size(36, 23);
            this.agility.TabIndex = 1;
            this.agility.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // agilityLbl
            // 
            this.agilityLbl.BackColor = System.Drawing.Color.Transparent;
            this.agilityLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.agilityLbl.GrayMode = false;
            this.agilityLbl.Location = new System.Drawing.Point(26, 33);
            this.agilityLbl.Name = "agilityLbl";
            this.agilityLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.agilityLbl.Size = new System.Drawing.Size(75, 23);
            this.agilityLbl.TabIndex = 1;
            this.agilityLbl.Text = "Agility:";
            this.agilityLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // Crackdown
            // 
            this.Controls.Add(this.explosivesLbl);
            this.Name = "Crackdown";
            this.Size = new System.Drawing.Size(232, 194);
            this.explosivesLbl.ResumeLayout(false);
            this.explosivesLbl.PerformLayout();
            this.ResumeLayout(false);

        }
        private Core.Controls.CoreIndentedBox explosivesLbl;
        private Core.Controls.CoreButton drivingMaxBtn;
        private Core.Controls.CoreTextBox driving;
        private Core.Controls.CoreLabel drivingLbl;
        private Core.Controls.CoreButton agilityMaxBtn;
        private Core.Controls.CoreTextBox agility;
        private Core.Controls.CoreLabel agilityLbl;
        private Core.Controls.CoreButton explosiveMaxBtn;
        private Core.Controls.CoreTextBox explosive;
        private Core.Controls.CoreLabel explosiveLbl;
        private Core.Controls.CoreButton strengthMaxBtn;
        private Core.Controls.CoreTextBox strength;
        private Core.Controls.CoreLabel strengthLbl;
        private Core.Controls.CoreButton firearmsMaxBtn;
        private Core.Controls.CoreTextBox firearms;
        private Core.Controls.CoreLabel firearmsLbl;

        #endregion


        /// <summary>
        /// Keeps the parsed blocks and a big-endian stream over the Id 3 data between reading and
        /// saving, so SaveFile can patch and rewrite them.
        /// </summary>
        public class CrackdownSave
        {
            private CoreIO io;
            /// <summary>
            /// Big-endian stream over the Id 3 block's data; SaveFile writes the edited skills into
            /// it.
            /// </summary>
            private CoreIO statio;
            private List<CrakBlock> blocks;
            public Skill Agility;
            public Skill Driving;
            public Skill Explosives;
            public Skill Strength;
            public Skill Firearms;


            /// <summary>
            /// Reads blocks until the stream ends or a block with Id 1 has been read; that block is
            /// kept, and nothing after it is parsed or rewritten by SaveFile.
            /// </summary>
            public CrackdownSave(CoreIO io)
            {
                this.io = io;
                blocks = new List<CrakBlock>();
                while (this.io.Position < this.io.Length)
                {
                    var tmp = new CrakBlock
                    {
                        Magic = this.io.Reader.ReadUInt32(),
                        Version = this.io.Reader.ReadUInt32(),
                        Id = this.io.Reader.ReadUInt32(),
                        Checksum = this.io.Reader.ReadUInt32(),
                        Size = this.io.Reader.ReadInt32()
                    };
                    // Size counts data bytes only; the header before them is 20 bytes.
                    tmp.Data = this.io.Reader.ReadBytes(tmp.Size);
                    blocks.Add(tmp);

                    if (tmp.Id == 1)
                    {
                        break;
                    }
                }

                // If several blocks have Id 3, the last one supplies the skills and statio; if
                // none does, statio stays null and every Skill keeps its zero default.
                for (int i = 0; i < blocks.Count; i++)
                {
                    if (blocks[i].Id == 3)
                    {
                        statio = new CoreIO(blocks[i].Data, EndianStyle.BigEndian);
                        statio.Open();
                        // Each skill record is 10 bytes: a level byte, one skipped byte, then two
                        // big-endian floats; offset 0 is never read. Starting at 1, the levels sit
                        // at offsets 1, 11, 21, 31 and 41.
                        statio.Position = 1;
                        byte Agilitylvl = statio.Reader.ReadByte();
                        statio.Position = statio.Position + 1;
                        float Agilityflt1 = statio.Reader.ReadSingle();
                        float Agilityflt2 = statio.Reader.ReadSingle();

                        Agility = new Skill
                        {
                            Level = Agilitylvl,
                            float1 = Agilityflt1,
                            float2 = Agilityflt2
                        };

                        // No seek is needed here: the previous record's second float ends where
                        // this level byte starts.
                        byte Drivinglvl = statio.Reader.ReadByte();
                        statio.Position = statio.Position + 1;
                        float Drivingflt1 = statio.Reader.ReadSingle();
                        float Drivingflt2 = statio.Reader.ReadSingle();

                        Driving = new Skill
                        {
                            Level = Drivinglvl,
                            float1 = Drivingflt1,
                            float2 = Drivingflt2
                        };
                        byte Explosivelvl = statio.Reader.ReadByte();
                        statio.Position = statio.Position + 1;
                        float Explosiveflt1 = statio.Reader.ReadSingle();
                        float Explosiveflt2 = statio.Reader.ReadSingle();

                        Explosives = new Skill
                        {
                            Level = Explosivelvl,
                            float1 = Explosiveflt1,
                            float2 = Explosiveflt2
                        };
                        byte Strengthlv = statio.Reader.ReadByte();
                        statio.Position = statio.Position + 1;
                        float Strengthflt1 = statio.Reader.ReadSingle();
                        float Strengthflt2 = statio.Reader.ReadSingle();

                        Strength = new Skill
                        {
                            Level = Strengthlv,
                            float1 = Strengthflt1,
                            float2 = Strengthflt2
                        };
                        byte Firearmslvl = statio.Reader.ReadByte();
                        statio.Position = statio.Position + 1;
                        float Firearmsflt1 = statio.Reader.ReadSingle();
                        float Firearmsflt2 = statio.Reader.ReadSingle();

                        Firearms = new Skill
                        {
                            Level = Firearmslvl,
                            float1 = Firearmsflt1,
                            float2 = Firearmsflt2
                        };
                    }
                }

            }


            public void SaveFile()
            {
                // Writing starts over at offset 0 and replays the blocks in the order they were
                // read.
                io.Position = 0;
                statio.Position = 1;
                // Each level is written twice, so the byte skipped on read (offset 2 for Agility)
                // is also set to the level; the floats go back unchanged. This sequence must match
                // the read layout or later records shift.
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
                    // The list indexer returns a copy of the struct, so the block is rebuilt with
                    // the new Data and stored back; statio is then reopened on that array so a
                    // later save can write into it again.
                    if (blocks[i].Id == 3)
                    {
                        blocks[i] = new CrakBlock
                        {
                            Magic = blocks[i].Magic,
                            Version = blocks[i].Version,
                            Id = blocks[i].Id,
                            Checksum = blocks[i].Checksum,
                            Size = blocks[i].Size,
                            Data = statio.ToArray()
                        };
                        statio.Close();
                        statio = new CoreIO(blocks[i].Data, EndianStyle.BigEndian);
                        statio.Open();
                    }
                }


                //Save
                for (int i = 0; i < blocks.Count; i++)
                {
                    io.Writer.Write(blocks[i].Magic);
                    io.Writer.Write(blocks[i].Version);
                    io.Writer.Write(blocks[i].Id);
                    // The checksum is recalculated from Data; the Checksum value read in the
                    // constructor is not written.
                    io.Writer.Write(CRAKCalculate(blocks[i].Data));
                    io.Writer.Write(blocks[i].Size);
                    io.Writer.Write(blocks[i].Data);
                }
            }

            /// <summary>
            /// The loop's three steps reduce to checksum XOR b, so the result is the XOR of every
            /// byte, zero in its upper 24 bits; empty data gives 0. Example: bytes 0x0F then 0x3C
            /// give 0x0F, then 0x0F XOR 0x3C = 0x33.
            /// </summary>
            private uint CRAKCalculate(byte[] Data)
            {
                uint checksum = 0;
                for (int pos = 0; pos < Data.Length; pos++)
                {
                    uint b = Data[pos];
                    uint newc = (b | checksum);
                    checksum &= b;
                    checksum = (newc & ~(checksum));
                }
                return checksum;
            }

            /// <summary>
            /// Fields are declared in the order they are read and written; Data holds the array by
            /// reference, so copies of the struct share it.
            /// </summary>
            public struct CrakBlock
            {
                public uint Magic;
                public uint Version;
                public uint Id;
                public uint Checksum; //use CRAKCalculate
                public int Size; //Just data
                public byte[] Data;
            }

            /// <summary>
            /// float1 and float2 are never shown or edited; they are read and written back as they
            /// were.
            /// </summary>
            public struct Skill
            {
                public byte Level;
                public float float1;
                public float float2;
            }
        }
    }
}
