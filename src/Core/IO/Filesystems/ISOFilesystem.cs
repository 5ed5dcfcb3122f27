/*
 * A read-only view of an Xbox disc image (XDVDFS). The game partition is found by the volume
 * descriptor magic "MICROSOFT*XBOX*MEDIA" 0x10000 bytes into it, tried at the known partition
 * starts (a plain image, then the XGD1, XGD2 and XGD3 video-partition layouts). All values are
 * little-endian and sectors are 0x800 bytes from the partition start. A directory is a table of
 * entries that form a binary tree: each entry holds left and right child offsets in dwords, the
 * first sector and size of its data, attributes (0x10 = directory) and its name. Files are read
 * through a window on the image; every edit raises ReadOnlyException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Modio.Core.IO.Filesystems
{
    public class ISOFilesystem : CoreFilesystem
    {
        const int SectorSize = 0x800;
        const string VolumeMagic = "MICROSOFT*XBOX*MEDIA";
        static readonly long[] PartitionOffsets = { 0, 0x18300000, 0xFD90000, 0x2080000 };

        class ISOFile : FileEntry
        {
            public long Offset;
            public long Length;

            public ISOFile(string parentPath, string name, long offset, long length, DateTime time)
                : base(parentPath)
            {
                this.name = name;
                this.size = (int)length;
                this.created = this.modified = time;
                this.Offset = offset;
                this.Length = length;
            }
        }

        class ISODirectory : DirectoryEntry
        {
            public long Offset;
            public int Length;

            public ISODirectory(string parentPath, string name, long offset, int length, DateTime time)
                : base(parentPath)
            {
                this.name = name;
                this.created = this.modified = time;
                this.Offset = offset;
                this.Length = length;
            }
        }

        /// <summary>
        /// A read-only window on part of the image; closing it leaves the image open.
        /// </summary>
        class WindowStream : Stream
        {
            Stream image;
            long start, length, position;

            public WindowStream(Stream image, long start, long length)
            {
                this.image = image;
                this.start = start;
                this.length = length;
            }

            public override bool CanRead { get { return true; } }
            public override bool CanSeek { get { return true; } }
            // CoreIO puts a writer on every stream it holds, and a writer needs a stream that says
            // it can be written; Write itself refuses.
            public override bool CanWrite { get { return true; } }
            public override long Length { get { return length; } }
            public override long Position { get { return position; } set { position = value; } }

            public override int Read(byte[] buffer, int offset, int count)
            {
                count = (int)Math.Max(0, Math.Min(count, length - position));
                image.Position = start + position;
                int read = image.Read(buffer, offset, count);
                position += read;
                return read;
            }

            public override long Seek(long offset, SeekOrigin origin)
            {
                position = (origin == SeekOrigin.Begin ? 0 : origin == SeekOrigin.Current ? position : length) + offset;
                return position;
            }

            public override void Flush() { }
            public override void SetLength(long value) { throw new NotSupportedException("The disc image is read-only."); }
            public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException("The disc image is read-only."); }
        }

        EndianReader reader;
        long partition;
        ISODirectory root;

        public ISOFilesystem(string path)
        {
            reader = new EndianReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read), EndianStyle.LittleEndian);

            partition = -1;
            foreach (long offset in PartitionOffsets)
            {
                if (offset + 0x10000 + 0x1C > reader.BaseStream.Length)
                    continue;
                reader.Seek(offset + 0x10000);
                if (reader.ReadAsciiString(VolumeMagic.Length) == VolumeMagic)
                {
                    partition = offset;
                    break;
                }
            }

            if (partition < 0)
            {
                reader.Close();
                throw new Exception("This is not an Xbox disc image.");
            }

            long rootOffset = partition + (long)reader.ReadUInt32() * SectorSize;
            int rootLength = reader.ReadInt32();
            DateTime time = DateTime.FromFileTimeUtc(reader.ReadInt64());
            root = new ISODirectory("", "", rootOffset, rootLength, time);
        }

        private List<Entry> ReadDirectory(ISODirectory directory, string path)
        {
            List<Entry> entries = new List<Entry>();
            if (directory.Length == 0)
                return entries;

            reader.Seek(directory.Offset);
            byte[] table = reader.ReadBytes(directory.Length);
            ReadNode(table, 0, path, directory, entries);
            return entries;
        }

        // In-order walk: left subtree, the entry, right subtree (names come out sorted).
        private void ReadNode(byte[] table, int offset, string path, ISODirectory parent, List<Entry> entries)
        {
            if (offset + 14 > table.Length)
                return;

            ushort left = BitConverter.ToUInt16(table, offset);
            // 0xFFFF fills unused space: an empty directory starts with it.
            if (left == 0xFFFF)
                return;
            ushort right = BitConverter.ToUInt16(table, offset + 2);
            long dataOffset = partition + (long)BitConverter.ToUInt32(table, offset + 4) * SectorSize;
            uint length = BitConverter.ToUInt32(table, offset + 8);
            byte attributes = table[offset + 12];
            string name = Encoding.ASCII.GetString(table, offset + 14, table[offset + 13]);

            if (left != 0)
                ReadNode(table, left * 4, path, parent, entries);

            if ((attributes & 0x10) != 0)
                entries.Add(new ISODirectory(path, name, dataOffset, (int)length, parent.Modified));
            else
                entries.Add(new ISOFile(path, name, dataOffset, length, parent.Modified));

            if (right != 0)
                ReadNode(table, right * 4, path, parent, entries);
        }

        public override bool IsReadOnly()
        {
            return true;
        }

        protected override bool IsValidEntryName(string name)
        {
            return false;
        }

        public override Entry GetEntry(string path)
        {
            path = FixPath(path);
            if (path == "")
                return null;

            Entry found = null;
            ISODirectory directory = root;
            string current = "";
            foreach (string part in path.Split('\\'))
            {
                if (directory == null)
                    return null;

                found = ReadDirectory(directory, current).Find(e => string.Equals(e.Name, part, StringComparison.OrdinalIgnoreCase));
                if (found == null)
                    return null;

                directory = found as ISODirectory;
                current = found.Path;
            }
            return found;
        }

        protected override string GetEntryPath(Entry entry)
        {
            return entry.Path;
        }

        protected override bool DeleteEntry(Entry entry)
        {
            throw ReadOnlyException;
        }

        protected override bool CreateEntry(string path, bool directory)
        {
            throw ReadOnlyException;
        }

        protected override bool RenameEntry(Entry entry, string newName)
        {
            throw ReadOnlyException;
        }

        protected override List<Entry> GetEntries(Entry entry)
        {
            if (entry == null)
                return ReadDirectory(root, "");

            ISODirectory directory = entry as ISODirectory;
            if (directory == null)
                return new List<Entry>();
            return ReadDirectory(directory, directory.Path);
        }

        protected override void CloseFilesystem()
        {
            reader.Close();
        }

        public override CoreIO GetEntryStream(string path, FileMode mode)
        {
            if (mode != FileMode.Open)
                throw ReadOnlyException;

            ISOFile file = GetEntry(path) as ISOFile;
            if (file == null)
                throw new FileNotFoundException("No such file in the disc image.", path);

            return new CoreIO(new WindowStream(reader.BaseStream, file.Offset, file.Length), EndianStyle.BigEndian);
        }

        public override long GetUsedSpace()
        {
            return reader.BaseStream.Length - partition;
        }

        public override long GetFreeSpace()
        {
            return 0;
        }

        public override long GetTotalSpace()
        {
            return reader.BaseStream.Length - partition;
        }
    }
}
