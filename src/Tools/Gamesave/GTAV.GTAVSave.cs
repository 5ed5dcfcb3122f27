/*
 * Decrypts a save into its blocks, exposes the stat table inside one of them, and rebuilds the
 * file on request. The constructor decrypts the whole stream and splits it into ID-and-size blocks
 * held in the public Block fields. It then hands PSIN to a PSINParser that indexes the stat
 * entries, which GetValue and SetValue change in memory only. WriteSave copies the parser's bytes
 * back into PSIN and lays the blocks out again. It then pads, fills the size and checksum slots at
 * the start of CHKS's body, encrypts, and overwrites the original stream.
 */
using System;
using System.Linq;
using Modio.Core.IO;
using System.IO;
using System.Security.Cryptography;
using System.IO.Compression;

namespace Modio.Tools.Gamesave
{
    partial class GTAV
    {
        private partial class GTAVSave
        {
            #region Fields

            /// <summary>
            /// The stream the save came from; WriteSave overwrites it from offset 0 with the
            /// rebuilt, encrypted bytes.
            /// </summary>
            CoreIO io;

            /// <summary>
            /// Filled by the constructor's ID switch. A block whose ID never appears stays a
            /// default struct with null data, and a repeated ID keeps the last copy read.
            /// </summary>
            public Block PSIN;
            public Block PMAP;
            public Block PSCH;
            public Block PSIG;
            public Block CHKS;
            public Block STRE;

            PSINParser Parser;

            #endregion Fields

            #region Methods

            /// <summary>
            /// Uses the enum value as the table ID. An ID absent from the loaded table makes the
            /// dictionary indexer throw KeyNotFoundException.
            /// </summary>
            public UInt32 GetValue(StatIDs id)
            {
                return Parser.entries[(uint)id].value;
            }

            /// <summary>
            /// TableEntry is a class, so the indexer returns the stored entry and this assignment
            /// changes it in place.
            /// </summary>
            public void SetValue(StatIDs id,UInt32 value)
            {
                Parser.entries[(uint)id].value = value;
            }

            public GTAVSave(CoreIO io)
            {
                this.io = io;

                uint blockId;
                int blockSize;

                //Decrypt the save and load every block into memory. Blocks are indicated by a 32 bit identifier and its size.
                CoreIO saveReader = new CoreIO(Decrypt(io.Reader.ReadBytes((int)io.Stream.Length)), EndianStyle.BigEndian);
                // Stops once 8 or fewer bytes remain, since every block starts with an 8-byte
                // ID-and-size header.
                while (saveReader.Position < saveReader.Stream.Length - 8)
                {
                    blockId = saveReader.Reader.ReadUInt32();
                    // The 0x70707070 word, which WriteSave also uses as padding, ends the block
                    // list whether it turns up as an ID or as a size.
                    if (blockId == 0x70707070) break;
                    blockSize = saveReader.Reader.ReadInt32();
                    if (blockSize == 0x70707070) break;

                    Block block = new Block();
                    block.ID = blockId;
                    block.size = blockSize;

                    // size counts the 8-byte header, so the body is size - 8 bytes: a size of 0x28
                    // reads 32 body bytes and leaves the reader at the next header.
                    block.data = saveReader.Reader.ReadBytes(block.size - 8);

                    // IDs not listed here are read and then dropped, so their bytes are skipped
                    // rather than kept.
                    switch (block.ID)
                    {
                        case 0x5053494E: //PSIN
                            PSIN = block; break;

                        case 0x50534348: //PSCH
                            PSCH = block; break;

                        case 0x43484B53: //CHKS
                            CHKS = block; break;

                        case 0x504D4150: //PMAP
                            PMAP = block; break;
                        case 0x50534947: //PSIG
                            PSIG = block; break;
                        case 0x53545245: //STRE
                            STRE = block; break;
                    }
                }

                Parser = new PSINParser(PSIN);
            }

