/*
 * Loads a per-game profile data file on top of the XDBF base class, sorting each allocated section
 * into a dictionary by namespace and section id, and writes every record back on save. The
 * constructor stores the title id and calls Read at once. Read relies on the base Read to fill
 * AllocatedSections before each section's data is parsed by its record type. Edits go through the
 * dictionaries: AddImage and AddInt32Setting allocate new sections and append index entries, and
 * UpdateSyncAndIndex stamps an entry with the next sync id. Save serializes every record through
 * GetRecordData and UpdateSection before the base Save, and GenerateTitleRecord derives
 * played-game totals from the achievement records.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Modio.Core.IO;

using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

using System.Xml.Serialization;

using Modio.Core.Xbox;
using Modio;

namespace Modio.Core.Xbox.STFSBackend
{
    // file is included in every game in 360, contains info on achievements and avatar awards etc
    // details how on http://free60.org/wiki/GPD

    public class GPD : XDBF
    {
        /// <summary>
        /// Title id given to the constructor; GenerateTitleRecord turns it into the numeric TitleId
        /// through Misc.TitleIdToInt.
        /// </summary>
        private string titleid;
        public string TitleId
        {
            get
            {
                return this.titleid;
            }
        }

        /// <summary>
        /// One index record per namespace, holding id and sync id pairs; filled by Read from
        /// section id 0x100000000 (id 1 for avatar awards) and extended by AddImage and
        /// AddInt32Setting.
        /// </summary>
        public Dictionary<Namespace, IndexRecord> IndexRecords { get; set; }
        /// <summary>
        /// One sync record per namespace, read from section id 0x200000000 (id 2 for avatar
        /// awards); its NextSync is the counter UpdateSyncAndIndex hands out.
        /// </summary>
        public Dictionary<Namespace, SyncRecord> SyncRecords { get; set; }
        /// <summary>
        /// The record dictionaries are keyed by section id, so each holds at most one record per
        /// id; Read throws on a repeated id because Dictionary.Add does.
        /// </summary>
        public Dictionary<Int64, AchievementRecord> AchievementRecords { get; set; }
        public Dictionary<Int64, ImageRecord> ImageRecords { get; set; }
        public Dictionary<Int64, SettingRecord> SettingRecords { get; set; }
        public Dictionary<Int64, PlayedTitleRecord> TitleRecords { get; set; }
        public Dictionary<Int64, StringRecord> StringRecords { get; set; }
        public Dictionary<Int64, AvatarAwardRecord> AvatarAwardRecords { get; set; }

        // SETTING VALUES
        // not sure about this number of chars actually
        const int SETTING_MAX_PICTURE_KEY_PATH = 100;

        // games define their own

        const int MAX_GAMERCARD_MOTTO = 44;

        /// <summary>
        /// Forces a regeneration of the title record
        /// </summary>
        /// <returns></returns>
        public PlayedTitleRecord GenerateTitleRecord()
        {
            // Builds a fresh record with no Section; it is returned, not added to TitleRecords.
            PlayedTitleRecord record = new PlayedTitleRecord();
            record.TitleId = Misc.TitleIdToInt(this.titleid);
            // The string record with id 32768 supplies the name; if it is absent the dictionary
            // indexer throws KeyNotFoundException.
            record.TitleName = this.StringRecords[32768].Value;
            // Stamped with the current UTC time on every call, so two calls give different
            // LastPlayed values.
            record.LastPlayed = DateTime.Now.ToUniversalTime();

            // Counts every achievement, earned or not.
            record.AchievementsPossible = AchievementRecords.Count;


            int creditPossible = 0;
            int creditEarned = 0;
            int achievementsEarned = 0;
            // each title record has the number of achievements earned/possible etc 
            for (int i = 0; i < AchievementRecords.Count; i++)
            {
                // Example: three achievements worth 10, 20 and 30 credit, with the first and third
                // achieved, give AchievementsEarned 2, CreditEarned 40 and CreditPossible 60.
                if (AchievementRecords.ElementAt(i).Value.Achieved)
                {
                    achievementsEarned++;
                    creditEarned += AchievementRecords.ElementAt(i).Value.Credit;
                }
                // Added whether the achievement is earned or not.
                creditPossible += AchievementRecords.ElementAt(i).Value.Credit;
             }
            record.AchievementsEarned = achievementsEarned;
            record.CreditEarned = creditEarned;
            record.CreditPossible = creditPossible;

            return record;

        }


        /// <summary>
        /// The dictionaries must exist before Read runs, since Read adds to them; the stream goes
        /// to the XDBF base first.
        /// </summary>
        public GPD(CoreIO stream, string titleid)
            : base(stream)
        {
            this.IndexRecords = new Dictionary<Namespace, IndexRecord>();
            this.SyncRecords = new Dictionary<Namespace, SyncRecord>();
            this.AchievementRecords = new Dictionary<Int64, AchievementRecord>();
            this.ImageRecords = new Dictionary<Int64, ImageRecord>();
            this.SettingRecords = new Dictionary<Int64, SettingRecord>();
            this.TitleRecords = new Dictionary<long, PlayedTitleRecord>();
            this.StringRecords = new Dictionary<Int64, StringRecord>();
            this.AvatarAwardRecords = new Dictionary<long, AvatarAwardRecord>();
            this.titleid = titleid;
            // Parsing happens inside the constructor, so a malformed file or a duplicate section
            // id throws here.
            this.Read();
        }

        public override void Read()
        {

            // Base Read must run first: it fills AllocatedSections, which the loop below walks.
            base.Read();

            // read all the important sections we understand atm
            foreach (AllocatedSection section in this.AllocatedSections)
            {
                // Positions the reader at the section's data so each record's Read starts at its
                // first field.
                this.MoveToSectionData(section);

                // pairs of index and sync records for each namespace
                if ((section.Id >= 0x100000000 && section.Namespace != Namespace.AvatarAward) || (section.Namespace == Namespace.AvatarAward && section.Id <= 2))
                {
                    // Within that range, id 0x100000000 (or 1 for avatar awards) holds the index
                    // record and id 0x200000000 (or 2) the sync record; any other id in the range,
                    // such as an avatar award section with id 0 or a higher id in another
                    // namespace, fails both tests and is not loaded.
                    if ((section.Id == 0x100000000 && section.Namespace != Namespace.AvatarAward) || (section.Namespace == Namespace.AvatarAward && section.Id == 1))
                    {
                        IndexRecord indexrecord = new IndexRecord(section.Namespace);
                        indexrecord.Section = section;
                        indexrecord.Read(this.IO.Reader);
                        // Add throws if a second index record turns up for the same namespace; the
                        // same holds for sync records.
                        this.IndexRecords.Add(section.Namespace, indexrecord);
                    }
                    else if ((section.Id == 0x200000000 && section.Namespace != Namespace.AvatarAward) || (section.Namespace == Namespace.AvatarAward && section.Id == 2))
                    {
                        SyncRecord syncrecord = new SyncRecord(section.Namespace);
                        syncrecord.Section = section;
                        syncrecord.Read(this.IO.Reader);
                        this.SyncRecords.Add(section.Namespace, syncrecord);
                    }
                }
                else
                {
                    // Ordinary records are those with ids below 0x100000000, or above 2 for avatar
                    // awards; sections in a namespace not listed here are not loaded into any
                    // dictionary.
                    switch (section.Namespace)
                    {
                        case Namespace.Achievement:
                            AchievementRecord achievementrecord = new AchievementRecord();
                            achievementrecord.Section = section;
                            achievementrecord.Read(this.IO.Reader);
                            this.AchievementRecords.Add(section.Id, achievementrecord);
                            break;
                        case Namespace.Image:
                            ImageRecord imagerecord = new ImageRecord();
                            imagerecord.Section = section;
                            imagerecord.Read(this.IO.Reader);
                            this.ImageRecords.Add(section.Id, imagerecord);
                            break;
                        case Namespace.Setting:
                            SettingRecord settingrecord = new SettingRecord();
                            settingrecord.Section = section;
                            settingrecord.Read(this.IO.Reader);
                            this.SettingRecords.Add(section.Id, settingrecord);
                            break;
                        case Namespace.Title:
                            PlayedTitleRecord titlerecord = new PlayedTitleRecord();
                            titlerecord.Section = section;
                            titlerecord.Read(this.IO.Reader);
                            this.TitleRecords.Add(section.Id, titlerecord);
                            break;
                        case Namespace.String:
                            // String records are the only ones constructed with the section size.
                            StringRecord stringrecord = new StringRecord(section.Size);
                            stringrecord.Section = section;
                            stringrecord.Read(this.IO.Reader);
                            this.StringRecords.Add(section.Id, stringrecord);
                            break;
                        case Namespace.AvatarAward:
                            AvatarAwardRecord avatarrecord = new AvatarAwardRecord();
                            avatarrecord.Section = section;
                            avatarrecord.Read(this.IO.Reader);
                            this.AvatarAwardRecords.Add(section.Id, avatarrecord);
                            break;
                    }
                }
            }

        }

        /// <summary>
        /// Requires both an index and a sync record for ns and requires id to be in the index; each
        /// missing case throws a plain Exception.
        /// </summary>
        public void UpdateSyncAndIndex(Namespace ns, Int64 id)
        {
            if (!(this.IndexRecords.ContainsKey(ns)))
            {
                throw new Exception("No index record for namespace " + ns);
            }

            if (!(this.SyncRecords.ContainsKey(ns)))
            {
                throw new Exception("No sync record for namespace " + ns);
            }

            bool found = false;
            // update the index record
            for (int i = 0; i < this.IndexRecords[ns].Records.Count; i++)
            {
                // Every entry with a matching id is checked, so duplicate ids in the index would
                // each get their own sync id.
                if (id == this.IndexRecords[ns].Records[i].Id)
                {
                    found = true;
                    // sync value 0 means its obsolete :o)
                    if (this.IndexRecords[ns].Records[i].SyncId == 0 || this.IndexRecords[ns].Records[i].SyncId <= this.SyncRecords[ns].LastSync)
                    {
                        // Example: with LastSync 4 and NextSync 7, an entry with SyncId 0 or 3
                        // gets SyncId 7 and NextSync becomes 8, while an entry with SyncId 5 is
                        // newer than the last sync and keeps its value.
                        this.IndexRecords[ns].Records[i].SyncId = this.SyncRecords[ns].NextSync;
                        this.SyncRecords[ns].NextSync++;
                    }
                }
            }

            // Nothing is changed before this throw, since only matching entries are updated.
            if (!found)
            {
                throw new Exception(id + " not found in index record for " + ns);
            }

            // resort the array, as it must be sorted correctly for gpd reading (index table listed in descending still records then ascending sync ids)
            this.IndexRecords[ns].Records.Sort(IndexRecord.Compare);
        }

        /// <summary>
        /// Serializes any record through its own Save into a temporary CoreIO and returns the
        /// bytes; callers pass them to UpdateSection or use their length to size a new allocation.
        /// </summary>
        public byte[] GetRecordData(IAllocatedSection record)
        {
            CoreIO stream = new CoreIO();
            record.Save(stream.Writer);
            byte[] data = stream.ToArray();
            stream.Close();
            return data;
        }


        /// <summary>
        /// Each record is re-serialized and handed with its current section to UpdateSection, and
        /// the returned section replaces the stored one, so later writes use whichever section
        /// UpdateSection chose.
        /// </summary>
        public override void Save()
        {

            // stuff moves around as games add and deleted achievements etc, so gets complex to do this nicely
            for (int i = 0; i < this.AchievementRecords.Count; i++)
            {
                this.AchievementRecords.ElementAt(i).Value.Section = this.UpdateSection(this.AchievementRecords.ElementAt(i).Value.Section, GetRecordData(this.AchievementRecords.ElementAt(i).Value));
            }


            for (int i = 0; i < this.ImageRecords.Count; i++)
            {
                this.ImageRecords.ElementAt(i).Value.Section = this.UpdateSection(this.ImageRecords.ElementAt(i).Value.Section, GetRecordData(this.ImageRecords.ElementAt(i).Value));
            }


            for (int i = 0; i < this.SettingRecords.Count; i++)
            {
                this.SettingRecords.ElementAt(i).Value.Section = this.UpdateSection(this.SettingRecords.ElementAt(i).Value.Section, GetRecordData(this.SettingRecords.ElementAt(i).Value));
            }


            for (int i = 0; i < this.TitleRecords.Count; i++)
            {
                this.TitleRecords.ElementAt(i).Value.Section = this.UpdateSection(this.TitleRecords.ElementAt(i).Value.Section, GetRecordData(this.TitleRecords.ElementAt(i).Value));
            }


            for (int i = 0; i < this.StringRecords.Count; i++)
            {
                this.StringRecords.ElementAt(i).Value.Section = this.UpdateSection(this.StringRecords.ElementAt(i).Value.Section, GetRecordData(this.StringRecords.ElementAt(i).Value));
            }


            for (int i = 0; i < this.AvatarAwardRecords.Count; i++)
            {
                this.AvatarAwardRecords.ElementAt(i).Value.Section = this.UpdateSection(this.AvatarAwardRecords.ElementAt(i).Value.Section, GetRecordData(this.AvatarAwardRecords.ElementAt(i).Value));
            }

            // index and sync records go last in case more have been alllocated for the others
            for (int i = 0; i < this.IndexRecords.Count; i++)
            {
                this.IndexRecords.ElementAt(i).Value.Section = this.UpdateSection(this.IndexRecords.ElementAt(i).Value.Section, GetRecordData(this.IndexRecords.ElementAt(i).Value));
            }

            for (int i = 0; i < this.SyncRecords.Count; i++)
            {
                // NextSync values advanced by UpdateSyncAndIndex reach the file only through this
                // loop.
                this.SyncRecords.ElementAt(i).Value.Section = this.UpdateSection(this.SyncRecords.ElementAt(i).Value.Section, GetRecordData(this.SyncRecords.ElementAt(i).Value));
            }


            // done!
            base.Save();
        }

        /// <summary>
        /// Rewrites only setting records, then runs the base Save; changes held in the other
        /// dictionaries are not re-serialized by this path.
        /// </summary>
        public void SaveSettings()
        {
            for (int i = 0; i < this.SettingRecords.Count; i++)
            {
                CoreIO stream = new CoreIO();
                this.SettingRecords.ElementAt(i).Value.Save(stream.Writer);
                byte[] data = stream.ToArray();
                stream.Close();

                this.SettingRecords.ElementAt(i).Value.Section = UpdateSection(this.SettingRecords.ElementAt(i).Value.Section, data);
            }
            // done!
            base.Save();
        }

        /// <summary>
        /// An id already in ImageRecords returns without change, so a replacement image for that id
        /// is ignored rather than stored.
        /// </summary>
        public void AddImage(Int64 id, Bitmap value)
        {
            if (this.ImageRecords.ContainsKey(id))
            {
                return;
            }
            ImageRecord image = new ImageRecord();
            // Section is still null here, so the Image setter accepts a PNG of any length.
            image.Image = value;
            byte[] data = GetRecordData(image);
            // caller must call save afterwords
            image.Section = this.AllocateSection(data.Length, Namespace.Image, id, true);
            // The allocation is sized from the serialized bytes, and UpdateSection then writes
            // those bytes into it.
            image.Section = this.UpdateSection(image.Section, data);
            this.ImageRecords.Add(id, image);
            // now the index records need updating :/ - whats the point in the index records?
            if (this.IndexRecords.ContainsKey(Namespace.Image))
            {
                // The new entry gets SyncId 0, which Compare sorts after synced entries, ordered
                // by id. If the namespace has no index record the image is stored without one,
                // unlike AddInt32Setting, which creates it.
                this.IndexRecords[Namespace.Image].Records.Add(new IndexRecord.Record() { Id = id, SyncId = 0});
                // The grown index is re-serialized at once so its section holds the new record
                // count.
                this.IndexRecords[Namespace.Image].Section = this.UpdateSection(this.IndexRecords[Namespace.Image].Section, GetRecordData(this.IndexRecords[Namespace.Image]));
            }
            
        }

        /// <summary>
        /// Same flow as AddImage for an Int32 setting; an existing id returns without changing the
        /// stored value.
        /// </summary>
        public void AddInt32Setting(Int64 id, int value)
        {
            if (this.SettingRecords.ContainsKey(id))
            {
                return;
            }
            SettingRecord setting = new SettingRecord();
            setting.SettingType = SettingRecord.DataTypes.Int32;
            // The cast keeps only the low 32 bits of id, while the section and the dictionary key
            // use the full Int64.
            setting.SettingId = (int)id;
            setting.SetValue(value);
            byte[] data = GetRecordData(setting);
            // caller must call save afterwords
            setting.Section = this.AllocateSection(data.Length, Namespace.Setting, id, true);
            setting.Section = this.UpdateSection(setting.Section, data);
            this.SettingRecords.Add(id, setting);
            // now the index records need updating :/
            if (!this.IndexRecords.ContainsKey(Namespace.Setting))
            {
                // Created when missing, using section id 0x100000000, the slot Read treats as the
                // index record.
                IndexRecord rec = new IndexRecord(Namespace.Setting);
                // 16 bytes is room for one Record of two Int64 values, the entry added just below;
                // UpdateSection then receives the serialized list.
                rec.Section = this.AllocateSection(16, Namespace.Setting, 0x100000000, true);
                this.IndexRecords.Add(Namespace.Setting, rec);
            }
            this.IndexRecords[Namespace.Setting].Records.Add(new IndexRecord.Record() { Id = id, SyncId = 0 });
            this.IndexRecords[Namespace.Setting].Section = this.UpdateSection(this.IndexRecords[Namespace.Setting].Section, GetRecordData(this.IndexRecords[Namespace.Setting]));

        }

    }


    /// <summary>
    /// Ordered list of id and sync id pairs for one namespace; each entry takes 16 bytes on disk.
    /// </summary>
    public class IndexRecord : IAllocatedSection
    {
        public AllocatedSection Section { get; set; }
        public Namespace Namespace { get; set; }
        public List<Record> Records { get; set; }

        public IndexRecord(Namespace Namespace)
        {
            this.Records = new List<Record>();
            this.Namespace = Namespace;
        }

        public void Read(EndianReader reader)
        {
            // The entry count comes from the section size: a 48-byte section gives 48 / 0x10 = 3
            // records, and any size not divisible by 16 leaves its trailing bytes unread.
            for (int i = 0; i < (this.Section.Size / 0x10); i++)
            {
                Record record = new Record();
                record.Read(reader);
                this.Records.Add(record);
            }
        }

        /// <summary>
        /// Writes entries in list order, so the list must already be sorted with Compare where
        /// order matters, as UpdateSyncAndIndex does.
        /// </summary>
        public void Save(EndianWriter writer)
        {
            for (int i = 0; i < this.Records.Count; i++)
            {
                this.Records[i].Write(writer);
            }
        }


        /// <summary>
        /// Example: entries (id 5, sync 0), (id 2, sync 3), (id 9, sync 1) and (id 1, sync 0) sort
        /// to 9, 2, 1, 5: nonzero sync ids ascending first, then zero-sync entries by ascending id.
        /// </summary>
        public static int Compare(Record x, Record y)
        {
            // org sort is quite nasty, not very c#, so we do it here
            //a - > 0 and e - > 0
            if (x.SyncId == 0 && y.SyncId == 0)
            {
                return x.Id.CompareTo(y.Id);
            }
            else if (x.SyncId == 0 && y.SyncId != 0)
            {
                // A positive result places x after y, so a zero-sync entry always follows any
                // synced one.
                return 1;
            }
            else if (y.SyncId == 0 && x.SyncId != 0)
            {
                return -1;
            }
            else // a = sync1 && e = ysync2
            {
                return x.SyncId.CompareTo(y.SyncId);
            }
        }

        public class Record
        {
            /// <summary>
            /// Read and written as two Int64 values, Id first.
            /// </summary>
            public Int64 Id { get; set; }
            public Int64 SyncId { get; set; }

            public void Read(EndianReader reader)
            {
                this.Id = reader.ReadInt64();
                this.SyncId = reader.ReadInt64();
            }

            public void Write(EndianWriter writer)
            {
                writer.Write(this.Id);
                writer.Write(this.SyncId);
            }

        }
        

    }

    /// <summary>
    /// Per-namespace sync counter, 24 bytes on disk: NextSync, LastSync, then the server sync time
    /// as a file time.
    /// </summary>
    public class SyncRecord : IAllocatedSection
    {
        public AllocatedSection Section { get; set; }
        public Int64 LastSync { get; set; }
        public Int64 NextSync { get; set; }
        public DateTime ServerSyncTime { get; set; }
        public Namespace Namespace { get; set; }
        
        public SyncRecord(Namespace Namespace)
        {
            // Defaults for a namespace with no sync history, so the first sync id handed out is 1.
            this.ServerSyncTime = DateTime.MinValue;
            this.Namespace = Namespace;
            this.NextSync = 1;
            this.LastSync = 0;
         }

        public void Read(EndianReader reader)
        {
            this.NextSync = reader.ReadInt64();
            this.LastSync = reader.ReadInt64();
            // DateTime.FromFileTimeUtc throws ArgumentOutOfRangeException for a negative stored
            // value.
            this.ServerSyncTime = DateTime.FromFileTimeUtc(reader.ReadInt64());
        }

        public void Save(EndianWriter writer)
        {
            writer.Write(this.NextSync);
            writer.Write(this.LastSync);
            writer.Write(this.ServerSyncTime.ToFileTimeUtc());
        }

    }

    /// <summary>
    /// One achievement: fixed fields followed by three null-terminated UTF-16 strings.
    /// </summary>
    public class AchievementRecord : IAllocatedSection
    {
        public AllocatedSection Section { get; set; }

        public string Title { get; set; }
        public string AchievedDescription { get; set; }
        public string UnachievedDescription { get; set; }

        public int Credit { get; set; }

        /// <summary>
        /// Bit field; the properties below read or toggle single bits of it.
        /// </summary>
        public int Flags { get; set; }

        public AchievementTypes AchievementType
        {
            get
            {
                // Low three bits, so values run 0 to 7, and 0 matches no AchievementTypes name.
                return (AchievementTypes)(this.Flags & 0x7);
            }
        }

        public bool Achieved
        {
            get
            {
                return (this.Flags & 0x20000) == 0x20000;
            }
            set
            {
                // XOR flips the bit only when the state differs, so assigning the current value
                // leaves Flags unchanged; the other flag setters follow the same pattern.
                if (value == true && this.Achieved == false)
                {
                    this.Flags = this.Flags ^ 0x20000;
                }
                else if (value == false && this.Achieved == true)
                {
                    this.Flags = this.Flags ^ 0x20000;
                }
            }
        }

        public bool UnknownFlag
        {
            get
            {
                return (this.Flags & 0x100000) == 0x100000;
            }
            set
            {
                if (value == true && this.UnknownFlag == false)
                {
                    this.Flags = this.Flags ^ 0x100000;
                }
                else if (value == false && this.UnknownFlag == true)
                {
                    this.Flags = this.Flags ^ 0x100000;
                }
            }
        }

        public bool AchievedOnline
        {
            get
            {
                return (this.Flags & 0x10000) == 0x10000;
            }
            set
            {
                if (this.AchievedOnline == false && value == true)
                {
                    this.Flags = this.Flags ^ 0x10000;
                }
                else if (this.AchievedOnline == true && value == false)
                {
                    this.Flags = this.Flags ^ 0x10000;
                }
            }
        }
        public bool ShowUnachieved
        {
            get
            {
                return (this.Flags & 0x8) == 0x8;
            }
        }


        public int Id { get; set; }
        public int ImageId { get; set; }
        public DateTime AchievedDate { get; set; }


        public void Read(EndianReader reader)
        {
            // The leading size is read and discarded; Save always writes 0x1C in its place.
            int size = reader.ReadInt32();
            this.Id = reader.ReadInt32();
            this.ImageId = reader.ReadInt32();
            this.Credit = reader.ReadInt32();
            this.Flags = reader.ReadInt32();
            this.AchievedDate = DateTime.FromFileTimeUtc(reader.ReadInt64());
            this.Title = reader.ReadUnicodeNullTermString();
            this.AchievedDescription = reader.ReadUnicodeNullTermString();
            this.UnachievedDescription = reader.ReadUnicodeNullTermString();
        }

        public void Save(EndianWriter writer)
        {
            // 0x1C is 28 bytes: the size field, Id, ImageId, Credit and Flags at 4 bytes each plus
            // the 8-byte date, the fixed part before the strings.
            writer.Write(0x1C);
            writer.Write(this.Id);
            writer.Write(this.ImageId);
            writer.Write(this.Credit);
            writer.Write(this.Flags);
            writer.Write(this.AchievedDate.ToFileTimeUtc());
            writer.WriteUnicodeNullTermString(this.Title);
            writer.WriteUnicodeNullTermString(this.AchievedDescription);
            writer.WriteUnicodeNullTermString(this.UnachievedDescription);
        }

        //acheivement types
        public enum AchievementTypes
        {
            Completion = 1,
            Leveling = 2,
            Unlock = 3,
            Event = 4,
            Tournament = 5,
            Checkpoint = 6,
            Other = 7
        }

    }

    /// <summary>
    /// Avatar award: a 16-byte asset id, award id, flags, date, two uint fields and three strings;
    /// Read also builds the image link.
    /// </summary>
    public class AvatarAwardRecord : IAllocatedSection
    {
        public AllocatedSection Section { get; set; }

        public byte[] AssetId;
        // seems 0-1 are masc and fem and 2 is unisex
        public uint AwardId;
        // GenderTypes
        // and achieved flags and unknown
        public uint Flags;
        public DateTime AchievedDate;
        public uint unknown1;
        // unachieved images in the unknown area? so this is an assetid of sorts?
        public uint unknown2;

        public string Title;
        public string AchievedDescription;
        public string UnachievedDescription;

        public GenderTypes Gender
        {
            get
            {
                // Gender comes from the section id, not from Flags: it is byte 6 of the reversed
                // byte form of Section.Id, cast to GenderTypes.
                return (GenderTypes)BitConverter.GetBytes(this.Section.Id).Reverse()[6];
            }
        }

        private string imageUrl ;
        public string ImageUrl
        {
            get
            {
                return this.imageUrl;
            }
        }

        public void Read(EndianReader reader)
        {
            Int32 size = reader.ReadInt32();
            // Kept as raw bytes; the link below slices them.
            this.AssetId = reader.ReadBytes(16);
            this.AwardId = reader.ReadUInt32();
            this.Flags = reader.ReadUInt32(); 
            this.AchievedDate = DateTime.FromFileTimeUtc(reader.ReadInt64());
            this.unknown1 = reader.ReadUInt32(); //always(?) 0xffffffff
            this.unknown2 = reader.ReadUInt32(); //always(?) 0xff04c077

            this.Title = reader.ReadUnicodeNullTermString();
            this.AchievedDescription = reader.ReadUnicodeNullTermString();
            this.UnachievedDescription = reader.ReadUnicodeNullTermString();


            // sexy url - take note of endianness in all bits!
            string tenhexc = this.AssetId.Get(0, 4).ToHexString();
            // The link joins the hex of bytes 0-3, 4-5, 6-7, 8-9 and 10-15 with hyphens, and puts
            // the hex of bytes 12-15 in the path segment before them. It is built only here, so
            // changing AssetId later does not change ImageUrl.
            string sixhexc = this.AssetId.Get(4, 2).ToHexString();
            string huhexc = this.AssetId.Get(6, 2).ToHexString();
            string eighthexc = this.AssetId.Get(8, 2).ToHexString();
            string twelvehexc = this.AssetId.Get(10, 6).ToHexString();
            string eighthex = this.AssetId.Get(12, 4).ToHexString();

            this.imageUrl = "http://image.xboxlive.com/global/t." + eighthex + "/avataritem/"+tenhexc+"-"+sixhexc+"-"+huhexc+"-"+eighthexc+"-"+twelvehexc+"/128";
        }

        public void Save(EndianWriter writer)
        {
            // 0x2C is 44 bytes: size field 4, asset id 16, AwardId 4, Flags 4, date 8, and the two
            // uint fields at 4 each.
            writer.Write(0x2C);
            writer.Write(this.AssetId);
            writer.Write(this.AwardId);
            writer.Write(this.Flags);
            writer.Write(this.AchievedDate.ToFileTimeUtc());
            writer.Write(this.unknown1);
            writer.Write(this.unknown2);
            writer.WriteUnicodeNullTermString(this.Title);
            writer.WriteUnicodeNullTermString(this.AchievedDescription);
            writer.WriteUnicodeNullTermString(this.UnachievedDescription);
        }
        /// <summary>
        /// Same XOR toggling as in AchievementRecord, applied to the uint Flags.
        /// </summary>
        public bool Achieved
        {
            get
            {
                return (this.Flags & 0x20000) == 0x20000;
            }
            set
            {
                if (value == true && this.Achieved == false)
                {
                    this.Flags = this.Flags ^ 0x20000;
                }
                else if (value == false && this.Achieved == true)
                {
                    this.Flags = this.Flags ^ 0x20000;
                }
            }
        }

        public bool UnknownFlag
        {
            get
            {
                return (this.Flags & 0x100000) == 0x100000;
            }
            set
            {
                if (value == true && this.UnknownFlag == false)
                {
                    this.Flags = this.Flags ^ 0x100000;
                }
                else if (value == false && this.UnknownFlag == true)
                {
                    this.Flags = this.Flags ^ 0x100000;
                }
            }
        }

        public bool AchievedOnline
        {
            get
            {
                return (this.Flags & 0x10000) == 0x10000;
            }
            set
            {
                if (this.AchievedOnline == false && value == true)
                {
                    this.Flags = this.Flags ^ 0x10000;
                }
                else if (this.AchievedOnline == true && value == false)
                {
                    this.Flags = this.Flags ^ 0x10000;
                }
            }
        }

        public enum GenderTypes : byte
        {
            Male = 1,
            Female = 2,
            Unisex = 3,
        }
    }


    /// <summary>
    /// Stores the image as PNG bytes; the Image property decodes them on get and encodes a Bitmap
    /// on set.
    /// </summary>
    public class ImageRecord : IAllocatedSection
    {
        private byte[] image;
        public AllocatedSection Section { get; set; }

        public Bitmap Image
        {
            get
            {
                // Each get builds a new Bitmap from the stored bytes; before a read or set the
                // array is null and the MemoryStream constructor throws ArgumentNullException.
                MemoryStream stream = new MemoryStream(this.image);
                return new Bitmap(stream);
            }
            set
            {
                MemoryStream stream = new MemoryStream();
                // Any Bitmap is re-encoded as PNG, so the stored length is whatever the encoder
                // produces.
                value.Save(stream, ImageFormat.Png);
                byte[] data = stream.ToArray();
                // Once the record has a section, a PNG whose length differs from Section.Size is
                // dropped and the old bytes are kept; with no section, any length is accepted.
                if (this.Section != null)
                {
                    if (data.Length != this.Section.Size)
                    {
                        return;
                    }
                }
                this.image = data;
            }
        }

        public void Read(EndianReader reader)
        {
            // The whole section is taken as the image bytes.
            this.image = reader.ReadBytes(this.Section.Size);
        }

        public void Save(EndianWriter writer)
        {
            writer.Write(this.image);
        }

    }

}
