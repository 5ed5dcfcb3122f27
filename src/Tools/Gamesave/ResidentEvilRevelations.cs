/*
 * Edits the BP and XP values of a save, two 4-byte integers stored next to each other at the fixed
 * offset 0xDD42. AfterOpen reads both into the text boxes, and the Max buttons fill a box with
 * 999999999. BeforeSave converts the boxes back and writes both ints over the same bytes in the
 * same order.
 */
namespace Modio.Tools.Gamesave
{
    using System;

    using Modio.Core.Controls;
    using Modio.FileSystem;

    public partial class ResidentEvilRevelations : Tool
    {
        /// <summary>
        /// Created in AfterOpen; BeforeSave uses it, so AfterOpen must run first.
        /// </summary>
        private ResidentEvilRevelationsSave save;

        /// <summary>
        ///   Initializes a new instance of the <see cref="ResidentEvilRevelations" /> class.
        /// </summary>
        public ResidentEvilRevelations()
            : base("43430833", "Resident Evil Revelations", false, 0)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// After opening the tool, load all data for GUI
        /// </summary>
        public override void AfterOpen()
        {
            this.save = new ResidentEvilRevelationsSave(this.FileIo);
            this.txtBP.Text = this.save.BP.ToString();
            this.txtXP.Text = this.save.XP.ToString();
        }

        /// <summary>
        /// Before saving / injecting hax etc.
        /// </summary>
        public override void BeforeSave()
        {
            // Convert.ToInt32 throws for text that is not a valid Int32; Save is then skipped and
            // nothing is written.
            this.save.BP = Convert.ToInt32(this.txtBP.Text);
            this.save.XP = Convert.ToInt32(this.txtXP.Text);
            this.save.Save();
        }


        private void coreButton1_Click(object sender, EventArgs e)
        {
            // coreButton1 sets XP and coreButton2 sets BP; 999999999 fits within Int32.
            this.txtXP.Text = (999999999).ToString();
        }

        private void coreButton2_Click(object sender, EventArgs e)
        {
            this.txtBP.Text = (999999999).ToString();
        }

        private class ResidentEvilRevelationsSave
        {
            private Core.IO.CoreIO io;
            private int bP;

            private int xP;

            public int BP
            {
                get
                {
                    return this.bP;
                }

                set
                {
                    this.bP = value;
                }
            }

            public int XP
            {
                get
                {
                    return this.xP;
                }

                set
                {
                    this.xP = value;
                }
            }

            public ResidentEvilRevelationsSave(Core.IO.CoreIO io)
            {
                this.io = io;
                // BP is read first and XP directly after it, so XP sits at 0xDD46.
                this.io.Position = 0xDD42;
                this.bP = io.Reader.ReadInt32();
                this.xP = io.Reader.ReadInt32();
            }

            public void Save()
            {
                // Writes in the same order the constructor read, overwriting exactly eight bytes.
                this.io.Position = 0xDD42;
                this.io.Writer.Write(this.bP);
                this.io.Writer.Write(this.xP);
            }
        }
    }
}
