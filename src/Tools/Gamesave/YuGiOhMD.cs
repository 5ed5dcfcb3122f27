/*
 * Checks a save's magic number and version, reads a 6086-byte card table from offset 0x2200, and
 * shows how many entries are nonzero. On save it can fill that table with 0xF0 and then rewrites
 * the checksum at 0xC. YuGiOhMD builds YuGiOhMDSave in AfterOpen and shows the count, and
 * BeforeSave passes in the checkbox state before calling Write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Modio.Core.Controls;
using Modio.Core;
using Modio.Core.IO;

namespace Modio.Tools.Gamesave
{
    public class YuGiOhMD : Tool
    {
        private System.ComponentModel.IContainer components;
        private CoreCheckBox unlockAllCards;
        private CoreLabel lblDeckInfo;
        private CoreIndentedBox coreIndentedBox2;
        private YuGiOhMDSave save;

        public class YuGiOhMDSave
        {
            private CoreIO io;
            private List<byte> cards;
            public string deckName;
            public bool unlockAllCards;

            /// <summary>
            /// Counts nonzero bytes in the list filled by load; if 40 of the 6086 entries are
            /// nonzero, it returns 40. Write changes the file but not this list, so the count
            /// reflects the state at load.
            /// </summary>
            public int cardsUnlocked
            {
                get
                {
                    int i = 0;
                    for (int j = 0; j < cards.Count; j++)
                        if (cards[j] != 0)
                            i++;
                    return i;
                }
            }

            public YuGiOhMDSave(CoreIO io)
            {
                this.io = io;
                this.unlockAllCards = false;
                load();
            }

            /// <summary>
            /// Reads from the reader's current position, so the magic number and version must be
            /// the first eight bytes read; either mismatch throws out of the constructor.
            /// </summary>
            private void load()
            {
                if (io.Reader.ReadUInt32() != 0x58411442)
                    throw new Exception("Invalid Yu-Gi-Oh magic");

                int version = io.Reader.ReadInt32(); // Check version
                if (version != 54329879)
                    throw new Exception("Invalid version Id This can be a game update, notify Modio developers.");

                // Jumps to 0x2200, and the next 6086 (0x17C6) bytes, ending before 0x39C6, become
                // the card list.
                io.Position = 0x2200;
                this.cards = new List<byte>();
                for (int i = 0; i < 6086; i++)
                    cards.Add(io.Reader.ReadByte());


            }

            /// <summary>
            /// Reads a deck count at 0x7C, then that many records in sequence, each advancing the
            /// shared stream position.
            /// </summary>
            private void readDecks()
            {
                io.Position = 0x7c;
                int deckCount = io.Reader.ReadInt32();
                YuGiOhMDDeck[] decks = new YuGiOhMDDeck[deckCount];
                for (int i = 0; i < deckCount; i++)
                    decks[i] = new YuGiOhMDDeck(io);
            }

            /// <summary>
            /// Unlocking fills the same 6086-byte range that load read. The four bytes at 0xC are
            /// zeroed before the whole buffer is hashed, so the checksum excludes itself, and the
            /// result is written back to 0xC.
            /// </summary>
            public void Write()
            {
                if (unlockAllCards)
                {
                    io.Position = 0x2200;
                    for (int i = 0; i < 6086; i++)
                        io.Writer.Write((byte)0xF0);
                }

                io.Position = 0x0C;
                io.Writer.Write(0x00);

                uint checksum = io.ToArray().YuGiOhCRC();

                io.Position = 0x0C;
                io.Writer.Write(checksum);
            }

            /// <summary>
            /// Hashes the file the same way Write does and compares the result with the stored
            /// value; a mismatch shows a message box instead of throwing.
            /// </summary>
            private void checkChecksum()
            {
                io.Position = 0x0C;
                uint savedChecksum = io.Reader.ReadUInt32();

                io.Position = 0x0C;
                io.Writer.Write(0x00);

                uint checksum = io.ToArray().YuGiOhCRC();
                if (savedChecksum != checksum)
                    MessageBox.Show("Yu-Gi-Oh Millennium Duels save data can't be verified!");
            }


            private class YuGiOhMDDeck
            {
                private CoreIO io;

                public YuGiOhMDDeck(CoreIO io)
                {
                    this.io = io;
                    load();
                }

                /// <summary>
                /// Each record consumes 0x40 + 4 + 2 + 2 + 0x80 + 0x4C = 276 bytes. Only the first
                /// 0x40 are shown; the rest are read just to reach the next record.
                /// </summary>
                private void load()
                {
                    byte[] buffer = io.Reader.ReadBytes(0x40);
                    MessageBox.Show(buffer.Get(1, buffer.Length - 2).ToUnicodeString());
                    io.Reader.ReadInt32();
                    io.Reader.ReadInt16();
                    io.Reader.ReadInt16();
                    io.Reader.ReadBytes(0x80);
                    io.Reader.ReadBytes(0x4C);
                }
            }
        }

        public YuGiOhMD()
            : base("58411442", "Yu-Gi-Oh! MD", true)
        {
            InitializeComponent();
        }

        public override void AfterOpen()
        {
            save = new YuGiOhMDSave(FileIo);
            setInfo();
        }

        private void setInfo()
        {
            // Set once at open time and not refreshed after Write.
            lblDeckInfo.Text = string.Format("Currently {0} cards unlocked.", save.cardsUnlocked);
        }


        public override void BeforeSave()
        {
            save.unlockAllCards = unlockAllCards.Checked;
            save.Write();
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
            this.lblDeckInfo = new CoreLabel();
            this.unlockAllCards = new CoreCheckBox();
            this.coreIndentedBox2 = new CoreIndentedBox();
            this.coreIndentedBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDeckInfo
            // 
            this.lblDeckInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDeckInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblDeckInfo.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.lblDeckInfo.GrayMode = false;
            this.lblDeckInfo.Location = new System.Drawing.Point(26, 62);
            this.lblDeckInfo.Name = "lblDeckInfo";
            this.lblDeckInfo.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.lblDeckInfo.OverrideGlobalFontColor = false;
            this.lblDeckInfo.Size = new System.Drawing.Size(217, 23);
            this.lblDeckInfo.TabIndex = 3;
            this.lblDeckInfo.Text = "...";
            this.lblDeckInfo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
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
            // coreIndentedBox2
            // 
            this.coreIndentedBox2.AutoScroll = true;
            this.coreIndentedBox2.Controls.Add(this.lblDeckInfo);
            this.coreIndentedBox2.Controls.Add(this.unlockAllCards);
            this.coreIndentedBox2.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox2.Name = "coreIndentedBox2";
            this.coreIndentedBox2.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox2.ShowText = true;
            this.coreIndentedBox2.Size = new System.Drawing.Size(249, 97);
            this.coreIndentedBox2.TabIndex = 2;
            this.coreIndentedBox2.Title = "Card Unlocks";
            // 
            // YuGiOhMD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreIndentedBox2);
            this.Name = "YuGiOhMD";
            this.Size = new System.Drawing.Size(255, 105);
            this.coreIndentedBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
