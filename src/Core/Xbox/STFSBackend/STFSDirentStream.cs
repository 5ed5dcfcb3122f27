/*
 * A file inside an STFS package as a stream. The file's blocks are found once, from its first
 * block along the hash chain (or counted on when the entry says they are consecutive). Writes go
 * through the package, which hashes each block; growing allocates and links new blocks, shrinking
 * frees the tail. Flush (and Close) saves the file table, metadata and header hash.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Modio.Core.Xbox.STFSBackend
{
    public class STFSDirentStream : Stream
    {
        private const int BlockSize = 0x1000;

        private readonly STFSContentPackage package;
        private readonly STFSDirectoryEntry dirent;
        private readonly List<int> blocks = new List<int>();
        private long position;
        private bool changed;

        public STFSDirentStream(STFSContentPackage package, short direntIndex)
        {
            this.package = package;
            dirent = package.GetDirent(direntIndex);

            int count = (int)(((uint)dirent.FileSize + BlockSize - 1) / BlockSize);
            int block = dirent.BlockNumber;
            for (int i = 0; i < count; i++)
            {
                if (i > 0)
                {
                    block = dirent.IsConsecutive ? block + 1 : package.GetNextBlock(block);
                }
                if (block < 0 || block >= 0xFFFFFF)
                {
                    throw new InvalidDataException("The blocks of \"" + dirent.Name + "\" end before the file does.");
                }
                blocks.Add(block);
            }
        }

        public override bool CanRead { get { return true; } }
        public override bool CanSeek { get { return true; } }
        public override bool CanWrite { get { return true; } }

        public override long Length
        {
            get { return (uint)dirent.FileSize; }
        }

        public override long Position
        {
            get { return position; }
            set { position = value; }
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            if (origin == SeekOrigin.Current)
            {
                offset += position;
            }
            else if (origin == SeekOrigin.End)
            {
                offset += Length;
            }
            position = offset;
            return position;
        }

        /// <summary>
        /// The block's 0x1000 bytes; a block past the end of the package file reads as zeros.
        /// </summary>
        private byte[] ReadBlock(int index)
        {
            byte[] data = package.ReadBlockData(blocks[index]) ?? new byte[0];
            Array.Resize(ref data, BlockSize);
            return data;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int total = (int)Math.Max(0, Math.Min(count, Length - position));
            int done = 0;
            while (done < total)
            {
                int inBlock = (int)(position % BlockSize);
                int length = Math.Min(BlockSize - inBlock, total - done);
                Array.Copy(ReadBlock((int)(position / BlockSize)), inBlock, buffer, offset + done, length);
                position += length;
                done += length;
            }
            return done;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (position + count > Length)
            {
                SetLength(position + count);
            }
            while (count > 0)
            {
                int index = (int)(position / BlockSize);
                int inBlock = (int)(position % BlockSize);
                int length = Math.Min(BlockSize - inBlock, count);
                byte[] data = length == BlockSize ? new byte[BlockSize] : ReadBlock(index);
                Array.Copy(buffer, offset, data, inBlock, length);
                package.WriteBlockData(blocks[index], data);
                position += length;
                offset += length;
                count -= length;
            }
            changed = true;
        }

        public override void SetLength(long value)
        {
            if (value > int.MaxValue)
            {
                throw new IOException("A file in a package cannot be that large.");
            }
            int needed = (int)((value + BlockSize - 1) / BlockSize);

            // From here on the blocks are found through the chain, so a consecutive file gets one.
            if (dirent.IsConsecutive && needed != blocks.Count)
            {
                for (int i = 0; i < blocks.Count; i++)
                {
                    package.SetNextBlock(blocks[i], i + 1 < blocks.Count ? blocks[i + 1] : 0xFFFFFF);
                }
                dirent.IsConsecutive = false;
            }

            if (needed > blocks.Count)
            {
                while (blocks.Count < needed)
                {
                    int block = package.AllocateBlock();
                    if (block < 0)
                    {
                        throw new IOException("The package has no room for more blocks.");
                    }
                    if (blocks.Count > 0)
                    {
                        package.SetNextBlock(blocks[blocks.Count - 1], block);
                    }
                    blocks.Add(block);
                }
            }
            else if (needed < blocks.Count)
            {
                package.FreeBlocks(blocks[needed]);
                blocks.RemoveRange(needed, blocks.Count - needed);
                if (needed > 0)
                {
                    package.SetNextBlock(blocks[needed - 1], 0xFFFFFF);
                }
            }

            dirent.BlockNumber = blocks.Count > 0 ? blocks[0] : -1;
            dirent.CurrentBlocksAllocated = blocks.Count;
            dirent.TotalBlocksAllocated = blocks.Count;
            dirent.FileSize = (int)value;
            dirent.ModTime = DateTime.Now;
            changed = true;
        }

        public override void Flush()
        {
            if (changed)
            {
                changed = false;
                package.Save();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Flush();
            }
            base.Dispose(disposing);
        }
    }
}
