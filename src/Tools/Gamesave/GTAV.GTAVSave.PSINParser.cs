/*
 * Finds the stat table inside PSIN's body and maps each 8-byte entry by its ID. The constructor
 * searches for a fixed byte pattern, starts 4 bytes into its last match, and reads ID-value pairs
 * until an ID equals the 0x70707070 word. It records where each entry sits. GetData writes every
 * entry back at its recorded address, so the buffer keeps its length and only values change.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Modio.Core.IO;

namespace Modio.Tools.Gamesave
{
    partial class GTAV
    {
        partial class GTAVSave
        {
            private class PSINParser
            {
                #region Fields

                Block psin;
                CoreIO io;

                public Dictionary<uint, TableEntry> entries = new Dictionary<uint, TableEntry>();

                #endregion Fields

                #region Constructors

                public PSINParser(Block psin)
                {
                    this.psin = psin;

                    io = new CoreIO(psin.data, EndianStyle.BigEndian);

                    byte[] findTable = { 0x70, 0x70, 0x70, 0x70, 0x00, 0x08, 0x50, 0x58 };

                    long[] foundOffset = io.Reader.Find(findTable, EndianReader.FindOrigin.Begin);

                    if (foundOffset.Length == 0) throw new Exception("Stat block could not be found.");

                    // The last match wins when the pattern occurs more than once. Skipping 4 bytes
                    // passes the leading marker word, so the first entry read starts at the
                    // pattern's fifth byte.
                    io.Position = foundOffset[foundOffset.Length-1] + 4;
                    while (true)
                    {
                        TableEntry te = new TableEntry(io);
                        if (te.id == 0x70707070) break;

                        // The first entry with a given ID is kept; a later duplicate is not
                        // stored, so its value is neither exposed nor rewritten.
                        if (!entries.ContainsKey(te.id))
                            entries.Add(te.id, te);
                    }
                }

                #endregion Constructors

                #region Methods

                public byte[] GetData()
                {
                    for (int i = 0; i < entries.Count; i++)
                    {
                        TableEntry tmp = entries.ElementAt(i).Value;
                        tmp.Write(io);
                    }

                    return io.ToArray();
                }

                #endregion Methods

                public class TableEntry
                {
                    public Int64 address;
                    public UInt32 id;
                    public UInt32 value;

                    public TableEntry(CoreIO io)
                    {
                        address = io.Position;
                        id = io.Reader.ReadUInt32();
                        value = io.Reader.ReadUInt32();
                    }

                    public void Write(CoreIO io)
                    {
                        io.Position = address;
                        io.Writer.Write(id);
                        io.Writer.Write(value);
                    }
                }
            }
        }
    }
}
