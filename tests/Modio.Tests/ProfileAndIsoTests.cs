using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Modio.Core.IO;
using Modio.Core.IO.Filesystems;
using Modio.Core.Xbox;
using Modio.Core.Xbox.STFSBackend;
using Xunit;

namespace Modio.Tests
{
    public class ProfileAndIsoTests
    {
        const int PictureKey = 0x4064000F;

        static byte[] Record(ISection record)
        {
            CoreIO io = new CoreIO();
            record.Save(io.Writer);
            return io.ToArray();
        }

        static byte[] Setting(int id, SettingRecord.DataTypes type, object value)
        {
            SettingRecord setting = new SettingRecord() { SettingId = id, SettingType = type };
            setting.SetValue(value);
            return Record(setting);
        }

        // An XDBF file whose entry and free tables are exactly full, so any growth must extend them.
        static byte[] Xdbf(params (Namespace ns, long id, byte[] data)[] sections)
        {
            CoreIO io = new CoreIO();
            foreach (int value in new[] { 0x58444246, 0x10000, sections.Length, sections.Length, 1, 1 })
                io.Writer.Write(value);
            int offset = 0;
            foreach (var s in sections)
            {
                new AllocatedSection() { Namespace = s.ns, Id = s.id, Offset = offset, Size = s.data.Length }.Save(io.Writer);
                offset += s.data.Length;
            }
            new FreeSection() { Offset = offset, Size = 0xFFFFFFFF - (uint)offset }.Save(io.Writer);
            foreach (var s in sections)
                io.Writer.Write(s.data);
            return io.ToArray();
        }

        // A title GPD with the three title-specific settings (4 bytes each) and their index and sync.
        static byte[] TitleGpd()
        {
            int[] ids = { (int)ProfilePackageExtender.Settings.TitleSpecific1, (int)ProfilePackageExtender.Settings.TitleSpecific2, (int)ProfilePackageExtender.Settings.TitleSpecific3 };
            IndexRecord index = new IndexRecord(Namespace.Setting);
            foreach (int id in ids)
                index.Records.Add(new IndexRecord.Record() { Id = id, SyncId = 1 });
            SyncRecord sync = new SyncRecord(Namespace.Setting) { NextSync = 2, LastSync = 1, ServerSyncTime = DateTime.FromFileTimeUtc(0) };
            return Xdbf(
                (Namespace.Setting, ids[0], Setting(ids[0], SettingRecord.DataTypes.Binary, new byte[] { 1, 1, 1, 1 })),
                (Namespace.Setting, ids[1], Setting(ids[1], SettingRecord.DataTypes.Binary, new byte[] { 2, 2, 2, 2 })),
                (Namespace.Setting, ids[2], Setting(ids[2], SettingRecord.DataTypes.Binary, new byte[] { 3, 3, 3, 3 })),
                (Namespace.Setting, 0x100000000, Record(index)),
                (Namespace.Setting, 0x200000000, Record(sync)));
        }

        [Fact]
        public void GpdSettingThatGrowsIsSavedAndReadBackWithItsNeighboursIntact()
        {
            IndexRecord index = new IndexRecord(Namespace.Setting);
            index.Records.Add(new IndexRecord.Record() { Id = PictureKey, SyncId = 3 });
            SyncRecord sync = new SyncRecord(Namespace.Setting) { NextSync = 7, LastSync = 4, ServerSyncTime = DateTime.FromFileTimeUtc(0) };
            byte[] file = Xdbf(
                (Namespace.Setting, PictureKey, Setting(PictureKey, SettingRecord.DataTypes.UnicodeString, "ab")),
                (Namespace.Setting, 0x10040003, Setting(0x10040003, SettingRecord.DataTypes.Int32, 42)),
                (Namespace.String, 0x8000, Encoding.BigEndianUnicode.GetBytes("Dash\0")),
                (Namespace.Setting, 0x100000000, Record(index)),
                (Namespace.Setting, 0x200000000, Record(sync)));

            // The gamer picture changer's path: a longer key, stamped for sync, saved into IO.
            GPD gpd = new GPD(new CoreIO(file, EndianStyle.BigEndian), "FFFE07D1");
            string key = "00000abc0002000300010003";
            gpd.SettingRecords[PictureKey].SetValue(key);
            gpd.UpdateSyncAndIndex(Namespace.Setting, PictureKey);
            gpd.Save();

            GPD read = new GPD(new CoreIO(gpd.IO.ToArray(), EndianStyle.BigEndian), "FFFE07D1");
            Assert.Equal(key, read.SettingRecords[PictureKey].GetValue());
            Assert.Equal(42, read.SettingRecords[0x10040003].GetValue());
            Assert.Equal("Dash", read.StringRecords[0x8000].Value);
            Assert.Equal(7, read.IndexRecords[Namespace.Setting].Records[0].SyncId);
            Assert.Equal(8, read.SyncRecords[Namespace.Setting].NextSync);
        }

