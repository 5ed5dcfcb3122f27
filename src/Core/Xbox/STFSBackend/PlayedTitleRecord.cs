/*
 * Serializes one played-game record as a fixed sequence: title id, possible then earned
 * achievement counts, possible then earned credit, an 11-byte block, one byte, a timestamp and a
 * null-terminated Unicode name. Read and Save walk the fields in the same order, so a record that
 * is read and saved unchanged keeps its layout.
 */
using System;
using System.IO;
using Modio.Core.IO;

namespace Modio.Core.Xbox.STFSBackend
{
    public class PlayedTitleRecord : IAllocatedSection
    {
        public AllocatedSection Section { get; set; }

        public int AchievementsEarned { get; set; }
        public int AchievementsPossible { get; set; }
        public int CreditEarned { get; set; }
        public int CreditPossible { get; set; }

        public DateTime LastPlayed { get; set; }
        public int TitleId { get; set; }
        public string TitleName { get; set; }

        public byte[] Unknown0 { get; set; }
        public byte Unknown1 { get; set; }

        public void Read(EndianReader reader)
        {
            TitleId = reader.ReadInt32();

            AchievementsPossible = reader.ReadInt32();
            AchievementsEarned = reader.ReadInt32();

            CreditPossible = reader.ReadInt32();
            CreditEarned = reader.ReadInt32();

            Unknown0 = reader.ReadBytes(11);
            Unknown1 = reader.ReadByte();

            // The 64-bit value is taken as a Windows file time in UTC, and Save turns it back with
            // ToFileTimeUtc.
            LastPlayed = DateTime.FromFileTimeUtc(reader.ReadInt64());
            TitleName = reader.ReadUnicodeNullTermString();
        }

        public void Save(EndianWriter writer)
        {
            writer.Write(TitleId);

            writer.Write(AchievementsPossible);
            writer.Write(AchievementsEarned);

            writer.Write(CreditPossible);
            writer.Write(CreditEarned);

            // A record built in code without Read has no block yet, so 11 zero bytes are written
            // to keep the width the reader expects.
            if (Unknown0 == null)
                Unknown0 = new byte[11];

            writer.Write(Unknown0);
            writer.Write(Unknown1);

            writer.Write(LastPlayed.ToFileTimeUtc());
            writer.WriteUnicodeNullTermString(TitleName);
        }
    }
}
