/*
 * Decrypts this title's three profile parts and writes each result to the user's desktop as
 * ts1.dat, ts2.dat and ts3.dat. AfterOpen hands the parts to a nested parser whose constructor
 * does all the work at once, so the files are written every time a profile is opened. Each part is
 * read as a 32-byte block that is skipped, then a 32-byte IV, then a body that is decrypted in
 * counter mode with RijndaelEngine under the parser's 32-byte key. The parser's Save has an empty
 * body.
 */
namespace Modio.Tools.Profile
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Modio.Core;
    using Modio.Core.Controls;
    using Modio.Core.IO;
    using Modio.FileSystems;
    using Modio.Tools;
    using Modio.Tools.Gamesave;
    using Org.BouncyCastle.Crypto.Engines;
    using Org.BouncyCastle.Crypto.Modes;
    using Org.BouncyCastle.Crypto.Parameters;

    public class BlackOps2 : ProfileTool
    {
        /// <summary>
        /// Set in AfterOpen; by the time this is assigned, the parser's constructor has already
        /// written the decrypted copies.
        /// </summary>
        private BlackOps2Parser blackOpsParser;
        private System.ComponentModel.IContainer components;

        public BlackOps2()
            : base("415608C3", "Black Ops II: Profile", false)
        {
            this.InitializeComponent();
        }

        public override void AfterOpen()
        {
            base.AfterOpen();

            // base.AfterOpen runs first. The parser then takes parts 1 to 3 and writes the desktop
            // files straight away.
            this.blackOpsParser = new BlackOps2Parser(this.GetTitleSpecific(1), this.GetTitleSpecific(2), this.GetTitleSpecific(3));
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

        #region COD:BlackOps2 Parser
        private class BlackOps2Parser
        {
            public byte[] ts1;
            public byte[] ts2;
            public byte[] ts3;

            // Key placeholder (32 bytes)
            public readonly byte[] ctrKey = new byte[32];
            // Salt placeholder (16 bytes)
            public readonly byte[] hashSalt = new byte[16];

            public BlackOps2Parser(byte[] ts1, byte[] ts2, byte[] ts3)
            {
                this.ts1 = ts1;
                this.ts2 = ts2;
                this.ts3 = ts3;

                this.Parse();
            }
            
            private void Parse()
            {
                // File.WriteAllBytes overwrites an existing file of the same name, so each open
                // replaces the previous output.
                File.WriteAllBytes(Misc.DesktopPath + "\\ts1.dat", this.Decrypt(this.ts1));
                File.WriteAllBytes(Misc.DesktopPath + "\\ts2.dat", this.Decrypt(this.ts2));
                File.WriteAllBytes(Misc.DesktopPath + "\\ts3.dat", this.Decrypt(this.ts3));
            }

            public void Save()
            {
            }

            /// <summary>
            /// Bytes 0-31 are skipped, bytes 32-63 become the IV, and everything from 64 to the end
            /// is decrypted. For example, a 1,088-byte part yields 1,024 bytes of output.
            /// </summary>
            private byte[] Decrypt(byte[] ts)
            {
                CoreIO io = new CoreIO(ts, EndianStyle.BigEndian);
                io.Reader.ReadBytes(32);
                byte[] iv = io.Reader.ReadBytes(32);
                return Crypt_CTR(io.Reader.ReadBytes((int)io.Length - (int)io.Position), iv);
            }

            private byte[] Crypt_CTR(byte[] data, byte[] iv)
            {
                byte[] au8_Input = new byte[data.Length];
                Buffer.BlockCopy(data, 0, au8_Input, 0, data.Length);
                
	            RijndaelEngine RijndaelEngine = new RijndaelEngine();
	            int au32_EncryptedChunkIndex;
	            // Only whole 16-byte blocks are processed, because Length / 16 rounds down. A
	            // 40-byte input has bytes 0-31 decrypted and returns bytes 32-39 as they were.
	            for (au32_EncryptedChunkIndex = 0; au32_EncryptedChunkIndex < au8_Input.Length / 16; au32_EncryptedChunkIndex++)
	            {
		            // A new SIC (counter) cipher is set up for every block with the current iv, so
		            // each block's keystream comes from the counter value at that moment.
		            SicBlockCipher Cipher = new SicBlockCipher(RijndaelEngine);
		            // The cipher's counter is the first 16 bytes of the IV, one block long.
		            Cipher.Init(false, new ParametersWithIV(new KeyParameter(ctrKey), iv, 0, 16));
		            int au32_Offset = au32_EncryptedChunkIndex * 16;
		            Cipher.ProcessBlock(au8_Input, au32_Offset, au8_Input, au32_Offset);
		            // Advances iv as a counter over bytes 0-30, with byte 0 lowest. For example,
		            // iv[0]=0xFF becomes 0x00 and iv[1] is incremented, and the loop stops at the
		            // first byte that does not wrap. Byte 31 is never changed, and iv is the
		            // caller's array, altered in place.
		            for (int i = 0; i < 31; i++)
		            {
			            iv[i] = Convert.ToByte(((iv[i] + 1) % 256));
			            if (iv[i] != 0) break;
		            }
	            }

	            return au8_Input;
            }
        }
        #endregion
    }   
}
