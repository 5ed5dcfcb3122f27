/*
 * Reads and builds a container of two byte blobs behind a 28-byte big-endian header of seven
 * 32-bit fields. The fields are a constant tag, the total size, the two blob lengths, a checksum
 * of each blob, and a checksum of the first 24 header bytes. Read keeps only the lengths and
 * blobs, while Compile recomputes every other field.
 */
using System;
using System.Linq;
using Modio.Core.IO;

namespace Modio.Core.Classes
{
    public class MC02
    {
        public byte[] data0;
        public byte[] data1;

        public MC02(byte[] data)
        {
            Read(data);
        }

        private void Read(byte[] data)
        {
            CoreIO cio = new CoreIO(data, EndianStyle.BigEndian);

            if (cio.Reader.ReadInt32() != 1296248882)
                throw new Exception("Invalid MC02 file.");

            // The total size here and the three checksums below are read past without being
            // checked.
            cio.Reader.ReadInt32();

            int data0Size = cio.Reader.ReadInt32();
            int data1Size = cio.Reader.ReadInt32();

            cio.Reader.ReadInt32();
            cio.Reader.ReadInt32();
            cio.Reader.ReadInt32();

            data0 = cio.Reader.ReadBytes(data0Size);
            data1 = cio.Reader.ReadBytes(data1Size);

            cio.Close();
        }

        public byte[] Compile()
        {
            int headerSize = 28;

            CoreIO cio = new CoreIO(EndianStyle.BigEndian);
            cio.Writer.Write(0x4D433032);
            // Example: blobs of 10 and 6 bytes give a total of 28 + 10 + 6 = 44.
            cio.Writer.Write(headerSize + data0.Length + data1.Length);
            cio.Writer.Write(data0.Length);
            cio.Writer.Write(data1.Length);

            // The byte order of each CRC32B result is reversed before it is written.
            byte[] data0CRC32 = data0.CRC32B();
            Array.Reverse(data0CRC32);

            byte[] data1CRC32 = data1.CRC32B();
            Array.Reverse(data1CRC32);

            cio.Writer.Write(data0CRC32);
            cio.Writer.Write(data1CRC32);

            // Placeholder for the header checksum, overwritten below once the first 24 bytes can
            // be read back.
            cio.Writer.Write(0);

            cio.Position = 0;
            byte[] headerBytes = cio.Reader.ReadBytes(headerSize - 4);

            byte[] headerCRC32 = headerBytes.CRC32B();
            Array.Reverse(headerCRC32);

            // After 24 bytes have been read, the position sits on the placeholder, so this write
            // replaces it.
            cio.Writer.Write(headerCRC32);

            cio.Writer.Write(data0);
            cio.Writer.Write(data1);

            byte[] bytes = cio.ToArray();

            cio.Close();
            return bytes;
        }
    }
}
