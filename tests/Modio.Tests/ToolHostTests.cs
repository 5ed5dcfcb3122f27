using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Modio.Core;
using Modio.Core.Controls;
using Modio.Core.Xbox;
using Modio.Pages;
using Modio.Tools;
using Modio.Tools.Gamesave;
using Xunit;
using static Modio.Tests.ToolDriver;

namespace Modio.Tests
{
    /// <summary>
    /// The tool host: a package's tool found by ToolList, opened and saved by its ToolShell.
    /// </summary>
    public class ToolHostTests
    {
        static ToolHostTests()
        {
            Globals.Initialize();
        }

        static byte[] BigEndian(int value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Array.Reverse(bytes);
            return bytes;
        }

        static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandchild in AllControls(child))
                    yield return grandchild;
            }
        }

        [Fact]
        public void SavedEditLandsInThePackageWithTheChecksumRecomputed()
        {
            // The save Spiderman2Save reads: the constant 151200 at 8, the points at 22460.
            byte[] save = new byte[30000];
            BigEndian(151200).CopyTo(save, 8);
            BigEndian(1234).CopyTo(save, 22460);
            string path = SavedGame(0x41560905, "Data.bsg", save);

            // Open asserts the tool sits in its shell; Save clicks the shell's Save button.
            Tool tool = Open(path);
            Assert.IsType<Spiderman2>(tool);
            CoreTextBox points = Get<CoreTextBox>(tool, "upgradePoints");
            Assert.Equal("1234", points.Text);

            points.Text = "4321";
            Save(tool);

            byte[] data = Data(path, "Data.bsg");
            Assert.Equal(BigEndian(4321), data.Skip(22460).Take(4).ToArray());
            Ionic.Crc.CRC32 crc = new Ionic.Crc.CRC32();
            crc.SlurpBlock(data, 4, data.Length - 4);
            Assert.Equal(BigEndian(crc.Crc32Result), data.Take(4).ToArray());
            TestPackages.AssertHashesValid(path);
        }

        [Fact]
        public void VipOnlyToolIsRefusedToAGuest()
        {
            string path = SavedGame(0x434307EC, "save.dat", new byte[64]);
            Package package = new Package(path);
            Tool tool = ToolList.GetTools(package).Single();
            ToolShell shell = new ToolShell(tool, package, null);
            package.Close();

            Assert.True(tool.VipOnly);
            Assert.False(Globals.UserManager.User.IsVip);
            Assert.Contains("You must be a VIP member", shell.Controls[0].Text);
            Assert.DoesNotContain(tool, AllControls(shell));
            Assert.Null(tool.Package);
        }

        [Fact]
        public void PackageOfATitleWithoutAToolGetsTheToolListMessage()
        {
            string path = SavedGame(0x12345678, "save.dat", new byte[64]);
            FilePage page = new FilePage(path);

            ToolShell shell = AllControls(page).OfType<ToolShell>().Single();
            Assert.Equal(ToolList.ToolListMessage, shell.Controls[0].Text);
        }
    }
}
