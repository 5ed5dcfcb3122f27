/*
 * Reads a fixed-layout save through a nested model that seeks an absolute byte offset for every
 * field, shows those values in the form, and writes the edits back. AfterOpen builds SaintRow4Save
 * over FileIo, and its constructor parses the file straight away. BeforeSave copies the controls
 * into the model and calls Save. Save writes each field, can fill a 144-byte block with 255, and
 * then recomputes the 4-byte checksum at offset 0 over everything after it. The checksum step must
 * stay last, because it covers the bytes written just before it.
 */
using Modio.Core.IO;
using System;
using System.Windows.Forms;
using Modio.Core.Controls;
using Modio.Core;

namespace Modio.Tools.Gamesave
{
    public partial class SaintRow4 : Tool
    {
        /// <summary>
        /// Wraps the open CoreIO, and Parse and Write must use the same offsets in the same order,
        /// or a field saves to a different spot than it was read from.
        /// </summary>
        public class SaintRow4Save
        {
            CoreIO io;
            uint checksum;
            /// <summary>
            /// XP is kept at two offsets, 34728 and 52816; the XP setter writes both copies and the
            /// getter returns only the first.
            /// </summary>
            int xp1;
            int xp2;
            /// <summary>
            /// Stored zero-based; the Level property adds one on read and subtracts one on write.
            /// </summary>
            int level;
            int money;
            int clusters;
            bool telekinesis;
            bool stomp;
            bool buff;
            bool blast;
            bool forceSheild;
            bool superSprint;
            bool superJump;
            bool deathFromAbove;
            /// <summary>
            /// Never read from the file; it only decides whether Write fills the upgrade block.
            /// </summary>
            bool unlockUpgrades;

            public bool Telekinesis
            {
                get { return telekinesis; }
                set { telekinesis = value; }
            }
            public bool Stomp
            {
                get { return stomp; }
                set { stomp = value; }
            }
            public bool Buff
            {
                get { return buff; }
                set { buff = value; }
            }
            public bool Blast
            {
                get { return blast; }
                set { blast = value; }
            }
            public bool ForceSheild
            {
                get { return forceSheild; }
                set { forceSheild = value; }
            }
            public bool SuperSprint
            {
                get { return superSprint; }
                set { superSprint = value; }
            }
            public bool SuperJump
            {
                get { return superJump; }
                set { superJump = value; }
            }
            public bool DeathFromAbove
            {
                get { return deathFromAbove; }
                set { deathFromAbove = value; }
            }
            public bool UnlockUpgrades
            {
                get { return unlockUpgrades; }
                set { unlockUpgrades = value; }
            }

            public int Clusters
            {
                get { return clusters; }
                set { clusters = value; }
            }

            public int XP
            {
                get { return xp1; }
                set { xp1 = xp2 = value; }
            }

            /// <summary>
            /// A stored 4 shows as level 5, and entering 5 stores 4 again.
            /// </summary>
            public int Level
            {
                get { return level + 1; }
                set { level = value - 1; }
            }

            public int Money
            {
                get { return money; }
                set { money = value; }
            }

            public SaintRow4Save(CoreIO io)
            {
                this.io = io;
                Parse();
            }

            /// <summary>
            /// The checksum is read at the stream's current position before any seek, so it matches
            /// offset 0 only when the stream starts there, which is where ComputeChecksum writes
            /// it.
            /// </summary>
            public void Parse()
            {
                // Read the checksum
                checksum = io.Reader.ReadUInt32();

                // Read the rest of the stuffs
                io.Position = 34728;
                xp1 = io.Reader.ReadInt32();

                io.Position = 52816;
                xp2 = io.Reader.ReadInt32();

                io.Position = 52824;
                level = io.Reader.ReadInt32();

                io.Position = 54568;
                money = io.Reader.ReadInt32();

                io.Position = 54572;
                clusters = io.Reader.ReadInt32();

                // Eight consecutive flags start at 99880, in the same order Write uses.
                io.Position = 99880;
                telekinesis = io.Reader.ReadBoolean();
                stomp = io.Reader.ReadBoolean();
                buff = io.Reader.ReadBoolean();
                blast = io.Reader.ReadBoolean();
                forceSheild = io.Reader.ReadBoolean();
                superSprint = io.Reader.ReadBoolean();
                superJump = io.Reader.ReadBoolean();
                deathFromAbove = io.Reader.ReadBoolean();
            }

