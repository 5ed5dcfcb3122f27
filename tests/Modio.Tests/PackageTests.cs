/*
 * Tests that Package and its CoreFilesystem read and write saved-game packages built by
 * TestPackages.Create. The three files hold random bytes, and their sizes span less than one
 * block, several blocks, and more than one level of hash tables. The first test sets header fields
 * and a thumbnail, saves, and reads them back through a new Package. The second edits files
 * through the filesystem, then checks contents, root order and block hashes. The third checks that
 * plain text is refused.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Modio.Core.IO.Filesystems;
using Modio.Core.Xbox;
using Modio.Core.Xbox.STFSBackend;
using Xunit;

namespace Modio.Tests
{
    public class PackageTests
    {
        // More than 170 blocks, so the package needs a second level of hash tables.
        static readonly byte[] Big = TestPackages.RandomBytes(171 * 0x1000 + 5, 1);
        /// <summary>
        /// 0x1801 bytes is 6145, so this file fills one 0x1000-byte block and ends 0x801 bytes into
        /// its second.
        /// </summary>
        static readonly byte[] Middle = TestPackages.RandomBytes(0x1801, 2);
        /// <summary>
        /// Ten bytes, well under one block.
        /// </summary>
        static readonly byte[] Small = TestPackages.RandomBytes(10, 3);

        static string MakeSave()
        {
            // The backslash in "data\\middle.bin" places that file in a data folder, which later
            // tests copy and delete as a unit.
            return TestPackages.Create(0x4D5307E6, ContentTypes.SavedGame, new Dictionary<string, byte[]>
            {
                { "small.bin", Small },
                { "data\\middle.bin", Middle },
                { "big.bin", Big },
            });
        }

        [Fact]
        public void PackageReadsBackItsFilesAndHeaderFieldsAfterASave()
        {
            string path = MakeSave();
            Package package = new Package(path);
            // A new save has no sharer id yet, so IsFromGamesavesSharer is still false here.
            // Compare this with the reopened package below.
            Assert.True(package.IsCon && package.IsGamesave && !package.IsProfile && !package.IsFromGamesavesSharer);
            // The title id comes back as eight uppercase hex digits of the number given to Create.
            Assert.Equal("4D5307E6", package.TitleId);

            package.ProfileId = "E0000123456789AB";
            package.DeviceID = "00112233445566778899AABBCCDDEEFF00112233";
            package.ConsoleID = "0102030405";
            package.PackageDescription = "Career save";
            package.GamesavesSharerId = "4711";
            // The single red pixel at (3, 4) shows, after reopening, that this image was written
            // and not some default thumbnail.
            Bitmap thumbnail = new Bitmap(64, 64);
            thumbnail.SetPixel(3, 4, Color.Red);
            package.Image = thumbnail;
            package.Save();
            package.Close();
            // Header fields stay readable once the package is closed.
            Assert.Equal("Career save", package.PackageDescription);

            Package reopened = new Package(path);
            // It is closed at once, so the header values below come from what was read when it was
            // opened.
            reopened.Close();
            Assert.Equal("E0000123456789AB", reopened.ProfileId);
            Assert.Equal("00112233445566778899AABBCCDDEEFF00112233", reopened.DeviceID);
            Assert.Equal("0102030405", reopened.ConsoleID);
            Assert.Equal("Career save", reopened.PackageDescription);
            // Setting GamesavesSharerId to "4711" is what makes this flag true after the save.
            Assert.True(reopened.IsFromGamesavesSharer);
            Assert.Equal("4711", reopened.GamesavesSharerId);
            // ARGB integers are compared because Color equality also compares the named-color
            // state, and Color.Red never equals a pixel read back.
            Assert.Equal(Color.Red.ToArgb(), reopened.Image.GetPixel(3, 4).ToArgb());
            // The filesystem opens a closed package again on demand.
            Assert.Equal(Small, reopened.Filesystem.GetFileData("small.bin"));
            Assert.Equal(Middle, reopened.Filesystem.GetFileData("data\\middle.bin"));
            Assert.Equal(Big, reopened.Filesystem.GetFileData("big.bin"));
            TestPackages.AssertHashesValid(path);
            File.Delete(path);
        }

        /// <summary>
        /// Files grow and shrink across blocks and hash tables, and are renamed, copied and
        /// deleted; the package keeps every hash right and reads back as edited.
        /// </summary>
        [Fact]
        public void EditingFilesKeepsEveryBlockHashValid()
        {
            string path = MakeSave();
            Package package = new Package(path);
            package.Close();
            // The filesystem is taken from a closed package; each call below opens the package as
            // needed, and the check on IO.Opened further down shows it is closed again after.
            CoreFilesystem fs = package.Filesystem;

            // 200 blocks is past the 170 that one hash table covers, so small.bin must grow into
            // second-level tables.
            byte[] grown = TestPackages.RandomBytes(200 * 0x1000, 4);
            // The sizes are swapped: big.bin shrinks to ten bytes while small.bin grows, freeing
            // and allocating blocks in one pass.
            fs.SetFileData("big.bin", Small);
            fs.SetFileData("small.bin", grown);
            Assert.True(fs.CreateDirectory("new\\deeper"));
            // More entries than one block of the file table holds.
            for (int i = 0; i < 64; i++)
                fs.SetFileData("new\\" + i, new byte[] { (byte)i });
            fs.CopyEntry("data", "new\\deeper\\copy", null, "Copying");
            // RenameEntry takes only the new name, not a path; the file is read back below as
            // new\deeper\copy\renamed.bin.
            Assert.True(fs.RenameEntry("new\\deeper\\copy\\middle.bin", "renamed.bin"));
            // Deleting data removes the original middle.bin, but the copy under new\deeper\copy
            // stays.
            Assert.True(fs.DeleteEntry("data"));
            // A path through a folder that is gone does not reach the root's file of that name.
            Assert.False(fs.FileExists("data\\small.bin"));
            Assert.False(package.IO.Opened);

            Package reopened = new Package(path);
            Assert.Equal(grown, reopened.Filesystem.GetFileData("small.bin"));
            Assert.Equal(Small, reopened.Filesystem.GetFileData("big.bin"));
            Assert.Equal(Middle, reopened.Filesystem.GetFileData("new\\deeper\\copy\\renamed.bin"));
            Assert.Equal(new byte[] { 63 }, reopened.Filesystem.GetFileData("new\\63"));
            // After data is deleted, the root holds exactly these three entries, compared in this
            // order.
            Assert.Equal(new[] { "new", "small.bin", "big.bin" }, reopened.Filesystem.GetEntries("").ConvertAll(e => e.Name));
            reopened.Close();
            TestPackages.AssertHashesValid(path);

            // The same file is opened directly at the STFS level. Its IO has to be closed before
            // the file can be deleted.
            STFSContentPackage stfs = new STFSContentPackage(path);
            Assert.True(stfs.DirectoryExists("new") && stfs.DirectoryExists("new\\deeper"));
            // DirectoryExists is false both for a path that is not there and for a name that is a
            // file.
            Assert.False(stfs.DirectoryExists("new\\missing") || stfs.DirectoryExists("small.bin"));
            // Create empties a file that is there.
            Assert.Equal(0, stfs.GetDirentStream("small.bin", FileMode.Create).Length);
            stfs.IO.Close();
            File.Delete(path);
        }

        [Fact]
        public void AFileThatIsNotAPackageIsRefused()
        {
            string path = TestPackages.TempPath(".txt");
            File.WriteAllText(path, "This is not a package at all.");
            // The Package constructor throws InvalidDataException on a file without a package
            // header.
            Assert.Throws<InvalidDataException>(() => new Package(path));
            File.Delete(path);
        }
    }
}
