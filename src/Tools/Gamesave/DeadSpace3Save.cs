/*
 * Unpacks a save through MC02, reading its data1 as a big-endian chain of blocks, each an id, a
 * size and size + 16 data bytes, ending at a zero id. The block with the inventory id holds six
 * resource counts at offset 20 followed by 28-byte item records, which Parse copies into
 * ResourceValues and InventoryItems for the form to edit. Save writes those fields back into the
 * same block bytes, reserializes every block, recomputes the 32-bit checksum kept in data0 bytes 8
 * to 11 and replaces the file's contents. A small catalog maps known item ids to names and
 * per-tile counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modio.Core.IO;
using Modio.Core.Classes;
using System.IO;
using Modio;

namespace Modio.Tools.Gamesave
{
    partial class DeadSpace3
    {
        private class DeadSpace3Save
        {
            /// <summary>
            /// One inventory record: id, 16-byte itemId, then two Int32 counts; the form edits only
            /// count1.
            /// </summary>
            public struct Item
            {
                public int id;
                public byte[] itemId;
                public int count1;
                public int count2;

                public string ToFailedItemString()
                {
                    // Each int becomes eight uppercase hex digits through X8, so an id of 5 gives
                    // 00000005.
                    return 
                        id.ToString("X8") +
                        ByteExtensions.ToHexString(itemId) +
                        count1.ToString("X8") +
                        count2.ToString("X8");
                }
            }

            /// <summary>
            /// size is the stored size field, while data holds size + 16 bytes.
            /// </summary>
            public struct Block
            {
                public uint id;
                public int size;
                public byte[] data;
            }

            public struct Resources
            {
                public int tungsten;
                public int semiconductor;
                public int scrapmetal;
                public int somaticgel;
                public int transducer;
                public int rationseals;
            }

            //Root IO
            CoreIO io;
            public Resources ResourceValues;
            MC02 mc02;

            //Other
            List<Block> Blocks = new List<Block>();
            public List<Item> InventoryItems = new List<Item>();
            public List<InventoryItem> InventoryItemsList = new List<InventoryItem>();

            public DeadSpace3Save(CoreIO fileIo)
            {
                // data1 is the block area read and rewritten through io; Save also updates the
                // checksum and reads the length fields in data0.
                mc02 = new MC02(fileIo.ToArray());
                io = new CoreIO(mc02.data1, EndianStyle.BigEndian);
                CreateItemList();
                Parse();
            }

            void Parse()
            {
                //Parsing all the blocks and assigning constant variables
                uint currentPointer = io.Reader.ReadUInt32();
                while (currentPointer != 0)
                {
                    //Parsing
                    int size = io.Reader.ReadInt32();
                    // A block's data runs 16 bytes past its size field, so size 100 reads 116
                    // bytes; the next read is the following block's id.
                    byte[] data = io.Reader.ReadBytes(size + 16);

                    //Saving the block
                    Block mBlock = new Block
                    {
                        id = currentPointer,
                        size = size,
                        data = data
                    };
                    Blocks.Add(mBlock);

                    //Getting the pointer for the next block
                    currentPointer = io.Reader.ReadUInt32();
                }

                // This id is how the inventory block is located here and again in
                // RecompileInventory.
                int inventoryBlockIndex = GetBlockById(3156310493);
                if (inventoryBlockIndex < 0)
                {
                    throw new Exception("We could not locate the inventory block from your save. It seems you haven't played the game enough.");
                }
                Block targetBlock = Blocks[inventoryBlockIndex];
                CoreIO inventoryIO = new CoreIO(targetBlock.data, EndianStyle.BigEndian);
                // Six Int32 values fill bytes 20 to 43, so the first item id sits at 44.
                inventoryIO.Position = 20;

                //Parsing Resources
                ResourceValues = new Resources
                {
                    tungsten = inventoryIO.Reader.ReadInt32(),
                    semiconductor = inventoryIO.Reader.ReadInt32(),
                    scrapmetal = inventoryIO.Reader.ReadInt32(),
                    somaticgel = inventoryIO.Reader.ReadInt32(),
                    transducer = inventoryIO.Reader.ReadInt32(),
                    rationseals = inventoryIO.Reader.ReadInt32()
                };


                //Parsing Inventory
                int itemID = inventoryIO.Reader.ReadInt32();
                // Each pass reads the rest of a 28-byte record, then the next id, so the id read
                // last, at the block's end, is never stored as an item.
                while (inventoryIO.Position < inventoryIO.Length)
                {
                    //Reading the data
                    byte[] id = inventoryIO.Reader.ReadBytes(16);
                    int count1 = inventoryIO.Reader.ReadInt32();
                    int count2 = inventoryIO.Reader.ReadInt32();

                    //Saving it
                    InventoryItems.Add(new Item { id = itemID, itemId = id, count1 = count1, count2 = count2 });

                    //Getting the next item id
                    itemID = inventoryIO.Reader.ReadInt32();
                }
            }

            /// <summary>
            /// RecompileInventory must run first so the edited inventory bytes are in Blocks before
            /// io is rewritten.
            /// </summary>
            public void Save(CoreIO fileIo)
            {
                //Compiling the inventory block
                RecompileInventory();

                //Compiling everything together
                io.Position = 0;
                // Uses the same id, size, data layout that Parse read and the same order, so
                // blocks of unchanged size keep their offsets.
                foreach (Block block in Blocks)
                {
                    io.Writer.Write(block.id);
                    io.Writer.Write(block.size);
                    io.Writer.Write(block.data);
                }

                mc02.data1 = io.ToArray();

                //Recalculating the checksum manually
                mc02.data0[8] = mc02.data0[9] = mc02.data0[10] = mc02.data0[11] = 0;
                // With bytes 8 to 11 already zeroed, bytes 12 to 15 give the big-endian count of
                // data1 bytes to sum; 00 00 01 00 gives 256.
                int size = (mc02.data0[12] << 24) + (mc02.data0[13] << 16) + (mc02.data0[14] << 8) + mc02.data0[15];
                // The first 128 bytes of data0 seed the sum, which then runs on over size bytes of
                // data1; the mask keeps the low 32 bits.
                uint finalSum = (uint)(CheckSum(mc02.data1, size, CheckSum(mc02.data0, 128, 0))) & uint.MaxValue;
                // Stored big-endian: 0x12345678 becomes 12 34 56 78 at bytes 8 to 11.
                mc02.data0[8] = (byte)(finalSum >> 24);
                mc02.data0[9] = (byte)((finalSum & 0xFF0000) >> 16);
                mc02.data0[10] = (byte)((finalSum & 0xFF00) >> 8);
                mc02.data0[11] = (byte)(finalSum & 0xFF);

                //Finally recompile and write to stream
                var finalBytes = mc02.Compile();

                // Truncating first means the old contents don't remain past the end of the new
                // bytes.
                fileIo.Stream.SetLength(0);
                fileIo.Writer.Write(finalBytes);
            }

            /// <summary>
            /// For each byte, it keeps the low 32 bits of the running value, multiplies by 65599
            /// and adds the byte; with seed 0 and bytes 01 02 it gives 1, then 65599 + 2 = 65601.
            /// Masking each step keeps the product well inside a long.
            /// </summary>
            long CheckSum(byte[] data, int size, long seed)
            {
                for (int i = 0; i < size; i++)
                {
                    uint a = (uint)(seed & uint.MaxValue);
                    long b = (long)(a);
                    long c = b * 65599L;
                    seed = (c + data[i]);
                }
                return seed;
            }

            /// <summary>
            /// Writes ResourceValues and every record, in list order, from offset 20 of the
            /// inventory block through a new CoreIO over its data, then copies the result over the
            /// block's data.
            /// </summary>
            void RecompileInventory()
            {
                int inventoryBlockIndex = GetBlockById(3156310493);
                CoreIO inventoryIO = new CoreIO(Blocks[inventoryBlockIndex].data, EndianStyle.BigEndian);
                inventoryIO.Position = 20;

                //Writing Resources
                inventoryIO.Writer.Write(ResourceValues.tungsten);
                inventoryIO.Writer.Write(ResourceValues.semiconductor);
                inventoryIO.Writer.Write(ResourceValues.scrapmetal);
                inventoryIO.Writer.Write(ResourceValues.somaticgel);
                inventoryIO.Writer.Write(ResourceValues.transducer);
                inventoryIO.Writer.Write(ResourceValues.rationseals);


                //Writing Inventory
                for(int i = 0; i < InventoryItems.Count; i++)
                {
                    var item = InventoryItems[i];
                    inventoryIO.Writer.Write(item.id);
                    inventoryIO.Writer.Write(item.itemId);
                    inventoryIO.Writer.Write(item.count1);
                    inventoryIO.Writer.Write(item.count2);
                }
                // A zero Int32 follows the last record in place of another id.
                inventoryIO.Writer.Write(0);

                //Copying the new inventory data back into the block
                var newInventoryBytes = inventoryIO.ToArray();
                inventoryIO.Close();
                Buffer.BlockCopy(newInventoryBytes, 0, Blocks[inventoryBlockIndex].data, 0, newInventoryBytes.Length);
            }

            /// <summary>
            /// Linear scan that returns the first block with the id, or -1 when none matches.
            /// </summary>
            int GetBlockById(uint id)
            {
                for(int i = 0; i < Blocks.Count; i++)
                {
                    if (Blocks[i].id == id)
                        return i;
                }
                return -1;
            }

            void CreateItemList()
            {
                InventoryItemsList.Add(new InventoryItem
                                       {
                                           Name = "Ammunition",
                                           HexItemId = "48CD288BFE6159934D314E4F4B554F42",
                                           CountPerTile = 20
                                       });
                InventoryItemsList.Add(new InventoryItem
                                       {
                                           Name = "Medium Med Pack",
                                           HexItemId = "4BC78C369D5DEC14544E454353574F4B",
                                           CountPerTile = 1
                                       });
                InventoryItemsList.Add(new InventoryItem
                                       {
                                           Name = "Small Med Pack",
                                           HexItemId = "4BC78C369D5B89BA544E454353574F4B",
                                           CountPerTile = 1
                                       });
                InventoryItemsList.Add(new InventoryItem
                                       {
                                           Name = "Stasis Pack",
                                           HexItemId = "4BC806EA40D9D6F7544E454353574F4B",
                                           CountPerTile = 3
                                       });

            }
            /// <summary>
            /// The comparison is exact and case-sensitive, so a catalog string must match
            /// ToHexString's output; it returns the first match or -1.
            /// </summary>
            public int GetItemIndexForItem(byte[] item)
            {
                var hexItem = item.ToHexString();
                for(int i = 0; i < InventoryItemsList.Count; i++)
                {
                    if(hexItem == InventoryItemsList[i].HexItemId)
                    {
                        return i;
                    }
                }

                return -1;
            }

            public class InventoryItem
            {
                string hexItemId = "";

                public string Name;
                public byte[] ItemId;
                public int CountPerTile;
                public string HexItemId
                {
                    get { return hexItemId; }
                    // Setting the hex string also fills ItemId, so the two forms stay in step.
                    set { ItemId = value.HexStringToBytes();  hexItemId = value; }
                }
            }
        }
    }
}
