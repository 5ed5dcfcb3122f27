using System;
using System.IO;
using System.Text;

namespace Modio.Core.IO
{
    /// <summary>
    /// A BinaryWriter whose numbers are written in the given byte order. Byte arrays, bytes,
    /// booleans and characters are written as BinaryWriter writes them.
    /// </summary>
    public class EndianWriter : BinaryWriter
    {
        public EndianStyle EndianStyle { get; set; }

        public EndianWriter(Stream stream, EndianStyle endianStyle)
            : base(stream)
        {
            this.EndianStyle = endianStyle;
        }

        private void WriteOrdered(byte[] data, EndianStyle endianStyle)
        {
            if (endianStyle == EndianStyle.BigEndian)
                Array.Reverse(data);
            base.Write(data);
        }

        public void Seek(long position)
        {
            this.BaseStream.Position = position;
        }

        public override void Write(short value) { this.Write(value, this.EndianStyle); }
        public override void Write(ushort value) { this.Write(value, this.EndianStyle); }
        public override void Write(int value) { this.Write(value, this.EndianStyle); }
        public override void Write(uint value) { this.Write(value, this.EndianStyle); }
        public override void Write(long value) { this.Write(value, this.EndianStyle); }
        public override void Write(ulong value) { this.Write(value, this.EndianStyle); }
        public override void Write(float value) { this.Write(value, this.EndianStyle); }
        public override void Write(double value) { this.Write(value, this.EndianStyle); }

        public void Write(short value, EndianStyle endianStyle) { this.WriteOrdered(BitConverter.GetBytes(value), endianStyle); }
        public void Write(ushort value, EndianStyle endianStyle) { this.WriteOrdered(BitConverter.GetBytes(value), endianStyle); }
        public void Write(int value, EndianStyle endianStyle) { this.WriteOrdered(BitConverter.GetBytes(value), endianStyle); }
        public void Write(uint value, EndianStyle endianStyle) { this.WriteOrdered(BitConverter.GetBytes(value), endianStyle); }
        public void Write(long value, EndianStyle endianStyle) { this.WriteOrdered(BitConverter.GetBytes(value), endianStyle); }
        public void Write(ulong value, EndianStyle endianStyle) { this.WriteOrdered(BitConverter.GetBytes(value), endianStyle); }
        public void Write(float value, EndianStyle endianStyle) { this.WriteOrdered(BitConverter.GetBytes(value), endianStyle); }
        public void Write(double value, EndianStyle endianStyle) { this.WriteOrdered(BitConverter.GetBytes(value), endianStyle); }

        /// <summary>
        /// Writes the string's ASCII bytes, with no length and no terminator.
        /// </summary>
        public void WriteAsciiString(string value)
        {
            base.Write(Encoding.ASCII.GetBytes(value));
        }

        /// <summary>
        /// Writes the string's ASCII bytes and a zero byte.
        /// </summary>
        public void WriteAsciiCString(string value)
        {
            this.WriteAsciiString(value);
            base.Write((byte)0);
        }

        /// <summary>
        /// Writes the string as UTF-16 in the writer's byte order, then a zero character.
        /// </summary>
        public void WriteUnicodeNullTermString(string value)
        {
            Encoding encoding = this.EndianStyle == EndianStyle.BigEndian ? Encoding.BigEndianUnicode : Encoding.Unicode;
            base.Write(encoding.GetBytes(value + "\0"));
        }
    }
}
