/*
 * Holds a text record as big-endian UTF-16 bytes whose stored length, given to the constructor,
 * counts a two-byte terminator.
 */
using System.Text;
using Modio.Core.IO;

namespace Modio.Core.Xbox.STFSBackend
{
    public class StringRecord : IAllocatedSection
    {
        int size;
        byte[] buffer;

        public AllocatedSection Section { get; set; }

        public string Value
        {
            get { return Encoding.BigEndianUnicode.GetString(buffer); }
            set { buffer = Encoding.BigEndianUnicode.GetBytes(value); size = Encoding.BigEndianUnicode.GetByteCount(value) + 2; }
        }

        public StringRecord(int Size)
        {
            size = Size;
        }

        public void Read(EndianReader reader)
        {
            // Reads the size minus two, leaving the terminator out of the text; a size of 24 gives
            // 22 bytes, eleven characters.
            buffer = reader.ReadBytes(size - 2);
        }

        public void Save(EndianWriter writer)
        {
            writer.Write(buffer);
            writer.Write(new byte[2]);
        }
    }
}
