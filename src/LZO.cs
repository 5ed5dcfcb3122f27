/*
 * LZO compression in two of its formats: LZO1X (a literal run or a match per instruction byte,
 * ending with the code 11 00 00) and LZO2A (literal/match flags taken from a bit buffer whose bytes
 * are interleaved with the data, ending with a match of distance 0). The compressors are greedy
 * and find matches through a hash of the next three bytes; their output is a valid stream for any
 * decompressor of the same format. A decompressor given an output length of 0 grows its buffer as
 * it goes.
 */
using System;

namespace Modio
{
    public class LZO
    {
        private const int HashBits = 14;

        private byte[] output;
        private int outPos;

        private void Reserve(int count)
        {
            if (outPos + count <= output.Length)
                return;
            int size = Math.Max(output.Length * 2, outPos + count);
            Array.Resize(ref output, Math.Max(size, 64));
        }

        private void Put(byte b)
        {
            Reserve(1);
            output[outPos++] = b;
        }

        private void CopyMatch(int distance, int length)
        {
            int from = outPos - distance;
            if (distance <= 0 || from < 0)
                throw new Exception("LZO data is corrupt.");
            Reserve(length);
            for (int i = 0; i < length; i++)
                output[outPos++] = output[from + i];
        }

        private int CopyLiterals(byte[] src, int ip, int count)
        {
            Reserve(count);
            Buffer.BlockCopy(src, ip, output, outPos, count);
            outPos += count;
            return ip + count;
        }

        private byte[] Result()
        {
            byte[] result = new byte[outPos];
            Buffer.BlockCopy(output, 0, result, 0, outPos);
            return result;
        }

        private static int Hash(byte[] data, int i)
        {
            int v = data[i] | (data[i + 1] << 8) | (data[i + 2] << 16);
            return (int)(((uint)v * 2654435761u) >> (32 - HashBits));
        }

        /// <summary>
        /// Finds the longest match the hash table offers at ip, no farther back than maxDistance.
        /// Returns its length (0 when below minLength) and sets distance.
        /// </summary>
        private static int FindMatch(byte[] src, int ip, int[] table, int maxDistance, int minLength, out int distance)
        {
            distance = 0;
            if (ip + 3 > src.Length)
                return 0;
            int h = Hash(src, ip);
            int candidate = table[h] - 1;
            table[h] = ip + 1;
            if (candidate < 0 || ip - candidate > maxDistance)
                return 0;
            int length = 0;
            while (ip + length < src.Length && src[candidate + length] == src[ip + length])
                length++;
            if (length < minLength)
                return 0;
            distance = ip - candidate;
            return length;
        }

        #region LZO1X

