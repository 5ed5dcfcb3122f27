/*
 * Reads and edits an STFS content package from a file, byte array or stream, read big-endian
 * through one CoreIO kept in IO. Construction reads the package type, header and metadata, then
 * InitSTFS sets up the block layout and hash table cache, and ReadDirectories loads the directory
 * entries by following their block chain. Callers work with data-block numbers.
 * STFSComputeBackingDataNumber maps these to absolute 4 KB blocks that sit between the hash
 * tables, and GetBlockAddress turns those into byte offsets. Every hash entry change goes through
 * SetEntry, which rewrites each cached table from that level up to the top and then refreshes
 * ParentHash. Directory edits stay in DirectoryEntries until SaveDirectories or Save writes them
 * back.
 */
using Modio.Core.Hashing;
using Modio.Core.IO;
using System;
using System.Collections.Generic;
using System.IO;

namespace Modio.Core.Xbox.STFSBackend
{
    /// <summary>
    /// All members share the stream in IO and the one cached hash table per level, so a lookup for
    /// one block can replace the table another lookup loaded; GetLevelNTable reloads on demand.
    /// </summary>
    public class STFSContentPackage
    {
        #region Main Options
        public CoreIO IO { get; set; }
        public PackageTypes PackageType { get; set; }
        public STFSPackageHeader PackageHeader { get; set; }
        public STFSMetaData MetaData { get; set; }
        public List<STFSDirectoryEntry> DirectoryEntries { get; set; }

        /// <summary>
        /// Set true by the constructors and false by Read when the first 32-bit value is not an
        /// accepted package type; in that case PackageHeader, MetaData and DirectoryEntries stay
        /// unset.
        /// </summary>
        public bool IsValid { get; set; }
        #endregion
        #region STFS Options

        /// <summary>
        /// Byte offset of absolute block 0: the header size rounded up to a 0x1000 boundary, e.g.
        /// HeaderSize 0x971A gives (0xA719 &amp; 0xF000) = 0xA000.
        /// </summary>
        private int BlockBase;
        /// <summary>
        /// Strides used by STFSComputeLevelNBackingHashNumber: [0] between level-0 tables and [1]
        /// between level-1 tables, e.g. 0xAC = 170 + 2 and 0x723A = 170 * 172 + 2.
        /// </summary>
        private int[] BlockStep;
        /// <summary>
        /// Either 0 or 1; table counts are shifted left by it, so with 1 every hash table position
        /// takes two blocks.
        /// </summary>
        private int BlockShift;

        /// <summary>
        /// Index of the top hash level, 0 to 2, chosen from TotalBlockAllocated: up to 170 gives 0,
        /// up to 28900 gives 1, more gives 2.
        /// </summary>
        private int ParentHashLevel;
        /// <summary>
        /// Per-level cache, indexed by level: absolute block of the loaded table (-1 when none is
        /// loaded yet), its parsed table, and the SHA-1 of its raw bytes.
        /// </summary>
        int[] CurrentHashTableNums;
        HashTable[] CurrentHashTables;
        byte[][] CurrentHashTableHashes;

        #endregion
        /// <summary>
        /// Data blocks covered by one table at levels 0, 1 and 2: 170, 170² and 170³.
        /// </summary>
        private readonly int[] HashBlocksPerLevel = new int[]{170, 28900, 4913000};

        /// <summary>
        /// Parses immediately and leaves IO open, so later block reads and writes reuse the same
        /// file.
        /// </summary>
        public STFSContentPackage(string FileName)
        {
            IO = new CoreIO(FileName, EndianStyle.BigEndian);
            IO.Open(FileMode.Open);
            IsValid = true;
            Read();
        }

        /// <summary>
        /// The CoreIO built here only wraps the bytes; the stream constructor builds its own CoreIO
        /// around that stream.
        /// </summary>
        public STFSContentPackage(byte[] data)
            : this(new CoreIO(data, EndianStyle.BigEndian).Stream)
        {
        }

        public STFSContentPackage(Stream Stream)
        {
            IO = new CoreIO(Stream, EndianStyle.BigEndian);
            IO.Open(FileMode.Open);
            // Read takes the package type from the current position, so the stream is rewound
            // first.
            IO.Position = 0;
            IsValid = true;
            Read();
        }

        /// <summary>
        /// Writes default metadata and then a header into a new file, closes it, and reopens it
        /// through the file-name constructor so the returned object has gone through Read.
        /// </summary>
        public static STFSContentPackage Create(string FileName)
        {
            CoreIO IO = new CoreIO(FileName, EndianStyle.BigEndian, FileMode.Create);

            STFSPackageHeader Header = new STFSPackageHeader();
            Header.PackageType = PackageTypes.Console_Signed;

            STFSMetaData MetaData = new STFSMetaData();
            MetaData.Save(IO, Header.PackageType);
            Header.Save(IO);

            // The 32-bit write at 0xC000 also makes the file at least 0xC004 bytes long before it
            // is reopened.
            IO.Writer.BaseStream.Position = 0xC000;
            IO.Writer.Write(0x1000);

            IO.Close();
            return new STFSContentPackage(FileName);
        }

