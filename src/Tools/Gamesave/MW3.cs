/*
 * Edits a save's named dvars. MW3Save finds the dvar block through a stored distance and a
 * byte-pattern search, and decodes each name/value entry into a dictionary. It also keeps the
 * bytes that run from the block's terminator to a padded run. The form lists the dictionary, sets
 * single entries or applies ticked presets, and on save has MW3Save re-encode the entries in
 * place, refill the padding and rewrite the checksum.
 */
namespace Modio.Tools.Gamesave
{
    using Modio.Core.IO;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    public partial class MW3 : Tool
    {
        private MW3Save save;

        public MW3()
            : base("415608CB", "Modern Warfare 3", false, "savegame.svg")
        {
            this.InitializeComponent();
        }

        public override void AfterOpen()
        {
            this.save = new MW3Save(base.FileIo);
            this.PopulateDvarListView();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.corePageView1.AddTab(this.easyPanel, "Simple Edits");
            this.corePageView1.AddTab(this.dvarPanel, "Dvars");
        }

        /// <summary>
        /// Rebuilds the list from scratch after each change, one row per key with its value in the
        /// second column.
        /// </summary>
        private void PopulateDvarListView()
        {
            this.dvarView.Items.Clear();
            foreach (string str in this.save.Dvars.Keys)
            {
                ListViewItem item = new ListViewItem(str);
                item.SubItems.Add(this.save.Dvars[str]);
                this.dvarView.Items.Add(item);
            }
        }

        public override void BeforeSave()
        {
            // Each ticked preset adds or overwrites its dvars; unticking one later does not
            // restore earlier values.
            if (infiniteAmmo.Checked)
            {
                this.save.SetDvar("player_sustainAmmo", "1");
            }
            if (superSpeed.Checked)
            {
                this.save.SetDvar("g_speed", "400");
            }
            if (superJump.Checked)
            {
                this.save.SetDvar("jump_height", "900");
                this.save.SetDvar("bg_fallDamageMaxHeight", "9999");
                this.save.SetDvar("bg_fallDamageMinHeight", "9998");

            }
            if (laserSight.Checked)
            {
                this.save.SetDvar("cg_laserForceOn", "900");
            }
            if (infiniteSprint.Checked)
            {
                this.save.SetDvar("player_sprintUnlimited", "1");
            }
            if (invincible.Checked)
            {
                this.save.SetDvar("player_deathInvulnerableTime", "9999");
                this.save.SetDvar("g_player_maxhealth", "2000");
                this.save.SetDvar("player_deathInvulnerableToMelee", "1");
                this.save.SetDvar("dog_MeleeDamage", "0");
            }
            // Removed on every save; RemoveDvar ignores a name that is absent.
            this.save.RemoveDvar("timescale");
            this.save.WriteSave();
        }

        private void setDvarBtn_Click(object sender, EventArgs e)
        {
            this.save.SetDvar(this.dvarName.Text, this.dvarValue.Text);
            this.PopulateDvarListView();
        }

        private void dvarView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a single selection fills the boxes, and the value is looked up by name in Dvars
            // rather than read from the row.
            if (this.dvarView.SelectedItems.Count == 1)
            {
                this.dvarName.Text = this.dvarView.SelectedItems[0].Text;
                this.dvarValue.Text = this.save.Dvars[this.dvarName.Text];
            }
        }

        private class MW3Save
        {
            private CoreIO io;
            /// <summary>
            /// Offset of the int read at 0x48a plus that int's value; for example, a stored 0x100
            /// gives 0x48e + 0x100 - 4 = 0x58a.
            /// </summary>
            private long somePointerOffset = -1L;
            /// <summary>
            /// Bytes from the 0xff terminator up to the first 0x7f 0x00 pair, written back
            /// unchanged after the entries.
            /// </summary>
            private byte[] data;
            /// <summary>
            /// Offset just past the run of 0x7f-led pairs; WriteSave pads up to here so later bytes
            /// keep their place.
            /// </summary>
            private int paddingEnd;
            public Dictionary<string, string> Dvars;
            private int dvarOffset;

