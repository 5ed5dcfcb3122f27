/*
 * One 0x40-byte entry of the STFS file table (64 to a block): the name (0x28 bytes), a flag byte
 * (name length in the low 6 bits, 0x40 = blocks are consecutive, 0x80 = folder), the block counts
 * and first block (24-bit little endian), the index of the folder holding it (-1 = root), the size
 * and two FAT timestamps. An entry with an empty name is unused and is written as zeros.
 */
using System;
using System.IO;
using System.Text;
using Modio.Core.IO;

namespace Modio.Core.Xbox.STFSBackend
{
    public class STFSDirectoryEntry
    {
        /// <summary>
        /// The entry's position in the file table (not stored in the entry).
        /// </summary>
        public int Index { get; set; }
        public string Name { get; set; }
        public bool IsDirectory { get; set; }
        /// <summary>
        /// The file's blocks follow each other, so they can be found without the hash chain.
        /// </summary>
        public bool IsConsecutive { get; set; }
        public int CurrentBlocksAllocated { get; set; }
        public int TotalBlocksAllocated { get; set; }
        public int BlockNumber { get; set; }
        public short DirectoryIndex { get; set; }
        public int FileSize { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime ModTime { get; set; }

        public bool IsValidEntry
        {
            get { return Name.Length > 0; }
        }

        public STFSDirectoryEntry()
        {
            Name = "";
        }

        public STFSDirectoryEntry(EndianReader reader)
        {
            byte[] name = reader.ReadBytes(0x28);
            byte flags = reader.ReadByte();
            Name = Encoding.ASCII.GetString(name, 0, Math.Min(flags & 0x3F, 0x28));
            IsDirectory = IsValidEntry && (flags & 0x80) != 0;
            IsConsecutive = IsValidEntry && (flags & 0x40) != 0;
            CurrentBlocksAllocated = reader.ReadInt24(EndianStyle.LittleEndian);
            TotalBlocksAllocated = reader.ReadInt24(EndianStyle.LittleEndian);
            BlockNumber = reader.ReadInt24(EndianStyle.LittleEndian);
            DirectoryIndex = reader.ReadInt16(EndianStyle.BigEndian);
            FileSize = reader.ReadInt32(EndianStyle.BigEndian);
            CreateTime = FromFatTime(reader.ReadInt32(EndianStyle.BigEndian));
            ModTime = FromFatTime(reader.ReadInt32(EndianStyle.BigEndian));
        }

        public byte[] ToArray()
        {
            byte[] data = new byte[0x40];
            if (!IsValidEntry)
            {
                return data;
            }

            byte[] name = Encoding.ASCII.GetBytes(Name);
            int nameLength = Math.Min(name.Length, 0x28);
            EndianWriter writer = new EndianWriter(new MemoryStream(data), EndianStyle.BigEndian);
            writer.Write(name, 0, nameLength);
            writer.Seek(0x28);
            writer.Write((byte)(nameLength | (IsConsecutive ? 0x40 : 0) | (IsDirectory ? 0x80 : 0)));
            WriteInt24(writer, CurrentBlocksAllocated);
            WriteInt24(writer, TotalBlocksAllocated);
            WriteInt24(writer, BlockNumber);
            writer.Write(DirectoryIndex);
            writer.Write(FileSize);
            writer.Write(ToFatTime(CreateTime));
            writer.Write(ToFatTime(ModTime));
            writer.Flush();
            return data;
        }

        private static void WriteInt24(EndianWriter writer, int value)
        {
            writer.Write(new byte[] { (byte)value, (byte)(value >> 8), (byte)(value >> 16) });
        }

        /// <summary>
        /// FAT time: the date in the high 16 bits (year - 1980, month, day), the time in the low
        /// 16 (hour, minute, second / 2). A value that is no valid date reads as 1980-01-01.
        /// </summary>
        private static DateTime FromFatTime(int value)
        {
            try
            {
                return new DateTime(((value >> 25) & 0x7F) + 1980, (value >> 21) & 0xF, (value >> 16) & 0x1F,
                    (value >> 11) & 0x1F, (value >> 5) & 0x3F, (value & 0x1F) * 2);
            }
            catch (ArgumentOutOfRangeException)
            {
                return new DateTime(1980, 1, 1);
            }
        }

        private static int ToFatTime(DateTime time)
        {
            if (time.Year < 1980)
            {
                return (1 << 21) | (1 << 16);
            }
            return ((time.Year - 1980) << 25) | (time.Month << 21) | (time.Day << 16)
                | (time.Hour << 11) | (time.Minute << 5) | (time.Second / 2);
        }
    }
}