        protected virtual void Read()
        {
            // The first four bytes, big-endian, identify the package kind.
            PackageType = (PackageTypes)IO.Reader.ReadInt32();
            // (PackageTypes)(-65536) is the mask 0xFFFF0000, so any value whose upper 16 bits
            // match Profile_Embedded_Content is accepted whatever its lower half, and it is
            // normalised to that value below.
            if (PackageType == PackageTypes.Console_Signed ||
               PackageType == PackageTypes.LIVE_Signed ||
               PackageType == PackageTypes.PIRS_Signed ||
               (PackageType & (PackageTypes)(-65536)) == PackageTypes.Profile_Embedded_Content)
            {
                if ((PackageType & (PackageTypes)(-65536)) == PackageTypes.Profile_Embedded_Content)
                {
                    PackageType = PackageTypes.Profile_Embedded_Content;
                }
                // Order matters: InitSTFS needs MetaData.VolumeDescriptor, and ReadDirectories
                // needs the hash tables that InitSTFS loads.
                PackageHeader = new STFSPackageHeader(IO, PackageType);
                MetaData = new STFSMetaData(IO, PackageType);
                InitSTFS();
                ReadDirectories();
            }
            else
            {
                IsValid = false;
            }
        }

        /// <summary>
        /// Directories are written first because SaveDirectories can allocate blocks and change
        /// DirectoryBlock, DirectoryBlockCount, the block totals and ParentHash, which
        /// MetaData.Save then stores.
        /// </summary>
        public virtual void Save()
        {
            if (!IO.Opened) IO.Open();
            SaveDirectories();

            MetaData.Save(IO, PackageHeader.PackageType);
            PackageHeader.Save(IO);
        }

        /// <summary>
        /// Rebuilds the layout values and reloads the hash table cache from scratch; AllocateBlock
        /// calls it again after the tree gains a level.
        /// </summary>
        protected void InitSTFS()
        {
            // Setup basic STFS Values
            BlockBase = (MetaData.HeaderSize + 0xFFF) & 0xF000;
            // The lowest bit of BlockSeperation picks the layout: when set, shift 0 with strides
            // 0xAB/0x718F; when clear, shift 1 with strides 0xAC/0x723A.
            BlockShift = ((MetaData.VolumeDescriptor.BlockSeperation & 1) == 1) ? 0 : 1;
            BlockStep = ((MetaData.VolumeDescriptor.BlockSeperation & 1) == 1) ? new int[] { 0xAB, 0x718F } : new int[] { 0xAC, 0x723A };
            // A block base of 0xB000 forces the shift-1 layout whatever the bit says.
            if (BlockBase == 0xB000)
            {
                BlockShift = 1;
                BlockStep = new int[] { 0xAC, 0x723A };
            }

            // For example, 200 allocated blocks exceed 170 but not 28900, so the top level is 1.
            if (MetaData.VolumeDescriptor.TotalBlockAllocated <= HashBlocksPerLevel[1])
            {
                ParentHashLevel = (MetaData.VolumeDescriptor.TotalBlockAllocated <= HashBlocksPerLevel[0]) ? 0 : 1;
            }
            else ParentHashLevel = 2;

            CurrentHashTableNums = new int[ParentHashLevel + 1];
            CurrentHashTables = new HashTable[ParentHashLevel + 1];
            CurrentHashTableHashes = new byte[ParentHashLevel + 1][];

            // Lower levels start at -1 so the ReadHashBlock calls below cannot skip them as
            // already loaded.
            for (int i = 0; i < ParentHashLevel; i++)
            {
                CurrentHashTableNums[i] = -1;
            }

            // The top table sits at its level's block-0 position plus ParentHashTable as an offset
            // into the adjacent table blocks.
            CurrentHashTableNums[ParentHashLevel] = STFSComputeLevelNBackingHashNumber(0, ParentHashLevel);
            CurrentHashTableNums[ParentHashLevel] += MetaData.VolumeDescriptor.ParentHashTable;
            ReadHashBlock(CurrentHashTableNums[ParentHashLevel], ParentHashLevel);
            // Lower levels are loaded at their block-0 positions with no offset; later lookups
            // through GetLevelNTable add the offset stored in the level above.
            for (int i = 0; i < ParentHashLevel; i++)
            {
                ReadHashBlock(STFSComputeLevelNBackingHashNumber(0, i), i);
            }


        }

        /// <summary>
        /// Adds the hash table blocks that come before a data block. With BlockShift 1, block 0
        /// gives (170/170)&lt;&lt;1 = 2, so it is absolute block 2; block 170 gives 2*2 + 170 =
        /// 174, plus (29070/28900)&lt;&lt;1 = 2, so it is absolute block 176.
        /// </summary>
        private int STFSComputeBackingDataNumber(int blockNum)
        {
            int num1 = (blockNum + HashBlocksPerLevel[0]) / HashBlocksPerLevel[0];
            num1 <<= BlockShift;
            int num2 = num1 + blockNum;
            if (blockNum < HashBlocksPerLevel[0])
                return num2;
            num1 = (blockNum + HashBlocksPerLevel[1]) / HashBlocksPerLevel[1];
            num1 <<= BlockShift;
            num2 += num1;
            if (blockNum < HashBlocksPerLevel[1])
                return num2;
            num1 = ((blockNum + HashBlocksPerLevel[2]) / HashBlocksPerLevel[2]) << BlockShift;
            num2 += num1;
            return num2;
        }

        /// <summary>
        /// Returns the absolute block of the level-N table covering blockNum, before any offset
        /// from the parent entry. With BlockShift 1, level 0 for block 170 gives 172 + (1&lt;&lt;1)
        /// = 174, just below data block 170 at 176; level 1 for block 0 gives 0xAC.
        /// </summary>
        private int STFSComputeLevelNBackingHashNumber(int blockNum, int level)
        {
            // Starts as the level-1 stride for case 1 and is the answer for case 2; case 0
            // overwrites it.
            int num1 = BlockStep[1];
            int num2;
            int num3;
            switch (level)
            {
                case 0:
                    num2 = blockNum / HashBlocksPerLevel[0];
                    num1 = num2 * BlockStep[0];
                    if (num2 == 0)
                        return num1;

                    num2 = blockNum / HashBlocksPerLevel[1];
                    num3 = num2 + 1;
                    num1 += num3 << BlockShift;
                    if (num2 == 0)
                        return num1;

                    num2 = 1;
                    num2 <<= BlockShift;
                    return num1 + num2;
                case 1:
                    num2 = blockNum / HashBlocksPerLevel[1];
                    num3 = num2 * num1;
                    if (num2 == 0)
                        return num3 + BlockStep[0];

                    num2 = 1;
                    num2 <<= BlockShift;
                    return num2 + num3;
                case 2:
                    return num1;
                default:
                    // 0xFFFFFF is returned for any level above 2.
                    return 0xFFFFFF;
            }
        }

