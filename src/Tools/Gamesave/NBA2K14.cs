/*
 * Follows the same pattern as the 2K13 editor at other offsets: skill points are a shifted 64-bit
 * unsigned value, fans a 32-bit int, and a CRC32 over everything after the first four bytes is
 * written to offset 0.
 */
using Modio.Core.IO;

namespace Modio.Tools.Gamesave
{
    public partial class NBA2K14 : Tool
    {
        NBA2K14Save save = null;

        public NBA2K14()
            : base("545408B0", "NBA: 2K14", false)
        {
            InitializeComponent();
        }

        public override void AfterOpen()
        {
            save = new NBA2K14Save(this.FileIo);
            txtSkillPoints.Text = save.skillPoints.ToString();
            txtFans.Text = save.fans.ToString();
        }

        public override void BeforeSave()
        {
            save.skillPoints = ulong.Parse(txtSkillPoints.Text);
            save.fans = int.Parse(txtFans.Text);
            save.Write();
        }
       
        public class NBA2K14Save
        {
            CoreIO io;

            public int fans;
            public ulong skillPoints;

            public NBA2K14Save(CoreIO io)
            {
                this.io = io;
                this.load();
            }

            void load()
            {
                io.Position = 0x7004FF;
                // This is an unsigned shift, so a stored 0x190 (400) reads as 100; on write the
                // value is shifted left by two, so its top two bits are lost.
                this.skillPoints = io.Reader.ReadUInt64() >> 2;

                io.Position = 0x70455F;
                this.fans = io.Reader.ReadInt32();
            }

            public void Write()
            {
                io.Position = 0x7004FF;
                io.Writer.Write(skillPoints << 2);

                io.Position = 0x70455F;
                io.Writer.Write(fans);

                // Runs last so the CRC32 is taken over the bytes just written.
                checksum();
            }

            void checksum()
            {
                io.Position = 0x4;
                uint checksum = ByteExtensions.CRC32(io.Reader.ReadBytes((int)io.Length - 4), 0u);
                io.Position = 0x0;
                io.Writer.Write(checksum);
            }
        }
    }
}
