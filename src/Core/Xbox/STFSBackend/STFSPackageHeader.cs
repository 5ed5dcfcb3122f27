/*
 * The signature block at the start of a package. CON/LIVE/PIRS: the magic, 0x228 bytes of
 * certificate and signature (CON) or signature and padding (LIVE, PIRS) from 0x4, the license
 * entries at 0x22C and at 0x32C the SHA-1 of the header from 0x344 to the first hash table.
 * Profile embedded content: certificate and signature from 0x0 and the SHA-1 of 0x23C-0x1000 at
 * 0x228. Save rewrites the header hash and keeps the signature as it was: no signing key ships
 * with the program.
 */
using System;
using Modio.Core.IO;

namespace Modio.Core.Xbox.STFSBackend
{
    public class STFSPackageHeader
    {
        public PackageTypes PackageType { get; set; }
        public byte[] Signature { get; set; }
        public byte[] Licenses { get; set; }
        public byte[] HeaderHash { get; set; }

        public STFSPackageHeader()
        {
            PackageType = PackageTypes.Console_Signed;
            Signature = new byte[0x228];
            Licenses = new byte[0x100];
            HeaderHash = new byte[0x14];
        }

        public STFSPackageHeader(CoreIO io, PackageTypes packageType)
        {
            PackageType = packageType;
            if (packageType == PackageTypes.Profile_Embedded_Content)
            {
                io.Position = 0;
                Signature = io.Reader.ReadBytes(0x228);
                Licenses = new byte[0];
            }
            else
            {
                io.Position = 4;
                Signature = io.Reader.ReadBytes(0x228);
                Licenses = io.Reader.ReadBytes(0x100);
            }
            HeaderHash = io.Reader.ReadBytes(0x14);
        }

        /// <summary>
        /// Writes the block and the hash of the header as it now stands in io, so the metadata
        /// must be saved first.
        /// </summary>
        public void Save(CoreIO io)
        {
            int hashOffset, hashStart, hashEnd;
            if (PackageType == PackageTypes.Profile_Embedded_Content)
            {
                io.Position = 0;
                io.Writer.Write(Signature);
                hashOffset = 0x228;
                hashStart = 0x23C;
                hashEnd = 0x1000;
            }
            else
            {
                io.Position = 0;
                io.Writer.Write((int)PackageType);
                io.Writer.Write(Signature);
                io.Writer.Write(Licenses);
                io.Position = 0x340;
                hashOffset = 0x32C;
                hashStart = 0x344;
                hashEnd = (io.Reader.ReadInt32() + 0xFFF) & 0xF000;
            }

            io.Position = hashStart;
            byte[] header = io.Reader.ReadBytes(hashEnd - hashStart);
            // A new package is shorter than its header until its first block is written; the
            // rest reads as zeros.
            Array.Resize(ref header, hashEnd - hashStart);
            HeaderHash = header.SHA1();
            io.Position = hashOffset;
            io.Writer.Write(HeaderHash);
        }
    }
}