        /// <summary>
        /// For example, BlockBase 0xA000 and block 2 give 0xA000 + (2 &lt;&lt; 12) = 0xC000.
        /// Numbers above 0xFFFFFF give -1, which ReadBlock turns into null and WriteBlock into an
        /// exception.
        /// </summary>
        private int GetBlockAddress(int blockNum)
        {
            if (blockNum > 0xFFFFFF)
            {
                return -1;
            }
            return BlockBase + (blockNum << 12);
        }

        private HashEntry GetHashTableEntryData(int blockNum)
        {
            return GetHashTableEntry(blockNum, 0);
        }

        /// <summary>
        /// Makes sure the right level table is cached, then picks the entry by position within that
        /// table (blockNum % 170).
        /// </summary>
        private HashEntry GetHashTableEntry(int blockNum, int level)
        {
            GetLevelNTable(blockNum, level);
            return CurrentHashTables[level].HashEntries[blockNum % 170];
        }

        public int GetNextBlock(int blockNum)
        {
            // 0xFFFFFF ends a chain; it is passed back unchanged so walking off the end does no
            // table lookup.
            if (blockNum == 0xFFFFFF)
            {
                return 0xFFFFFF;
            }
            HashEntry entry = GetHashTableEntryData(blockNum);
            return entry.NextBlockNumber;
        }

        /// <summary>
        /// Marks the entry as in use with the given link and clears LevelNCurrentInUse;
        /// SetDataEntry then rewrites the hash tables up to the top.
        /// </summary>
        public void SetNextBlock(int blockNum, int nextBlock)
        {
            HashEntry hashTableEntryData = GetHashTableEntryData(blockNum);
            hashTableEntryData.Flags = new byte[] { 0x80, 0xFF, 0xFF, 0xFF };
            hashTableEntryData.NextBlockNumber = nextBlock;
            hashTableEntryData.LevelNCurrentInUse = 0;
            SetDataEntry(blockNum, hashTableEntryData);
        }

        // This function reads an absolute block.
        private byte[] ReadBlock(int blockNum)
        {
            // The stream is reopened lazily if something closed it.
            if (!IO.Opened)
                IO.Open();

            int address;

            // A null result marks an out-of-range block; ReadHashBlock replaces it with a zero
            // block.
            if ((address = GetBlockAddress(blockNum)) == -1) return null;

            IO.Stream.Position = address;
            return IO.Reader.ReadBytes(0x1000);
        }
        // This function Reads the data of the block of the nth block, i.e. it follows the hashtables to find the data block
        public byte[] ReadBlockData(int blockNum)
        {
            // Maps the data-block number to its absolute block; the stored hash is not checked on
            // read.
            return ReadBlock(STFSComputeBackingDataNumber(blockNum));
        }

        public void WriteBlockData(int blockNum, byte[] data)
        {
            // Hashes the data first so the level-0 entry, and through SetDataEntry every parent
            // table and ParentHash, is updated before the data itself is written at its backing
            // block.
            byte[] SHA1 = data.SHA1();

            HashEntry entry = GetHashTableEntryData(blockNum);
            entry.Hash = SHA1;
            SetDataEntry(blockNum, entry);
            int level0Block = STFSComputeBackingDataNumber(blockNum);
            WriteBlock(level0Block, data);
        }
        
        // This function writs an absolute block
        private void WriteBlock(int blockNum, byte[] data)
        {
            if (!IO.Opened)
                IO.Open();

            int address;

            // Unlike ReadBlock, an out-of-range block is an error here, since silently dropping a
            // write would leave hashes that describe data never stored.
            if ((address = GetBlockAddress(blockNum)) == -1)
                throw new Exception(string.Format("Invalid block number: 0x{0:X}", blockNum));
            
            IO.Writer.BaseStream.Position = address;
            IO.Writer.Write(data);
        }
        // Gets the directory structure of all directory entries inside a file path
        public List<STFSDirectoryEntry> GetDirentDirectories(string FilePath)
        {
            List<STFSDirectoryEntry> dirents = new List<STFSDirectoryEntry>();
            STFSDirectoryEntry entry = GetDirent(FilePath);
            // -1 stands for the root: a null entry (empty path, "\\" or a path not found) lists
            // the root's children.
            int index = -1;

            if (entry != null)
            {
                index = entry.Index;
            }

            if (index != -1)
            {
                // A path naming a file gives an empty list.
                if (!entry.IsDirectory)
                {
                    return dirents;
                }
            }

            for (int i = 0; i < DirectoryEntries.Count; i++)
            {
                if (DirectoryEntries[i].DirectoryIndex == index && DirectoryEntries[i].IsDirectory)
                {
                    dirents.Add(DirectoryEntries[i]);
                }
            }
            return dirents;
        }
        // Gets a list of all the files in the FilePath Variable
        public List<STFSDirectoryEntry> GetDirentFiles(string FilePath)
        {
            List<STFSDirectoryEntry> dirents = new List<STFSDirectoryEntry>();
            STFSDirectoryEntry entry = GetDirent(FilePath);
            int index = -1;

            if (entry != null)
            {
                index = entry.Index;
            }

            if (index != -1)
            {
                if (!entry.IsDirectory)
                {
                    return dirents;
                }
            }

            for (int i = 0; i < DirectoryEntries.Count; i++)
            {
                // Files also need IsValidEntry, so blank slots left by deletions are skipped.
                if (DirectoryEntries[i].DirectoryIndex == index && !DirectoryEntries[i].IsDirectory && DirectoryEntries[i].IsValidEntry)
                {
                    dirents.Add(DirectoryEntries[i]);
                }
            }
            return dirents;
        }

