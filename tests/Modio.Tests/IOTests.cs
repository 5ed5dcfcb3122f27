using System;
using System.IO;
using System.Linq;
using Modio.Core.IO;
using Xunit;

namespace Modio.Tests
{
    public class IOTests
    {
        /// <summary>
        /// Numbers go out and come back in the CoreIO's byte order; a per-call style overrides it,
        /// and single bytes written through the BinaryWriter base stay single bytes.
        /// </summary>
        [Theory]
        [InlineData(EndianStyle.BigEndian, "12345678ABCD3F800000FF78563412")]
        [InlineData(EndianStyle.LittleEndian, "78563412CDAB0000803FFF78563412")]
        public void CoreIOReadsAndWritesInItsByteOrder(EndianStyle style, string expectedHex)
        {
            CoreIO io = new CoreIO(style);
            io.Writer.Write(0x12345678);
            io.Writer.Write((ushort)0xABCD);
            io.Writer.Write(1.0f);
            ((BinaryWriter)io.Writer).Write((byte)0xFF);
            io.Writer.Write(0x12345678, EndianStyle.LittleEndian);

            Assert.Equal(expectedHex, io.ToArray().ToHexString());
            io.Position = 0;
            Assert.Equal(0x12345678, io.Reader.ReadInt32());
            Assert.Equal(0xABCD, io.Reader.ReadUInt16());
            Assert.Equal(1.0f, io.Reader.ReadSingle());
            Assert.Equal(0xFF, io.Reader.ReadByte());
            Assert.Equal(0x12345678u, io.Reader.ReadUInt32(EndianStyle.LittleEndian));
        }

        [Fact]
        public void CoreIOMadeFromABytesArrayGrowsWhenWrittenPastItsEnd()
        {
            CoreIO io = new CoreIO(new byte[] { 1, 2 }, EndianStyle.BigEndian);
            io.Position = 2;
            io.Writer.Write((short)0x0304);
            io.Writer.WriteAsciiString("ab");

            Assert.Equal(new byte[] { 1, 2, 3, 4, 0x61, 0x62 }, io.ToArray());
            io.Position = 0;
            Assert.Equal(new long[] { 4 }, io.Reader.Find(new byte[] { 0x61, 0x62 }, EndianReader.FindOrigin.Begin));
        }

        /// <summary>
        /// Published check values: "123456789" for the checksums and hashes, RFC 2202 case 2 for
        /// HMAC-SHA1, and CRC-32 continued from the CRC of "12345".
        /// </summary>
        [Theory]
        [InlineData("CRC32", "CBF43926")]
        [InlineData("CRC32B", "2639F4CB")]
        [InlineData("CRC32Continued", "CBF43926")]
        [InlineData("Adler32", "091E01DE")]
        [InlineData("MD5", "25F9E794323B453885F5181F1B624D0B")]
        [InlineData("SHA1", "F7C3BC1D808E04732ADF679965CCC34CA7AE3441")]
        [InlineData("SHA1WithKey", "EFFCDF6AE5EB2FA2D27416D5F184DF9C259A7C79")]
        public void ChecksumsMatchPublishedCheckValues(string method, string expectedHex)
        {
            byte[] data = "123456789".ToAsciiBytes();
            byte[] result;
            switch (method)
            {
                case "CRC32": result = data.CRC32(); break;
                case "CRC32B": result = data.CRC32B(); break;
                case "CRC32Continued":
                    result = BitConverter.GetBytes("6789".ToAsciiBytes().CRC32("12345".ToAsciiBytes().CRC32(0u))).Reverse();
                    break;
                case "Adler32": result = data.Adler32(); break;
                case "MD5": result = data.MD5(); break;
                case "SHA1": result = data.SHA1(); break;
                default: result = "what do ya want for nothing?".ToAsciiBytes().SHA1WithKey("Jefe".ToAsciiBytes()); break;
            }
            Assert.Equal(expectedHex, result.ToHexString());
        }

        [Theory]
        [InlineData("ZLIB")]
        [InlineData("Deflate")]
        [InlineData("LZO1X")]
        [InlineData("LZO2A")]
        [InlineData("Blowfish")]
        [InlineData("AES")]
        public void CompressionAndCiphersRoundTrip(string method)
        {
            // Runs longer than 255 bytes, far repeats and incompressible bytes cover the length
            // extensions and every match kind.
            Random random = new Random(1);
            byte[] noise = new byte[3000];
            random.NextBytes(noise);
            byte[] data = noise.Append(new byte[700]).Append("Modio Modio Modio!".ToAsciiBytes()).Append(noise.Get(0, 1200)).Append(new byte[] { 7, 7, 7 });
            byte[] key = noise.Get(0, 32);

            byte[] packed, unpacked;
            switch (method)
            {
                case "ZLIB": packed = data.ZLIBCompress(); unpacked = packed.ZLIBDecompress(); break;
                case "Deflate": packed = data.DeflateCompress(); unpacked = packed.DeflateDecompress(); break;
                case "LZO1X": packed = data.LZOCompress(); unpacked = packed.LZODecompress(data.Length); break;
                case "LZO2A": packed = data.LZO2ACompress(); unpacked = packed.LZO2ADecompress(); break;
                case "Blowfish": packed = data.BlowfishEncrypt(key); unpacked = packed.BlowfishDecrypt(key); break;
                default: packed = data.Encrypt(key); unpacked = packed.Decrypt(key); break;
            }
            Assert.NotEqual(data, packed.Take(data.Length));
            Assert.Equal(data, unpacked);
        }

        /// <summary>
        /// Streams made by the reference LZO library (lzo1x_999 and lzo2a_999) decompress to their
        /// input.
        /// </summary>
        [Theory]
        [InlineData("1X", "174D6F64696F20291400022120616263300800012078797A4A002030390000110000")]
        [InlineData("2A", "C04D6F64696F20060002602120616263030009202878797A02201E300100122000")]
        public void LZODecompressesReferenceStreams(string format, string hex)
        {
            byte[] packed = hex.HexStringToBytes();
            byte[] unpacked = format == "1X" ? packed.LZO1XDecompress() : packed.LZO2ADecompress();
            Assert.Equal("Modio Modio Modio! abcabcabcabcabcabcabc xyzxyz " + new string('0', 28), unpacked.ToASCIIString());
        }
    }
}
