/*
 * The package metadata after the signature block, and the STFS volume descriptor inside it.
 * The metadata region is kept as read and written back whole, with the fields below laid over
 * it, so the parts nothing here names are kept as they were.
 *
 * CON/LIVE/PIRS: 0x340 header size, 0x344 content type, 0x348 metadata version, 0x360 title id,
 * 0x36C console id (5), 0x371 profile id (8), 0x379 volume descriptor (0x24), 0x3D5 padding
 * (0x28), 0x3FD device id (0x14), 0x411 display names (18 locales of 0x80 bytes, UTF-16), 0x1691
 * title name (0x80), 0x1712 thumbnail size, 0x171A thumbnail (0x4000; 0x3D00 from version 2 on,
 * where the rest holds more display names), up to 0x971A.
 * Profile embedded content: 0x244 volume descriptor, 0x26C profile id, 0x275 console id; its
 * data starts at 0x1000.
 */
using System;
using System.IO;
using System.Text;
using Modio.Core.IO;

namespace Modio.Core.Xbox.STFSBackend
{
    public class STFSVolumeDescriptor
    {
        public byte Size { get; set; }
        public byte Reserved { get; set; }
        /// <summary>
        /// Bit 0: each hash table is stored once (read-only layout); bit 1: ParentHashTable.
        /// </summary>
        public int BlockSeperation { get; set; }
        /// <summary>
        /// The number of blocks of the file table (little endian on disk).
        /// </summary>
        public short DirectoryBlockCount { get; set; }
        /// <summary>
        /// The file table's first block (24-bit little endian on disk); 0xFFFFFF when it has none.
        /// </summary>
        public int DirectoryBlock { get; set; }
        /// <summary>
        /// The SHA-1 of the top hash table.
        /// </summary>
        public byte[] ParentHash { get; set; }
        public int TotalBlockAllocated { get; set; }
        public int TotalUnusedBlocks { get; set; }

        /// <summary>
        /// Which of the two copies (0 or 1) of the top hash table is current.
        /// </summary>
        public int ParentHashTable
        {
            get { return (BlockSeperation >> 1) & 1; }
            set { BlockSeperation = (BlockSeperation & ~2) | ((value & 1) << 1); }
        }

        /// <summary>
        /// The descriptor of an empty package: no file table yet, one zeroed top hash table.
        /// </summary>
        public STFSVolumeDescriptor()
        {
            Size = 0x24;
            DirectoryBlock = 0xFFFFFF;
            ParentHash = new byte[0x1000].SHA1();
        }

        public STFSVolumeDescriptor(EndianReader reader)
        {
            Size = reader.ReadByte();
            Reserved = reader.ReadByte();
            BlockSeperation = reader.ReadByte();
            DirectoryBlockCount = reader.ReadInt16(EndianStyle.LittleEndian);
            DirectoryBlock = reader.ReadInt24(EndianStyle.LittleEndian);
            ParentHash = reader.ReadBytes(0x14);
            TotalBlockAllocated = reader.ReadInt32(EndianStyle.BigEndian);
            TotalUnusedBlocks = reader.ReadInt32(EndianStyle.BigEndian);
        }

        public void Save(EndianWriter writer)
        {
            writer.Write(Size);
            writer.Write(Reserved);
            writer.Write((byte)BlockSeperation);
            writer.Write(DirectoryBlockCount, EndianStyle.LittleEndian);
            writer.Write(new byte[] { (byte)DirectoryBlock, (byte)(DirectoryBlock >> 8), (byte)(DirectoryBlock >> 16) });
            writer.Write(ParentHash);
            writer.Write(TotalBlockAllocated, EndianStyle.BigEndian);
            writer.Write(TotalUnusedBlocks, EndianStyle.BigEndian);
        }
    }

    public class STFSMetaData
    {
        private const int Start = 0x340;
        private const int End = 0x971A;
        private const int PecStart = 0x23C;
        private const int PecEnd = 0x1000;

        /// <summary>
        /// The metadata region as read (from Start, or PecStart for embedded content).
        /// </summary>
        private byte[] data;

        public int HeaderSize { get; set; }
        public ContentTypes ContentType { get; set; }
        public int MetadataVersion { get; set; }
        public uint TitleId { get; set; }
        public byte[] ConsoleId { get; set; }
        public byte[] ProfileId { get; set; }
        public STFSVolumeDescriptor VolumeDescriptor { get; set; }
        /// <summary>
        /// The 0x28 bytes of padding at 0x3D5.
        /// </summary>
        public byte[] Padding { get; set; }
        public byte[] DeviceId { get; set; }
        /// <summary>
        /// The display name of the first locale.
        /// </summary>
        public string DisplayName { get; set; }
        public string TitleName { get; set; }
        /// <summary>
        /// The thumbnail image file (PNG); empty when the package has none.
        /// </summary>
        public byte[] Thumbnail { get; set; }