        /// <summary>
        /// Adds an in-memory entry only; nothing reaches the package until Save or another call
        /// runs SaveDirectories.
        /// </summary>
        public void CreateFile(string filePath)
        {
            CreateDirent(filePath, false);
        }
        private short CreateDirent(string filePath, bool isDirectory)
        {
            // 0x5C is the backslash; one leading separator is removed so paths resolve from the
            // root.
            if (filePath[0] == 0x5C)
            {
                filePath = filePath.Substring(1, filePath.Length - 1);
            }

            short dirent;
            // An existing path returns its index whether it is a file or a directory, so repeated
            // calls do not add duplicates.
            if ((dirent = GetDirentIndex(filePath)) != -1)
            {
                return dirent;
            }

            string[] fileDir = filePath.Split(new char[] { '\\' });
            short directory = -1;
            // Walks every parent component, creating missing ones as directories. For
            // "a\\b\\c.bin", a is found or made under root (-1), b under a, and c.bin is made
            // under b.
            for (int i = 0; i < fileDir.Length - 1; i++)
            {
                short newDirectory = GetDirentIndex(fileDir[i], directory);
                directory = (newDirectory != -1) ? newDirectory : CreateDirent(fileDir[i], true, directory);
            }
            return CreateDirent(fileDir[fileDir.Length - 1], isDirectory, directory);
        }
        private short CreateDirent(string fileName, bool isDirectory, short directoryIndex)
        {
            int ent = 0;
            // Reuses the first slot whose IsValidEntry is false, such as one blanked by a delete.
            for (; ent < DirectoryEntries.Count; ent++)
            {
                if (DirectoryEntries[ent].IsValidEntry == false) break;
            }
            if (ent == DirectoryEntries.Count)
            {
                ent = DirectoryEntries.Count;
                // With no free slot, 0x40 blank entries (one directory block's worth) are
                // appended, which keeps Count a multiple of 0x40 for SaveDirectories; ent already
                // points at the first new one.
                for (int tmp = 0; tmp < 0x40; tmp++)
                {
                    DirectoryEntries.Add(new STFSDirectoryEntry());
                }
            }

            DirectoryEntries[ent].Name = fileName;
            DirectoryEntries[ent].CurrentBlocksAllocated = 0;
            DirectoryEntries[ent].TotalBlocksAllocated = 0;
            // -1 means no data blocks yet; FreeBlocks returns 0 for it and DeleteFile skips
            // freeing when CurrentBlocksAllocated is 0.
            DirectoryEntries[ent].BlockNumber = -1;
            

            DirectoryEntries[ent].DirectoryIndex = directoryIndex;
            DirectoryEntries[ent].FileSize = 0;
            DirectoryEntries[ent].CreateTime = DateTime.Now;
            DirectoryEntries[ent].ModTime = DateTime.Now;
            DirectoryEntries[ent].IsDirectory = isDirectory;
            // Index must equal the list position, because paths and parent links are resolved
            // through DirectoryEntries[Index].
            DirectoryEntries[ent].Index = ent;

            // Return the dirent of the file created or changed
            return (short)ent;
        }

        public void CreateDirectory(string filePath)
        {
            CreateDirent(filePath, true);
            // Unlike CreateFile, the new directory is written out at once.
            Save();
        }

        public bool FileExists(string filePath)
        {
            // Any exception counts as absent; an empty path, for one, throws when GetDirentIndex
            // reads filePath[0]. A directory with that path also counts.
            try
            {
                return GetDirentIndex(filePath) != -1;
            }
            catch
            {
                return false;
            }
        }
        public bool DirectoryExists(string filePath)
        {
            // No exception handling here, so an empty path throws instead of returning false.
            short direntIndex = GetDirentIndex(filePath);
            return direntIndex != -1 && DirectoryEntries[direntIndex].IsDirectory;
        }
        public void RenameDirent(STFSDirectoryEntry Dirent, string FileName)
        {
            // An invalid name is ignored without error, and a valid one changes only the in-memory
            // entry.
            if (!IsValidFilename(FileName))
            {
                return;
            }

            Dirent.Name = FileName;
        }

        public static bool IsValidFilename(string fileName)
        {
            // Names must have 1 to 0x28 (40) characters and none of the characters listed below.
            if (fileName.Length == 0 || fileName.Length > 0x28)
            {
                return false;
            }
            char[] invalidChars = new char[]
            {
                '>', '<', '=', '?', ':', ';', '"', '*', '+', ',', '/', '\\', '|'
            };

            if (fileName.IndexOfAny(invalidChars) != -1)
            {
                return false;
            }
            return true;
        }
        // Deletes a dirent at the specified file location
        public void Delete(string FilePath)
        {
            STFSDirectoryEntry dirent = GetDirent(FilePath);
            Delete(dirent);
        }
        public void Delete(STFSDirectoryEntry dirent)
        {
            // Rebuilds the path from Index so the private delete routines can look the entry up
            // again.
            string filePath = GetDirentFullPath(dirent.Index);
            if (dirent.IsDirectory)
            {
                DeleteDirectory(filePath);
            }
            else
            {
                DeleteFile(filePath);
            }
        }

