/*
 * On open, reads two files from the package filesystem, drops a 7-byte prefix from each, deciphers
 * the rest with CryEngine.Cipher and writes the results to the desktop, then builds Crysis2Save
 * from the opened file. Crysis2Save checks a 7-byte ASCII magic, deciphers the remainder, writes
 * that to the desktop too and loads it as XML. BeforeSave only defers to the base class.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using CollectionsWithoutNativeSupport;
using Modio;
using Modio.Core;
using Modio.Core.Controls;
using Modio.Core.IO;
using Modio.Core.IO.GameSave;

namespace Modio.Tools.Gamesave {
    public partial class Crysis2 : Tool {
        Crysis2Save save;

        /// <summary>
        /// Initializes a new instance of Crysis 2 tool class.
        /// </summary>
        public Crysis2()
            : base("454108E3", "Crysis 2", false) {
            InitializeComponent();
        }

        /// <summary>
        /// Called by the Framework when the FileIo has been initialized
        /// </summary>
        public override void AfterOpen() {
            byte[] prof = Package.Filesystem.GetFileData("profile.xml");
            byte[] ssdata1 = Package.Filesystem.GetFileData("Nomad.CSF");

            // The offset 0x07 and length minus 7 skip the same 7-byte prefix that load() checks as
            // magic in the opened file.
            File.WriteAllBytes(Misc.DesktopPath + "\\crysis 2 profile", CryEngine.Cipher(prof.Get(0x07, prof.Length - 7)));
            File.WriteAllBytes(Misc.DesktopPath + "\\crysis 2 nomac", CryEngine.Cipher(ssdata1.Get(0x07, ssdata1.Length - 7)));

            save = new Crysis2Save(FileIo);
        }

        /// <summary>
        /// Called by the Framework right before the FileIo is closed and after .Save_Click
        /// </summary>
        public override void BeforeSave() {
            base.BeforeSave();
        }

		public class Crysis2Save {
			CoreIO io;

            public Crysis2Save(CoreIO io) {
                this.io = io;

                load();
            }

            private void load() {
                // Reading the magic also advances the reader, so the ReadBytes call below starts
                // right after these 7 bytes.
                if (io.Reader.ReadAsciiString(7) != "CRYeXB1")
                    throw new Exception("Invalid Crysis 2 magic detected.");

                // Length − 7 is exactly the data after the magic; Cipher rewrites that array in
                // place and returns it.
                byte[] data = CryEngine.Cipher(io.Reader.ReadBytes((int)io.Length - 7));
                File.WriteAllBytes(Misc.DesktopPath + "\\crysis 2 dec", data);

                XmlDocument doc = new XmlDocument();
                // With no resolver, external references in the document are not fetched while
                // loading.
                doc.XmlResolver = null;
                doc.LoadXml(data.ToASCIIString());
            }
        }
    }

    partial class Crysis2 {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
