/*
 * One setting of a GPD: the setting id, four unknown bytes, the data type byte and seven unknown
 * bytes, then eight bytes of value. Numbers sit in those eight bytes; a Unicode string or binary
 * value stores its byte length there and follows the 0x18-byte header. GetValue returns an int,
 * long, double, string, float, byte[] or DateTime by type.
 */
using System;
using System.Text;
using Modio.Core.IO;

namespace Modio.Core.Xbox.STFSBackend
{
    public class SettingRecord : IAllocatedSection
    {
        private object value;
        private byte[] unknown0 = new byte[4];
        private byte[] unknown1 = new byte[7];

        public AllocatedSection Section { get; set; }
        public int SettingId { get; set; }
        public DataTypes SettingType { get; set; }

        public object GetValue()
        {
            return value;
        }

        public void SetValue(object value)
        {
            this.value = value;
        }

        public void Read(EndianReader reader)
        {
            SettingId = reader.ReadInt32();
            unknown0 = reader.ReadBytes(4);
            SettingType = (DataTypes)reader.ReadByte();
            unknown1 = reader.ReadBytes(7);

            switch (SettingType)
            {
                case DataTypes.Context:
                case DataTypes.Int32:
                    value = reader.ReadInt32();
                    break;
                case DataTypes.Int64:
                    value = reader.ReadInt64();
                    break;
                case DataTypes.Double:
                    value = reader.ReadDouble();
                    break;
                case DataTypes.UnicodeString:
                    int length = reader.ReadInt32();
                    reader.ReadInt32();
                    value = Encoding.BigEndianUnicode.GetString(reader.ReadBytes(length)).TrimEnd('\0');
                    break;
                case DataTypes.Float:
                    value = reader.ReadSingle();
                    break;
                case DataTypes.Binary:
                    int size = reader.ReadInt32();
                    reader.ReadInt32();
                    value = reader.ReadBytes(size);
                    break;
                case DataTypes.DateTime:
                    value = DateTime.FromFileTimeUtc(reader.ReadInt64());
                    break;
            }
        }

        public void Save(EndianWriter writer)
        {
            writer.Write(SettingId);
            writer.Write(unknown0);
            writer.Write((byte)SettingType);
            writer.Write(unknown1);

            switch (SettingType)
            {
                case DataTypes.Context:
                case DataTypes.Int32:
                    writer.Write((int)value);
                    writer.Write(0);
                    break;
                case DataTypes.Int64:
                    writer.Write((long)value);
                    break;
                case DataTypes.Double:
                    writer.Write((double)value);
                    break;
                case DataTypes.UnicodeString:
                    byte[] text = Encoding.BigEndianUnicode.GetBytes((string)value + "\0");
                    writer.Write(text.Length);
                    writer.Write(0);
                    writer.Write(text);
                    break;
                case DataTypes.Float:
                    writer.Write((float)value);
                    writer.Write(0);
                    break;
                case DataTypes.Binary:
                    byte[] data = (byte[])value;
                    writer.Write(data.Length);
                    writer.Write(0);
                    writer.Write(data);
                    break;
                case DataTypes.DateTime:
                    writer.Write(((DateTime)value).ToFileTimeUtc());
                    break;
                default:
                    writer.Write(0L);
                    break;
            }
        }

        public enum DataTypes : byte
        {
            Context = 0,
            Int32 = 1,
            Int64 = 2,
            Double = 3,
            UnicodeString = 4,
            Float = 5,
            Binary = 6,
            DateTime = 7,
            Null = 0xFF
        }
    }
}
