/*
 * Reads and rewrites a checksum table. After a 4-byte header slot, the stream holds an entry count
 * followed by that many 12-byte Info records (id, data length, checksum). Callers look up an entry
 * by InfoId, update its fields, compute a checksum over their own data with Compute, then call
 * Write. Write rewrites the table in place and stores a CRC32 of everything after the first 4
 * bytes in that header slot. Every Info shares the SecuInfo's stream and reads or writes at its
 * current position, so the order of reads and writes matters.
 */
using Modio.Core.IO;
using System;

namespace Modio.Tools.Gamesave
{
    public class EGO
    {
        public class SecuInfo
        {
            Core.IO.CoreIO io;

            public Info[] settings;

            public SecuInfo(Core.IO.CoreIO io)
            {
                this.io = io;
                load();
            }

            private void load()
            {
                // Skips the leading 4-byte slot that Write fills with the table checksum.
                io.Position = 4;
                int settingsCount = io.Reader.ReadInt32();
                // each entry holds an id, a length and a checksum (12 bytes)
                long remaining = io.Length - io.Position;
                // Example: a 112-byte stream leaves 104 bytes after the count, so at most 8
                // entries (104 / 12) are accepted. A negative or larger count throws before any
                // array is allocated.
                if (settingsCount < 0 || settingsCount > remaining / 12)
                    throw new Exception("Invalid SECUINFO entry count");
                settings = new Info[settingsCount];
                for (int i = 0; i < settingsCount; i++)
                {
                    // Each Info reads from wherever the shared stream stands, so entries are
                    // consumed one after another.
                    settings[i] = new Info(io);
                }
            }

            /// <summary>
            /// Linear search that returns the first entry whose id matches, or null when none does.
            /// </summary>
            public Info GetInfo(InfoId id)
            {
                for (int i = 0; i < settings.Length; i++)
                {
                    // The unchecked cast keeps the bit pattern, so ids above int.MaxValue, such as
                    // Settings, still equal the signed value stored in id.
                    if (settings[i].id == (int)id)
                    {
                        return settings[i];
                    }
                }
                return null;
            }

            public uint Compute(byte[] data)
            {
                return computeChecksum(data);
            }

            /// <summary>
            /// Seeded CRC32 from the CRC32 extension; Compute and the table checksum in Write both
            /// use it.
            /// </summary>
            uint computeChecksum(byte[] data)
            {
                return data.CRC32(0x4A090E98);
            }

            /// <summary>
            /// Rewrites the count and entries from offset 4 first, so the checksum computed
            /// afterwards covers their new values.
            /// </summary>
            public void Write()
            {
                io.Position = 4;
                io.Writer.Write(settings.Length);
                for (int i = 0; i < settings.Length; i++)
                {
                    settings[i].Write();
                }

                io.Position = 4;
                // Covers io.Length - 4 bytes, that is, the whole stream except the checksum slot
                // itself.
                uint checksum = computeChecksum(io.Reader.ReadBytes((int)io.Length - 4));
                io.Position = 0;
                io.Writer.Write(checksum);
            }

            public enum InfoId : uint
            {
                Progress = 0x6D92B101,
                Settings = 0x83BBE6DD,
                RaceHistory = 0x5BC50A32
            }

            /// <summary>
            /// One 12-byte table row that holds the parent stream and relies on the caller having
            /// positioned it.
            /// </summary>
            public class Info
            {
                Core.IO.CoreIO io;

                public int id;
                public int dataLength;
                public uint checksum;

                public Info(Core.IO.CoreIO io)
                {
                    this.io = io;
                    load();
                }

                private void load()
                {
                    id = io.Reader.ReadInt32();
                    dataLength = io.Reader.ReadInt32();
                    checksum = io.Reader.ReadUInt32();
                }

                /// <summary>
                /// Writes fields in the order load reads them, keeping each row 12 bytes.
                /// </summary>
                public void Write()
                {
                    io.Writer.Write(id);
                    io.Writer.Write(dataLength);
                    io.Writer.Write(checksum);
                }
            }
        }
    }
}