        private void DeleteDirectory(string filePath)
        {
            // Children are collected and deleted before the directory slot itself, recursing into
            // subdirectories; every file and subdirectory deletion also saves the directory
            // blocks.
            List<STFSDirectoryEntry> Entries = GetDirentFiles("\\" + filePath);
            List<STFSDirectoryEntry> Directories = GetDirentDirectories("\\" + filePath); 
            
            // Free all the contents of the folder
            for (int i = 0; i < Entries.Count; i++)
            {
                DeleteFile(GetDirentFullPath(Entries[i].Index));
            }
            for (int i = 0; i < Directories.Count; i++)
            {
                DeleteDirectory(GetDirentFullPath(Directories[i].Index));
            }

            // Free the Diretory after the contents
            STFSDirectoryEntry dirent = GetDirent(filePath);
            // The slot is replaced by a blank entry rather than removed, so the list length and
            // the Index of every other entry stay the same.
            DirectoryEntries[dirent.Index] = new STFSDirectoryEntry();
            SaveDirectories();
        }

        private void DeleteFile(string filePath)
        {
            STFSDirectoryEntry Dirent = GetDirent(filePath);
            // Only files with allocated blocks release their chain back to the free count.
            if (Dirent.CurrentBlocksAllocated > 0)
                FreeBlocks(Dirent.BlockNumber);
            DirectoryEntries[GetDirent(filePath).Index] = new STFSDirectoryEntry();
            SaveDirectories();
        }
        // Gets a dirent from it's index
        public STFSDirectoryEntry GetDirent(int Index)
        {
            // Indexes the list directly, so an out-of-range index throws.
            return DirectoryEntries[Index];
        }
        // Gets a dirent from a specefic file path
        public STFSDirectoryEntry GetDirent(string FilePath)
        {
            // The root has no entry of its own; callers such as GetDirentFiles treat null as the
            // root.
            if (FilePath == "" || FilePath == "\\")
            {
                return null;
            }
            short direntIndex = GetDirentIndex(FilePath);
            if (direntIndex == -1)
            {
                return null;
            }
            return DirectoryEntries[direntIndex];
        }

        public STFSDirentStream GetDirentStream(string FilePath, FileMode mode)
        {
            short direntIndex = GetDirentIndex(FilePath);
            // Create, CreateNew and OpenOrCreate make a missing file; other modes on a missing
            // path return null.
            if (direntIndex == -1 && (mode == FileMode.Create || mode == FileMode.CreateNew || mode == FileMode.OpenOrCreate))
            {
                CreateFile(FilePath);
                direntIndex = GetDirentIndex(FilePath);
            }
            else
            {
                if (direntIndex == -1)
                {
                    return null;
                }
                // CreateNew on an existing path fails with IOException.
                if (direntIndex > -1 && mode == FileMode.CreateNew)
                {
                    throw new IOException();
                }
            }
            STFSDirentStream stm = new STFSDirentStream(this, direntIndex);
            // Create and CreateNew truncate the stream to zero length; OpenOrCreate keeps existing
            // content because the outer test excludes it.
            if (mode != FileMode.OpenOrCreate)
            {
                switch (mode)
                {
                    case FileMode.CreateNew:
                    case FileMode.OpenOrCreate:
                    case FileMode.Create:
                        if (stm.Length != 0)
                        {
                            stm.SetLength(0);
                        }
                        break;
                }
            }
            return stm;
        }

