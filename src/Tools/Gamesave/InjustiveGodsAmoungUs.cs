/*
 * Reads and writes experience, access cards, armor keys and a block of archive unlock bytes at
 * fixed offsets in one save. AfterOpen builds the save object from FileIo and shows its values,
 * and BeforeSave writes the edited values back through the same FileIo.
 */
using System.Windows.Forms;

namespace Modio.Tools.Gamesave
{
    public partial class InjustiveGodsAmoungUs : Tool
    {
        public class InjusticeGodsAmongUsSave
        {
            public uint XP;

            public uint AccessCards;
            public uint ArmorKeys;

            private byte[] archiveData;
            /// <summary>
            /// True only when all 128 bytes are 0xFF. Setting it to false zeroes every byte only
            /// when all were 0xFF, so partly unlocked archives are kept while the box stays unchecked.
            /// </summary>
            public bool ArchiveUnlocks
            {
                get
                {
                    for (var i = 0; i < archiveData.Length; i++)
                    {
                        if (archiveData[i] != 0xFF)
                        {
                            return false;
                        }
                    }

                    return true;
                }
                set
                {
                    if (value == ArchiveUnlocks)
                    {
                        return;
                    }

                    for (var i = 0; i < archiveData.Length; i++)
                    {
                        archiveData[i] = (value ? (byte)0xFF : (byte)0x00);
                    }
                }
            }

            public InjusticeGodsAmongUsSave(Core.IO.CoreIO io)
            {
                io.Position = 460L;
                XP = io.Reader.ReadUInt32();

                io.Position = 62028L;
                ArmorKeys = io.Reader.ReadUInt32();

                io.Position = 62024L;
                AccessCards = io.Reader.ReadUInt32();

                // The 128 bytes at 61896 end at 62024, where the access card counter begins; armor
                // keys follow at 62028.
                io.Position = 61896L;
                archiveData = io.Reader.ReadBytes(128);
            }

            /// <summary>
            /// Keeps no stream of its own, so it must be passed the same CoreIO the constructor
            /// read.
            /// </summary>
            public void Save(Core.IO.CoreIO io)
            {
                io.Position = 460L;
                io.Writer.Write(XP);

                io.Position = 62028L;
                io.Writer.Write(ArmorKeys);

                io.Position = 62024L;
                io.Writer.Write(AccessCards);

                io.Position = 61896L;
                io.Writer.Write(archiveData);
            }
        }

        InjusticeGodsAmongUsSave save;

        public InjustiveGodsAmoungUs()
            : base("57520829", "Injustice: Gods Among Us", false, 0)
        {
            InitializeComponent();
        }

        public override void AfterOpen()
        {
            save = new InjusticeGodsAmongUsSave(FileIo);

            txtXP.Text = save.XP.ToString();
            txtAccessCards.Text = save.AccessCards.ToString();
            txtAccessKeys.Text = save.ArmorKeys.ToString();
            chkArchiveUnlocks.Checked = save.ArchiveUnlocks;
        }

        public override void BeforeSave()
        {
            // uint.Parse throws on empty, negative or non-numeric text before anything is written;
            // the access keys box feeds ArmorKeys.
            save.XP = uint.Parse(txtXP.Text);
            save.AccessCards = uint.Parse(txtAccessCards.Text);
            save.ArmorKeys = uint.Parse(txtAccessKeys.Text);
            save.ArchiveUnlocks = chkArchiveUnlocks.Checked;
            save.Save(FileIo);
        }
    }
}