            public void WriteSave()
            {
                //Get data at the very end so changes in the parsers are written to the arrays
                PSIN.data = Parser.GetData();

                MemoryStream newSave = new MemoryStream((int)io.Stream.Length);
                CoreIO ms = new CoreIO(newSave, EndianStyle.BigEndian);
                // Blocks are written big-endian in the fixed order PSIN, PMAP, PSCH, PSIG, STRE (when
                // loaded), CHKS, each as ID, size and body. The size fields are reused from load, so every body
                // must still be size - 8 bytes long.
                ms.Writer.Write(PSIN.ID);
                ms.Writer.Write(PSIN.size);
                ms.Writer.Write(PSIN.data);

                ms.Writer.Write(PMAP.ID);
                ms.Writer.Write(PMAP.size);
                ms.Writer.Write(PMAP.data);

                ms.Writer.Write(PSCH.ID);
                ms.Writer.Write(PSCH.size);
                ms.Writer.Write(PSCH.data);

                ms.Writer.Write(PSIG.ID);
                ms.Writer.Write(PSIG.size);
                ms.Writer.Write(PSIG.data);

                if (STRE.data != null)
                {
                    ms.Writer.Write(STRE.ID);
                    ms.Writer.Write(STRE.size);
                    ms.Writer.Write(STRE.data);
                }

                ms.Writer.Write(CHKS.ID);
                ms.Writer.Write(CHKS.size);
                // Marks the first 8 bytes of CHKS's body, which end up holding the data size and
                // the checksum.
                int checksumAddress = (int)ms.Position;
                ms.Writer.Write(CHKS.data);

                // Appends 4-byte 0x70707070 words until the length is a multiple of 16, so Encrypt
                // transforms every byte as a full AES block. For example, a buffer ending at 420
                // gets three words and ends at 432.
                while (ms.Position % 16 != 0)
                    ms.Writer.Write(0x70707070);

                // Zeroes both slots before hashing, so the checksum never covers an old size or
                // checksum.
                ms.Position = checksumAddress;
                ms.Writer.Write(0);
                ms.Writer.Write(0);

                // Each size includes its header, so the sum is the byte count of the blocks written,
                // padding excluded. It goes in as a signed 32-bit value ahead of the unsigned
                // checksum.
                int dataSize = (PSIN.size + PMAP.size + PSCH.size + PSIG.size + (STRE.data != null ? STRE.size : 0) + CHKS.size);
                uint checksum = Checksum(newSave.ToArray(), dataSize);

                ms.Stream.Position = checksumAddress;
                ms.Writer.Write(dataSize);
                ms.Writer.Write(checksum);

                // ToArray is taken again after the slots are filled, so the encrypted output
                // carries the new size and checksum.
                byte[] outputSave = Encrypt(newSave.ToArray());
                io.Position = 0;
                io.Writer.Write(outputSave);
            }

            /// <summary>
            /// Runs the add, shift-left-10, xor shift-right-6 loop and final 3/11/15 mixing of
            /// Jenkins's one-at-a-time hash from a fixed seed, over the first checksumSize bytes. A
            /// checksumSize past data.Length throws IndexOutOfRangeException.
            /// </summary>
            private UInt32 Checksum(byte[] data, int checksumSize)
            {
                UInt64 hash = 0x3FAC7125;

                for (int i = 0; i < checksumSize; i++)
                {
                    // Bytes are sign-extended, so 0x80 and up are added as negatives; for example,
                    // 0xFF adds -1. Every shift first truncates to 32 bits and only the low 32
                    // bits are returned, so the 64-bit variable gives the same result as 32-bit
                    // arithmetic.
                    UInt64 tmp = (UInt64)(Convert.ToInt64((SByte)data[i])) + hash;
                    UInt64 tmp1 = (UInt32)tmp << 10;
                    tmp = tmp1 + tmp;
                    tmp1 = (UInt32)tmp >> 6;
                    hash = tmp1 ^ tmp;
                }

                UInt64 tmp2 = (UInt32)hash << 3;
                tmp2 = hash + tmp2;
                UInt64 tmp3 = (UInt32)tmp2 >> 11;
                tmp2 = tmp3 ^ tmp2;
                tmp3 = (UInt32)tmp2 << 15;

                hash = tmp3 + tmp2;

                return (UInt32)hash;
            }

