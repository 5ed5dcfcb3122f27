/*
 * Wraps this title's first profile part in a big-endian CoreIO when a profile is opened, and puts
 * that CoreIO's bytes back into the same part before saving. Load and WriteSave have empty bodies,
 * so the data is neither read nor changed; Save returns whatever io holds.
 */
namespace Modio.Tools.Profile
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Modio.Core;
    using Modio.Core.Controls;
    using Modio.Core.IO;
    using Modio.FileSystems;

    public class CastleStorm : ProfileTool
    {
        /// <summary>
        /// Created in AfterOpen and read in BeforeSave, so AfterOpen must have run before a save.
        /// </summary>
        private CastleStormSave save;
        private System.ComponentModel.IContainer components;

        public CastleStorm()
            : base("5841129A", "CastleStorm", false)
        {
            this.InitializeComponent();
        }

        public override void AfterOpen()
        {
            this.save = new CastleStormSave(this.GetTitleSpecific(1));
        }

        public override void BeforeSave()
        {
            // Replaces part 1 with the bytes returned by CastleStormSave.Save.
            this.SetTitleSpecifc(1, this.save.Save());
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        
        #endregion
        public class CastleStormSave
        {
            private CoreIO io;

            public CastleStormSave(byte[] buffer)
            {
                // The buffer is wrapped as big-endian, and Load then runs against this io.
                io = new CoreIO(buffer, EndianStyle.BigEndian);
                Load();
            }

            private void Load()
            {
            }

            public byte[] Save()
            {
                // WriteSave runs before the bytes are taken, so anything it writes into io is
                // included in the returned array.
                WriteSave();
                return io.ToArray();
            }

            private void WriteSave()
            {

            }



        }
    }
}
