/*
 * Loads a save's dvar block into a name-to-value dictionary when a file is opened, shows it in a
 * two-column list, and lets the user edit entries through the name and value boxes. Picking a
 * single row copies that entry into the boxes, and the Set Dvar button adds or replaces the entry
 * and then rebuilds the whole list. Before saving, a fixed set of entries is dropped and the
 * dictionary is written back from the same offset it was read from. The checksum at offset 8 is
 * then recomputed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Modio.Core.Controls;
using Modio.FileSystem;
using Modio.Core.IO;

namespace Modio.Tools.Gamesave
{
    public partial class MW2 : Tool
    {
        /// <summary>
        /// Stays null until AfterOpen runs, so the list and button handlers depend on a file having
        /// been opened first.
        /// </summary>
        private MW2Save save;

        public MW2() : base("41560817", "Modern Warfare 2", false, "savegame.svg")
        {
            InitializeComponent();
        }

        public override void AfterOpen()
        {
            // The save must be parsed before the list is filled, because the list reads only from
            // the parsed dictionary.
            this.save = new MW2Save(this.FileIo);

            this.PopulateDvarListView();
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            this.corePageView1.AddTab(this.dvarPanel, "Dvars");
        }

        private void PopulateDvarListView() {
            this.dvarView.Items.Clear();

            // Clearing and re-adding every row keeps the list in step with the dictionary after
            // any add or replace.
            foreach (string name in this.save.Dvars.Keys) {
                var item = new ListViewItem(name);
                item.SubItems.Add(this.save.Dvars[name]);
                this.dvarView.Items.Add(item);
            }
        }

        public override void BeforeSave()
        {
            // Removing a missing name does nothing, so these calls are harmless on saves that lack
            // these entries.
            this.save.RemoveDvar("bg_bobAmplitudeStanding");
            this.save.RemoveDvar("ai_busyEventDistGrenadePing");
            this.save.RemoveDvar("phys_gravityChangeWakeupRadius");
            this.save.RemoveDvar("vehHudTargetScreenEdgeClampBufferTop");
            this.save.RemoveDvar("vehHudTargetScreenEdgeClampBufferBottom");
            this.save.RemoveDvar("vehHudTargetScreenEdgeClampBufferRight");
            this.save.RemoveDvar("vehHudTargetScreenEdgeClampBufferLeft");

            // Runs after the removals so the dropped entries are left out of the rewritten block.
            this.save.WriteSave();
        }

        private void setDvarBtn_Click(object sender, EventArgs e) {
            this.save.SetDvar(this.dvarName.Text, this.dvarValue.Text);
            this.PopulateDvarListView();
        }

        private void dvarView_SelectedIndexChanged(object sender, EventArgs e) {
            // With zero or several rows selected, the boxes are left unchanged.
            if (this.dvarView.SelectedItems.Count == 1) {
                this.dvarName.Text = this.dvarView.SelectedItems[0].Text;
                // The name comes from a listed key, so this lookup finds an entry as long as the
                // list was built from the current dictionary.
                this.dvarValue.Text = this.save.Dvars[this.dvarName.Text];
            }
        }

        private class MW2Save
        {
            private CoreIO io;
            public Dictionary<string, string> Dvars;
            /// <summary>
            /// Start of the dvar block, kept so WriteSave can rewrite the entries in place.
            /// </summary>
            private int dvarOffset;

            public MW2Save(CoreIO io)
            {
                this.io = io;
                this.io.Reader.Seek(0x48A);
                // The int32 at 0x48A plus 0x2200 is a forward skip measured from just past that
                // int, which is offset 0x48E.
                int fourthChunkSize = this.io.Reader.ReadInt32() + 0x2200;
                this.io.Stream.Position += fourthChunkSize;
                // The block starts at the first match of this byte pattern after the skip.
                this.dvarOffset = (int)this.io.Reader.Find(new byte[] { 0x10, 0x11, 0x68, 0x75, 0x64, 0x5F, 0x6D, 0x69 }, EndianReader.FindOrigin.Current, 1)[0];
                this.io.Reader.Seek(this.dvarOffset);
                this.Dvars = new Dictionary<string, string>();
                byte nextByte = this.io.Reader.ReadByte();
                // Each record's first byte is read here, and 0xFF ends the block.
                while (nextByte != 0xFF) {
                    int nameLength = this.io.Reader.ReadByte();
                    StringBuilder name = new StringBuilder(nameLength);
                    // A name of length n is stored as its first n-1 chars, a separator byte, and
                    // its last char. For "abc" the bytes are 02 03 'a' 'b' 'B' 'c'.
                    name.Append(this.io.Reader.ReadChars(nameLength - 1));
                    this.io.Position += 1;
                    name.Append(this.io.Reader.ReadChar());
                    // Skips the value's first byte, which is either its length minus one or a
                    // short-value marker.
                    this.io.Position += 1;
                    int valueLength = this.io.Reader.ReadByte();
                    StringBuilder value = new StringBuilder(valueLength);
                    if (valueLength > 2) {
                        value.Append(this.io.Reader.ReadChars(valueLength - 1));
                        this.io.Position += 1;
                        value.Append(this.io.Reader.ReadChar());
                    } else {
                        // Values of one or two chars have no separator, so they are read as is.
                        value.Append(this.io.Reader.ReadChars(valueLength));
                    }
                    // If a name occurs twice, the later value wins.
                    if(this.Dvars.ContainsKey(name.ToString()))
                        this.Dvars[name.ToString()] = value.ToString();
                    else
                        this.Dvars.Add(name.ToString(), value.ToString());
                    nextByte = this.io.Reader.ReadByte();
                }
            }

            public void WriteSave() {
                System.IO.BinaryWriter baseWriter = this.io.Writer;
                this.io.Stream.Position = this.dvarOffset;
                foreach (string name in this.Dvars.Keys) {
                    // Entries with an empty name or value have no stored form, so they are left out.
                    if (name.Length == 0 || this.Dvars[name].Length == 0)
                        continue;
                    // Writes the same layout the constructor reads. For a 2-char value the bytes
                    // are C2 02 followed by the two chars, and for a 1-char value they are 82 01
                    // followed by the char.
                    baseWriter.Write((byte)(name.Length - 1));
                    baseWriter.Write((byte)(name.Length));
                    this.io.Writer.Write((name.Substring(0, name.Length - 1)).ToAsciiBytes());
                    baseWriter.Write('B');
                    this.io.Writer.Write((name.Substring(name.Length - 1, 1)).ToAsciiBytes());
                    if (this.Dvars[name].Length > 2) {
                        baseWriter.Write((byte)(this.Dvars[name].Length - 1));
                        baseWriter.Write((byte) this.Dvars[name].Length);
                        this.io.Writer.Write((this.Dvars[name].Substring(0, this.Dvars[name].Length - 1)).ToAsciiBytes());
                        baseWriter.Write('B');
                        this.io.Writer.Write((this.Dvars[name].Substring(this.Dvars[name].Length - 1, 1)).ToAsciiBytes());
                    } else if (this.Dvars[name].Length == 2) {
                        baseWriter.Write((byte) 0xC2);
                        baseWriter.Write((byte)this.Dvars[name].Length);
                        this.io.Writer.Write((this.Dvars[name]).ToAsciiBytes());
                    } else if (this.Dvars[name].Length == 1) {
                        baseWriter.Write((byte) 0x82);
                        baseWriter.Write((byte)this.Dvars[name].Length);
                        this.io.Writer.Write((this.Dvars[name]).ToAsciiBytes());
                    }
                }
                // Writes 256 bytes of 0xFF. The first of these bytes is the 0xFF that stops the
                // read loop.
                for (int i = 0; i < 0x40; i++) {
                    this.io.Writer.Write(0xFFFFFFFF);
                }
                // The Adler-32 checksum covers the number of bytes given by the int32 at 0x44C,
                // starting at 0x480. It is read back after the dvars are written, so it reflects
                // the new bytes in that range.
                this.io.Reader.Seek(0x44C);
                int fourChunkSize = this.io.Reader.ReadInt32();
                this.io.Reader.Seek(0x480);
                byte[] fourChunkHash = this.io.Reader.ReadBytes(fourChunkSize).Adler32();
                this.io.Writer.Seek(8);
                this.io.Writer.Write(fourChunkHash);
            }

            public void RemoveDvar(string dvar) {
                if (this.Dvars.ContainsKey(dvar))
                    this.Dvars.Remove(dvar);
            }

            /// <summary>
            /// Adds the name if it is new and otherwise replaces its value.
            /// </summary>
            public void SetDvar(string dvar, string value) {
                if (this.Dvars.ContainsKey(dvar))
                    this.Dvars[dvar] = value;
                else
                    this.Dvars.Add(dvar, value);
            }
        }
    }
}