            /// <summary>
            /// Uses AES in ECB mode with no padding, so each 16-byte block is handled alone and the
            /// IV has no effect. A trailing partial block is copied as it is: 40 bytes give two
            /// encrypted blocks plus 8 plain bytes.
            /// </summary>
            private byte[] Encrypt(byte[] data)
            {
                MemoryStream ms = new MemoryStream(data);
                MemoryStream e_ms = new MemoryStream(data.Length);

                Aes cryptService = new AesManaged();
                cryptService.BlockSize = 128;
                cryptService.IV = new byte[16];
                cryptService.Key = new byte[]{
                                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

                cryptService.Mode = CipherMode.ECB;
                cryptService.Padding = PaddingMode.None;

                ICryptoTransform cryptTransform = cryptService.CreateEncryptor();

                byte[] tmp = new byte[cryptTransform.InputBlockSize];
                int count = 0;
                while ((count = ms.Read(tmp, 0, cryptTransform.InputBlockSize)) == cryptTransform.InputBlockSize)
                {
                    cryptTransform.TransformBlock(tmp, 0, cryptTransform.InputBlockSize, tmp, 0);
                    e_ms.Write(tmp, 0, cryptTransform.OutputBlockSize);
                }
                // Only a short final read reaches here; input that is an exact multiple of 16
                // leaves count at 0 and adds nothing.
                if (count > 0)
                {
                    e_ms.Write(tmp, 0, count);
                }

                return e_ms.ToArray();
            }

            /// <summary>
            /// Mirrors Encrypt with a decryptor, including the plain copy of any partial tail, so
            /// the output always has the input's length.
            /// </summary>
            private byte[] Decrypt(byte[] data)
            {
                MemoryStream ms = new MemoryStream(data);
                MemoryStream d_ms = new MemoryStream(data.Length);

                Aes cryptService = new AesManaged();
                cryptService.BlockSize = 128;
                cryptService.IV = new byte[16];
                cryptService.Key = new byte[]{
                                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

                cryptService.Mode = CipherMode.ECB;
                cryptService.Padding = PaddingMode.None;

                ICryptoTransform cryptTransform = cryptService.CreateDecryptor();

                byte[] tmp = new byte[cryptTransform.InputBlockSize];
                int count = 0;
                while ((count = ms.Read(tmp, 0, cryptTransform.InputBlockSize)) == cryptTransform.InputBlockSize)
                {
                    cryptTransform.TransformBlock(tmp, 0, cryptTransform.InputBlockSize, tmp, 0);
                    d_ms.Write(tmp, 0, cryptTransform.OutputBlockSize);
                }
                if (count > 0)
                {
                    d_ms.Write(tmp, 0, count);
                }

                return d_ms.ToArray();
            }

            #endregion Methods

            /// <summary>
            /// Each value is matched against TableEntry.id in the parser's dictionary, so only IDs
            /// present in the loaded table can be read or written.
            /// </summary>
            public enum StatIDs : uint
            {
                //Trevor
                Trevor_Cash = 0x8D75047D,
                Trevor_Special = 0x05B06442,
                Trevor_Stamina = 0x7D8246AE,
                Trevor_Shooting = 0x41DBDDD5,
                Trevor_Shooting_1 = 0x2A3A74EA,
                Trevor_Shooting_2 = 0xBEFC845D,
                Trevor_Strength = 0x4F19E159,
                Trevor_Strength_1 = 0x5CA0182D,
                Trevor_Stealth = 0x2C9E9FC1,
                Trevor_Stealth_1 = 0xD03B7EEB,
                Trevor_Flying = 0x77CF9710,
                Trevor_Driving = 0x6BEF592F,
                Trevor_Driving_1 = 0x3B9AE2C6,
                Trevor_Driving_2 = 0x861ADACB,
                Trevor_Lung_Capacity = 0x7E9487B3,

                //Michael
                Michael_Cash = 0x0324C31D,
                Michael_Special = 0x4ECD9F81,
                Michael_Special_1 = 0x4ECD9D81,
                Michael_Stamina = 0x22C8AAA2,
                Michael_Shooting = 0xC45479D2,
                Michael_Shooting_1 = 0xB4892709,
                Michael_Shooting_2 = 0x7A728DFF,
                Michael_Strength = 0x906B2799,
                Michael_Strength_1 = 0x546DBFC0,
                Michael_Stealth = 0x2268B791,
                Michael_Stealth_1 = 0x7822DF05,
                Michael_Flying = 0x78ABE4E6,
                Michael_Flying_1 = 0xC8A3A687,
                Michael_Driving = 0x0334D043,
                Michael_Driving_1 = 0x11B47270,
                Michael_Lung_Capacity = 0x73968EBD,

                //Franklin
                Franklin_Cash = 0x44BD6982,
                Franklin_Special = 0x51CCFBA3,
                Franklin_Stamina = 0x255EFFB5,
                Franklin_Shooting = 0xA08ED8BC,
                Franklin_Shooting_1 = 0xCB261497,
                Franklin_Shooting_2 = 0xE3F06A75,
                Franklin_Strength = 0xB82874E3,
                Franklin_Strength_1 = 0xB39C10A1,
                Franklin_Stealth = 0xE76D0C23,
                Franklin_Stealth_1 = 0x5024F460,
                Franklin_Flying = 0xC4DF932B,
                Franklin_Flying_1 = 0xE98BEE3D,
                Franklin_Driving = 0x7DD80AC8,
                Franklin_Driving_1 = 0xE883A61F,
                Franklin_Lung_Capacity = 0x6C3BBB1A
            }
        }
    }
}
