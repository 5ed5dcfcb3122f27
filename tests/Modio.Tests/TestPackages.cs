using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Modio.Core.Xbox.STFSBackend;
using Xunit;

// WinForms and GDI+ under Mono are not safe to drive from parallel test classes.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Modio.Tests
{
    /// <summary>
    /// Package files for tests, made the way the STFS engine makes them, and an independent check
    /// of their hash tree.
    /// </summary>
    public static class TestPackages
    {
        /// <summary>
        /// A new temporary file path with the given extension.
        /// </summary>
        public static string TempPath(string extension = ".con")
        {
            return Path.Combine(Folder, Guid.NewGuid().ToString("N") + extension);
        }

        /// <summary>
        /// One folder for the files of a test run, emptied when the run starts.
        /// </summary>
        static readonly string Folder = NewFolder();

        static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "modio-tests");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            return Directory.CreateDirectory(folder).FullName;
        }

        /// <summary>
        /// Writes a console package holding the named files (names may hold folders, "a\\b.bin")
        /// with the title id and content type, and returns its path.
        /// </summary>
        public static string Create(uint titleId, ContentTypes contentType, IDictionary<string, byte[]> files, string path = null)
        {
            path = path ?? TempPath();
            STFSContentPackage package = STFSContentPackage.Create(path);
            package.MetaData.TitleId = titleId;
            package.MetaData.ContentType = contentType;
            foreach (KeyValuePair<string, byte[]> file in files)
            {
                STFSDirentStream stream = package.GetDirentStream(file.Key, FileMode.Create);
                stream.Write(file.Value, 0, file.Value.Length);
                stream.Close();
            }
            package.Save();
            package.IO.Close();
            return path;
        }

        public static byte[] RandomBytes(int length, int seed)
        {
            byte[] data = new byte[length];
            new Random(seed).NextBytes(data);
            return data;
        }

        /// <summary>
        /// Checks the package file's hash tree (for up to 28900 data blocks): the SHA-1 of every
        /// block in use against its level-0 entry, of each level-0 table against the level-1
        /// entry, of the top table against the volume descriptor, and the header hash.
        /// </summary>
        public static void AssertHashesValid(string path)
        {
            byte[] file = File.ReadAllBytes(path);
            Func<int, int, byte[]> get = (offset, length) =>
            {
                byte[] part = new byte[length];
                Array.Copy(file, offset, part, 0, Math.Max(0, Math.Min(length, file.Length - offset)));
                return part;
            };
            Func<int, int> int32 = offset => (file[offset] << 24) | (file[offset + 1] << 16) | (file[offset + 2] << 8) | file[offset + 3];

            int blockBase = (int32(0x340) + 0xFFF) & 0xF000;
            Assert.Equal(get(0x344, blockBase - 0x344).SHA1(), get(0x32C, 0x14));

            int separation = file[0x37B];
            int copies = (separation & 1) == 1 && blockBase != 0xB000 ? 1 : 2;
            int total = int32(0x395);
            Func<int, byte[]> block = number => get(blockBase + number * 0x1000, 0x1000);
            Func<int, int> dataBlock = n => n + (n / 170 + 1) * copies + (n >= 170 ? copies : 0);
            // Level-0 table k (with its copies) sits before data block 170 * k.
            Func<int, int> levelZeroTable = k => k == 0 ? 0 : dataBlock(170 * k) - copies;

            List<int> tables = new List<int>();
            int top;
            if (total <= 170)
            {
                top = (separation >> 1) & 1;
                tables.Add(top);
            }
            else
            {
                top = 170 + copies + ((separation >> 1) & 1);
                for (int k = 0; k * 170 < total; k++)
                {
                    byte[] entry = get(blockBase + top * 0x1000 + k * 0x18, 0x18);
                    int table = levelZeroTable(k) + ((entry[0x14] >> 6) & 1);
                    Assert.Equal(block(table).SHA1(), entry.Take(0x14).ToArray());
                    tables.Add(table);
                }
            }
            Assert.Equal(block(top).SHA1(), get(0x381, 0x14));

            for (int n = 0; n < total; n++)
            {
                byte[] entry = get(blockBase + tables[n / 170] * 0x1000 + (n % 170) * 0x18, 0x18);
                if ((entry[0x14] & 0x80) != 0)
                {
                    Assert.Equal(block(dataBlock(n)).SHA1(), entry.Take(0x14).ToArray());
                }
            }
        }
    }
}
