/*
 * Edits three 32-bit counters in the open save (Ryo, Hero and Legend) and can fill a block of
 * bytes to unlock characters. AfterOpen copies the values from NarutoSave into the text boxes, and
 * each Max button fills its box with that box's CustomMax. BeforeSave parses the boxes back and
 * calls WriteSave, which writes each value at the offset it was read from.
 */
using Modio.Core.IO;

namespace Modio.Tools.Gamesave
{
    public partial class NarutoStorm3 : Tool
    {
        NarutoSave save = null;

        public NarutoStorm3()
            : base("4E4D085C", "Naruto Shippuuden Storm 3", true, "STORM3.S")
        {
            InitializeComponent();
        }

        public override void AfterOpen()
        {
            save = new NarutoSave(this.FileIo);

            ryo.Text = save.Ryo.ToString();
            legend.Text = save.Legend.ToString();
            hero.Text = save.Hero.ToString();
        }

        public override void BeforeSave()
        {
            save.Ryo = int.Parse(ryo.Text);
            save.Legend = int.Parse(legend.Text);
            save.Hero = int.Parse(hero.Text);
            // The checkbox is never set from the file, so it starts unchecked on every open and
            // only adds the unlock when ticked.
            save.UnlockAllCharacters = unlockCharsChkBx.Checked;

            save.WriteSave();
        }

        private void heroMaxBtn_Click(object sender, System.EventArgs e)
        {
            hero.Text = hero.CustomMax.ToString();
        }

        private void legendMaxBtn_Click(object sender, System.EventArgs e)
        {
            legend.Text = legend.CustomMax.ToString();
        }

        private void ryoMaxBtn_Click(object sender, System.EventArgs e)
        {
            ryo.Text = ryo.CustomMax.ToString();
        }

        public class NarutoSave
        {
            CoreIO io;

            public bool UnlockAllCharacters = false;
            public int Ryo;
            public int Hero;
            public int Legend;

            public NarutoSave(CoreIO io)
            {
                this.io = io;

                io.Reader.Seek(0x130);
                this.Ryo = io.Reader.ReadInt32();

                // Stats
                io.Reader.Seek(0x19E94);
                // Hero and Legend are consecutive, with Hero at 0x19E94 and Legend at 0x19E98, so
                // the reads here and the writes in WriteSave must keep this order.
                this.Hero = io.Reader.ReadInt32();
                this.Legend = io.Reader.ReadInt32();
            }

            public void WriteSave()
            {
                io.Writer.Seek(0x130);
                io.Writer.Write(this.Ryo);

                // Stats
                io.Writer.Seek(0x19E94);
                io.Writer.Write(this.Hero);
                io.Writer.Write(this.Legend);

                // Unlock Characters
                if (this.UnlockAllCharacters)
                {
                    io.Writer.Seek(0x1BEA0);
                    // Writes 16 bytes of 0xFF from 0x1BEA0; when the box is unchecked these bytes
                    // are left as they are, so an unlock is never undone.
                    for (int x = 0; x < 16; x++)
                    {
                        io.Writer.Write((byte)0xFF);
                    }
                }
            }
        }
    }
}
