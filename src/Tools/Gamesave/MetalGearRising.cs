/*
 * Reads one 32-bit BP value from a fixed offset of the open save into a text box, and writes the
 * edited number back to that same offset on save.
 */
using Modio.Core.IO;

namespace Modio.Tools.Gamesave
{
    public partial class MetalGearRising : Tool 
    {
        MetalGearSave save = null;

        public MetalGearRising() : base("4B4E080A", "Metal Gear Rising", false)
        {
            InitializeComponent();
        }
    
        public override void AfterOpen()
        {
            save = new MetalGearSave(this.FileIo);
            // Values above 99999999 are shown as 99999999, so saving writes the capped value back:
            // a stored 150000000 becomes 99999999.
            if (save.BP > 99999999)
            {
                txtBp.Text = (99999999).ToString();
            }
            else
                txtBp.Text = save.BP.ToString();
        }

        public override void BeforeSave()
        {
            // The box text must parse as an int here.
            save.BP = int.Parse(txtBp.Text);
            save.SaveFile();
        }

        public class MetalGearSave
        {
            CoreIO io;

            public int BP;

            public MetalGearSave(CoreIO io)
            {
                this.io = io;
                io.Reader.Seek(0x4ACC);
                this.BP = io.Reader.ReadInt32();
            }

            public void SaveFile()
            {
                io.Writer.Seek(0x4ACC);
                io.Writer.Write(this.BP);
            }
        }
    }
}