        /// <summary>
        /// The room for the thumbnail.
        /// </summary>
        public int ThumbnailMaxSize
        {
            get { return MetadataVersion >= 2 ? 0x3D00 : 0x4000; }
        }

        /// <summary>
        /// The metadata of a new, empty console package.
        /// </summary>
        public STFSMetaData()
        {
            data = new byte[End - Start];
            HeaderSize = End;
            MetadataVersion = 2;
            ConsoleId = new byte[5];
            ProfileId = new byte[8];
            VolumeDescriptor = new STFSVolumeDescriptor();
            Padding = new byte[0x28];
            DeviceId = new byte[0x14];
            DisplayName = "";
            TitleName = "";
            Thumbnail = new byte[0];
        }

        public STFSMetaData(CoreIO io, PackageTypes packageType)
        {
            bool pec = packageType == PackageTypes.Profile_Embedded_Content;
            int start = pec ? PecStart : Start;
            io.Position = start;
            data = io.Reader.ReadBytes((pec ? PecEnd : End) - start);
            Array.Resize(ref data, (pec ? PecEnd : End) - start);

            EndianReader reader = new EndianReader(new MemoryStream(data), EndianStyle.BigEndian);
            Padding = new byte[0x28];
            DeviceId = new byte[0x14];
            DisplayName = "";
            TitleName = "";
            Thumbnail = new byte[0];
            if (pec)
            {
                HeaderSize = PecEnd;
                reader.Seek(0x244 - start);
                VolumeDescriptor = new STFSVolumeDescriptor(reader);
                reader.Seek(0x26C - start);
                ProfileId = reader.ReadBytes(8);
                reader.Seek(0x275 - start);
                ConsoleId = reader.ReadBytes(5);
                return;
            }

            HeaderSize = reader.ReadInt32();
            ContentType = (ContentTypes)reader.ReadInt32();
            MetadataVersion = reader.ReadInt32();
            reader.Seek(0x360 - start);
            TitleId = reader.ReadUInt32();
            reader.Seek(0x36C - start);
            ConsoleId = reader.ReadBytes(5);
            ProfileId = reader.ReadBytes(8);
            VolumeDescriptor = new STFSVolumeDescriptor(reader);
            reader.Seek(0x3D5 - start);
            Padding = reader.ReadBytes(0x28);
            DeviceId = reader.ReadBytes(0x14);
            DisplayName = reader.ReadUnicodeString(0x40);
            reader.Seek(0x1691 - start);
            TitleName = reader.ReadUnicodeString(0x40);
            reader.Seek(0x1712 - start);
            int thumbnailSize = reader.ReadInt32();
            if (thumbnailSize > 0 && thumbnailSize <= 0x4000)
            {
                reader.Seek(0x171A - start);
                Thumbnail = reader.ReadBytes(thumbnailSize);
            }
        }

        public void Save(CoreIO io, PackageTypes packageType)
        {
            bool pec = packageType == PackageTypes.Profile_Embedded_Content;
            int start = pec ? PecStart : Start;
            EndianWriter writer = new EndianWriter(new MemoryStream(data), EndianStyle.BigEndian);
            if (pec)
            {
                writer.Seek(0x244 - start);
                VolumeDescriptor.Save(writer);
                writer.Seek(0x26C - start);
                writer.Write(ProfileId, 0, 8);
                writer.Seek(0x275 - start);
                writer.Write(ConsoleId, 0, 5);
            }
            else
            {
                if (Thumbnail.Length > ThumbnailMaxSize)
                {
                    throw new Exception("The thumbnail image is too large for the package.");
                }
                writer.Write(HeaderSize);
                writer.Write((int)ContentType);
                writer.Write(MetadataVersion);
                writer.Seek(0x360 - start);
                writer.Write(TitleId);
                writer.Seek(0x36C - start);
                writer.Write(ConsoleId, 0, 5);
                writer.Write(ProfileId, 0, 8);
                VolumeDescriptor.Save(writer);
                writer.Seek(0x3D5 - start);
                writer.Write(Padding, 0, 0x28);
                writer.Write(DeviceId, 0, 0x14);
                writer.Write(UnicodeField(DisplayName, 0x80));
                writer.Seek(0x1691 - start);
                writer.Write(UnicodeField(TitleName, 0x80));
                writer.Seek(0x1712 - start);
                writer.Write(Thumbnail.Length);
                writer.Seek(0x171A - start);
                writer.Write(Thumbnail);
                writer.Write(new byte[ThumbnailMaxSize - Thumbnail.Length]);
            }
            writer.Flush();

            io.Position = start;
            io.Writer.Write(data);
        }

        /// <summary>
        /// A big-endian UTF-16 text in a field of the given size, cut to leave room for a
        /// terminating zero and padded with zeros.
        /// </summary>
        private static byte[] UnicodeField(string text, int size)
        {
            byte[] field = new byte[size];
            byte[] bytes = Encoding.BigEndianUnicode.GetBytes(text);
            Array.Copy(bytes, field, Math.Min(bytes.Length, size - 2));
            return field;
        }
    }
}
