/*
 * Applies an RC4-style output loop: each call starts from a copy of the 256-byte state table and
 * XORs every byte with a keystream byte, so ciphering the output again with the same table
 * restores the input.
 */
using Modio;
using Modio.Core.IO;
using Modio.Core;

namespace Modio.Tools.Gamesave {
    public class CryEngine {
        // Placeholder: supply the 256-byte cipher state table here.
        static byte[] c2Key = new byte[256];

        /// <summary>
        /// Performs CryEngine's unique arcfour cipher.
        /// </summary>
        /// <param name="data">The data to cipher.</param>
        public static byte[] Cipher(byte[] data) {
            // j starts at 0xEB rather than 0; both indices wrap at 256.
            int i = 0; int j = 0xEB;
            // Cloning leaves c2Key untouched, so every call starts from the same state.
            byte[] c2 = (byte[])c2Key.Clone();

            for (int x = 0; x < data.Length; x++) {
                i++; i &= 0xFF;
                j += c2[i]; j &= 0xFF;

                byte l1 = c2[j];
                byte l2 = c2[i];

                c2[i] = l1;
                c2[j] = l2;

                int l3 = l1 + l2; l3 &= 0xFF;
                int l4 = c2[l3] & 0xFF;

                data[x] = (byte)(l4 ^ data[x]);
            }

            return data;
        }
    }
}
