/*
 * Describes entries of the used-space and free-space tables: an allocated entry names a record by
 * namespace and id with its offset and size, and a free entry gives the offset and size of unused
 * space. Both read and write their fields in one fixed order and sort by a key, allocated entries
 * by namespace then id, free entries by offset.
 */
using System;
using Modio.Core.IO;

namespace Modio.Core.Xbox.STFSBackend
{
    public class AllocatedSection : ISection, IComparable<AllocatedSection>
    {
        public Namespace Namespace { get; set; }
        public long Id { get; set; }
        public int Offset { get; set; }
        public int Size { get; set; }

        public void Read(EndianReader reader)
        {
            // The namespace takes two bytes, and Save casts back to short, so an entry stays 18
            // bytes.
            Namespace = (Namespace)reader.ReadInt16();

            Id = reader.ReadInt64();

            Offset = reader.ReadInt32();
            Size = reader.ReadInt32();
        }

        public void Save(EndianWriter writer)
        {
            writer.Write((short)Namespace);
            writer.Write(Id);
            writer.Write(Offset);
            writer.Write(Size);
        }

        public int CompareTo(AllocatedSection other)
        {
            // Ids are compared only within one namespace; equal namespaces with ids 5 and 9 give a
            // negative result.
            if (Namespace == other.Namespace)
                return Id.CompareTo(other.Id);

            return Namespace.CompareTo(other.Namespace);
        }
    }

    public class FreeSection : ISection, IComparable<FreeSection>
    {
        public int Offset { get; set; }
        public uint Size { get; set; }

        public void Read(EndianReader reader)
        {
            Offset = reader.ReadInt32();
            Size = reader.ReadUInt32();
        }

        public void Save(EndianWriter writer)
        {
            writer.Write(Offset);
            writer.Write(Size);
        }

        public int CompareTo(FreeSection other)
        {
            return Offset.CompareTo(other.Offset);
        }
    }
}
