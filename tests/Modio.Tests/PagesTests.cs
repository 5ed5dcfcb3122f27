using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Modio.Core;
using Modio.Core.Controls;
using Modio.Core.IO.Filesystems;
using Modio.Core.Managers;
using Modio.Core.Xbox;
using Modio.Core.Xbox.STFSBackend;
using Modio.Pages;
using Xunit;

namespace Modio.Tests
{
    /// <summary>
    /// The main window's local jobs, through the pages and managers as the program joins them.
    /// The device tests need MONO_IOMAP=all under Mono, as the program does.
    /// </summary>
    [Collection("Pages")]
    public class PagesTests : IDisposable
    {
        static PagesTests()
        {
            Globals.Initialize();
        }

        public PagesTests()
        {
            DropPageHandlers();
        }

        public void Dispose()
        {
            DropPageHandlers();
        }

        /// <summary>
        /// Pages made by earlier tests stay subscribed to the global managers (the start tab's save
        /// chooser never unsubscribes); their handlers are dropped before and after each test, so
        /// that a test, which may run on another thread, doesn't reach those controls.
        /// </summary>
        internal static void DropPageHandlers()
        {
            foreach (object manager in new object[] { Globals.UserManager, Globals.DeviceManager, Globals.RecentFileManager, Globals.ProfileManager, Globals.NewsFeedManager })
            {
                foreach (FieldInfo field in manager.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)))
                {
                    Delegate handlers = (Delegate)field.GetValue(manager);
                    if (handlers != null)
                        field.SetValue(manager, handlers.GetInvocationList().Where(h => !(h.Target is Control)).Aggregate((Delegate)null, Delegate.Combine));
                }
            }
        }

        internal static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        internal static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        static string Save(uint titleId, string path = null)
        {
            path = TestPackages.Create(titleId, ContentTypes.SavedGame, new Dictionary<string, byte[]> { { "data.bin", new byte[] { 1, 2, 3 } } }, path);
            Package package = new Package(path);
            package.PackageDescription = "Test Save";
            package.Save();
            package.Close();
            return path;
        }

        static List<FilePage> FileTabs(Form1 form)
        {
            var tabs = new List<FilePage>();
            for (int i = 0; i < form.tabControl1.TabPages.Count; i++)
                if (form.tabControl1.TabPages[i] is FilePage)
                    tabs.Add((FilePage)form.tabControl1.TabPages[i]);
            return tabs;
        }

        /// <summary>
        /// A device folder holding one profile ("Gamer One") with one save, attached as the
        /// program's device.
        /// </summary>
        static DeviceManager AttachDevice(out string root)
        {
            root = TestPackages.TempPath("");
            string profileFolder = Path.Combine(root, "Content", "E000000012345678", "FFFE07D1", "00010000");
            Directory.CreateDirectory(profileFolder);
            string profile = TestPackages.Create(0xFFFE07D1, ContentTypes.Profile, new Dictionary<string, byte[]> { { "FFFE07D1.gpd", new byte[16] } }, Path.Combine(profileFolder, "E000000012345678"));
            Package package = new Package(profile);
            package.ProfileId = "E000000012345678";
            package.PackageDescription = "Gamer One";
            package.Save();
            package.Close();
            string saveFolder = Path.Combine(root, "Content", "E000000012345678", "4D5307E6", "00000001");
            Directory.CreateDirectory(saveFolder);
            Save(0x4D5307E6, Path.Combine(saveFolder, "SaveGame"));

            Environment.SetEnvironmentVariable("MODIO_DEVICE", root);
            DeviceManager manager = new DeviceManager();
            Environment.SetEnvironmentVariable("MODIO_DEVICE", null);
            typeof(Globals).GetField("deviceManager", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, manager);
            return manager;
        }

        [Fact]
        public void SaveOpenedFromTheCommandLineGetsItsFileTab()
        {
            Form1 form = new Form1();
            string save = Save(0x4D5307E6);

            Globals.ArgumentsRecieved(new[] { save });
            // The same save opened again replaces its tab instead of adding one.
            Globals.ArgumentsRecieved(new[] { save });

            Assert.Equal(save, Assert.Single(FileTabs(form)).Name);
        }

        [Fact]
        public void SaveDroppedOnTheWindowGetsItsFileTab()
        {
            Form1 form = new Form1();
            string save = Save(0x4D5307E6);
            DataObject data = new DataObject(DataFormats.FileDrop, new[] { save });

            Call(form, "Files_DragDrop", form, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));

            Assert.Equal(save, Assert.Single(FileTabs(form)).Name);
        }

        [Fact]
        public void SecondStartHandsItsSaveToTheRunningWindow()
        {
            Form1 form = new Form1();
            IntPtr handle = form.Handle;
            string save = Save(0x4D5307E6);
            MethodInfo listen = typeof(Program).GetMethod("ListenForArguments", BindingFlags.Static | BindingFlags.NonPublic);
            MethodInfo hand = typeof(Program).GetMethod("HandToRunningInstance", BindingFlags.Static | BindingFlags.NonPublic);
            System.Net.Sockets.TcpListener listener = (System.Net.Sockets.TcpListener)listen.Invoke(null, new object[] { form });
            try
            {
                Assert.True((bool)hand.Invoke(null, new object[] { new[] { save } }));
                for (int i = 0; i < 100 && FileTabs(form).Count == 0; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
            }
            finally
            {
                listener.Stop();
            }

            Assert.Equal(save, Assert.Single(FileTabs(form)).Name);
        }

        [Fact]
        public void SaveChosenWithBrowseOpensRightAfterTheStartTab()
        {
            Form1 form = new Form1();
            string save = Save(0x4D5307E6);

            Call(form.tabControl1.TabPages[0], "deviceExplorer1_FileChosen", save);

            Assert.Equal(save, ((FilePage)form.tabControl1.TabPages[1]).Name);
            Assert.Equal(1, form.tabControl1.TabPages.SelectedIndex);
        }

        [Fact]
        public void FileThatIsNotAPackageGetsNoTab()
        {
            Form1 form = new Form1();
            string text = TestPackages.TempPath(".txt");
            File.WriteAllText(text, "not a package");

            Globals.ArgumentsRecieved(new[] { text });

            Assert.Empty(FileTabs(form));
        }

        [Fact]
        public void AdvancedChangesAreSavedAndShownWhenReopened()
        {
            string save = Save(0x4D5307E6);
            FilePage page = new FilePage(save);
            Field<TextBox>(page, "profileIdTextbox").Text = "E0000ABCDEF01234";
            Field<TextBox>(page, "deviceIdTextbox").Text = "12";
            Field<TextBox>(page, "descriptionTextbox").Text = "Renamed";

            Call(page, "advancedSaveButton_Click_1", null, EventArgs.Empty);

            FilePage reopened = new FilePage(save);
            Assert.Equal("E0000ABCDEF01234", Field<TextBox>(reopened, "profileIdTextbox").Text);
            Assert.Equal("12".PadLeft(40, '0'), Field<TextBox>(reopened, "deviceIdTextbox").Text);
            Assert.Equal("Renamed", reopened.Title);
        }

        [Fact]
        public void OpenedProfileIsOfferedInTheAdvancedProfileList()
        {
            string profile = TestPackages.Create(0xFFFE07D1, ContentTypes.Profile, new Dictionary<string, byte[]> { { "FFFE07D1.gpd", new byte[16] } });
            Package package = new Package(profile);
            package.ProfileId = "E0000000ABCD0001";
            package.PackageDescription = "Opened Gamer";
            package.Save();
            package.Close();

            new FilePage(profile);
            FilePage page = new FilePage(Save(0x4D5307E6));

            ComboBox profiles = Field<ComboBox>(page, "coreComboBox1");
            profiles.SelectedIndex = profiles.Items.IndexOf("Opened Gamer");
            Assert.Equal("E0000000ABCD0001", Field<TextBox>(page, "profileIdTextbox").Text);
            Assert.Equal("Opened Gamer", Globals.ProfileManager.GetGamertag("e0000000abcd0001"));
            Assert.Equal("E0000000FFFF0001", Globals.ProfileManager.GetGamertag("E0000000FFFF0001"));
        }

        [Fact]
        public void EditPackageContentsChangesTheFilesInTheSave()
        {
            string save = Save(0x4D5307E6);
            string local = Path.Combine(Directory.CreateDirectory(TestPackages.TempPath("")).FullName, "new.bin");
            File.WriteAllBytes(local, new byte[] { 9, 9 });
            FilePage page = new FilePage(save);

            Call(page, "coreButton2_Click_1", null, EventArgs.Empty);
            CoreFilesystem fs = Field<CoreExplorer>(page, "coreExplorer1").fs;
            fs.CreateDirectory("folder");
            fs.InjectFromComputer(local, "folder", true, null);
            fs.RenameEntry("data.bin", "renamed.bin");
            fs.DeleteEntry("folder\\new.bin");
            fs.Close();

            CoreFilesystem reopened = new Package(save).Filesystem;
            Assert.Equal(new byte[] { 1, 2, 3 }, reopened.GetFileData("renamed.bin"));
            Assert.True(reopened.DirectoryExists("folder"));
            Assert.Empty(reopened.GetEntries("folder"));
            Assert.False(reopened.FileExists("data.bin"));
        }

        [Fact]
        public void RecentSavesAreGroupedByGame()
        {
            string a1 = Save(0x4D5307E6), a2 = Save(0x4D5307E6), b = Save(0x41560817);
            new FilePage(a1);
            new FilePage(a2);
            new FilePage(b);

            Dictionary<string, List<string>> byGame = Globals.RecentFileManager.GetItemsOrganized();
            Assert.Contains(a1, byGame["4D5307E6"]);
            Assert.Contains(a2, byGame["4D5307E6"]);
            Assert.Equal(new[] { b }, byGame["41560817"].Where(f => f == b));
        }

        [Fact]
        public void UnreachableTitleInfoFallsBackToTheGivenNameAndABlankBoxArt()
        {
            TitleInfoManager.TitleInfo info = new TitleInfoManager().GetTitleInfo("ABCD0042", true, "Some Game");

            Assert.Equal("Some Game", info.TitleName);
            Assert.NotNull(info.BoxArt);
            Assert.Equal("ABCD0043", new TitleInfoManager().GetTitleInfo("abcd0043", true).TitleName);
        }

        [Fact]
        public void DeviceShowsProfilesThenGamesThenSaves()
        {
            string root;
            AttachDevice(out root);
            CoreSaveChooser chooser = new CoreSaveChooser();
            CoreGridView grid = Field<CoreGridView>(chooser, "coreGridView1");
            Call(chooser, "SetMode", Enum.Parse(chooser.GetType().GetNestedType("CurrentModes", BindingFlags.NonPublic), "home"));

            // Device tile; with one profile its games show at once, then the game's saves.
            Call(chooser, "coreGridView1_ItemChosen", 1);
            Assert.Contains(grid.Items, i => i.Text == "Profile Storage");
            int game = grid.Items.ToList().FindIndex(i => i is CoreGridView.TitleItem);
            // The pointer rests on the last game tile while the shorter list of saves comes in; a
            // press and release there without moving does nothing.
            Control canvas = grid.Controls[0];
            canvas.GetType().GetField("hoverIndex", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(canvas, grid.Items.Count - 1);
            Call(chooser, "coreGridView1_ItemChosen", game);
            Call(canvas, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Call(canvas, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));

            Assert.Equal("Test Save", grid.Items[2].Text);
            Assert.Equal("Gamer One", Globals.ProfileManager.GetGamertag("E000000012345678"));

            // A second profile whose package can't be read: its games show with its storage tile.
            Call(chooser, "SetMode", Enum.Parse(chooser.GetType().GetNestedType("CurrentModes", BindingFlags.NonPublic), "home"));
            string unreadable = Path.Combine(root, "Content", "E0000000000000AB", "FFFE07D1", "00010000");
            Directory.CreateDirectory(unreadable);
            File.WriteAllBytes(Path.Combine(unreadable, "E0000000000000AB"), new byte[16]);
            Call(Globals.DeviceManager.Device, "Refresh");
            Call(chooser, "coreGridView1_ItemChosen", 1);
            Call(chooser, "coreGridView1_ItemChosen", grid.Items.ToList().FindIndex(i => i.Text == "E0000000000000AB"));
            Assert.Contains(grid.Items, i => i.Text == "Profile Storage");
        }

        [Fact]
        public void DeviceSaveIsOpenedFromACopyAndDeleted()
        {
            string root;
            DeviceManager device = AttachDevice(out root);
            DeviceManager.ManagedDevice.ContentFile file = device.Device.Profiles[0].Titles.Single(t => t.TitleId == "4D5307E6").Files[0];
            int changes = 0;
            device.Changed += () => changes++;

            FilePage page = new FilePage(file.Extract(null), device.Device.Profiles[0]);
            file.Delete();

            Assert.Equal("Test Save", page.Title);
            Assert.False(File.Exists(Path.Combine(root, "Content", "E000000012345678", "4D5307E6", "00000001", "SaveGame")));
            Assert.Empty(device.Device.Profiles[0].Titles.Single(t => t.TitleId == "4D5307E6").Files);
            Assert.Equal(1, changes);
        }

        [Fact]
        public void ExploreDeviceShowsTheDeviceFolder()
        {
            string root;
            AttachDevice(out root);
            DeviceExplorer page = new DeviceExplorer();

            Call(page, "DeviceManager_Changed");

            CoreExplorer explorer = Field<CoreExplorer>(page, "coreExplorer1");
            Assert.True(explorer.Enabled);
            Assert.Contains(Field<ListView>(explorer, "listView1").Items.Cast<ListViewItem>(), i => i.Text.Contains("Content"));
            Assert.True(explorer.fs.RenameEntry("Content\\E000000012345678\\4D5307E6\\00000001\\SaveGame", "Renamed"));
            Assert.True(File.Exists(Path.Combine(root, "Content", "E000000012345678", "4D5307E6", "00000001", "Renamed")));
        }

        [Fact]
        public void ToolTransferPutsTheEditedSaveBackInItsPlaceOnTheDevice()
        {
            string root;
            DeviceManager device = AttachDevice(out root);
            string local = device.Device.Profiles[0].Titles.Single(t => t.TitleId == "4D5307E6").Files[0].Extract(null);
            FilePage page = new FilePage(local, device.Device.Profiles[0]);
            Package package = new Package(local);
            package.PackageDescription = "Edited";
            package.Save();
            package.Close();

            Call(page, "newTool_TransferToDeviceRequested");

            Assert.Equal("Edited", device.Device.Profiles[0].Titles.Single(t => t.TitleId == "4D5307E6").Files.Single().Details);
        }

        [Fact]
        public void SaveIsCopiedToADeviceProfileInItsGamesFolder()
        {
            string root;
            DeviceManager device = AttachDevice(out root);
            string save = Save(0x41560817);

            device.Device.Profiles[0].AddSave(save, null);

            string copy = Path.Combine(root, "Content", "E000000012345678", "41560817", "00000001", Path.GetFileName(save));
            Assert.Equal(File.ReadAllBytes(save), File.ReadAllBytes(copy));
            Assert.Contains(device.Device.Profiles[0].Titles, t => t.TitleId == "41560817");
            Assert.Throws<Exception>(() => device.Device.Profiles[0].AddSave(Assembly.GetExecutingAssembly().Location, null));

            // A downloaded save, signed out, chosen in its file tab for the first device profile.
            string downloaded = Save(0x41560817);
            Package package = new Package(downloaded);
            package.GamesavesSharerId = "42";
            package.Save();
            package.Close();
            Globals.UserManager.LogOut();
            ToolDriver.MessageShown(() => Call(new FilePage(downloaded), "grdImages_ItemChosen", 4));
            Assert.True(File.Exists(Path.Combine(root, "Content", "E000000012345678", "41560817", "00000001", Path.GetFileName(downloaded))));
        }

        [Fact]
        public void SettingsAndDeviceNameAreKeptForTheNextStart()
        {
            string root;
            AttachDevice(out root);
            object page = Activator.CreateInstance(typeof(FilePage).Assembly.GetType("Modio.Pages.SettingsPage"));
            Call(page, "SettingsPage_Load", null, EventArgs.Empty);
            CoreCheckBox autoUpdate = Field<CoreCheckBox>(page, "chkAutomaticallyUpdateModio");
            bool wanted = !autoUpdate.Checked;
            autoUpdate.Checked = wanted;
            Field<TextBox>(page, "deviceNameBox").Text = "My Stick";
            Call(page, "coreButton1_Click_1", null, EventArgs.Empty);

            object next = Activator.CreateInstance(page.GetType());
            Call(next, "SettingsPage_Load", null, EventArgs.Empty);
            Assert.Equal(wanted, Field<CoreCheckBox>(next, "chkAutomaticallyUpdateModio").Checked);
            Environment.SetEnvironmentVariable("MODIO_DEVICE", root);
            Assert.Equal("My Stick", new DeviceManager().Device.FriendlyName);
            Environment.SetEnvironmentVariable("MODIO_DEVICE", null);
        }

        [Fact]
        public void IsoExplorerListsTheFilesOfADiscImage()
        {
            // An XDVDFS image: the volume descriptor at 0x10000 names a root table (sector 0x21)
            // with one file, "default.xex", whose 5 bytes are at sector 0x22.
            byte[] image = new byte[0x23 * 0x800];
            byte[] magic = System.Text.Encoding.ASCII.GetBytes("MICROSOFT*XBOX*MEDIA");
            magic.CopyTo(image, 0x10000);
            BitConverter.GetBytes(0x21).CopyTo(image, 0x10014);
            BitConverter.GetBytes(0x800).CopyTo(image, 0x10018);
            int entry = 0x21 * 0x800;
            BitConverter.GetBytes(0x22).CopyTo(image, entry + 4);
            BitConverter.GetBytes(5).CopyTo(image, entry + 8);
            image[entry + 12] = 0x20;
            image[entry + 13] = 11;
            System.Text.Encoding.ASCII.GetBytes("default.xex").CopyTo(image, entry + 14);
            for (int i = entry + 25; i < entry + 0x800; i++)
                image[i] = 0xFF;
            string iso = TestPackages.TempPath(".iso");
            File.WriteAllBytes(iso, image);

            ISOExplorer page = new ISOExplorer();
            CoreExplorer explorer = Field<CoreExplorer>(page, "coreExplorer1");
            explorer.LoadFilesystem(new ISOFilesystem(iso));

            Assert.Equal("default.xex", Assert.Single(explorer.fs.GetEntries("")).Name);
            Assert.Contains(Field<ListView>(explorer, "listView1").Items.Cast<ListViewItem>(), i => i.Text.Contains("default.xex"));
        }
    }
}
