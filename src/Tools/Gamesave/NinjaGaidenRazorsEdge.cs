/*
 * Edits five values stored at fixed byte offsets in a save. Constructing NinjaGaidenRESave reads
 * three Int32 karma values and two Single values into public fields. Save writes them back at the
 * same offsets into the same CoreIO. AfterOpen fills the text boxes, BeforeSave parses them into
 * the fields before calling Save, and each Max button only changes its text box until BeforeSave
 * runs.
 */
using System;
using Modio.Core.Controls;
using Modio.Core.IO;

namespace Modio.Tools.Gamesave
{
    public partial class NinjaGaidenRazorsEdge : Tool
    {
        NinjaGaidenRESave save;

        public NinjaGaidenRazorsEdge() : base("4B5607E4", "Ninja Gaiden: RE", false, 0)
        {
            InitializeComponent();
        }

        #region Classes

        public class NinjaGaidenRESave
        {
            /// <summary>
            /// Kept so that Save writes into the same CoreIO that Parse read from.
            /// </summary>
            Core.IO.CoreIO io;
            public NinjaGaidenRESave(CoreIO io)
            {
                this.io = io;

                Parse();
            }

            public int Karma;
            public int AKarma;
            public int RKarma;
            public float health;
            public float mana;

            void Parse()
            {
                // Position is set before every read because the offsets are not in file order;
                // 0x1220 is read before 0x121C, and 0xDAC before 0xDA8.
                io.Position = 0x11F8; 
                Karma = io.Reader.ReadInt32();

                io.Position = 0x1220; 
                AKarma = io.Reader.ReadInt32();

                io.Position = 0x121C; 
                RKarma = io.Reader.ReadInt32();

                io.Position = 0xDAC; 
                health = io.Reader.ReadSingle();

                io.Position = 0xDA8;
                mana = io.Reader.ReadSingle();
            }

            /// <summary>
            /// Uses exactly the offsets and types Parse used, so each field returns to the bytes it
            /// came from.
            /// </summary>
            public void Save()
            {
                io.Position = 0x11F8; 
                io.Writer.Write(Karma);

                io.Position = 0x1220; 
                io.Writer.Write(AKarma);

                io.Position = 0x121C; 
                io.Writer.Write(RKarma);

                io.Position = 0xDAC; 
                io.Writer.Write(health);

                io.Position = 0xDA8;
                io.Writer.Write(mana);
            }
        }

        #endregion

        public override void AfterOpen()
        {
            save = new NinjaGaidenRESave(FileIo);

            txtKarma.Text = save.Karma.ToString();
            txtAyane.Text = save.AKarma.ToString();
            txtRyu.Text = save.RKarma.ToString();

            txtHealth.Text = save.health.ToString();
            txtMana.Text = save.mana.ToString();
        }

        public override void BeforeSave()
        {
            // int.Parse throws on an empty box or on text that is not a whole number, and Save is
            // then not reached.
            save.Karma = int.Parse(txtKarma.Text);
            save.AKarma = int.Parse(txtAyane.Text);
            save.RKarma = int.Parse(txtRyu.Text);

            // float.Parse uses the current culture. The Max value 999999999 is stored as
            // 1000000000, because floats of that size are 64 apart.
            save.health = float.Parse(txtHealth.Text);
            save.mana = float.Parse(txtMana.Text);

            save.Save();
        }


        #region Event(s)

        private void coreButton4_Click(object sender, EventArgs e)
        {
            // Writes only the text box; the field and file change when BeforeSave runs.
            txtMana.Text = "999999999";
        }

        private void coreButton5_Click(object sender, EventArgs e)
        {
            txtHealth.Text = "999999999";
        }

        private void coreButton1_Click(object sender, EventArgs e)
        {
            txtKarma.Text = "999999999";
        }

        private void coreButton2_Click(object sender, EventArgs e)
        {
            txtAyane.Text = "999999999";
        }

        private void coreButton3_Click(object sender, EventArgs e)
        {
            txtRyu.Text = "999999999";
        }

        #endregion

    }
}
