/*
 * The XDBF container that GPD files are built on: a 0x18-byte big-endian header (magic, version,
 * entry table length and count, free table length and count), the entry table of allocated
 * sections (18 bytes each, sorted by namespace then id), the free table (8 bytes each, by offset,
 * its last entry marking the end of the data as offset and 0xFFFFFFFF - offset), then the data.
 * Section offsets count from the start of the data. Records are read and written in place in IO;
 * UpdateSection moves a record that no longer fits, and Save writes the tables back, growing them
 * (and moving the data behind them) when they are full.
 */
using System;
using System.Collections.Generic;
using Modio.Core.IO;

namespace Modio.Core.Xbox.STFSBackend
{
    public enum Namespace : short
    {
        Achievement = 1,
        Image = 2,
        Setting = 3,
        Title = 4,
        String = 5,
        AvatarAward = 6
    }

    public interface ISection
    {
        void Read(EndianReader reader);
        void Save(EndianWriter writer);
    }

    public interface IAllocatedSection : ISection
    {
        AllocatedSection Section { get; set; }
    }

    public class XDBF
    {
        const int Magic = 0x58444246;
        const int HeaderSize = 0x18;
        const int TableGrowth = 0x200;

        int version = 0x10000;
        int entryTableLength;
        int freeTableLength;
        int dataLength;

        public CoreIO IO { get; set; }
        public List<AllocatedSection> AllocatedSections { get; set; }
        public List<FreeSection> FreeSections { get; set; }

        private long DataStart
        {
            get { return HeaderSize + (entryTableLength * 0x12) + (freeTableLength * 8); }
        }

        /// <summary>
        /// Only keeps the stream; the derived class calls Read once its own fields exist.
        /// </summary>
        public XDBF(CoreIO io)
        {
            this.IO = io;
            this.AllocatedSections = new List<AllocatedSection>();
            this.FreeSections = new List<FreeSection>();
        }

        public virtual void Read()
        {
            IO.Position = 0;
            if (IO.Reader.ReadInt32() != Magic)
                throw new Exception("Not a valid XDBF file.");

            version = IO.Reader.ReadInt32();
            entryTableLength = IO.Reader.ReadInt32();
            int entryCount = IO.Reader.ReadInt32();
            freeTableLength = IO.Reader.ReadInt32();
            int freeCount = IO.Reader.ReadInt32();

            AllocatedSections.Clear();
            FreeSections.Clear();
            dataLength = 0;

            for (int i = 0; i < entryCount; i++)
            {
                AllocatedSection section = new AllocatedSection();
                section.Read(IO.Reader);
                AllocatedSections.Add(section);
                dataLength = Math.Max(dataLength, section.Offset + section.Size);
            }

            IO.Position = HeaderSize + (entryTableLength * 0x12);
            for (int i = 0; i < freeCount; i++)
            {
                FreeSection free = new FreeSection();
                free.Read(IO.Reader);
                // The closing entry only marks where the data ends.
                if ((uint)free.Offset + free.Size == 0xFFFFFFFF)
                {
                    dataLength = Math.Max(dataLength, free.Offset);
                    continue;
                }
                FreeSections.Add(free);
                dataLength = Math.Max(dataLength, (int)(free.Offset + free.Size));
            }
        }

        public virtual void Save()
        {
            MergeFreeSections();

            int newEntryLength = entryTableLength;
            while (newEntryLength < AllocatedSections.Count)
                newEntryLength += TableGrowth;

            int newFreeLength = freeTableLength;
            while (newFreeLength < FreeSections.Count + 1)
                newFreeLength += TableGrowth;

            if (newEntryLength != entryTableLength || newFreeLength != freeTableLength)
            {
                // Offsets are relative to the data, so the data moves as one block.
                IO.Position = DataStart;
                byte[] data = IO.Reader.ReadBytes(dataLength);
                entryTableLength = newEntryLength;
                freeTableLength = newFreeLength;
                IO.Position = DataStart;
                IO.Writer.Write(data);
            }

            AllocatedSections.Sort();
            FreeSections.Sort();

            IO.Position = 0;
            IO.Writer.Write(Magic);
            IO.Writer.Write(version);
            IO.Writer.Write(entryTableLength);
            IO.Writer.Write(AllocatedSections.Count);
            IO.Writer.Write(freeTableLength);
            IO.Writer.Write(FreeSections.Count + 1);

            for (int i = 0; i < AllocatedSections.Count; i++)
                AllocatedSections[i].Save(IO.Writer);
            IO.Writer.Write(new byte[(entryTableLength - AllocatedSections.Count) * 0x12]);

            for (int i = 0; i < FreeSections.Count; i++)
                FreeSections[i].Save(IO.Writer);
            new FreeSection() { Offset = dataLength, Size = 0xFFFFFFFF - (uint)dataLength }.Save(IO.Writer);
            IO.Writer.Write(new byte[(freeTableLength - FreeSections.Count - 1) * 8]);

            IO.Writer.Flush();
            IO.Stream.SetLength(DataStart + dataLength);
        }

        public void MoveToSectionData(AllocatedSection section)
        {
            IO.Position = DataStart + section.Offset;
        }

        /// <summary>
        /// Writes data for the section: in place when it fits (the rest of the old space is freed),
        /// otherwise in newly found space after the old space is freed. The same section object is
        /// returned with its new offset and size.
        /// </summary>
        public AllocatedSection UpdateSection(AllocatedSection section, byte[] data)
        {
            if (data.Length > section.Size)
            {
                FreeSpace(section.Offset, section.Size);
                section.Offset = FindSpace(data.Length);
            }
            else if (data.Length < section.Size)
            {
                FreeSpace(section.Offset + data.Length, section.Size - data.Length);
            }
            section.Size = data.Length;

            MoveToSectionData(section);
            IO.Writer.Write(data);
            IO.Writer.Flush();
            return section;
        }

        /// <summary>
        /// Adds an entry for a new record with room for size bytes; the caller writes the data
        /// through UpdateSection. With sort set the entry table is put back in order at once.
        /// </summary>
        public AllocatedSection AllocateSection(int size, Namespace ns, long id, bool sort)
        {
            AllocatedSection section = new AllocatedSection();
            section.Namespace = ns;
            section.Id = id;
            section.Size = size;
            section.Offset = FindSpace(size);
            AllocatedSections.Add(section);
            if (sort)
                AllocatedSections.Sort();
            return section;
        }

        private int FindSpace(int size)
        {
            for (int i = 0; i < FreeSections.Count; i++)
            {
                FreeSection free = FreeSections[i];
                if (free.Size >= size)
                {
                    int offset = free.Offset;
                    free.Offset += size;
                    free.Size -= (uint)size;
                    if (free.Size == 0)
                        FreeSections.RemoveAt(i);
                    return offset;
                }
            }

            int end = dataLength;
            dataLength += size;
            return end;
        }

        private void FreeSpace(int offset, int size)
        {
            if (size > 0)
                FreeSections.Add(new FreeSection() { Offset = offset, Size = (uint)size });
        }

        private void MergeFreeSections()
        {
            FreeSections.Sort();
            for (int i = FreeSections.Count - 1; i > 0; i--)
            {
                if (FreeSections[i - 1].Offset + FreeSections[i - 1].Size == FreeSections[i].Offset)
                {
                    FreeSections[i - 1].Size += FreeSections[i].Size;
                    FreeSections.RemoveAt(i);
                }
            }
        }
    }
}