        public STFSDirentStream GetDirentStream(string FilePath)
        {
            return GetDirentStream(FilePath, FileMode.Open);
        }
        // Returns the path of a dirent with the root
        public string GetDirentFullPath(int dirent)
        {
            // -1 is the root, whose path is empty.
            if (dirent == -1)
            {
                return "";
            }
            return GetFullDirentPath(DirectoryEntries[dirent]);
        }
        // Returns the path of a dirent with the file name
        public string GetFullDirentPath(STFSDirectoryEntry dirent)
        {
            // Walks parent links, putting each parent name in front. If "c.bin" sits in "b" and
            // "b" in "a" under the root, the result is "a\\b\\c.bin", with no leading separator.
            string path = dirent.Name;
            int depth = 0;
            while (dirent.DirectoryIndex != -1)
            {
                // A parent index outside the list, or more steps than there are entries (a cycle
                // in the parent links), throws instead of looping forever.
                if (dirent.DirectoryIndex < 0 || dirent.DirectoryIndex >= DirectoryEntries.Count || ++depth > DirectoryEntries.Count)
                {
                    throw new InvalidDataException(string.Format("Invalid directory index: {0}", dirent.DirectoryIndex));
                }
                dirent = DirectoryEntries[dirent.DirectoryIndex];
                path = dirent.Name + @"\" + path;
            }
            return path;
        }
        // Returns the path of a dirent without the file name
        public string GetDirentDirectoryPath(int dirent)
        {
            if (dirent == -1)
            {
                return string.Empty;
            }
            return GetDirentDirectoryPath(DirectoryEntries[dirent]);
        }
        // Returns the path of a direntwithout the file name
        public string GetDirentDirectoryPath(STFSDirectoryEntry dirent)
        {
            // An entry in the root has an empty directory path; otherwise the parent's full path
            // ends with a separator.
            if (dirent.DirectoryIndex == -1)
            {
                return string.Empty;
            }
            return (GetFullDirentPath(DirectoryEntries[dirent.DirectoryIndex]) + @"\");
        }

        /// <summary>
        /// Linear scan for an exact, case-sensitive name under the given parent; the first match
        /// wins.
        /// </summary>
        private short GetDirentIndex(string fileName, int directoryIndex)
        {
            for (short i = 0; i < DirectoryEntries.Count; i++)
            {
                if (DirectoryEntries[i].Name == fileName && DirectoryEntries[i].DirectoryIndex == directoryIndex)
                {
                    return i;
                }
            }
            return -1;
        }
        private short GetDirentIndex(string filePath)
        {
            if (filePath[0] == 0x5C)
            {
                filePath = filePath.Substring(1, filePath.Length - 1);
            }

            // Resolves all components but the last; -1 for a multi-part path means a folder on the
            // way is missing, while a single-part path is looked up under the root.
            int directoryIndex = GetDirentDirectoryIndex(filePath);
            string[] fileDir = filePath.Split(new char[] { '\\' });
            if (directoryIndex == -1 && fileDir.Length > 1)
            {
                // A folder on the way is missing.
                return -1;
            }
            
            for (short i = 0; i < DirectoryEntries.Count; i++)
            {
                if (DirectoryEntries[i].Name == fileDir[fileDir.Length - 1] && DirectoryEntries[i].DirectoryIndex == directoryIndex)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Follows every component except the last from the root. For "a\\b\\c" it finds a under -1
        /// and then b under a, and returns b's index; a single component gives -1 (the root), as
        /// does a missing folder.
        /// </summary>
        private short GetDirentDirectoryIndex(string directory)
        {
            if (directory[0] == 0x5C)
            {
                directory = directory.Substring(1, directory.Length - 1);
            }


            string[] fileDir = directory.Split(new char[] { '\\' });
            
            short directoryIndex = -1;
            for (int j = 0; j < fileDir.Length; j++)
            {
                if (fileDir.Length - 1 != j)
                {
                    directoryIndex = GetDirentIndex(fileDir[j], directoryIndex);
                    if (directoryIndex == -1)
                    {
                        break;
                    }
                }
            }
            return directoryIndex;
        }

        /// <summary>
        /// Walks a chain from startBlock, releasing each link and adding the count to
        /// TotalUnusedBlocks. For chain 5 → 9 → end, block 9 is freed in the loop, then block 5
        /// after it, giving 2.
        /// </summary>
        public int FreeBlocks(int startBlock)
        {
            // Both -1 and 0xFFFFFF mean the entry owns no blocks.
            if (startBlock == 0xFFFFFF || startBlock == -1)
            {
                return 0;
            }

            int freedCount = 0;
            int blockNum = 0xFFFFFF;
            int nextBlock = 0xFFFFFF;

            // Remembers every block seen so a chain that links back on itself throws instead of
            // looping forever.
            HashSet<int> visited = new HashSet<int>();
            visited.Add(startBlock);

            blockNum = GetNextBlock(startBlock);
            nextBlock = GetNextBlock(blockNum);
            while (blockNum != 0xFFFFFF)
            {
                if (!visited.Add(blockNum))
                {
                    throw new InvalidDataException(string.Format("Block chain loops at block: 0x{0:X}", blockNum));
                }
                HashEntry hashTableEntryData = GetHashTableEntryData(blockNum);
                hashTableEntryData.Flags = new byte[4];
                hashTableEntryData.HashFlags = HashFlags.Unallocated;
                SetDataEntry(blockNum, hashTableEntryData);
                blockNum = nextBlock;
                nextBlock = GetNextBlock(blockNum);
                freedCount++;
            }
            // The start block is handled after the loop: its flags are cleared and it is counted.
            HashEntry entry2 = GetHashTableEntryData(startBlock);
            entry2.Flags = new byte[4];
            SetDataEntry(startBlock, entry2);
            freedCount++;
            MetaData.VolumeDescriptor.TotalUnusedBlocks += freedCount;
            return freedCount;
        }
        public int AllocateBlock()
        {
            int newBlock = 0;
            // A block freed earlier is reused before the package grows.
            if (MetaData.VolumeDescriptor.TotalUnusedBlocks > 0)
                MetaData.VolumeDescriptor.TotalUnusedBlocks--;
            else
                MetaData.VolumeDescriptor.TotalBlockAllocated++;
            // The same thresholds as in InitSTFS, applied to the new total, show whether the hash
            // tree needs another level.
            int topLevel;
            if (MetaData.VolumeDescriptor.TotalBlockAllocated <= HashBlocksPerLevel[1])
            {
                topLevel = (MetaData.VolumeDescriptor.TotalBlockAllocated <= HashBlocksPerLevel[0]) ? 0 : 1;
            }
            else topLevel = 2;

            // For example, growing from 170 to 171 blocks moves the top from level 0 to level 1.
            // Blank tables are written at the new top position and two per lower level,
            // ParentHashTable is reset to 0, and InitSTFS reloads the cache.
            if (ParentHashLevel != topLevel)
            {
                int oldTopTableBlock = STFSComputeLevelNBackingHashNumber(0, ParentHashLevel);
                int parentHashTable = MetaData.VolumeDescriptor.ParentHashTable;
                int tableBlock = STFSComputeLevelNBackingHashNumber(0, topLevel);
                MetaData.VolumeDescriptor.ParentHashTable = 0;
                byte[] data = new byte[0x1000];
                WriteBlock(tableBlock++, data);
                WriteBlock(tableBlock++, data);

                for (int i = 0; i < topLevel; i++)
                {
                    WriteBlock(tableBlock++, data);
                    WriteBlock(tableBlock++, data);
                }
                MetaData.VolumeDescriptor.ParentHash = data.SHA1();
                InitSTFS();
                
                // Reads the old top table at its old position, including its old offset, so the
                // new top's first entry can record its hash and offset; entry 1 points at a blank
                // table.
                byte[] buffer2 = ReadBlock(oldTopTableBlock + parentHashTable);

                CurrentHashTables[topLevel].HashEntries[0].Hash = buffer2.SHA1();
                CurrentHashTables[topLevel].HashEntries[0].Level0Index = parentHashTable;
                
                CurrentHashTables[topLevel].HashEntries[1].Hash = data.SHA1();
                CurrentHashTables[topLevel].HashEntries[1].Level0Index = 0;
            }
            // Finds and claims the first free level-0 entry, then fills the block with zeros so
            // its stored hash matches its content.
            newBlock = GetNextDataBlockNum();
            byte[] buffer3 = new byte[0x1000];
            WriteBlockData(newBlock, buffer3);

            // A fresh entry marks the block in use as the end of its own chain (0xFFFFFF).
            HashEntry entry = new HashEntry(true)
            {
                HashFlags = HashFlags.AllocatedInUseCurrent,
                NextBlockNumber = 0xFFFFFF,
                Hash = buffer3.SHA1(),
                Flags = new byte[] { 0x80, 0xFF, 0xFF, 0xFF }
            };
            SetDataEntry(newBlock, entry);
            return newBlock;
        }

        private void SetDataEntry(int blockNum, HashEntry entry)
        {
            SetEntry(blockNum, 0, entry);
        }

        /// <summary>
        /// Replaces the entry in the cached table at the given level, then for each higher level
        /// stores the hash of the table just written below it. WriteHashBlock refreshes
        /// CurrentHashTableHashes[i], which the next iteration reads, so the bottom-up order is
        /// required.
        /// </summary>
        private void SetEntry(int blockNum, int level, HashEntry entry)
        {
            for (int i = level; i <= ParentHashLevel; i++)
            {
                if (i == level)
                {
                    int num2 = blockNum;
                    // Position within a table is blockNum % 170.
                    CurrentHashTables[i].HashEntries[num2 % HashBlocksPerLevel[0]] = entry;
                }
                else
                {
                    int num3 = level;
                    // Picks the divisor for the slot in the higher table: for level 0, blockNum /
                    // 170 (block 400 gives slot 2), switching to / 28900 once blockNum reaches
                    // 28900.
                    if (blockNum >= HashBlocksPerLevel[level + 1])
                    {
                        num3 = level + 1;
                    }

                    CurrentHashTables[i].HashEntries[blockNum / HashBlocksPerLevel[num3]].Hash = CurrentHashTableHashes[i - 1];
                }
                WriteHashBlock(i);
            }
            // The top table's hash is kept in the volume descriptor so MetaData.Save stores it.
            MetaData.VolumeDescriptor.ParentHash = CurrentHashTableHashes[ParentHashLevel];
        }

        private int GetAddressBlockIndex(int address)
        {
            // Converts a byte address into a block count and, for counts up to 0xB6000, subtracts
            // two per 170-block and 28900-block span counted up to it, plus one. For address
            // 0x5000: 5 − 2 − 2 − 1 = 0.
            int num = address / 0x1000;
            int num2 = (num + HashBlocksPerLevel[0]) / HashBlocksPerLevel[0];
            int num3 = (num + HashBlocksPerLevel[1]) / HashBlocksPerLevel[1];
            if (num <= 0xB6000)
            {
                return (num - (num2 * 2)) - (num3 * 2) - 1;
            }

            return num;
        }

        private int GetBlockIndexNum(int blockNum)
        {
            // Numbers up to 0xAB come back unchanged, and numbers from 0xB0 up go through
            // GetAddressBlockIndex; only 0xAC to 0xAF reach the search below.
            if ((blockNum <= 2) || (blockNum <= 0xAB))
            {
                return blockNum;
            }
            if (blockNum >= 0xB0)
            {
                return GetAddressBlockIndex(blockNum * 0x1000);
            }
            int num = 0;
            int num2 = 0;

            int num3 = ((blockNum + HashBlocksPerLevel[0]) / HashBlocksPerLevel[0]) - 1;
            int num4 = ((blockNum + HashBlocksPerLevel[1]) / HashBlocksPerLevel[1]) - 1;
            if ((num3 >= 2) && (num4 == 0))
            {
                num3++;
            }

            // Searches data-block numbers until one maps to blockNum, then adds two per counted
            // 170-block and 28900-block span.
            while (num < (0x1000 + blockNum))
            {
                if (STFSComputeBackingDataNumber(num2) == blockNum)
                {
                    return (num + (num3 * 2)) + (num4 * 2);
                }
                num++;
                num2++;
            }

            return blockNum;
        }

        private int GetNextDataBlockNum()
        {
            int blockNum = 0;
            if ((blockNum - 0x10) > MetaData.VolumeDescriptor.TotalBlockAllocated)
            {
                blockNum = MetaData.VolumeDescriptor.TotalBlockAllocated - 0x10;
            }
            // Scans level-0 entries from the bottom up to 170³, loading tables as needed. The
            // first empty entry is marked in use and written through SetEntry before its number is
            // returned; -1 means none was free.
            while (blockNum < HashBlocksPerLevel[2])
            {
                STFSComputeBackingDataNumber(blockNum);

                HashEntry entry = GetHashTableEntry(blockNum, 0);

                if (entry.Empty)
                {
                    entry.Flags = new byte[] { 0x80, 0xFF, 0xFF, 0xFF };
                    entry.HashFlags = HashFlags.AllocatedInUseCurrent;
                    SetEntry(blockNum, 0, entry);
                    return blockNum;
                }
                blockNum++;
            }
            return -1;
        }

        private void ReadHashBlock(int blockNum, int level)
        {
            // A cached lower-level table is not read again, but the top level is always reread,
            // which InitSTFS relies on after AllocateBlock writes a new top.
            if ((blockNum == CurrentHashTableNums[level])
                && (ParentHashLevel != level))
            {
                return;
            }
            byte[] data = ReadBlock(blockNum);
            // A null or empty read becomes a zero block, so a table beyond the end of the data
            // parses as all-empty entries.
            if (data == null) data = new byte[0x1000];
            if (data.Length == 0) data = new byte[0x1000];

            // The hash covers the raw block bytes, matching what SetEntry stores in the parent.
            CurrentHashTableHashes[level] = data.SHA1();
            CurrentHashTableNums[level] = blockNum;
            CurrentHashTables[level] = new HashTable(new EndianReader(new MemoryStream(data), EndianStyle.BigEndian));
        }

        private void GetLevelNTable(int blockNum, int level)
        {
            // The top table is loaded once by InitSTFS, and 0xFFFFFF marks no block, so neither
            // needs a lookup.
            if (level == ParentHashLevel)
            {
                return;
            }
            if (blockNum == 0xFFFFFF)
            {
                return;
            }

            // The base table position comes from the block number; the parent entry's Level0Index
            // is then added. For block 400 at level 0 with BlockShift 1: 2 * 0xAC + (1 << 1) =
            // 346, plus Level0Index from slot 400 / 170 = 2 of the level-1 table.
            int tableNum = STFSComputeLevelNBackingHashNumber(blockNum, level);
            int index = (blockNum >= HashBlocksPerLevel[level + 1]) ? level + 1 : level;
            HashEntry hashEntry = CurrentHashTables[level + 1].HashEntries[blockNum / HashBlocksPerLevel[index]];
            tableNum += hashEntry.Level0Index;

            if (CurrentHashTableNums[level] != tableNum)
            {
                ReadHashBlock(tableNum, level);
            }
        }

        private void WriteHashBlock(int level)
        {
            // Writes the cached table back to the block it was loaded from.
            byte[] d = CurrentHashTables[level].ToArray();
            int num = CurrentHashTableNums[level];
            // The top level is worked out again from the current TotalBlockAllocated, not read
            // from ParentHashLevel.
            int num2 = (MetaData.VolumeDescriptor.TotalBlockAllocated <= HashBlocksPerLevel[1]) ? ((MetaData.VolumeDescriptor.TotalBlockAllocated <= HashBlocksPerLevel[0]) ? 0 : 1) : 2;
            // At the top level's block-0 position the ParentHashTable offset is added, matching
            // where InitSTFS reads the top table.
            if ((level == num2) && (num == STFSComputeLevelNBackingHashNumber(0, level)))
            {
                num += MetaData.VolumeDescriptor.ParentHashTable;
            }
            WriteBlock(num, d);
            // The new hash is kept so SetEntry can pass it to the next level up.
            CurrentHashTableHashes[level] = d.SHA1();
        }

        protected void ReadDirectories()
        {
            DirectoryEntries = new List<STFSDirectoryEntry>();
            // Each directory block holds 0x40 entries, so the array gets DirectoryBlockCount *
            // 0x40 slots.
            STFSDirectoryEntry[] array = new STFSDirectoryEntry[0x40 * MetaData.VolumeDescriptor.DirectoryBlockCount];
            int blockNum = MetaData.VolumeDescriptor.DirectoryBlock;

            for (int j = 0; j < MetaData.VolumeDescriptor.DirectoryBlockCount; j++)
            {
                byte[] src = ReadBlockData(blockNum);
                MemoryStream input = new MemoryStream(src);
                EndianReader reader = new EndianReader(input, EndianStyle.BigEndian);

                for (int k = 0; k < 0x40; k++)
                {
                    STFSDirectoryEntry entry = new STFSDirectoryEntry(reader);
                    // Index equals the list position: for the second block (j = 1) and k = 3 it is
                    // 67.
                    entry.Index = (j * 0x40) + k;
                    array[(j * 0x40) + k] = entry;
                }
                // Directory blocks form a chain through the level-0 hash entries.
                blockNum = GetNextBlock(blockNum);
            }
            DirectoryEntries.AddRange(array);
        }

        private void SaveDirectories()
        {
            // Count stays a multiple of 0x40 (ReadDirectories and CreateDirent add whole blocks),
            // so this division drops no entries.
            int directoryBlockCount = DirectoryEntries.Count / 0x40;
            MetaData.VolumeDescriptor.DirectoryBlockCount = (short)directoryBlockCount;
            // A package with no directory block yet gets one allocated.
            if (MetaData.VolumeDescriptor.DirectoryBlock == 0xFFFFFF)
            {
                MetaData.VolumeDescriptor.DirectoryBlock = AllocateBlock();
            }
            int blockNum = MetaData.VolumeDescriptor.DirectoryBlock;
            for (int j = 0; j < MetaData.VolumeDescriptor.DirectoryBlockCount; j++)
            {
                byte[] data = new byte[0x1000];
                // This local named IO hides the IO property inside the loop, so the entries are
                // written to the 0x1000 buffer, not to the package.
                CoreIO IO = new CoreIO(data, EndianStyle.BigEndian);
                IO.Open(FileMode.Open);
                for (int k = 0; k < 0x40; k++)
                {
                    IO.Writer.Write(DirectoryEntries[k + (j * 0x40)].ToArray());
                }
                // Goes through WriteBlockData so the block's hash and every parent table are
                // refreshed along with the data.
                WriteBlockData(blockNum, IO.ToArray());
                if (j < (MetaData.VolumeDescriptor.DirectoryBlockCount - 1))
                {
                    // Follows the existing chain where there is one and extends it with a newly
                    // allocated, linked block where it ends.
                    int nextBlock = GetNextBlock(blockNum);
                    if (nextBlock == 0xFFFFFF)
                    {
                        nextBlock = AllocateBlock();
                        SetNextBlock(blockNum, nextBlock);
                    }
                    blockNum = nextBlock;
                }
            }
        }
    }
}
