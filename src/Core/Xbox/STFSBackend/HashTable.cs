/*
 * STFS hash blocks. A hash table fills one 0x1000-byte block with 170 entries of 0x18 bytes: the
 * SHA-1 of the block it covers, then a 4-byte word. In a level-0 table the word is the block's
 * status byte and the number of the file's next block (24 bits); in a higher level table bit 6 of
 * the first byte tells which of the two copies of the table below is the current one.
 */
using System;
using Modio.Core.IO;

namespace Modio.Core.Xbox.STFSBackend
{
    /// <summary>
    /// The status of a data block, the top two bits of its hash entry's first flag byte.
    /// </summary>
    public enum HashFlags
    {
        Unallocated = 0x00,
        AllocatedInUseCurrent = 0x80,
    }

    public class HashEntry
    {
        /// <summary>
        /// The SHA-1 (0x14 bytes) of the block this entry covers.
        /// </summary>
        public byte[] Hash { get; set; }

        /// <summary>
        /// The raw 4-byte word after the hash; HashFlags, NextBlockNumber and Level0Index read
        /// and write parts of it.
        /// </summary>
        public byte[] Flags { get; set; }

        /// <summary>
        /// Kept with the entry in memory only; the word on disk has no room beside the next
        /// block number.
        /// </summary>
        public int LevelNCurrentInUse { get; set; }

        /// <param name="empty">Starts with a zero hash and zero flags.</param>
        public HashEntry(bool empty)
        {
            Hash = new byte[0x14];
            Flags = new byte[4];
        }

        public HashEntry(EndianReader reader)
        {
            byte[] data = reader.ReadBytes(0x18);
            Array.Resize(ref data, 0x18);
            Hash = new byte[0x14];
            Flags = new byte[4];
            Array.Copy(data, 0, Hash, 0, 0x14);
            Array.Copy(data, 0x14, Flags, 0, 4);
        }

        public HashFlags HashFlags
        {
            get { return (HashFlags)(Flags[0] & 0xC0); }
            set { Flags[0] = (byte)((Flags[0] & 0x3F) | ((int)value & 0xC0)); }
        }

        public int NextBlockNumber
        {
            get { return (Flags[1] << 16) | (Flags[2] << 8) | Flags[3]; }
            set
            {
                Flags[1] = (byte)(value >> 16);
                Flags[2] = (byte)(value >> 8);
                Flags[3] = (byte)value;
            }
        }

        /// <summary>
        /// In a higher level table: which copy (0 or 1) of the table below is current.
        /// </summary>
        public int Level0Index
        {
            get { return (Flags[0] >> 6) & 1; }
            set { Flags[0] = (byte)((Flags[0] & ~0x40) | ((value & 1) << 6)); }
        }

        /// <summary>
        /// True when the block is free: neither in use nor newly allocated.
        /// </summary>
        public bool Empty
        {
            get { return (Flags[0] & 0x80) == 0; }
        }

        public byte[] ToArray()
        {
            byte[] data = new byte[0x18];
            Array.Copy(Hash, 0, data, 0, Math.Min(Hash.Length, 0x14));
            Array.Copy(Flags, 0, data, 0x14, 4);
            return data;
        }
    }

    public class HashTable
    {
        private const int EntryCount = 170;

        /// <summary>
        /// The 0x10 bytes after the entries, kept as read.
        /// </summary>
        private byte[] tail;

        public HashEntry[] HashEntries { get; set; }

        public HashTable(EndianReader reader)
        {
            HashEntries = new HashEntry[EntryCount];
            for (int i = 0; i < EntryCount; i++)
            {
                HashEntries[i] = new HashEntry(reader);
            }
            tail = reader.ReadBytes(0x10);
            Array.Resize(ref tail, 0x10);
        }

        public byte[] ToArray()
        {
            byte[] data = new byte[0x1000];
            for (int i = 0; i < EntryCount; i++)
            {
                Array.Copy(HashEntries[i].ToArray(), 0, data, i * 0x18, 0x18);
            }
            Array.Copy(tail, 0, data, EntryCount * 0x18, 0x10);
            return data;
        }
    }
}
