/*
 * Finds a run of length-prefixed records by searching for a 4-byte marker, indexes the 4-byte
 * records in that run by their trailing id, and edits a money value held under two ids. Read tries
 * each marker hit and keeps the first run that contains both money ids. Setting Money changes both
 * copies in memory, and Save rewrites each one in place at the offset it was read from. AfterOpen
 * builds the model, and BeforeSave pushes the text box value into it and saves.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Modio.Core;
using Modio.Core.IO;

namespace Modio.Tools.Gamesave
{
    public partial class SCBlacklist : Tool
    {
        public class BlacklistSave
        {
            /// <summary>
            /// Keys compared with the uint that follows each record's payload.
            /// </summary>
            const uint moneyId = 4213833391;
            const uint moneyId2 = 1529301092;
            const uint ghostPointsId = 1498178597;
            const uint pantherPointsId = 1073698000;
            const uint assaultPointsId = 1295953234;

            CoreIO io;
            /// <summary>
            /// Rebuilt for every marker hit, so after Read it holds the last run parsed.
            /// </summary>
            Dictionary<uint, BlacklistEntry> entries;

            public BlacklistSave(CoreIO io)
            {
                this.io = io;
                Read();
            }

            /// <summary>
            /// The Dictionary indexer throws KeyNotFoundException if the kept run lacks either
            /// money id.
            /// </summary>
            public int Money
            {
                get { return this.entries[moneyId].Int32Value; }
                set { this.entries[moneyId].Int32Value = value; this.entries[moneyId2].Int32Value = value; }
            }

            /// <summary>
            /// Rewrites only the two money records, each at its own stored offset.
            /// </summary>
            public void Save()
            {
                this.entries[moneyId].Save(io);
                this.entries[moneyId2].Save(io);
            }

            void Read()
            {
                byte[] findBytes = new byte[] { 0xFB, 0x29, 0xFE, 0xAF };
                long[] foundOffsets = io.Reader.Find(findBytes, EndianReader.FindOrigin.Begin);

                // The 8 bytes stepped back are a 4-byte length prefix plus a 4-byte value, so the
                // marker is read as the id of that record.
                for (int i = 0; i < foundOffsets.Length; i++)
                {
                    // Seek before the 0xFB, at the last item.
                    io.Position = foundOffsets[i] - 8;

                    // Read all the entries
                    entries = new Dictionary<uint, BlacklistEntry>();

                    // Ends at the first record whose length is not 4, including zero or negative
                    // lengths; that record is read and then dropped.
                    while (true)
                    {
                        BlacklistEntry entry = new BlacklistEntry(io);

                        if (!entry.IsInt32)
                            break;

                        // Add throws ArgumentException if an id repeats within one run.
                        entries.Add(entry.Id, entry);
                    }

                    // We found entries, maybe it's not what we want but let's save it for now
                    if (entries.ContainsKey(moneyId) && entries.ContainsKey(moneyId2))
                        break;
                }

                // entries stays null when no marker is found; a non-empty run without the money
                // ids passes this check.
                if (entries == null || entries.Count == 0)
                    throw new Exception("No suitable data found.");
            }

            /// <summary>
            /// The layout is an int32 length, then that many payload bytes, then a uint32 id.
            /// </summary>
            public class BlacklistEntry
            {
                long offset;
                uint id;
                byte[] data;
                int int32Value = 0;

                public uint Id { get { return id; } }

                /// <summary>
                /// True only for a payload of exactly 4 bytes; for a length of zero or less, data
                /// stays null.
                /// </summary>
                public bool IsInt32 { get { return data == null ? false : data.Length == 4; } }

                public int Int32Value
                {
                    get
                    {
                        // Non-4-byte records read as 0, and writes to them are ignored.
                        if (!IsInt32) return 0;

                        return int32Value;
                    }
                    set { if (!IsInt32) return; int32Value = value; }
                }

                public BlacklistEntry(CoreIO io)
                {
                    // Keeps the offset of the length prefix so Save can overwrite the record in
                    // place.
                    this.offset = io.Position;

                    var length = io.Reader.ReadInt32();

                    if (length == 4)
                    {
                        int32Value = io.Reader.ReadInt32();

                        // Steps back so the same 4 bytes are also kept as data, leaving the
                        // position after the payload in both branches.
                        io.Position -= 4;
                        data = io.Reader.ReadBytes(length);
                    }
                    else if (length > 0)
                        data = io.Reader.ReadBytes(length);

                    this.id = io.Reader.ReadUInt32();
                }

                public void Save(CoreIO io)
                {
                    io.Position = offset;

                    // Writes the original length, so the record keeps its size and later bytes do
                    // not shift.
                    io.Writer.Write(data.Length);

                    if (IsInt32)
                        io.Writer.Write(int32Value);
                    else
                        io.Writer.Write(data);

                    io.Writer.Write(id);
                }

            }
        }

        BlacklistSave save;

        public SCBlacklist()
            : base("555308B6", "Splinter Cell Blacklist", false)
        {
            InitializeComponent();
        }

        public override void AfterOpen()
        {
            base.AfterOpen();

            this.save = new BlacklistSave(this.FileIo);
            this.txtMoney1.Text = this.save.Money.ToString();
        }

        public override void BeforeSave()
        {
            base.BeforeSave();

            // Throws FormatException on non-numeric text; the designer caps the box at 999999999.
            this.save.Money = int.Parse(this.txtMoney1.Text);
            this.save.Save();
        }
    }
}