        public byte[] Decompress1X(byte[] src, int decompressedLength)
        {
            output = new byte[Math.Max(decompressedLength, 64)];
            outPos = 0;
            int ip = 0;
            int t = 0;
            // 0: an instruction follows; 1: a literal run of 4 or more was just copied; 2: t holds
            // a match instruction.
            int state = 0;

            if (src[ip] > 17)
            {
                t = src[ip++] - 17;
                ip = CopyLiterals(src, ip, t);
                state = 1;
                if (t < 4)
                {
                    t = src[ip++];
                    state = 2;
                }
            }

            while (true)
            {
                if (state == 0)
                {
                    t = src[ip++];
                    state = 2;
                    if (t < 16)
                    {
                        // A literal run: 4 to 18 bytes, or longer with the zero-byte extension.
                        if (t == 0)
                        {
                            while (src[ip] == 0)
                            {
                                t += 255;
                                ip++;
                            }
                            t += 15 + src[ip++];
                        }
                        ip = CopyLiterals(src, ip, t + 3);
                        state = 1;
                    }
                    continue;
                }

                if (state == 1)
                {
                    t = src[ip++];
                    state = 2;
                    if (t >= 16)
                        continue;
                    // A 3-byte match right after a literal run of at least 4.
                    CopyMatch(1 + 0x800 + (t >> 2) + (src[ip++] << 2), 3);
                }
                else if (t >= 64)
                {
                    CopyMatch(1 + ((t >> 2) & 7) + (src[ip++] << 3), (t >> 5) + 1);
                }
                else if (t >= 32)
                {
                    t &= 31;
                    if (t == 0)
                    {
                        while (src[ip] == 0)
                        {
                            t += 255;
                            ip++;
                        }
                        t += 31 + src[ip++];
                    }
                    CopyMatch(1 + ((src[ip] | (src[ip + 1] << 8)) >> 2), t + 2);
                    ip += 2;
                }
                else if (t >= 16)
                {
                    int distance = (t & 8) << 11;
                    t &= 7;
                    if (t == 0)
                    {
                        while (src[ip] == 0)
                        {
                            t += 255;
                            ip++;
                        }
                        t += 7 + src[ip++];
                    }
                    distance += (src[ip] | (src[ip + 1] << 8)) >> 2;
                    ip += 2;
                    if (distance == 0)
                        return Result();
                    CopyMatch(distance + 0x4000, t + 2);
                }
                else
                {
                    // A 2-byte match after the 1 to 3 literals of a previous match.
                    CopyMatch(1 + (t >> 2) + (src[ip++] << 2), 2);
                }

                // The low two bits of the match's second-last byte give 0 to 3 literals that
                // follow it; with none, a new instruction follows.
                t = src[ip - 2] & 3;
                state = 0;
                if (t > 0)
                {
                    ip = CopyLiterals(src, ip, t);
                    t = src[ip++];
                    state = 2;
                }
            }
        }

        public byte[] Compress1X(byte[] src)
        {
            output = new byte[src.Length + src.Length / 16 + 64];
            outPos = 0;
            int[] table = new int[1 << HashBits];
            int ip = 0;
            int literalStart = 0;

            while (ip < src.Length)
            {
                int distance;
                int length = FindMatch(src, ip, table, 0xBFFF, 3, out distance);
                if (length == 0)
                {
                    ip++;
                    continue;
                }
                // With distance above 0x800 a 3-byte match costs as much as its literals.
                if (length == 3 && distance > 0x800)
                {
                    ip++;
                    continue;
                }

                WriteLiterals1X(src, literalStart, ip - literalStart);

                if (length <= 8 && distance <= 0x800)
                {
                    int d = distance - 1;
                    Put((byte)(((length - 1) << 5) | ((d & 7) << 2)));
                    Put((byte)(d >> 3));
                }
                else if (distance <= 0x4000)
                {
                    int d = distance - 1;
                    WriteMatchLength(32, length, 33);
                    Put((byte)(d << 2));
                    Put((byte)(d >> 6));
                }
                else
                {
                    int d = distance - 0x4000;
                    WriteMatchLength(16 | ((d >> 11) & 8), length, 9);
                    Put((byte)(d << 2));
                    Put((byte)(d >> 6));
                }

                ip += length;
                literalStart = ip;
            }

            WriteLiterals1X(src, literalStart, src.Length - literalStart);
            Put(0x11);
            Put(0);
            Put(0);
            return Result();
        }

        private void WriteMatchLength(int marker, int length, int maxShortLength)
        {
            if (length <= maxShortLength)
            {
                Put((byte)(marker | (length - 2)));
                return;
            }
            int rest = length - maxShortLength;
            Put((byte)marker);
            while (rest > 255)
            {
                rest -= 255;
                Put(0);
            }
            Put((byte)rest);
        }

        private void WriteLiterals1X(byte[] src, int start, int count)
        {
            if (count == 0)
                return;
            if (outPos == 0 && count <= 238)
                Put((byte)(17 + count));
            else if (count <= 3)
                output[outPos - 2] |= (byte)count;
            else if (count <= 18)
                Put((byte)(count - 3));
            else
            {
                int rest = count - 18;
                Put(0);
                while (rest > 255)
                {
                    rest -= 255;
                    Put(0);
                }
                Put((byte)rest);
            }
            CopyLiterals(src, start, count);
        }

