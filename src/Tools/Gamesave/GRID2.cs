/*
 * Edits one integer field, shown as Fans, inside a GRID2 package. On open it pulls the SECUINFO
 * and PROGRESS.DAT files from the package filesystem, looks up the Progress entry in the table,
 * decompresses that many bytes of progress data and reads the value at a fixed offset. On save it
 * writes the value back, recompresses the progress data, records the new length and checksum in
 * the table, rechecksums the table and stores both files back into the package. Both files are
 * read as big-endian.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Modio.Core.Controls;
namespace Modio.Tools.Gamesave
{
    public partial class GRID2 : Tool
    {
        public GRID2()
            : base("434D0844", "GRID 2", false, true)
        {
            InitializeComponent();
        }

        Core.IO.CoreIO[] ios = new Core.IO.CoreIO[3];

        GRID2Save save;

        public override void AfterOpen()
        {
            // File names pass through EGOEngineStringEncode both here and when writing back, so
            // both directions address the same package entries.
            save = new GRID2Save(Package.Filesystem.GetFileData("SECUINFO".EGOEngineStringEncode()),
                Package.Filesystem.GetFileData("PROGRESS.DAT".EGOEngineStringEncode()));

            txtFans.Text = save.progress.fans.ToString();

        }

        public override void BeforeSave()
        {
            // int.Parse throws on text that is not a whole number; the text box only accepts
            // numbers from 0 to 999999999.
            save.progress.fans = int.Parse(txtFans.Text);
            save.Write();

            // Both buffers are taken after save.Write, so they carry the updated progress data and
            // table.
            Package.Filesystem.SetFileData("PROGRESS.DAT".EGOEngineStringEncode(), save.GetProgress());
            Package.Filesystem.SetFileData("SECUINFO".EGOEngineStringEncode(), save.GetSecuInfo());
        }

        public class GRID2Save
        {
            Core.IO.CoreIO secuinfoIo;
            Core.IO.CoreIO progressIo;
            EGO.SecuInfo.Info progressSecInfo;

            public GRID2Progress progress;
            EGO.SecuInfo secuinfo;

            /// <summary>
            /// Takes raw file bytes and wraps each buffer in its own big-endian stream.
            /// </summary>
            public GRID2Save(byte[] secuinfoIo, byte[] progressIo)
            {
                this.secuinfoIo = new Core.IO.CoreIO(secuinfoIo, Core.IO.EndianStyle.BigEndian);
                this.progressIo = new Core.IO.CoreIO(progressIo, Core.IO.EndianStyle.BigEndian);
                load();
            }

            private void load()
            {
                secuinfo = new EGO.SecuInfo(secuinfoIo);
                progressSecInfo = secuinfo.GetInfo(EGO.SecuInfo.InfoId.Progress);
                progress = new GRID2Progress(progressIo, progressSecInfo);
            }

            public void Write()
            {
                // Progress goes first because it updates dataLength, which limits the bytes
                // checksummed on the next line.
                progress.Write();
                progressIo.Position = 0;
                // Hashes only the first dataLength bytes from offset 0; if compression yields 3000
                // bytes, bytes 0 through 2999 are covered.
                progressSecInfo.checksum = secuinfo.Compute(progressIo.Reader.ReadBytes(progressSecInfo.dataLength));
                // The table is rewritten last so its own checksum covers the new Progress length
                // and checksum.
                secuinfo.Write();
            }

            public byte[] GetSecuInfo()
            {
                return secuinfoIo.ToArray();
            }

            public byte[] GetProgress()
            {
                return progressIo.ToArray();
            }

            public class GRID2Progress
            {
                Core.IO.CoreIO io;
                EGO.SecuInfo.Info info;

                Core.IO.CoreIO decIo;

                public int fans;

                public GRID2Progress(Core.IO.CoreIO io, EGO.SecuInfo.Info info)
                {
                    this.io = io;
                    this.info = info;
                    load();
                }

                private void load()
                {
                    // Reads exactly the length recorded in the Progress table entry, starting from
                    // the stream's current position.
                    byte[] progressCompressed = io.Reader.ReadBytes(info.dataLength);
                    decIo = new Core.IO.CoreIO(progressCompressed.DeflateDecompress(), Core.IO.EndianStyle.BigEndian);

                    // Reads the value as a big-endian int32 at a fixed offset in the decompressed
                    // data; Write patches the same offset.
                    decIo.Position = 20890;//fans?
                    fans = decIo.Reader.ReadInt32();
                }

                /// <summary>
                /// Patches the decompressed buffer in place, so every other byte is kept, then
                /// recompresses the whole buffer, writes it from offset 0 and stores the new
                /// compressed length in the entry.
                /// </summary>
                public void Write()
                {
                    decIo.Position = 20890;
                    decIo.Writer.Write(fans);

                    byte[] saveData = decIo.ToArray();
                    byte[] compressed = saveData.DeflateCompress();
                    io.Position = 0;
                    io.Writer.Write(compressed);
                    info.dataLength = compressed.Length;
                }

            }

            /// <summary>
            /// Decompresses an entry's bytes and tries to write them to a file on the desktop; any
            /// exception from that write is swallowed and nothing is kept in the object.
            /// </summary>
            public class GRID2Settings
            {
                Core.IO.CoreIO io;
                EGO.SecuInfo.Info info;
                public GRID2Settings (Core.IO.CoreIO io, EGO.SecuInfo.Info info)
                {
                    this.io = io;
                    this.info = info;
                    load();
                }

                private void load()
                {
                    Core.IO.CoreIO settingsIo = new Core.IO.CoreIO(io.Reader.ReadBytes(info.dataLength).DeflateDecompress(), Core.IO.EndianStyle.BigEndian);
                    try
                    {
                        System.IO.File.WriteAllBytes(Core.Misc.DesktopPath + "\\grid2.sett.dec", settingsIo.ToArray());
                    }
                    catch
                    {

                    }
                }
            }
        }
    }
}
