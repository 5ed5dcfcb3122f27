/*
 * Checks a save's leading magic number and version when the file opens. On save it can overwrite
 * one card block with a fixed 32-bit value, then recomputes the checksum stored at offset 0xC.
 * AfterOpen builds a YuGiOhSave over the opened file, and BeforeSave copies the checkbox state
 * into it and calls WriteSave, so AfterOpen must run first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Modio.Core.Controls;

namespace Modio.Tools.Gamesave
{
    public class YuGiOh : Tool
    {
        private YuGiOhSave save;
        private System.ComponentModel.IContainer components;
        private CoreIndentedBox coreIndentedBox1;
        private CoreCheckBox unlockAllCards;
        
        public class YuGiOhSave
        {
            private Modio.Core.IO.CoreIO io;

            public bool UnlockAll;
            /// <summary>
            /// Holds the version read in the constructor; only the two accepted values get past it,
            /// and each one selects its own card block in WriteSave.
            /// </summary>
            private int version;

            public YuGiOhSave(Modio.Core.IO.CoreIO io)
            {
                this.io = io;
                if (this.io.Reader.ReadUInt32() != 1480657411)
                    throw new Exception("Invalid save!");

                version = this.io.Reader.ReadInt32();
                if (version != 6246673 && version != 2333968)
                    throw new Exception("Unsupported version!");
            }

            public void WriteSave()
            {
                if (UnlockAll)
                {
                    if (version == 6246673)
                    {
                        // For this version the loop writes 0xF3C (3900) four-byte values, covering
                        // 15600 bytes from 0x20F0 up to 0x5DE0.
                        io.Reader.Seek(0x20F0);
                        for (int i = 0; i < 0xF3C; i++)
                            io.Writer.Write(0x0E020000);
                    }
                    if (version == 2333968)
                    {
                        // For this version the loop writes 0x3FD (1021) four-byte values, covering
                        // 4084 bytes from 0x1128 up to 0x211C.
                        io.Reader.Seek(0x1128);
                        for (int i = 0; i < 0x3FD; i++)
                            io.Writer.Write(0x0E020000);
                    }
                }

                // The four checksum bytes at 0xC–0xF are zeroed in the buffer before hashing, so
                // the stored value never feeds into its own checksum.
                byte[] buff = io.ToArray();
                buff[0xC] = 0x00;
                buff[0xD] = 0x00;
                buff[0xE] = 0x00;
                buff[0xF] = 0x00;
                uint checksum = buff.YuGiOhCRC();
                io.Writer.Seek(0xC);
                io.Writer.Write(checksum);
            }
        }

        public YuGiOh()
            : base("58410A03", "Yu-Gi-Oh! 5D's", false, "savegame.dat")
        {
            InitializeComponent();
        }

        public override void AfterOpen()
        {
            save = new YuGiOhSave(FileIo);
        }

        public override void BeforeSave()
        {
            save.UnlockAll = unlockAllCards.Checked;
            save.WriteSave();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.coreIndentedBox1 = new CoreIndentedBox();
            this.unlockAllCards = new CoreCheckBox();
            this.coreIndentedBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.unlockAllCards);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(249, 66);
            this.coreIndentedBox1.TabIndex = 0;
            this.coreIndentedBox1.Title = "Card Unlocks";
            // 
            // unlockAllCards
            // 
            this.unlockAllCards.BackColor = System.Drawing.Color.Transparent;
            this.unlockAllCards.BoxType = CoreCheckBox.BoxDisplayType.Checkbox;
            this.unlockAllCards.Checked = false;
            this.unlockAllCards.Location = new System.Drawing.Point(26, 33);
            this.unlockAllCards.Name = "unlockAllCards";
            this.unlockAllCards.Size = new System.Drawing.Size(217, 23);
            this.unlockAllCards.TabIndex = 0;
            this.unlockAllCards.Text = "Unlock All Cards";
            // 
            // YuGiOh
            // 
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "YuGiOh";
            this.Size = new System.Drawing.Size(255, 74);
            this.coreIndentedBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
