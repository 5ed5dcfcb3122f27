/*
 * Edits three character files in the open package, each holding experience, level and a skill-tree
 * flag at fixed offsets. AfterOpen reads each file through a big-endian CoreIO and fills the
 * controls. BeforeSave parses the controls back, writes the fields over the same buffers and
 * returns the bytes to the package.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Modio.Core.IO;

namespace Modio.Tools.Gamesave
{
    public partial class HowToSurvive : Tool
    {
        public class HowToSurviveSave
        {
            private CoreIO io;

            public int xp;
            public sbyte level;
            public bool unlockedSkillTree;

            public HowToSurviveSave(CoreIO io)
            {
                this.io = io;

                // get xp
                this.io.Position = 0xC;
                xp = this.io.Reader.ReadInt32();

                // get level
                this.io.Position = 0x13;
                // Level is a single signed byte at 0x13, and the skill-tree flag is read next
                // without moving the position, so it comes from the byte after it, 0x14.
                level = this.io.Reader.ReadSByte();

                // get unlocked skill tree
                unlockedSkillTree = this.io.Reader.ReadBoolean();
            }

            public void Save()
            {
                // save xp
                io.Position = 0xC;
                io.Writer.Write(xp);

                // save level
                io.Position = 0x13;
                // The flag write that follows relies on the position this write leaves, so the two
                // must stay in this order.
                io.Writer.Write(level);

                // save unlocked skill tree
                io.Writer.Write(unlockedSkillTree);
            }

            public byte[] GetData()
            {
                // Returns the whole buffer, so it only holds the edits once Save has run.
                return io.ToArray();
            }
        }

        /// <summary>
        /// Index 0 is Abby, 1 Jack and 2 Kenji; the array stays null until AfterOpen fills it.
        /// </summary>
        HowToSurviveSave[] saves;

        public HowToSurvive()
            : base("584113E8", "How To Surive", false, true)
        {
            InitializeComponent();
        }

        public override void AfterOpen()
        {
            saves = new HowToSurviveSave[3];
            saves[0] = new HowToSurviveSave(new CoreIO(Package.Filesystem.GetFileData("Abby/Character.dat"), EndianStyle.BigEndian));
            saves[1] = new HowToSurviveSave(new CoreIO(Package.Filesystem.GetFileData("Jack/Character.dat"), EndianStyle.BigEndian));
            saves[2] = new HowToSurviveSave(new CoreIO(Package.Filesystem.GetFileData("Kenji/Character.dat"), EndianStyle.BigEndian));

            txtAbbyExp.Text = saves[0].xp.ToString();
            txtAbbyLevel.Text = saves[0].level.ToString();
            chbAbbySkillTree.Checked = saves[0].unlockedSkillTree;

            txtJackExp.Text = saves[1].xp.ToString();
            txtJackLevel.Text = saves[1].level.ToString();
            chbJackSkillTree.Checked = saves[1].unlockedSkillTree;

            txtKenjiExp.Text = saves[2].xp.ToString();
            txtKenjiLevel.Text = saves[2].level.ToString();
            chbKenjiSkillTree.Checked = saves[2].unlockedSkillTree;
        }

        /// <summary>
        /// The fields must be set before Save, and Save must run before GetData, or the old bytes
        /// go back into the package.
        /// </summary>
        public override void BeforeSave()
        {
            // update exp
            saves[0].xp = int.Parse(txtAbbyExp.Text);
            // The Parse calls throw on empty or non-numeric text and on values out of range, such
            // as experience above 2147483647, so none of the files is updated.
            saves[0].level = sbyte.Parse(txtAbbyLevel.Text);
            saves[0].unlockedSkillTree = chbAbbySkillTree.Checked;

            saves[1].xp = int.Parse(txtJackExp.Text);
            saves[1].level = sbyte.Parse(txtJackLevel.Text);
            saves[1].unlockedSkillTree = chbJackSkillTree.Checked;

            saves[2].xp = int.Parse(txtKenjiExp.Text);
            saves[2].level = sbyte.Parse(txtKenjiLevel.Text);
            saves[2].unlockedSkillTree = chbKenjiSkillTree.Checked;

            saves[0].Save();
            saves[1].Save();
            saves[2].Save();

            Package.Filesystem.SetFileData(@"Abby\Character.dat", saves[0].GetData());
            Package.Filesystem.SetFileData(@"Jack\Character.dat", saves[1].GetData());
            Package.Filesystem.SetFileData(@"Kenji\Character.dat", saves[2].GetData());
        }

        private void coreButton1_Click(object sender, EventArgs e)
        {
            // Sets experience to 2147483647, the largest int, and level to 15, the cap of the
            // level boxes; nothing is stored until BeforeSave.
            txtAbbyExp.Text = int.MaxValue.ToString();
            txtAbbyLevel.Text = "15";
        }

        private void coreButton2_Click(object sender, EventArgs e)
        {
            txtJackExp.Text = int.MaxValue.ToString();
            txtJackLevel.Text = "15";
        }

        private void coreButton3_Click(object sender, EventArgs e)
        {
            txtKenjiExp.Text = int.MaxValue.ToString();
            txtKenjiLevel.Text = "15";
        }
    }
}