            public MW3Save(CoreIO io)
            {
                this.io = io;
                this.io.Reader.Seek(0x48a);
                int num = this.io.Reader.ReadInt32();
                this.somePointerOffset = (this.io.Position + num) - 4L;
                // Moves forward the stored distance plus 0x2200 from just after the int, and the
                // pattern search begins there.
                num += 0x2200;
                this.io.Stream.Position += num;
                byte[] needle = new byte[] { 0x10, 0x11, 0x68, 0x75, 100, 0x5f, 0x6d, 0x69 };
                // Only the first match is used; if there is none, indexing [0] throws out of
                // AfterOpen.
                this.dvarOffset = (int)this.io.Reader.Find(needle, EndianReader.FindOrigin.Current, 1)[0];
                this.io.Reader.Seek((long)this.dvarOffset);
                this.Dvars = new Dictionary<string, string>();
                // Each entry opens with one byte that is read and ignored (WriteSave puts the name
                // length minus one there); a 0xff in that place ends the list.
                for (byte leadByte = this.io.Reader.ReadByte(); leadByte != 0xff; leadByte = this.io.Reader.ReadByte())
                {
                    num = this.io.Reader.ReadByte();
                    StringBuilder name = new StringBuilder(num);
                    // A name is stored as its first length-1 characters, one skipped byte, then
                    // its last character, followed by one more skipped byte; for example, g_speed
                    // is 6, 7, "g_spee", 'B', "d".
                    name.Append(this.io.Reader.ReadChars(num - 1));
                    this.io.Position += 1L;
                    name.Append(this.io.Reader.ReadChar());
                    this.io.Position += 1L;
                    int valueLength = this.io.Reader.ReadByte();
                    StringBuilder value = new StringBuilder(valueLength);
                    // Values longer than two characters use the same split layout; shorter ones
                    // follow their length byte whole.
                    if (valueLength > 2)
                    {
                        value.Append(this.io.Reader.ReadChars(valueLength - 1));
                        this.io.Position += 1L;
                        value.Append(this.io.Reader.ReadChar());

                    }
                    else
                    {
                        value.Append(this.io.Reader.ReadChars(valueLength));
                    }
                    // A name that appears twice keeps its last value, so the rewritten block can
                    // come out shorter.
                    if (this.Dvars.ContainsKey(name.ToString()))
                    {
                        this.Dvars[name.ToString()] = value.ToString();
                    }
                    else
                    {
                        this.Dvars.Add(name.ToString(), value.ToString());
                    }
                }
                // Position is one past the 0xff, so index points at the terminator and data begins
                // with it.
                long index = this.io.Position - 1L;
                long[] array = this.io.Reader.Find(new byte[] { 0x7f, 0x00 }, EndianReader.FindOrigin.Current, 1);
                if (array.Length == 0)
                {
                    throw new Exception("Data error.");
                }
                int count = (int)(array[0] - index);
                this.io.Position = index;
                this.data = this.io.Reader.ReadBytes(count);
                this.io.Position = array[0];
                // Steps two bytes at a time while the next byte is 0x7f, to find where the padding
                // ends.
                while (this.io.Reader.PeekChar() == 0x7f)
                {
                    this.io.Position += 2L;
                }
                this.paddingEnd = (int)this.io.Position;
            }

            public void WriteSave()
            {
                // Entries are written in the dictionary's enumeration order, over the old block
                // from its original start.
                this.io.Stream.Position = this.dvarOffset;
                foreach (string str in this.Dvars.Keys)
                {
                    // Entries with an empty name or value have no stored form, so they are left out.
                    if (str.Length == 0 || this.Dvars[str].Length == 0)
                    {
                        continue;
                    }
                    this.io.Writer.Write((byte)(str.Length - 1));
                    this.io.Writer.Write((byte)str.Length);
                    this.io.Writer.Write(str.Substring(0, str.Length - 1).ToAsciiBytes());
                    this.io.Writer.Write('B');
                    this.io.Writer.Write(str.Substring(str.Length - 1, 1).ToAsciiBytes());
                    // Mirrors the reader, so "400" becomes 2, 3, "40", 'B', "0"; two- and
                    // one-character values get a fixed lead byte (0xc2 or 130) that the reader
                    // skips.
                    if (this.Dvars[str].Length > 2)
                    {
                        this.io.Writer.Write((byte)(this.Dvars[str].Length - 1));
                        this.io.Writer.Write((byte)this.Dvars[str].Length);
                        this.io.Writer.Write(this.Dvars[str].Substring(0, this.Dvars[str].Length - 1).ToAsciiBytes());
                        this.io.Writer.Write('B');
                        this.io.Writer.Write(this.Dvars[str].Substring(this.Dvars[str].Length - 1, 1).ToAsciiBytes());
                    }
                    else if (this.Dvars[str].Length == 2)
                    {
                        this.io.Writer.Write((byte)0xc2);
                        this.io.Writer.Write((byte)this.Dvars[str].Length);
                        this.io.Writer.Write(this.Dvars[str].ToAsciiBytes());
                    }
                    else if (this.Dvars[str].Length == 1)
                    {
                        this.io.Writer.Write((byte)130);
                        this.io.Writer.Write((byte)this.Dvars[str].Length);
                        this.io.Writer.Write(this.Dvars[str].ToAsciiBytes());
                    }
                }
                this.io.Writer.Write(this.data);
                if ((this.paddingEnd - this.io.Position) % 2L != 0L)
                {
                    this.io.Writer.Write((byte)0xff);
                }
                // Fills the gap with 0x7f00 words; this only fills space up to paddingEnd and
                // never moves later bytes, so the entries plus data must fit in the original
                // section.
                while (this.io.Position < this.paddingEnd)
                {
                    this.io.Writer.Write((short)0x7f00);
                }
                // Must come after every other write, because the Adler-32 covers the byte count
                // stored at 0x44c, starting at 0x480, and its result goes to offset 8.
                this.io.Reader.Seek(0x44c);
                int count = this.io.Reader.ReadInt32();
                this.io.Reader.Seek(0x480);
                byte[] buffer = this.io.Reader.ReadBytes(count).Adler32();
                this.io.Writer.Seek(8L);
                this.io.Writer.Write(buffer);
            }

            public void RemoveDvar(string dvar)
            {
                if (this.Dvars.ContainsKey(dvar))
                {
                    this.Dvars.Remove(dvar);
                }
            }

            /// <summary>
            /// Keys compare case-sensitively, so names that differ only in case become separate
            /// entries.
            /// </summary>
            public void SetDvar(string dvar, string value)
            {
                if (this.Dvars.ContainsKey(dvar))
                {
                    this.Dvars[dvar] = value;
                }
                else
                {
                    this.Dvars.Add(dvar, value);
                }
            }
        }
    }
}