            /// <summary>
            /// Write comes before ComputeChecksum so the checksum covers the new values.
            /// </summary>
            public void Save()
            {
                Write();
                ComputeChecksum();
            }

            void Write()
            {
                // Write stuff
                io.Position = 34728;
                io.Writer.Write(xp1);

                io.Position = 52816;
                io.Writer.Write(xp2);

                io.Position = 52824;
                io.Writer.Write(level);

                io.Position = 54568;
                io.Writer.Write(money);

                io.Position = 54572;
                io.Writer.Write(clusters);

                io.Position = 99880;
                io.Writer.Write(telekinesis);
                io.Writer.Write(stomp);
                io.Writer.Write(buff);
                io.Writer.Write(blast);
                io.Writer.Write(forceSheild);
                io.Writer.Write(superSprint);
                io.Writer.Write(superJump);
                io.Writer.Write(deathFromAbove);

                // The fill covers 144 bytes, offsets 54352 to 54495, so it ends before money at
                // 54568.
                if (unlockUpgrades)
                {
                    io.Position = 54352;

                    for (int i = 0; i < 144; i++)
                    {
                        io.Writer.Write((byte)255);
                    }
                }
            }

            /// <summary>
            /// Hashes from offset 4 to the end, so a 1000-byte file hashes 996 bytes, and the
            /// checksum slot is left out of its own input.
            /// </summary>
            void ComputeChecksum()
            {
                io.Position = 4;
                byte[] data = io.Reader.ReadBytes((int)io.Length - (int)io.Position);
                uint result = data.CRCSR4();
                io.Position = 0;
                io.Writer.Write(result);
            }

        }

        /// <summary>
        /// Null until AfterOpen runs, and BeforeSave and the button handler both rely on it.
        /// </summary>
        SaintRow4Save save;

        public SaintRow4() : base("4B4D07F6", "Saints Row 4", true)
        {
            InitializeComponent();
        }

        public override void AfterOpen()
        {
            save = new SaintRow4Save(FileIo);

            // Shows the one-based level.
            this.level.Text = save.Level.ToString();
            this.xp.Text = save.XP.ToString();
            this.cache.Text = save.Money.ToString();
            this.clusters.Text = save.Clusters.ToString();

            this.blast.Checked = save.Blast;
            this.telekinesis.Checked = save.Telekinesis;
            this.stomp.Checked = save.Stomp;
            this.buff.Checked = save.Buff;

            this.superSprint.Checked = save.SuperSprint;
            this.superJump.Checked = save.SuperJump;
            this.deathFromAbove.Checked = save.DeathFromAbove;
            this.forceShield.Checked = save.ForceSheild;
        }

        public override void BeforeSave()
        {
            // int.Parse throws FormatException on empty or non-numeric text; the designer limits
            // these boxes to 0 through int.MaxValue.
            save.XP = int.Parse(xp.Text);
            save.Level = int.Parse(level.Text);
            save.Money = int.Parse(cache.Text);
            save.Clusters = int.Parse(clusters.Text);

            save.Blast = blast.Checked;
            save.Telekinesis = telekinesis.Checked;
            save.Stomp = stomp.Checked;
            save.Buff = buff.Checked;

            save.SuperSprint = superSprint.Checked;
            save.SuperJump = superJump.Checked;
            save.DeathFromAbove = deathFromAbove.Checked;
            save.ForceSheild = forceShield.Checked;

            // The only source of UnlockUpgrades, because Parse never sets it.
            save.UnlockUpgrades = unlockUpgrades.Checked;

            save.Save();
        }

        private void coreButton1_Click(object sender, EventArgs e)
        {
            // 2147483647 is the same ceiling the clusters text box allows.
            save.Clusters = int.MaxValue;
            this.clusters.Text = save.Clusters.ToString();
        }
    }
}
