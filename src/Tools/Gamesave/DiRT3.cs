/*
 * Edits the experience points stored in a racing-game save inside a package's file system.
 * AfterOpen reads the SECUINFO and RACEHISTORY files into a DiRTSave, which reads XP at a fixed
 * per-game offset and keeps the security-info entry for the race-history data. BeforeSave puts the
 * edited XP back, recomputes that data's checksum through EGO.SecuInfo and writes both files back
 * to the package. Both overrides use the save field, so AfterOpen must run first.
 */
#region

using Modio.Core.IO;
using Modio.Fusion;

#endregion

namespace Modio.Tools.Gamesave
{
    public partial class DiRT3 : Tool
    {
        public DiRT3() : base("434D083D", "DiRT 3", true, true)
        {
            InitializeComponent();
        }

        #region Overrides of Tool

        public override void AfterOpen()
        {
            // File names go through EGOEngineStringEncode here and in BeforeSave, so reads and
            // writes address the same entries.
            save = new DiRTSave(Package.Filesystem.GetFileData("SECUINFO".EGOEngineStringEncode()),
                                Package.Filesystem.GetFileData("RACEHISTORY".EGOEngineStringEncode()),
                                DiRTSave.DiRTGame.DiRT3);

            txtXP.Text = save.raceHistory.xp.ToString();
        }

        public override void BeforeSave()
        {
            // int.Parse throws on empty or non-numeric text, which stops the save before anything
            // is written.
            save.raceHistory.xp = int.Parse(txtXP.Text);
            // Write must come before the two Get calls, which copy the whole buffers, so the
            // copies hold the new XP and checksum.
            save.Write();

            Package.Filesystem.SetFileData("SECUINFO".EGOEngineStringEncode(), save.GetSecuInfo());
            Package.Filesystem.SetFileData("RACEHISTORY".EGOEngineStringEncode(), save.GetRaceHistory());
        }

        #endregion

        private DiRTSave save;

        private void coreButton1_Click(object sender, System.EventArgs e)
        {
            txtXP.Text = int.MaxValue.ToString();
        }

        /// <summary>
        /// Holds both files as big-endian buffers; the race history is edited in place and the
        /// security info carries its checksum.
        /// </summary>
        public class DiRTSave
        {
            private CoreIO secuInfoIo;
            private CoreIO raceHistoryIo;
            private DiRTGame gameType;
            private EGO.SecuInfo.Info raceHistoryInfo;
            public EGO.SecuInfo secuInfo;
            public DiRTRaceHistory raceHistory;

            public DiRTSave(byte[] secuInfoData, byte[] raceHistoryData, DiRTGame gameType)
            {
                this.gameType = gameType;
                secuInfoIo = new CoreIO(secuInfoData, EndianStyle.BigEndian);
                raceHistoryIo = new CoreIO(raceHistoryData, EndianStyle.BigEndian);

                load();
            }

            private void load()
            {
                secuInfo = new EGO.SecuInfo(secuInfoIo);

                raceHistoryInfo = secuInfo.GetInfo(EGO.SecuInfo.InfoId.RaceHistory);

                raceHistory = new DiRTRaceHistory(raceHistoryIo, gameType, raceHistoryInfo);
            }

            /// <summary>
            /// Order matters: XP is written first so the checksum taken over GetData covers the new
            /// value, and only then is the security info serialized.
            /// </summary>
            public void Write()
            {
                raceHistory.Write();

                raceHistoryInfo.checksum = secuInfo.Compute(raceHistory.GetData());

                secuInfo.Write();
            }

            public byte[] GetSecuInfo()
            {
                return secuInfoIo.ToArray();
            }

            public byte[] GetRaceHistory()
            {
                return raceHistoryIo.ToArray();
            }

            public class DiRTRaceHistory
            {
                private CoreIO io;
                private EGO.SecuInfo.Info info;
                private DiRTGame gameType;
                public int xp;

                public DiRTRaceHistory(CoreIO io, DiRTGame gameType, EGO.SecuInfo.Info info)
                {
                    this.io = io;
                    this.gameType = gameType;
                    this.info = info;

                    load();
                }

                private void load()
                {
                    io.Position = getOffset();
                    xp = io.Reader.ReadInt32();
                }

                public void Write()
                {
                    io.Position = getOffset();
                    io.Writer.Write(xp);
                }

                /// <summary>
                /// Rewinds to 0 because load and Write leave the position after the XP field; only
                /// the first dataLength bytes named by the security-info entry are returned, which
                /// is the span the checksum is computed over.
                /// </summary>
                public byte[] GetData()
                {
                    io.Position = 0;
                    return io.Reader.ReadBytes(info.dataLength);
                }

                /// <summary>
                /// Offsets differ per game: DiRT3 gives 0x14C (byte 332) and Showdown 0x19C (byte
                /// 412); DiRT2 has no case and throws.
                /// </summary>
                private long getOffset()
                {
                    switch (gameType)
                    {
                        case DiRTGame.DiRT3:
                            return 0x14C;
                        case DiRTGame.Showdown:
                            return 0x19C;
                    }
                    throw new System.Exception("Invalid GameType");
                }
            }

            public enum DiRTGame
            {
                DiRT2,
                DiRT3,
                Showdown,
            }
        }
    }
}
