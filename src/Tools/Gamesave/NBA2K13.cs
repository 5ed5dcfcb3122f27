/*
 * Edits skill points and fans in the open save, then recomputes the CRC32 kept in the first four
 * bytes. NBA2K13Save reads both values on construction, and Write stores them back before calling
 * checksum.
 */
using Modio.Core.IO;

namespace Modio.Tools.Gamesave
{
    public partial class NBA2K13 : Tool
    {
        NBA2K13Save save = null;

        public NBA2K13()
            : base("545408A2", "NBA: 2K13", false)
        {
            InitializeComponent();
        }

        public override void AfterOpen()
        {
            save = new NBA2K13Save(this.FileIo);
            txtSkillPoints.Text = save.skillPoints.ToString();
            txtFans.Text = save.fans.ToString();
        }

        public override void BeforeSave()
        {
            save.skillPoints = long.Parse(txtSkillPoints.Text);
            save.fans = uint.Parse(txtFans.Text);
            save.Write();
        }
       
        public class NBA2K13Save
        {
            CoreIO io;

            public uint fans;
            public long skillPoints;

            public NBA2K13Save(CoreIO io)
            {
                this.io = io;
                this.load();
            }

            void load()
            {
                io.Position = 0x684358;
                // Skill points are stored shifted left by two bits: a stored 400 reads as 100, and
                // Write turns 100 back into 400, so the low two bits always come back zero.
                this.skillPoints = io.Reader.ReadInt64() >> 2;

                io.Position = 0x68835C;
                this.fans = io.Reader.ReadUInt32();
            }

            public void Write()
            {
                io.Position = 0x684358;
                io.Writer.Write(skillPoints << 2);

                io.Position = 0x68835C;
                io.Writer.Write(fans);

                checksum();
            }

            void checksum()
            {
                // Covers every byte after the 4-byte checksum field, and must run after the value
                // writes so the new values are included.
                io.Position = 0x4;
                uint checksum = ByteExtensions.CRC32(io.Reader.ReadBytes((int)io.Length - 4), 0u);
                io.Position = 0x0;
                io.Writer.Write(checksum);
            }
        }
    }
}