        #endregion

        #region LZO2A

        private int bitsHeld;
        private int bitBytePos;

        public byte[] Decompress2A(byte[] src, int decompressedLength)
        {
            output = new byte[Math.Max(decompressedLength, 64)];
            outPos = 0;
            int ip = 0;
            uint bits = 0;
            int held = 0;

            while (true)
            {
                if (held < 1)
                {
                    bits |= (uint)src[ip++] << held;
                    held += 8;
                }
                int flag = (int)(bits & 1);
                bits >>= 1;
                held--;
                if (flag == 0)
                {
                    Put(src[ip++]);
                    continue;
                }

                if (held < 1)
                {
                    bits |= (uint)src[ip++] << held;
                    held += 8;
                }
                flag = (int)(bits & 1);
                bits >>= 1;
                held--;
                if (flag == 0)
                {
                    // A short match: 2 to 5 bytes from up to 256 back.
                    if (held < 2)
                    {
                        bits |= (uint)src[ip++] << held;
                        held += 8;
                    }
                    int length = 2 + (int)(bits & 3);
                    bits >>= 2;
                    held -= 2;
                    CopyMatch(1 + src[ip++], length);
                    continue;
                }

                int t = src[ip++];
                int distance = (t & 31) | (src[ip++] << 5);
                t >>= 5;
                if (t == 0)
                {
                    t = 9;
                    while (src[ip] == 0)
                    {
                        t += 255;
                        ip++;
                    }
                    t += src[ip++];
                }
                else
                {
                    if (distance == 0)
                        return Result();
                    t += 2;
                }
                CopyMatch(distance, t);
            }
        }

        public byte[] Compress2A(byte[] src)
        {
            output = new byte[src.Length + src.Length / 8 + 64];
            outPos = 0;
            bitsHeld = 0;
            int[] table = new int[1 << HashBits];
            int ip = 0;

            while (ip < src.Length)
            {
                int distance;
                int length = FindMatch(src, ip, table, 8191, 2, out distance);
                if (length >= 2 && length <= 5 && distance <= 256)
                {
                    PutBits(1, 1);
                    PutBits(0, 1);
                    PutBits(length - 2, 2);
                    Put((byte)(distance - 1));
                }
                else if (length >= 3)
                {
                    PutBits(1, 1);
                    PutBits(1, 1);
                    if (length <= 9)
                    {
                        Put((byte)(((length - 2) << 5) | (distance & 31)));
                        Put((byte)(distance >> 5));
                    }
                    else
                    {
                        Put((byte)(distance & 31));
                        Put((byte)(distance >> 5));
                        int rest = length - 9;
                        while (rest > 255)
                        {
                            rest -= 255;
                            Put(0);
                        }
                        Put((byte)rest);
                    }
                }
                else
                {
                    length = 1;
                    PutBits(0, 1);
                    Put(src[ip]);
                }
                ip += length;
            }

            // The end code: a match of distance 0.
            PutBits(1, 1);
            PutBits(1, 1);
            Put(1 << 5);
            Put(0);
            return Result();
        }

        /// <summary>
        /// Adds flag bits, least significant first. A new bit byte is placed in the stream at the
        /// point where the decompressor runs out of bits and reads one.
        /// </summary>
        private void PutBits(int value, int count)
        {
            for (int i = 0; i < count; i++)
            {
                if (bitsHeld == 0)
                {
                    bitBytePos = outPos;
                    Put(0);
                    bitsHeld = 8;
                }
                output[bitBytePos] |= (byte)(((value >> i) & 1) << (8 - bitsHeld));
                bitsHeld--;
            }
        }

        #endregion
    }
}
