using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Modio.Core.IO
{
    /// <summary>
    /// A BinaryReader whose numbers are read in the given byte order.
    /// </summary>
    public class EndianReader : BinaryReader
    {
        public enum FindOrigin
        {
            Begin,
            Current
        }

        public EndianStyle EndianStyle { get; set; }

        public EndianReader(Stream stream, EndianStyle endianStyle)
            : base(stream)
        {
            this.EndianStyle = endianStyle;
        }

        private byte[] ReadOrdered(int count, EndianStyle endianStyle)
        {
            byte[] data = base.ReadBytes(count);
            if (data.Length < count)
                throw new EndOfStreamException();
            if (endianStyle == EndianStyle.BigEndian)
                Array.Reverse(data);
            return data;
        }

        public void Seek(long position)
        {
            this.BaseStream.Position = position;
        }

        public override short ReadInt16() { return this.ReadInt16(this.EndianStyle); }
        public override ushort ReadUInt16() { return this.ReadUInt16(this.EndianStyle); }
        public override int ReadInt32() { return this.ReadInt32(this.EndianStyle); }
        public override uint ReadUInt32() { return this.ReadUInt32(this.EndianStyle); }
        public override long ReadInt64() { return this.ReadInt64(this.EndianStyle); }
        public override ulong ReadUInt64() { return this.ReadUInt64(this.EndianStyle); }
        public override float ReadSingle() { return this.ReadSingle(this.EndianStyle); }
        public override double ReadDouble() { return this.ReadDouble(this.EndianStyle); }

        public short ReadInt16(EndianStyle endianStyle) { return BitConverter.ToInt16(this.ReadOrdered(2, endianStyle), 0); }
        public ushort ReadUInt16(EndianStyle endianStyle) { return BitConverter.ToUInt16(this.ReadOrdered(2, endianStyle), 0); }
        public int ReadInt32(EndianStyle endianStyle) { return BitConverter.ToInt32(this.ReadOrdered(4, endianStyle), 0); }
        public uint ReadUInt32(EndianStyle endianStyle) { return BitConverter.ToUInt32(this.ReadOrdered(4, endianStyle), 0); }
        public long ReadInt64(EndianStyle endianStyle) { return BitConverter.ToInt64(this.ReadOrdered(8, endianStyle), 0); }
        public ulong ReadUInt64(EndianStyle endianStyle) { return BitConverter.ToUInt64(this.ReadOrdered(8, endianStyle), 0); }
        public float ReadSingle(EndianStyle endianStyle) { return BitConverter.ToSingle(this.ReadOrdered(4, endianStyle), 0); }
        public double ReadDouble(EndianStyle endianStyle) { return BitConverter.ToDouble(this.ReadOrdered(8, endianStyle), 0); }

        /// <summary>
        /// Reads a 3-byte integer.
        /// </summary>
        public int ReadInt24(EndianStyle endianStyle)
        {
            byte[] data = this.ReadOrdered(3, endianStyle);
            return data[0] | (data[1] << 8) | (data[2] << 16);
        }

        /// <summary>
        /// Reads length bytes as an ASCII string.
        /// </summary>
        public string ReadAsciiString(int length)
        {
            return Encoding.ASCII.GetString(this.ReadBytes(length));
        }

        /// <summary>
        /// Reads ASCII bytes up to (and past) a zero byte.
        /// </summary>
        public string ReadAsciiCString()
        {
            List<byte> data = new List<byte>();
            byte b;
            while ((b = this.ReadByte()) != 0)
                data.Add(b);
            return Encoding.ASCII.GetString(data.ToArray());
        }

        private Encoding UnicodeEncoding
        {
            get { return this.EndianStyle == EndianStyle.BigEndian ? Encoding.BigEndianUnicode : Encoding.Unicode; }
        }

        /// <summary>
        /// Reads length UTF-16 characters; the string ends at the first zero character.
        /// </summary>
        public string ReadUnicodeString(int length)
        {
            string s = this.UnicodeEncoding.GetString(this.ReadBytes(length * 2));
            int end = s.IndexOf('\0');
            return end < 0 ? s : s.Substring(0, end);
        }

        /// <summary>
        /// Reads UTF-16 characters up to (and past) a zero character.
        /// </summary>
        public string ReadUnicodeNullTermString()
        {
            List<byte> data = new List<byte>();
            while (true)
            {
                byte[] c = this.ReadBytes(2);
                if (c.Length < 2)
                    throw new EndOfStreamException();
                if (c[0] == 0 && c[1] == 0)
                    break;
                data.AddRange(c);
            }
            return this.UnicodeEncoding.GetString(data.ToArray());
        }

        /// <summary>
        /// Finds the absolute offsets where pattern occurs, searching from the start of the stream
        /// or from the current position, and stops after max hits (all hits when max is below 1).
        /// The position is left where it was.
        /// </summary>
        public long[] Find(byte[] pattern, FindOrigin origin, int max = -1)
        {
            long start = this.BaseStream.Position;
            long from = origin == FindOrigin.Begin ? 0 : start;
            List<long> hits = new List<long>();
            if (pattern.Length > 0)
            {
                this.BaseStream.Position = from;
                byte[] data = base.ReadBytes((int)(this.BaseStream.Length - from));
                for (int i = 0; i <= data.Length - pattern.Length && (max < 1 || hits.Count < max); i++)
                {
                    int j = 0;
                    while (j < pattern.Length && data[i + j] == pattern[j])
                        j++;
                    if (j == pattern.Length)
                        hits.Add(from + i);
                }
            }
            this.BaseStream.Position = start;
            return hits.ToArray();
        }
    }
}
