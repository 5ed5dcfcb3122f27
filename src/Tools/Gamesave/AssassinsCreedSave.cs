/*
 * Turns a save stream into one buffer of decompressed data, splits that buffer into records, and
 * exposes the nested settings entries of the second record for browsing and same-length
 * replacement. The constructor checks the big-endian header words. For every format except AC2 it
 * then inflates an optional leading block and one or more segments with LZO, appending each result
 * to decIo and recording each decompressed size in decomBlockSizes. parseDecompressedData cuts
 * decIo into AssassinsCreedDecompressedBlock records and reads the second record's entries. Write
 * runs the same path in reverse: records go back into decIo, then decIo is re-compressed slice by
 * slice in the order the sizes were recorded, overwriting io from its start. Every edit must keep
 * record and entry sizes unchanged, because the stored sizes are reused for that slicing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modio.Core.IO;
using System.Windows.Forms;

namespace Modio.Tools.Gamesave
{
    public class AssassinsCreedSave
    {
        /// <summary>
        /// The save stream. load reads it once, and writeMainCompressedBlocks later rewrites it
        /// from position 0 and ends it where the written data ends.
        /// </summary>
        private CoreIO io;
        private AssassinsCreedMagic magic;
        /// <summary>
        /// Little-endian memory stream that holds every decompressed chunk back to back. load fills
        /// it, parseDecompressedData reads it, and Write first rewrites it and then compresses from
        /// it.
        /// </summary>
        private CoreIO decIo;

        /// <summary>
        /// subHeader, counter and totalLengthOfBlock2 are parallel arrays that load grows by one
        /// element per segment. Element i of each belongs to segment i and is written back in that
        /// order.
        /// </summary>
        private AssassinsCreedHeader[] subHeader = new AssassinsCreedHeader[0];
        private AssassinsCreedHeader header;

        /// <summary>
        /// Records parsed from decIo. Index 1 is the record whose settings entries are shown and
        /// edited, so load requires at least two.
        /// </summary>
        private List<AssassinsCreedDecompressedBlock> blocks = new List<AssassinsCreedDecompressedBlock>();
        /// <summary>
        /// Top-level entries of record 1, read once at construction and not rebuilt after
        /// SetSecondBlock.
        /// </summary>
        private List<byte[]> secondBlocks;

        private int[] counter = new int[0];
        private int[] totalLengthOfBlock2 = new int[0];
        /// <summary>
        /// A nonzero value means a leading compressed block comes before the segments, both on read
        /// and on write.
        /// </summary>
        private int blockId;

        /// <summary>
        /// Filled in stream order by load and read only through readNextDecompressedBlockId.
        /// </summary>
        private List<int> compressedBlockIds = new List<int>();
        /// <summary>
        /// One decompressed size per chunk, in stream order: the leading block if present, then
        /// each segment's first chunk followed by its extra chunks. readNextDecompressedBlock
        /// consumes the sizes in this same order.
        /// </summary>
        private List<int> decomBlockSizes = new List<int>();

        /// <summary>
        /// Cursors into decomBlockSizes and compressedBlockIds. They are reset to zero at the start
        /// of each write pass.
        /// </summary>
        private int index;
        private int idIndex;

        private TreeView tv;

        /// <summary>
        /// The order matters: load must fill decIo before parseDecompressedData can split it. Both
        /// throw on malformed input.
        /// </summary>
        public AssassinsCreedSave(CoreIO io, AssassinsCreedMagic magic)
        {
            this.io = io;
            this.magic = magic;

            load();
            parseDecompressedData();
        }        

        private void load()
        {
            // Little-endian by default, so record fields read as little-endian. Header words in io
            // are read with an explicit BigEndian.
            decIo = new CoreIO(new System.IO.MemoryStream(), EndianStyle.LittleEndian);

            // The first big-endian Int32 must equal the enum value of the format the caller chose.
            if (io.Reader.ReadInt32(EndianStyle.BigEndian) != (int)magic)
            {
                throw new Exception("Invalid header");
            }

            if (io.Reader.ReadInt32(EndianStyle.BigEndian) != 0xFEDBAC)
            {
                throw new Exception("Invalid header");
            }


            // AC2 data is not decompressed. The rest of the file is copied into decIo as-is and
            // written back unchanged after the two header words.
            if (magic == AssassinsCreedMagic.AC2)
            {
                byte[] dat = io.Reader.ReadBytes((int)(io.Length - io.Position));
                
                decIo.Writer.Write(dat);

                return;
            }
            // Struct M1

            if (magic != AssassinsCreedMagic.ACArcade)
            {
                // Formats other than ACArcade require eight zero bytes at this point.
                if (io.Reader.ReadInt64(EndianStyle.BigEndian) != 0)
                {
                    throw new Exception("Invalid header");
                }
            }

            blockId = io.Reader.ReadInt32(EndianStyle.BigEndian);

            // Struct M2

            int dataSize = 0;
            // With a blockId of zero there is no leading block, and decomBlockSizes starts with
            // the first segment's size.
            if (blockId != 0)
            {
                // Unlike the surrounding header words, this is read without an explicit
                // endianness. The header that follows it is read before the size is checked.
                dataSize = io.Reader.ReadInt32();
                decomBlockSizes.Add(dataSize);
                header = new AssassinsCreedHeader(io);
                if (dataSize < 0)
                {
                    throw new Exception("Invalid block length");
                }
                // Rejects a compressed length that is negative or larger than the bytes left,
                // before any buffer is allocated.
                checkLength(io, header.compressedLength);
                byte[] data = io.Reader.ReadBytes(header.compressedLength);
                byte[] decData = decompress(header.compressionMethod, data, dataSize);
                decIo.Writer.Write(decData);
            }

            // Runs once for most formats. For ACArcade it repeats while bytes remain, reading one
            // more segment on each pass.
            do // This fixes multiple compression blocks in the second block.
            {
                Array.Resize(ref counter, counter.Length + 1);
                Array.Resize(ref subHeader, subHeader.Length + 1);
                Array.Resize(ref totalLengthOfBlock2, totalLengthOfBlock2.Length + 1);

                // A zero value is rejected. The value is only stored, so that
                // writeMainCompressedBlocks can write it back.
                totalLengthOfBlock2[totalLengthOfBlock2.Length - 1] = io.Reader.ReadInt32(EndianStyle.BigEndian);
                if (totalLengthOfBlock2[totalLengthOfBlock2.Length - 1] == 0)
                {
                    throw new Exception("Invalid segment header (4)");
                }

                // ACArcade segments carry 1 here and other formats 3. writeMainCompressedBlocks
                // writes the same values.
                if (magic == AssassinsCreedMagic.ACArcade)
                {
                    if (io.Reader.ReadInt32(EndianStyle.BigEndian) != 1)
                    {
                        throw new Exception("Invalid segment header (3)");
                    }
                }
                else
                {
                    if (io.Reader.ReadInt32(EndianStyle.BigEndian) != 3)
                    {
                        throw new Exception("Invalid segment header (3)");
                    }
                }

                if (io.Reader.ReadInt32(EndianStyle.BigEndian) != 0xCAFE00)
                {
                    throw new Exception("Invalid segment header (4)");
                }

                // The segment's total decompressed size across all its chunks, read without an
                // explicit endianness. Zero is rejected.
                counter[counter.Length - 1] = io.Reader.ReadInt32();

                if (counter[counter.Length - 1] == 0)
                {
                    throw new Exception("Invalid counter");
                }

                subHeader[subHeader.Length - 1] = new AssassinsCreedHeader(io);
                // The sub-header's compressedCounter is used as the decompressed size of the
                // segment's first chunk.
                decomBlockSizes.Add(subHeader[subHeader.Length - 1].compressedCounter);
                if (subHeader[subHeader.Length - 1].compressedCounter < 0)
                {
                    throw new Exception("Invalid block length");
                }
                checkLength(io, subHeader[subHeader.Length - 1].compressedLength);
                byte[] d = io.Reader.ReadBytes(subHeader[subHeader.Length - 1].compressedLength);

                byte[] decom = decompress(subHeader[subHeader.Length - 1].compressionMethod, d, subHeader[subHeader.Length - 1].compressedCounter);
                decIo.Writer.Write(decom);

                // Struct M5
                int comp = 0;
                int count = counter[counter.Length - 1];
                // Extra chunks are read until the remaining total equals the first chunk's size.
                // Example: counter 0x30000 with a first chunk of 0x20000 reads one extra chunk of
                // 0x10000, and count becomes 0x20000, which ends the loop. A zero flag byte also
                // ends the segment early.
                while (count != subHeader[subHeader.Length - 1].compressedCounter)
                {
                    // Struct M6
                    if (io.Reader.ReadByte() == 0)
                    {
                        break;
                    }

                    // Each extra chunk has a compressed length, a decompressed length and an id,
                    // in that order, followed by the compressed bytes.
                    comp = io.Reader.ReadInt32();
                    if (comp < 0)
                    {
                        throw new Exception("Failed");
                    }

                    dataSize = io.Reader.ReadInt32();
                    decomBlockSizes.Add(dataSize);
                    if (dataSize < 0)
                    {
                        throw new Exception("Invalid block length");
                    }

                    int id = io.Reader.ReadInt32();
                    compressedBlockIds.Add(id);

                    checkLength(io, comp);
                    byte[] dat = io.Reader.ReadBytes(comp);
                    byte[] decData = decompress(subHeader[subHeader.Length - 1].compressionMethod, dat, dataSize);
                    decIo.Writer.Write(decData);
                    // The loop ends only on an exact match. Sizes that skip past subHeader's value
                    // keep the loop going until a zero flag byte or an error from the reads.
                    count -= dataSize;
                }
            }
            while (magic == AssassinsCreedMagic.ACArcade && io.Position < io.Length);
        }

        /// <summary>
        /// Returns the list built at construction.
        /// </summary>
        public List<byte[]> GetSecondBlockInnerBlocks()
        {
            return secondBlocks;
        }

        /// <summary>
        /// Returns the record's own data array. Changing its contents changes what Write outputs.
        /// </summary>
        public byte[] GetSecondBlock()
        {
            return blocks[1].GetBlockData();
        }

        /// <summary>
        /// The length has to match because the record's stored length field is written back
        /// unchanged and the recorded chunk sizes slice decIo.
        /// </summary>
        public void SetSecondBlock(byte[] block)
        {
            if (block.Length != blocks[1].GetBlockData().Length)
            {
                throw new Exception("Inconsistant length detected.");
            }

            blocks[1].SetBlockData(block);
        }

        /// <summary>
        /// Records must be serialized into decIo before compression, because compression reads its
        /// input from decIo.
        /// </summary>
        public void Write()
        {
            // Write the actual decompressed data to the save stream.
            writeDecompressedData();

            // Write the main save file.
            writeMainCompressedBlocks();
        }

        /// <summary>
        /// Mirrors the layout that load reads. Only the compressed lengths are recomputed; every
        /// other field comes from what was read.
        /// </summary>
        private void writeMainCompressedBlocks()
        {
            io.Position = 0;
            decIo.Position = 0;
            index = 0;
            idIndex = 0;

            io.Writer.Write((Int32)magic, EndianStyle.BigEndian);
            io.Writer.Write(0xFEDBAC, EndianStyle.BigEndian);

            // The AC2 path writes back exactly the bytes that load copied.
            if (magic == AssassinsCreedMagic.AC2)
            {
                io.Writer.Write(decIo.ToArray());
                return;
            }

            
            if (magic != AssassinsCreedMagic.ACArcade)
            {
                io.Writer.Write((Int64)0x0, EndianStyle.BigEndian);
            }

            io.Writer.Write(blockId, EndianStyle.BigEndian);

            if (blockId != 0)
            {
                // Takes the next slice of decIo sized by decomBlockSizes, so the slices come out
                // in the order they were read.
                byte[] dat = readNextDecompressedBlock();
                byte[] cData = compress(header.compressionMethod, dat);

                // Updated before header.Write so that the stored length matches the new compressed
                // size.
                header.SetCompressedLength(cData.Length);

                // Writes the decompressed size in the same spot and encoding that load read it
                // from.
                io.Writer.Write(dat.Length);
                header.Write(io);
                io.Writer.Write(cData);
            }

            // Second block segments
            for (int i = 0; i < subHeader.Length; i++)
            {
                // Segment fields are written back in the order load read them.
                io.Writer.Write(totalLengthOfBlock2[i], EndianStyle.BigEndian);
                if (magic == AssassinsCreedMagic.ACArcade)
                {
                    io.Writer.Write(1, EndianStyle.BigEndian);
                }
                else
                {
                    io.Writer.Write(3, EndianStyle.BigEndian);
                }

                io.Writer.Write(0xCAFE00, EndianStyle.BigEndian);
                byte[] d = readNextDecompressedBlock();
                byte[] cd = compress(subHeader[i].compressionMethod, d);

                // As with the leading block, the stored compressed length must be set before the
                // sub-header is written.
                subHeader[i].SetCompressedLength(cd.Length);

                io.Writer.Write(counter[i]);
                subHeader[i].Write(io);
                io.Writer.Write(cd);

                int dSize = 0;
                int count = counter[i];
                // Uses the same counting rule as load. Each extra chunk is written as a flag byte
                // of 1, the compressed and decompressed lengths, the recorded id, and then the
                // compressed bytes.
                while (count != subHeader[i].compressedCounter)
                {
                    byte[] dcd = readNextDecompressedBlock();
                    byte[] cdcd = compress(subHeader[i].compressionMethod, dcd);

                    dSize = dcd.Length;

                    io.Writer.Write((byte)1);

                    io.Writer.Write(cdcd.Length); 
                    io.Writer.Write(dcd.Length);
                    io.Writer.Write(readNextDecompressedBlockId());
                    io.Writer.Write(cdcd);

                    count -= dSize; ;
                }               
            }
            io.Stream.SetLength(io.Position);
        }

        /// <summary>
        /// Throws unless 0 &lt;= length &lt;= bytes remaining from the current position. Example:
        /// with Length 100 and Position 90, a length of 10 passes and a length of 11 throws.
        /// </summary>
        private static void checkLength(CoreIO io, long length)
        {
            if (length < 0 || length > io.Length - io.Position)
            {
                throw new Exception("Invalid block length");
            }
        }

        /// <summary>
        /// Methods 0 and 1 share one LZO routine and method 2 uses LZO2A. Any other method returns
        /// null.
        /// </summary>
        private byte[] decompress(byte compressionMethod, byte[] compressedData, int decompressedLength)
        {
            if (compressionMethod == 0 || compressionMethod == 1)
            {
                return compressedData.LZODecompress(decompressedLength);
            }
            else if (compressionMethod == 2)
            {
                return compressedData.LZO2ADecompress(decompressedLength);
            }
            return null;
        }

        /// <summary>
        /// Uses the same method mapping as decompress, so each chunk is re-packed with the method
        /// it was read with.
        /// </summary>
        private byte[] compress(byte compressionMethod, byte[] decompressedData)
        {
            if (compressionMethod == 0 || compressionMethod == 1)
            {
                return decompressedData.LZOCompress();
            }
            else if (compressionMethod == 2)
            {
                return decompressedData.LZO2ACompress();
            }
            return null;
        }

        /// <summary>
        /// Reads from decIo's current position, so calls must come in the order the sizes were
        /// recorded. Each call advances both index and decIo.Position.
        /// </summary>
        private byte[] readNextDecompressedBlock()
        {        
            index++;

            if (decIo.Position + decomBlockSizes[index - 1] > decIo.Length)
            {
                throw new Exception("Unable to read next block to compress. Length exceeded decompressed data.");
            }

            if (index - 1 > decomBlockSizes.Count)
            {
                throw new Exception("Could not read next block to compress. Block sizes index was out of range.");
            }

            int len = decomBlockSizes[index - 1];

            return decIo.Reader.ReadBytes(len);
        }

        /// <summary>
        /// Returns the chunk ids in the order load recorded them.
        /// </summary>
        private int readNextDecompressedBlockId()
        {            
            idIndex++;

            if (idIndex - 1 > compressedBlockIds.Count)
            {
                throw new Exception("Could not read next block Id. Block Id index was out of range.");
            }

            return compressedBlockIds[idIndex - 1];
        }

        /// <summary>
        /// Each record constructor advances decIo, so records are read back to back until the end
        /// of the buffer. Record 1's entries use the default start: offset 0 with a fixed first
        /// length.
        /// </summary>
        private void parseDecompressedData()
        {
            decIo.Position = 0;
            while (decIo.Position < decIo.Length)
            {
                blocks.Add(new AssassinsCreedDecompressedBlock(decIo));
            }

            if (blocks.Count < 2)
            {
                throw new Exception("Invalid blocks detected!");
            }

            secondBlocks = readSettings(blocks[1].GetBlockData());
        }

        /// <summary>
        /// Overwrites decIo from the start. The buffer keeps its length only while every record
        /// keeps its size.
        /// </summary>
        private void writeDecompressedData()
        {
            decIo.Position = 0;
            foreach (AssassinsCreedDecompressedBlock block in blocks)
            {
                block.Write(decIo);
            }
        }

        /// <summary>
        /// Looks up a record by id and splits its data into entries. Throws when no record has that
        /// id.
        /// </summary>
        private List<byte[]> readDecompressedSettingsBlock(uint id)
        {
            AssassinsCreedDecompressedBlock dB = getDecompressedBlockById(id);

            if (dB == null)
            {
                throw new Exception("Unable to find the block setting by 0x" + id.ToString("X"));
            }

            return readSettings(dB.GetBlockData());
        }

        /// <summary>
        /// The word at byte 8 of the entry selects the start offset through getOffset. A length
        /// prefix is read there, so the entry needs at least 12 bytes.
        /// </summary>
        public List<byte[]> ReadBlocks(byte[] block)
        {
            uint id = BitConverter.ToUInt32(block, 8);

            return readSettings(block, true, getOffset(id));
        }

        /// <summary>
        /// Replaces an entry in original whose first four bytes match those of block. For a parent
        /// block, the scan starts at offset 0 with the fixed first length, as for record 1.
        /// Otherwise the offset comes from original's word at byte 8 and a length prefix is read
        /// there.
        /// </summary>
        public bool SetBlocks(ref byte[] original, byte[] block, int result, bool isParentBlock)
        {
            uint id = BitConverter.ToUInt32(block, 0);
            uint cId = BitConverter.ToUInt32(original, 8);
            return SetSettings(ref original, block, !isParentBlock, isParentBlock ? 0 : getOffset(cId), result);
        }

        /// <summary>
        /// Start offset of the child entries. The default is 0x27, and the listed ids override it,
        /// with separate tables for ACArcade and the other formats. Example: id 0xB1D0000 gives
        /// 0x2D outside ACArcade but stays at 0x27 for ACArcade.
        /// </summary>
        private int getOffset(uint unk)
        {
            int offset = 0x27;
            if (magic == AssassinsCreedMagic.ACArcade)
            {
                if (unk == 0x130000)
                {
                    offset = 0x23;
                }
                if (unk == 0xA1D0000 || unk == 0xA9D0000)
                {
                    offset = 0x29;
                }
                if (unk == 0x160000)
                {
                    offset = 0x1F;
                }
                if (unk == 0x9BD7FCBE)
                {
                    offset = 0x2C;
                }
                if (unk == 0x190000B1)
                {
                    
                    offset = 0x6A;
                }
                if (unk == 0x00000000)
                {
                    
                    offset = 0x3E;
                }
                if (unk == 0x9075ABBF)
                {
                    
                    offset = 0x2F;
                }
                if (unk == 0x19000025)
                {
                    
                    offset = 0x2B;
                }
            }
            else
            {
                if (unk == 0xA1D0000 || unk == 0xA9D0000 || unk == 0xB1D0000)
                {
                    offset = 0x2D;
                }
            }
            return offset;
        }

        /// <summary>
        /// Walks entries with the same layout rules as readSettings and counts the entries whose
        /// first word equals the replacement's. The match numbered result (zero-based) is
        /// overwritten in place, and block is reassigned to the resulting bytes. Returns false when
        /// no such match is reached.
        /// </summary>
        private bool SetSettings(ref byte[] block, byte[] replacement, bool readLength, long offset, int result)
        {
            CoreIO io = new CoreIO(block, EndianStyle.LittleEndian);

            io.Position += offset;

            // Without a length prefix, the first entry length is fixed: 0x08 for ACArcade and 0x11
            // otherwise.
            int length = readLength ? io.Reader.ReadInt32() : (magic == AssassinsCreedMagic.ACArcade ? 0x08 : 0x11);

            uint checkId = BitConverter.ToUInt32(replacement, 0);

            int index = 0;
            while (length >= 0)
            {
                // An entry that would run past the end stops the search with false, and nothing is
                // changed.
                if (io.Position + length > io.Length)
                {
                    return false;
                }

                if (io.Reader.ReadUInt32() == checkId)
                {
                    if (index == result)
                    {
                        // A replacement of a different size would shift every following entry, so
                        // it is rejected.
                        if (replacement.Length != length)
                        {
                            throw new Exception("New block is inconsistant with orignal block length.");
                        }
                        // Steps back over the id so that the replacement covers the entry from its
                        // first byte.
                        io.Position -= 4;
                        io.Writer.Write(replacement);
                        block = io.ToArray();
                        return true;
                    }
                    else
                    {
                        index += 1;
                    }
                }
                // Steps back over the id so that the whole entry is skipped, including those four
                // bytes.
                io.Position -= 4;
                
                byte[] d = io.Reader.ReadBytes(length);
                // Each entry is followed by the length of the next one. A zero length ends a
                // group.
                length = io.Reader.ReadInt32();
                if (length == 0)
                {
                    // When 0x20 or fewer bytes remain, the walk ends. Otherwise a fixed gap (0x16
                    // for ACArcade, 0x1b otherwise) is skipped and the next length is read.
                    // Example: with Length 0x100, Position 0xE0 continues and 0xE1 stops.
                    if (io.Position + 0x1F >= io.Length)
                    {
                        break;
                    }
                    io.Position += magic == AssassinsCreedMagic.ACArcade ? 0x16 : 0x1b;
                    length = io.Reader.ReadInt32();
                }                
            }

            return false;
        }

        /// <summary>
        /// Splits a buffer into a list of entry byte arrays, using the same length-chain rules as
        /// SetSettings. A negative length ends the loop.
        /// </summary>
        private List<byte[]> readSettings(byte[] block, bool readLength = false, long offset = 0)
        {
            List<byte[]> settings = new List<byte[]>();

            CoreIO io = new CoreIO(block, EndianStyle.LittleEndian);

            io.Position += offset;

            int length = readLength ? io.Reader.ReadInt32() : (magic == AssassinsCreedMagic.ACArcade ? 0x08 : 0x11);


            while (length >= 0)
            {
                // An entry that would overrun the buffer ends parsing, and the entries read so far
                // are returned.
                if (io.Position + length > io.Length)
                {
                    return settings;
                }
                byte[] d = io.Reader.ReadBytes(length);
                length = io.Reader.ReadInt32();

                settings.Add(d);

                if (length == 0)
                {
                    // Uses the same end-of-group rule as SetSettings: at 0x20 or fewer remaining
                    // bytes it stops, otherwise it skips the format's fixed gap and reads the next
                    // length.
                    if (io.Position + 0x1F >= io.Length)
                    {
                        break;
                    }
                    io.Position += magic == AssassinsCreedMagic.ACArcade ? 0x16 : 0x1b;
                    length = io.Reader.ReadInt32();
                }                
            }

            return settings;
        }        

        /// <summary>
        /// By default returns at most the first match.
        /// </summary>
        public byte[][] FindSettingsBlock(List<byte[]> blocks, uint searchId, int results = 1)
        {
            return findSettingsBlock(blocks, searchId, results);
        }

        /// <summary>
        /// Compares each entry's first little-endian UInt32 with searchId and returns matches in
        /// list order. It returns an empty array when nothing matches. A results value of 0 or less
        /// never equals the count, so every match is returned.
        /// </summary>
        private byte[][] findSettingsBlock(List<byte[]> blocks, uint searchId, int results)
        {
            CoreIO io;
            uint blockId = 0x00;
            byte[][] settingsBlock = new byte[0][];

            for (int i = 0; i < blocks.Count; i++)
            {
                io = new CoreIO(blocks[i], EndianStyle.LittleEndian);
                blockId = io.Reader.ReadUInt32();

                if (blockId == searchId)
                {
                    Array.Resize(ref settingsBlock, settingsBlock.Length + 1);
                    settingsBlock[settingsBlock.Length - 1] = io.ToArray();

                    if (settingsBlock.Length == results)
                    {
                        return settingsBlock;
                    }
                }
            }

            return settingsBlock;
        }

        /// <summary>
        /// Returns the first record with the given id, or null when none has it.
        /// </summary>
        private AssassinsCreedDecompressedBlock getDecompressedBlockById(uint id)
        {
            for (int i = 0; i < blocks.Count; i++)
            {
                if (blocks[i].id == id)
                {
                    return blocks[i];
                }
            }

            return null;
        }

        /// <summary>
        /// A record is a 30-byte header (9 raw bytes, Int32, byte, id, Int32, length, Int32)
        /// followed by length data bytes. Write emits the header fields unchanged.
        /// </summary>
        public class AssassinsCreedDecompressedBlock
        {
            private byte[] header;
            
            public uint id;
            private Int32 unk1;
            private byte unk2;
            private Int32 unk3;
            private Int32 length;
            private Int32 unk4;

            private byte[] data;

            /// <summary>
            /// Advances io past the whole record. checkLength keeps the data read inside the
            /// buffer.
            /// </summary>
            public AssassinsCreedDecompressedBlock(CoreIO io)
            {
                header = io.Reader.ReadBytes(0x09);
                unk1 = io.Reader.ReadInt32();
                unk2 = io.Reader.ReadByte();
                id = io.Reader.ReadUInt32();
                unk3 = io.Reader.ReadInt32();
                length = io.Reader.ReadInt32();
                unk4 = io.Reader.ReadInt32();
                
                checkLength(io, length);
                data = io.Reader.ReadBytes(length);
            }

            public byte[] GetBlockData()
            {
                return data;
            }

            /// <summary>
            /// The stored length field is not updated, so new data must have the original size.
            /// </summary>
            public void SetBlockData(byte[] newData)
            {
                data = newData;
            }

            public void Write(CoreIO io)
            {
                io.Writer.Write(header);
                io.Writer.Write(unk1);
                io.Writer.Write(unk2);
                io.Writer.Write(id);
                io.Writer.Write(unk3);
                io.Writer.Write(length);
                io.Writer.Write(unk4);
                io.Writer.Write(data);
            }
        }

        /// <summary>
        /// A 17-byte entry: id, two Int32 values, a byte, then value at byte offset 13. This
        /// matches the 17-byte check in populateTree.
        /// </summary>
        public class AssassinsCreedSettingsBlock
        {
            public uint id;
            public Int32 unk1;
            public Int32 unk2;
            public byte unk3;
            public Int32 value;

            private CoreIO io;

            public AssassinsCreedSettingsBlock(CoreIO io)
            {
                this.io = io;

                load();
            }

            private void load()
            {
                id = io.Reader.ReadUInt32();
                unk1 = io.Reader.ReadInt32();
                unk2 = io.Reader.ReadInt32();
                unk3 = io.Reader.ReadByte();
                value = io.Reader.ReadInt32();
            }

            /// <summary>
            /// Rewrites the fields over the CoreIO the entry was read from, starting at position 0,
            /// and returns its bytes.
            /// </summary>
            public byte[] Write()
            {
                io.Position = 0;
                io.Writer.Write(id);
                io.Writer.Write(unk1);
                io.Writer.Write(unk2);
                io.Writer.Write(unk3);
                io.Writer.Write(value);
                return io.ToArray();
            }
        }

        /// <summary>
        /// A 28-byte compression header (8+2+1+4+1+4+4+4), read and written with the stream's
        /// default endianness.
        /// </summary>
        public class AssassinsCreedHeader
        {
            public UInt64 magic;
            public short unk1;
            public byte compressionMethod;
            public Int32 unk3;
            public byte unk4;
            public Int32 compressedLength;
            /// <summary>
            /// load uses this as the decompressed size of a segment's first chunk.
            /// </summary>
            public Int32 compressedCounter;
            public Int32 unk7;

            public AssassinsCreedHeader(CoreIO io)
            {
                magic = io.Reader.ReadUInt64();
                unk1 = io.Reader.ReadInt16();
                compressionMethod = io.Reader.ReadByte();
                unk3 = io.Reader.ReadInt32();
                unk4 = io.Reader.ReadByte();
                compressedLength = io.Reader.ReadInt32();
                compressedCounter = io.Reader.ReadInt32();
                unk7 = io.Reader.ReadInt32();
            }

            public void Write(CoreIO io)
            {
                io.Writer.Write(magic);
                io.Writer.Write(unk1);
                io.Writer.Write(compressionMethod);
                io.Writer.Write(unk3);
                io.Writer.Write(unk4);
                io.Writer.Write(compressedLength);
                io.Writer.Write(compressedCounter);
                io.Writer.Write(unk7);
            }

            public void SetCompressedLength(int compressedLength)
            {
                this.compressedLength = compressedLength;
            }

            public void SetCompressedCounter(int compressedCounter)
            {
                this.compressedCounter = compressedCounter;
            }
        }

        /// <summary>
        /// Each value is the first big-endian Int32 of a save in that format. load checks it and
        /// writeMainCompressedBlocks writes it back.
        /// </summary>
        public enum AssassinsCreedMagic
        {
            AC2 = 0x10,
            ACArcade = 0x16,
            AC3 = 0x21,
            AC4 = 0x23
        }

        /// <summary>
        /// Fills the top level of the tree from record 1's entries. Deeper levels are loaded on
        /// selection. The first menu item saves the selected node's bytes to a file.
        /// </summary>
        public void AttachTreeView(TreeView tv)
        {
            this.tv = tv;
            this.tv.AfterSelect += tv_AfterSelect;
            populateTree(secondBlocks, this.tv.Nodes);
            ContextMenuStrip cm = new ContextMenuStrip();
            cm.Items.Add("Extract raw block data", null, dumpBlockData);
            cm.Items.Add("Replace raw block data");
            this.tv.ContextMenuStrip = cm;            
        }

        /// <summary>
        /// Writes the bytes stored in the selected node's Tag exactly as they are.
        /// </summary>
        private void dumpBlockData(object sender, EventArgs e)
        {
            if (tv.SelectedNode == null)
            {
                return;
            }
            using (SaveFileDialog sFD = new SaveFileDialog())
            {
                if (sFD.ShowDialog() == DialogResult.OK)
                {
                    System.IO.File.WriteAllBytes(sFD.FileName, (byte[])tv.SelectedNode.Tag);
                    MessageBox.Show("Block has been dumped to " + sFD.FileName);
                }
            }
        }

        private void injectBlockData(object sender, EventArgs e)
        {
            if (tv.SelectedNode == null)
            {
                return;
            }

            using (OpenFileDialog oFD = new OpenFileDialog())
            {
                if (oFD.ShowDialog() == DialogResult.OK)
                {
                    byte[] data = System.IO.File.ReadAllBytes(oFD.FileName);
                    TreeNode node = tv.SelectedNode;
                    byte[] rw = (byte[])node.Tag;
                    byte[] parent = null;
                    SetBlocks(ref rw, data, 0, false);
                    node.Tag = rw;
                    while (node.Parent != null)
                    {
                        parent = (byte[])node.Parent.Tag;
                        SetBlocks(ref parent, (byte[])node.Tag, 0, false);
                        node.Parent.Tag = parent;
                        node = node.Parent;
                    }

                    byte[] sec = GetSecondBlock();
                    SetBlocks(ref sec, parent, 0, true);
                }
            }
        }

        /// <summary>
        /// Loads children on first selection only. Entries shorter than 0x20 bytes count as leaves,
        /// and a node that already has children is only expanded.
        /// </summary>
        private void tv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            byte[] block = (byte[])e.Node.Tag;
            if (block == null)
            {
                return;
            }

            if (block.Length < 0x20)
            {
                return;
            }

            if (e.Node.Nodes.Count > 0)
            {
                e.Node.Expand();
                return;
            }

            try
            {
                populateTree(ReadBlocks(block), e.Node.Nodes);
            }
            catch (Exception ex)
            {
                // A parse failure is shown as a child node holding the entry id and the message,
                // so the tree stays usable.
                e.Node.Nodes.Add(new TreeNode(string.Format("Error while loading block: 0x{0} - Exception: {1}", BitConverter.ToUInt32(block, 0).ToString("X"), ex.Message)));
            }

            e.Node.Expand();
        }

        /// <summary>
        /// Each node is labelled with the hex id and hex length, and its Tag holds the entry's
        /// bytes. A 17-byte entry also shows its value, for example "0x10 - 0x11 = 500".
        /// </summary>
        private void populateTree(List<byte[]> rootBlocks, TreeNodeCollection nodes)
        {
            for (int i = 0; i < rootBlocks.Count; i++)
            {
                TreeNode node;
                uint id = BitConverter.ToUInt32(rootBlocks[i], 0);
                node = new TreeNode(string.Format("0x{0} - 0x{1}", id.ToString("X"), rootBlocks[i].Length.ToString("X")));
                node.Tag = rootBlocks[i];
                if (rootBlocks[i].Length == 17)
                {
                    AssassinsCreedSettingsBlock valueBlock = new AssassinsCreedSettingsBlock(new CoreIO(rootBlocks[i], EndianStyle.LittleEndian));
                    node.Text += " = " + valueBlock.value;
                }
                nodes.Add(node);
            }
        }
    }
}
