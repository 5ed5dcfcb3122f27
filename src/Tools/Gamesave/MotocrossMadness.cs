/*
 * Edits three consecutive 32-bit player values in a save. Opening a file builds a MotocrossSave
 * that reads the values into the text boxes, the Max buttons fill in int.MaxValue, and saving
 * parses the boxes and writes them back over the same bytes.
 */
namespace Modio.Tools.Gamesave
{
    using Modio.Core.IO;
    using System;
    using System.Windows.Forms;

    public partial class MotocrossMadness : Tool
    {
        /// <summary>
        /// Created in AfterOpen, so BeforeSave needs a file to have been opened first.
        /// </summary>
        private MotocrossSave save;

        public MotocrossMadness()
            : base("58410B0F", "Motocross Madness", false, "playerdata.vcd")
        {
            this.InitializeComponent();
        }

        public override void AfterOpen()
        {
            this.save = new MotocrossSave(base.FileIo);
            this.money.Text = this.save.Money.ToString();
            this.xp.Text = this.save.XP.ToString();
            this.skill.Text = this.save.Skill.ToString();
        }

        public override void BeforeSave()
        {
            // int.Parse throws on an empty box or on text above 2147483647; the boxes cap input at
            // that same maximum.
            this.save.Money = int.Parse(this.money.Text);
            this.save.XP = int.Parse(this.xp.Text);
            this.save.Skill = int.Parse(this.skill.Text);
            this.save.WriteSave();
        }

        private void moneyMaxBtn_Click(object sender, EventArgs e)
        {
            this.money.Text = int.MaxValue.ToString();
        }

        private void xpMaxBtn_Click(object sender, EventArgs e)
        {
            this.xp.Text = int.MaxValue.ToString();
        }

        private void skillMaxBtn_Click(object sender, EventArgs e)
        {
            this.skill.Text = int.MaxValue.ToString();
        }

        private class MotocrossSave
        {
            public int Money;
            private CoreIO io;
            public int Skill;
            public int XP;

            /// <summary>
            /// Money sits at 0x34, XP at 0x38 and Skill at 0x3C, four bytes each; WriteSave must
            /// keep this order.
            /// </summary>
            public MotocrossSave(CoreIO io)
            {
                this.io = io;
                this.io.Position = 0x34L;
                this.Money = this.io.Reader.ReadInt32();
                this.XP = this.io.Reader.ReadInt32();
                this.Skill = this.io.Reader.ReadInt32();
            }

            public void WriteSave()
            {
                this.io.Writer.Seek(0x34L);
                this.io.Writer.Write(this.Money);
                this.io.Writer.Write(this.XP);
                this.io.Writer.Write(this.Skill);
            }
        }
    }
}