        [Fact]
        public void ProfileExtenderReadsAndWritesTheThreeTitleSpecificSlots()
        {
            string path = TestPackages.Create(0xFFFE07D1, ContentTypes.Profile, new Dictionary<string, byte[]> { { "4D5307E6.gpd", TitleGpd() } });
            ProfilePackageExtender.Settings[] slots = { ProfilePackageExtender.Settings.TitleSpecific1, ProfilePackageExtender.Settings.TitleSpecific2, ProfilePackageExtender.Settings.TitleSpecific3 };
            try
            {
                Package package = new Package(path);
                package.PackageDescription = "Gamer";
                ProfilePackageExtender profile = new ProfilePackageExtender(package);
                for (int i = 0; i < 3; i++)
                {
                    Assert.Equal(Enumerable.Repeat((byte)(i + 1), 4), profile.GetTitleSavedData("4D5307E6", slots[i]));
                    profile.SetTitleSavedData("4D5307E6", slots[i], TestPackages.RandomBytes(1000, i));
                }
                package.Save();
                package.Close();

                Package reopened = new Package(path);
                profile = new ProfilePackageExtender(reopened);
                reopened.Close();
                Assert.Equal("Gamer", profile.GetGamertag());
                for (int i = 0; i < 3; i++)
                    Assert.Equal(TestPackages.RandomBytes(1000, i), profile.GetTitleSavedData("4D5307E6", slots[i]));
                GPD gpd = new GPD(new CoreIO(reopened.Filesystem.GetFileData("4D5307E6.gpd"), EndianStyle.BigEndian), "4D5307E6");
                Assert.Equal(5, gpd.SyncRecords[Namespace.Setting].NextSync);
                reopened.Close();
            }
            finally
            {
                File.Delete(path);
            }
        }

        static byte[] DirectoryEntry(ushort right, uint sector, uint size, byte attributes, string name)
        {
            byte[] entry = new byte[(14 + name.Length + 3) & ~3];
            BitConverter.GetBytes(right).CopyTo(entry, 2);
            BitConverter.GetBytes(sector).CopyTo(entry, 4);
            BitConverter.GetBytes(size).CopyTo(entry, 8);
            entry[12] = attributes;
            entry[13] = (byte)name.Length;
            Encoding.ASCII.GetBytes(name).CopyTo(entry, 14);
            return entry;
        }

        // Volume descriptor at sector 32, root table at 33 ("default.xex" with "media" as its right
        // child), the media table at 34, file data at 35 and 36.
        static byte[] XdvdfsImage()
        {
            byte[] image = new byte[37 * 0x800];
            Action<int, byte[]> put = (offset, data) => data.CopyTo(image, offset);
            put(32 * 0x800, Encoding.ASCII.GetBytes("MICROSOFT*XBOX*MEDIA"));
            put(32 * 0x800 + 20, BitConverter.GetBytes(33));
            put(32 * 0x800 + 24, BitConverter.GetBytes(0x800));
            byte[] xex = DirectoryEntry(7, 35, 4, 0x20, "default.xex");
            put(33 * 0x800, xex.Concat(DirectoryEntry(0, 34, 0x800, 0x10, "media")).ToArray());
            put(34 * 0x800, DirectoryEntry(0, 36, 5, 0x20, "a.txt"));
            for (int i = 34 * 0x800 + 20; i < 35 * 0x800; i++)
                image[i] = 0xFF;
            put(35 * 0x800, Encoding.ASCII.GetBytes("XEX2"));
            put(36 * 0x800, Encoding.ASCII.GetBytes("hello"));
            return image;
        }

        [Fact]
        public void IsoFilesystemListsFoldersExtractsFilesAndRefusesEdits()
        {
            string iso = TestPackages.TempPath(".iso");
            string extracted = TestPackages.TempPath(".txt");
            File.WriteAllBytes(iso, XdvdfsImage());
            ISOFilesystem fs = new ISOFilesystem(iso);
            try
            {
                Assert.Equal(new[] { "default.xex", "media" }, fs.GetEntries("").Select(e => e.Name));
                Assert.Equal("media", fs.GetDirectories("").Single().Name);
                Assert.Equal("media\\a.txt", fs.GetEntries("media").Single().Path);
                fs.ExtractFileToComputer("media\\a.txt", extracted, null);
                Assert.Equal("hello", File.ReadAllText(extracted));
                Assert.True(fs.IsReadOnly());
                Assert.Throws<InvalidOperationException>(() => fs.SetFileData("media\\a.txt", new byte[1]));
            }
            finally
            {
                fs.Close();
                File.Delete(iso);
                File.Delete(extracted);
            }
        }
    }
}
