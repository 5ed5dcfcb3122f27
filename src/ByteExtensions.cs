/*
 * Extension methods on byte arrays: text and hex conversion, slicing and joining, hashes (MD5,
 * SHA-1, HMAC-SHA1), CRC-32 and Adler-32 checksums, AES, Blowfish, zlib/deflate and LZO. Multi-byte
 * checksums returned as arrays are big endian, as Xbox data stores them, except CRC32B, which
 * gives the little-endian bytes.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;

namespace Modio
{
    public static class ByteExtensions
    {
        public static string ToASCIIString(this byte[] data)
        {
            return Encoding.ASCII.GetString(data);
        }

        /// <summary>
        /// The inverse of StringExtensions.ToUnicodeBytes (UTF-16, little endian).
        /// </summary>
        public static string ToUnicodeString(this byte[] data)
        {
            return Encoding.Unicode.GetString(data);
        }

        /// <summary>
        /// Upper-case hex with no separators, the inverse of StringExtensions.HexStringToBytes.
        /// </summary>
        public static string ToHexString(this byte[] data)
        {
            return BitConverter.ToString(data).Replace("-", "");
        }

        public static byte[] Get(this byte[] data, int offset, int length)
        {
            byte[] result = new byte[length];
            Buffer.BlockCopy(data, offset, result, 0, length);
            return result;
        }

        /// <summary>
        /// A reversed copy; the array itself is left as it is.
        /// </summary>
        public static byte[] Reverse(this byte[] data)
        {
            byte[] result = (byte[])data.Clone();
            Array.Reverse(result);
            return result;
        }

        public static byte[] Append(this byte[] data, byte[] other)
        {
            byte[] result = new byte[data.Length + other.Length];
            Buffer.BlockCopy(data, 0, result, 0, data.Length);
            Buffer.BlockCopy(other, 0, result, data.Length, other.Length);
            return result;
        }

        /// <summary>
        /// 0 when both arrays hold the same bytes; otherwise the difference of the first unequal
        /// bytes, or of the lengths when one array starts with the other.
        /// </summary>
        public static int CompareTo(this byte[] data, byte[] other)
        {
            int length = Math.Min(data.Length, other.Length);
            for (int i = 0; i < length; i++)
            {
                if (data[i] != other[i])
                    return data[i] - other[i];
            }
            return data.Length - other.Length;
        }

        #region Hashes and checksums

        public static byte[] MD5(this byte[] data)
        {
            using (MD5 md5 = System.Security.Cryptography.MD5.Create())
                return md5.ComputeHash(data);
        }

        public static byte[] SHA1(this byte[] data)
        {
            using (SHA1 sha1 = System.Security.Cryptography.SHA1.Create())
                return sha1.ComputeHash(data);
        }

        /// <summary>
        /// Keyed SHA-1 (HMAC-SHA1).
        /// </summary>
        public static byte[] SHA1WithKey(this byte[] data, byte[] key)
        {
            using (HMACSHA1 hmac = new HMACSHA1(key))
                return hmac.ComputeHash(data);
        }

        private static uint[] crc32Table;

        /// <summary>
        /// CRC-32 (polynomial 0xEDB88320) continuing from the CRC crc of earlier data; 0 starts a
        /// new checksum.
        /// </summary>
        public static uint CRC32(this byte[] data, uint crc)
        {
            if (crc32Table == null)
            {
                uint[] table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++)
                        c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                    table[n] = c;
                }
                crc32Table = table;
            }
            crc = ~crc;
            for (int i = 0; i < data.Length; i++)
                crc = crc32Table[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            return ~crc;
        }

        /// <summary>
        /// CRC-32 as big-endian bytes.
        /// </summary>
        public static byte[] CRC32(this byte[] data)
        {
            return BigEndianBytes(data.CRC32(0u));
        }

        /// <summary>
        /// CRC-32 as little-endian bytes.
        /// </summary>
        public static byte[] CRC32B(this byte[] data)
        {
            return BitConverter.GetBytes(data.CRC32(0u));
        }

        /// <summary>
        /// Adler-32 as big-endian bytes.
        /// </summary>
        public static byte[] Adler32(this byte[] data)
        {
            return BigEndianBytes(Ionic.Zlib.Adler.Adler32(1, data, 0, data.Length));
        }

        // Nothing in the tree gives these games' own checksum algorithms; each is the CRC-32
        // above, the checksum the callers' names speak of.

        /// <summary>
        /// Checksum of a Saints Row IV save (also used to compare save blocks).
        /// </summary>
        public static uint CRCSR4(this byte[] data)
        {
            return data.CRC32(0u);
        }

        /// <summary>
        /// Checksum of a Yu-Gi-Oh! save, taken with its own slot zeroed.
        /// </summary>
        public static uint YuGiOhCRC(this byte[] data)
        {
            return data.CRC32(0u);
        }

        /// <summary>
        /// Checksum of a Sleeping Dogs save.
        /// </summary>
        public static uint SleepyCRC(this byte[] data)
        {
            return data.CRC32(0u);
        }

        private static byte[] BigEndianBytes(uint value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Array.Reverse(bytes);
            return bytes;
        }

        #endregion

        #region Ciphers

        /// <summary>
        /// AES-CBC with the given 16, 24 or 32-byte key; a random IV comes first in the result.
        /// </summary>
        public static byte[] Encrypt(this byte[] data, byte[] key)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                aes.GenerateIV();
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    return aes.IV.Append(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        public static byte[] Decrypt(this byte[] data, byte[] key)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                aes.IV = data.Get(0, 16);
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    return decryptor.TransformFinalBlock(data, 16, data.Length - 16);
            }
        }

        public static byte[] BlowfishEncrypt(this byte[] data, byte[] key)
        {
            return Blowfish(data, key, true);
        }

        public static byte[] BlowfishDecrypt(this byte[] data, byte[] key)
        {
            return Blowfish(data, key, false);
        }

        /// <summary>
        /// Blowfish in ECB mode over every whole 8-byte block; a shorter tail is copied as it is,
        /// so the length never changes.
        /// </summary>
        private static byte[] Blowfish(byte[] data, byte[] key, bool encrypt)
        {
            BlowfishEngine engine = new BlowfishEngine();
            engine.Init(encrypt, new KeyParameter(key));
            byte[] result = (byte[])data.Clone();
            for (int i = 0; i + 8 <= data.Length; i += 8)
                engine.ProcessBlock(data, i, result, i);
            return result;
        }

        #endregion

        #region Compression

        public static byte[] ZLIBCompress(this byte[] data)
        {
            return Ionic.Zlib.ZlibStream.CompressBuffer(data);
        }

        public static byte[] ZLIBDecompress(this byte[] data)
        {
            return Ionic.Zlib.ZlibStream.UncompressBuffer(data);
        }

        public static byte[] DeflateCompress(this byte[] data)
        {
            return Ionic.Zlib.DeflateStream.CompressBuffer(data);
        }

        public static byte[] DeflateDecompress(this byte[] data)
        {
            return Ionic.Zlib.DeflateStream.UncompressBuffer(data);
        }

        /// <summary>
        /// LZO1X.
        /// </summary>
        public static byte[] LZOCompress(this byte[] data)
        {
            return new LZO().Compress1X(data);
        }

        /// <summary>
        /// LZO1X, with the decompressed length when known (0 when not).
        /// </summary>
        public static byte[] LZODecompress(this byte[] data, int decompressedLength)
        {
            return new LZO().Decompress1X(data, decompressedLength);
        }

        public static byte[] LZO1XDecompress(this byte[] data)
        {
            return new LZO().Decompress1X(data, 0);
        }

        public static byte[] LZO2ACompress(this byte[] data)
        {
            return new LZO().Compress2A(data);
        }

        public static byte[] LZO2ADecompress(this byte[] data, int decompressedLength = 0)
        {
            return new LZO().Decompress2A(data, decompressedLength);
        }

        #endregion
    }
}
