using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Modio.Core;
using Modio.Core.IO;
using Modio.Pages;
using Modio.Properties;

namespace Modio.Core.Controls
{
    public partial class CoreSaveChooser
    {
        /// <summary>
        /// A GamesaveChooser.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        public Modio.Core.Managers.DeviceManager.ManagedDevice.Profile FileChosenFromDeviceProfile;

        public delegate void FileChosenEvent(string filename);

        /// <summary>
        /// Occurs when a file is chosen.
        /// </summary>
        public event FileChosenEvent FileChosen;

        public delegate void SectionChangedEvent(string name);

        /// <summary>
        /// Occurs when the current mode changes,
        /// (Changes between Recent,Browse,Etc.)
        /// the new mode name is passed to the event
        /// </summary>
        public event SectionChangedEvent SectionChanged;

        // These are the current modes
        private enum CurrentModes
        {
            home = 0,
            deviceProfiles = 1,
            deviceTitles = 2,
            deviceFiles = 3,
            recentTitles = 4,
            recentFiles = 5,
            sharer = 6,
            advanced = 7
        }

        #region Device Item

        /// <summary>
        /// An item for the grid to represent a device
        /// </summary>
        public class DeviceItem : CoreGridView.CoreGridViewItem
        {
            /// <summary>
            /// Gets or sets the blocks high.
            /// </summary>
            public override int BlocksHigh =>
                4;

            /// <summary>
            /// Gets or sets the blocks wide.
            /// </summary>
            public override int BlocksWide =>
                4;

            /// <summary>
            /// Gets or sets the percent full.
            /// </summary>
            private float percentFull;

            /// <summary>
            /// A rectangle surrounding where the button is
            /// </summary>
            private RectangleF buttonRect = RectangleF.Empty;

            /// <summary>
            /// A rectangle surrounding where the percent bar is
            /// </summary>
            private RectangleF percentRect = RectangleF.Empty;

            /// <summary>
            /// A rectangle surrounding where the text is
            /// </summary>
            private RectangleF textRect = RectangleF.Empty;

            /// <summary>
            /// Initializes a new instance of the <see cref="DeviceItem"/> class.
            /// </summary>
            public DeviceItem()
            {
                // Lets make sure this doesn't expand when its hovered over
                this.ExpandsOnHover = false;

                // Lets get the device's percent full
                if (Globals.DeviceManager.IsDeviceLoaded)
                {
                    percentFull = (float)Math.Round((double)Globals.DeviceManager.Device.fs.GetUsedSpace() / (double)Globals.DeviceManager.Device.fs.GetTotalSpace() * 100, 0);
                }
            }

            /// <summary>
            /// Gets whether the cell is monitoring the mouse
            /// </summary>
            public override bool MouseMonitoring =>
                true;

            internal override bool BeforeClicked(Point cursorLocation)
            {
                return true;
            }

            internal override bool Clicked(Point cursorLocation, MouseButtons button)
            {
                // If they click the button, lets explore
                if (buttonRect.Contains(cursorLocation))
                {
                    Globals.MainForm.tabControl1.TabPages.Add(new DeviceExplorer());
                }
                return true;
            }
            /// <summary>
            /// Occurs when this item is to be painted
            /// </summary>
            /// <param name="e">The event data</param>
            public override void OnPaint(CoreGridViewItemPaintEventArgs e)
            {
                // Lets draw the background
                e.Graphics.FillRectangle(Globals.Theme.ContainerBackground, e.Rectangle);
                e.Graphics.DrawRectangle(Globals.Theme.ControlOutline, (float)e.Rectangle.X, (float)e.Rectangle.Y, (float)e.Rectangle.Width - 1, (float)e.Rectangle.Height - 1);

                // If we dont have a device, stop
                if (!Globals.DeviceManager.IsDeviceLoaded)
                    return;

                // This is the button that opens the device explorer
                buttonRect = new RectangleF(
                    e.Rectangle.Left + 10,
                    (e.Rectangle.Bottom - 10) - 20,
                    e.Rectangle.Width - 20,
                    20);

                // This displays how full the device is
                percentRect = new RectangleF(
                    e.Rectangle.Left + 10,
                    buttonRect.Top - 10 - 20,
                    e.Rectangle.Width - 20,
                    20);

                // The largest bit. This displays the device
                // name at the top
                textRect = new RectangleF(
                    e.Rectangle.Left + 10,
                    10,
                    e.Rectangle.Width - 20,
                    e.Rectangle.Height - 20 - percentRect.Top);

                // Lets draw the button
                if (buttonRect.Contains(e.HoverPoint))
                {

                    if (e.Down)
                    {
                        Globals.Theme.DrawGradientInverse(e.Graphics, buttonRect, buttonRect.ToGraphicsPath());
                        e.Graphics.DrawRectangle(Globals.Theme.ControlOutlineDark, buttonRect.X, buttonRect.Y,buttonRect.Width, buttonRect.Height);
                        e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss, ContentAlignment.MiddleCenter, Globals.Theme.Font, Globals.Theme.ControlTextDark, buttonRect, "Explore Device", GraphicsExtensions.DrawStringOverflowModes.SingleLineResize, true);
                    }
                    else
                    {
                        Globals.Theme.DrawGradient(e.Graphics, buttonRect, buttonRect.ToGraphicsPath());
                        e.Graphics.DrawRectangle(Globals.Theme.ControlOutlineDark, buttonRect.X, buttonRect.Y, buttonRect.Width, buttonRect.Height);
                        e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss, ContentAlignment.MiddleCenter, Globals.Theme.Font, Globals.Theme.ControlTextDark, buttonRect, "Explore Device", GraphicsExtensions.DrawStringOverflowModes.SingleLineResize, true);
                    }

                }
                else
                {
                    Globals.Theme.DrawGradient(e.Graphics, buttonRect, buttonRect.ToGraphicsPath());
                    e.Graphics.DrawRectangle(Globals.Theme.ControlOutline, buttonRect.X, buttonRect.Y, buttonRect.Width, buttonRect.Height);
                    e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss, ContentAlignment.MiddleCenter, Globals.Theme.Font, Globals.Theme.ControlText, buttonRect, "Explore Device", GraphicsExtensions.DrawStringOverflowModes.SingleLineResize, true);
                }

                // Lets draw the percent bar
                Globals.Theme.DrawDisabledGradientInverse(e.Graphics, percentRect, percentRect.ToGraphicsPath());
                e.Graphics.FillRectangle(Brushes.LightGreen, new RectangleF(percentRect.X, percentRect.Y, (float)((percentRect.Width) * (percentFull / 100)), percentRect.Height));
                e.Graphics.DrawRectangle(Globals.Theme.ControlOutline, percentRect.X, percentRect.Y, percentRect.Width, percentRect.Height);
                e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss, ContentAlignment.MiddleCenter, Globals.Theme.Font, Globals.Theme.ControlText, percentRect, percentFull + "% Full", GraphicsExtensions.DrawStringOverflowModes.SingleLineResize, true);

                // Lets draw the text now
                e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss, ContentAlignment.MiddleLeft, Globals.Theme.Font, Globals.Theme.ControlText, textRect, Globals.DeviceManager.Device.FriendlyName, GraphicsExtensions.DrawStringOverflowModes.AutoResize, true);
            }
        }

        #endregion

        private CurrentModes currentMode;

        /// <summary>
        /// Initializes a new instance of the <see cref="CoreSaveChooser"/> class.
        /// </summary>
        public CoreSaveChooser()
        {
            // Lets init the designer stuff
            InitializeComponent();

            // Lets Load the popup
            titlesearcherpopup.OnLoaded();

            // attach to the device changed event
            Globals.DeviceManager.Changed += Changed;

            // Attach to the recent files changed event
            Globals.RecentFileManager.Changed += Changed;

            // Handle the mouse back button
            this.coreGridView1.MouseClick += coreGridView1_MouseClick;

            // Context Menu
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem()
            {
                Text = "Delete"
            };
            this.deleteMenuItem.Click += new System.EventHandler(deleteMenuItem_Click);
            this.contextMenuStrip1.Items.Add(this.deleteMenuItem);

            //Handle loggedIn status changes
            Globals.UserManager.StatusChanged += Changed;
        }

        #region Helper Functions

        /// <summary>
        /// Goes back when the mouse back button is pressed
        /// </summary>
        /// <param name="sender">Object that the event originated from</param>
        /// <param name="e">The mouse event data</param>
        private void coreGridView1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.XButton1 && currentMode != CurrentModes.home)
            {
                // On the device screens the back item comes after the device item
                int backIndex = (currentMode == CurrentModes.deviceProfiles ||
                    currentMode == CurrentModes.deviceTitles ||
                    currentMode == CurrentModes.deviceFiles) ? 1 : 0;
                coreGridView1_ItemChosen(backIndex);
            }
        }
        
        /// <summary>
        /// Handles item chosen in the grid
        /// </summary>
        /// <param name="index">The index of the clicked item</param>
        private void coreGridView1_ItemChosen(int index)
        {
            // All of these are changing mode or stating a games
            // aves based off of what mode were in

            // If were on the home screen
            if (currentMode == CurrentModes.home)
            {
                if (index == 0)
                {
                    this.SetMode(CurrentModes.recentTitles);
                }
                else if (index == 1)
                {
                    // Handle only one profile
                    if (Globals.DeviceManager.Device.Profiles.Count == 1)
                    {
                        this.deviceProfileIndex = 0;
                        this.SetMode(CurrentModes.deviceTitles);
                    }
                    else
                        this.SetMode(CurrentModes.deviceProfiles);
                }
                else if (index == 2)
                {
                    this.SetMode(CurrentModes.sharer);
                }
                else if (index == 3)
                {
                    // Lets choose a file
                    var ofd = new System.Windows.Forms.OpenFileDialog
                    {
                        Title = "Open a Gamesave..."
                    };
                    if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        this.FileChosenFromDeviceProfile = null;
                        if (FileChosen != null)
                        {
                            FileChosen(ofd.FileName);
                        }
                    }
                }
                else if (index == 4)
                {
                    this.SetMode(CurrentModes.advanced);
                }

            }
            else if (currentMode == CurrentModes.recentTitles)
            {
                if (index == 0)
                    SetMode(CurrentModes.home);
                else if (index == 1)
                {
                    if (
                        System.Windows.Forms.MessageBox.Show("Are you sure you want to clear your recently opened saves list?", "Clear List", System.Windows.Forms.MessageBoxButtons.YesNoCancel) == System.Windows.Forms.DialogResult.Yes)
                    {
                        Globals.RecentFileManager.Clear();
                        this.SetMode(currentMode);
                    }
                }
                else
                {
                    this.recentTitleId = (string)this.coreGridView1.Items[index].Tag;
                    this.SetMode(CurrentModes.recentFiles);
                }
            }
            else if (currentMode == CurrentModes.recentFiles)
            {
                if (index == 0)
                    SetMode(CurrentModes.recentTitles);
                else
                {
                    if (FileChosen != null)
                    {
                        this.FileChosenFromDeviceProfile = null;

                        // We have to load it from a file
                        // if we cant find the file, thats okay
                        // no biggy
                        // we shouldnt encounter it because it is
                        // being saved on a memory card, which doesnt get
                        // taken out while the program is running
                        FileChosen((string)this.coreGridView1.Items[index].Tag);
                    }

                }
            }
            else if (currentMode == CurrentModes.deviceProfiles)
            {
                // Go back
                if (index == 1)
                    SetMode(CurrentModes.home);
                else
                {
                    this.deviceProfileIndex = index - 2;
                    SetMode(CurrentModes.deviceTitles);
                }

            }
            else if (currentMode == CurrentModes.deviceTitles)
            {
                // Go back
                if (index == 1)
                {
                    if (Globals.DeviceManager.Device.Profiles.Count == 1)
                        SetMode(CurrentModes.home);
                    else
                        SetMode(CurrentModes.deviceProfiles);
                }
                else
                {
                    this.deviceTitleIndex = index - 2;
                    SetMode(CurrentModes.deviceFiles);
                }
            }
            else if(currentMode == CurrentModes.deviceFiles)
            {
                // Go back
                if (index == 1)
                    SetMode(CurrentModes.deviceTitles);
                else
                {
                    this.coreGridView1.Enabled = false;

                    // Store a pointer to this index
                    this.indexToUse = index;

                    // This is the file we need to extract
                    var to = Globals.DeviceManager.Device.Profiles[deviceProfileIndex].Titles[deviceTitleIndex].Files[index - 2].Extract(FileFromDeviceProgressChanged);

                    // Store this profile too, we need to know the gamertag
                    this.FileChosenFromDeviceProfile = Globals.DeviceManager.Device.Profiles[deviceProfileIndex];

                    // Reset the pointer
                    this.indexToUse = -1;

                    this.coreGridView1.Enabled = true;

                    if (FileChosen != null)
                    {
                        // Then we tell em its complete
                        FileChosen(to);
                    }
                }
            }
            else if(currentMode == CurrentModes.sharer)
            {
                int oindex = index;

                // Back
                if (index == 0)
                {
                    SetMode(CurrentModes.home);
                    return;
                }

                if (Globals.UserManager.IsLoggedIn)
                {
                    // Mysaves
                    if (index == 1)
                    {
                        Globals.MainForm.tabControl1.TabPages.Add(new GamesavesSearchResults(Globals.UserManager.User.UserId, Modio.Core.Managers.GamesaveManager.SearchType.User));
                        return;
                    }
                    // Likes
                    if (index == 2)
                    {
                        Globals.MainForm.tabControl1.TabPages.Add(new GamesavesSearchResults(Globals.UserManager.User.UserId, Modio.Core.Managers.GamesaveManager.SearchType.LikedByUser));
                        return;
                    }
                    index -= 2;
                }

                // Featured
                if (index == 1)
                    Globals.MainForm.tabControl1.TabPages.Add(new GamesavesSearchResults("null", Modio.Core.Managers.GamesaveManager.SearchType.Featured));
                // New
                else if (index == 2)
                    Globals.MainForm.tabControl1.TabPages.Add(new GamesavesSearchResults("null", Modio.Core.Managers.GamesaveManager.SearchType.RecentlyUploaded));
                // Search
                else if (index == 3)
                {
                    coreTextBox1.Text = "";
                    titlesearcherpopup.ShowFromRectangle(this.coreGridView1.GetScreenRectangle(oindex));
                }
                // Populars
                else if (index == 4)
                    Globals.MainForm.tabControl1.TabPages.Add(new GamesavesSearchResults("null", Modio.Core.Managers.GamesaveManager.SearchType.MostDownloaded));
                // Populars
                else if (index == 5)
                    Globals.MainForm.tabControl1.TabPages.Add(new GamesavesSearchResults("null", Modio.Core.Managers.GamesaveManager.SearchType.MostDownloadedThisWeek));
                // Likes
                else if (index == 6)
                    Globals.MainForm.tabControl1.TabPages.Add(new GamesavesSearchResults("null", Modio.Core.Managers.GamesaveManager.SearchType.MostLiked));
                // Top
                else if (index == 7)
                    Globals.MainForm.tabControl1.TabPages.Add(new GamesavesSearchResults("null", Modio.Core.Managers.GamesaveManager.SearchType.MostLikedThisWeek));
                // Likes Vip
                else if (index == 8)
                    Globals.MainForm.tabControl1.TabPages.Add(new GamesavesSearchResults("null", Modio.Core.Managers.GamesaveManager.SearchType.MostLikedVip));
                // Top Vip
                else if (index == 9)
                    Globals.MainForm.tabControl1.TabPages.Add(new GamesavesSearchResults("null", Modio.Core.Managers.GamesaveManager.SearchType.MostLikedVipThisWeek));
                // Unverified
                else if (Globals.UserManager.IsLoggedIn && Globals.UserManager.User.IsMod)
                {
                    if (index == 10)
                        Globals.MainForm.tabControl1.TabPages.Add(new GamesavesSearchResults("null", Modio.Core.Managers.GamesaveManager.SearchType.Unverified));
                    // Deleted
                    else if (index == 11)
                        Globals.MainForm.tabControl1.TabPages.Add(new GamesavesSearchResults("null", Modio.Core.Managers.GamesaveManager.SearchType.Deleted));
                    // Spammers
                    else if (index == 12)
                        Globals.MainForm.tabControl1.TabPages.Add(new GamesavesSearchResults("null", Modio.Core.Managers.GamesaveManager.SearchType.SpamDetector));
                }
            }
            else if (currentMode == CurrentModes.advanced)
            {
                // Back
                if (index == 0)
                    SetMode(CurrentModes.home);
                // ISO Explorer
                else if(index == 1)
                    Globals.MainForm.tabControl1.TabPages.Add(new ISOExplorer());
            }
        }

        /// <summary>
        /// Occurs when a gamesave is being converted from a device
        /// </summary>
        /// <param name="args">The progress event data</param>
        private void FileFromDeviceProgressChanged(Modio.Core.IO.CoreIO.ProgressChangedEventArgs args)
        {
            // Lets update the progress indicator if we know
            // what item were extracting
            if(indexToUse > -1 && indexToUse < this.coreGridView1.Items.Count)
            {
                if (args.Percent >= 99)
                    args.Percent = 0;
                this.coreGridView1.Items[indexToUse].ProgressPercent = args.Percent;
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Gets the display name of a mode
        /// </summary>
        /// <param name="mode">The mode to name</param>
        /// <returns>The name of the mode</returns>
        private string ModeName(CurrentModes mode)
        {
            switch (mode)
            {
                case CurrentModes.deviceFiles:
                    if (Globals.DeviceManager.IsDeviceLoaded)
                        return Globals.DeviceManager.Device.FriendlyName + " Game Files";
                    return "Device Game Files";
                case CurrentModes.deviceProfiles:
                    if (Globals.DeviceManager.IsDeviceLoaded)
                        return Globals.DeviceManager.Device.FriendlyName + " Profiles";
                    return "Device Profiles";
                case CurrentModes.deviceTitles:
                    if (Globals.DeviceManager.IsDeviceLoaded)
                        return Globals.DeviceManager.Device.FriendlyName + " Games";
                    return "Device Games";
                case CurrentModes.recentFiles:
                    try
                    {
                        return "Recent " + Globals.TitleInfoManager.GetTitleInfo(recentTitleId, true).TitleName;
                    }
                    catch
                    {
                        return "Recent Files";
                    }
                case CurrentModes.recentTitles:
                    return "Recent Games";
                case CurrentModes.sharer:
                    return "Download Saves";
                default:
                    return "New Tab";
            }
        }

        /// <summary>
        /// Switches to the given mode and fills the grid for it
        /// </summary>
        /// <param name="mode">The mode to switch to</param>
        private void SetMode(CurrentModes mode)
        {
            // Lets tell the program were changing sections
            if (SectionChanged != null)
                SectionChanged(ModeName(mode));

            // lets clear the items
            this.coreGridView1.Items.Clear();

            // Store the mode
            this.currentMode = mode;

            // Lets make sure theres a device loaded
            if((!Globals.DeviceManager.IsDeviceLoaded) &&
                (currentMode == CurrentModes.deviceFiles ||
                currentMode == CurrentModes.deviceProfiles ||
                currentMode == CurrentModes.deviceTitles))
            {
                // Ooops, no device
                this.SetMode(CurrentModes.home);
                return;
            }

            // Are we on the home screen?
            if (mode == CurrentModes.home)
            {
                // Set some properties on the grid
                this.coreGridView1.AccentText = "Choose a mode";
                this.coreGridView1.LeftToolbarMode = false;

                // Lets add 5 items: Recent, Device, Download saves, Browse, More
                this.coreGridView1.Items.Add(new CoreGridView.SilhouetteItem(Modio.Properties.Resources.recent) { Text = "Recent" });

                // If a device isnt loaded display a disabled button
                // saying "plug in a usb"
                if (!Globals.DeviceManager.IsDeviceLoaded)
                    this.coreGridView1.Items.Add(new CoreGridView.CoreGridViewItem() { Text = "Plug in an Xbox 360 Hard Drive, Memory Card, or USB Stick", Enabled = false });
                else
                    this.coreGridView1.Items.Add(new CoreGridView.SilhouetteItem(Modio.Properties.Resources.usb_stick) { Text = Globals.DeviceManager.Device.FriendlyName });


                this.coreGridView1.Items.Add(new CoreGridView.SilhouetteItem(Modio.Properties.Resources.popular) { Text = "Download saves" });
                this.coreGridView1.Items.Add(new CoreGridView.SilhouetteItem(Modio.Properties.Resources.browse) { Text = "Browse" });
                this.coreGridView1.Items.Add(new CoreGridView.CoreGridViewItem() { Text = "More", ItemSize = CoreGridView.CoreGridViewItem.ItemSizes.Small });

            }
            else if (mode == CurrentModes.deviceProfiles)
            {
                // Set some properties on the grid
                this.coreGridView1.AccentText = "Choose a profile";
                this.coreGridView1.LeftToolbarMode = true;

                // Add a back item
                this.coreGridView1.Items.Add(new DeviceItem());
                this.coreGridView1.Items.Add(new CoreGridView.CoreGridViewItem() { Text = "Go Back", ItemSize = CoreGridView.CoreGridViewItem.ItemSizes.Small });

                // Handle no profiles found
                if (Globals.DeviceManager.Device.Profiles.Count == 0)
                {
                    this.coreGridView1.Items.Add(new CoreGridView.CoreGridViewItem() { Text = "There are no profiles on this device", Clickable = false });
                    return;
                }
                

                // Now lets load the profiles
                for (var i = 0; i < Globals.DeviceManager.Device.Profiles.Count; i++)
                {
                    // If we have the image, lets add that, otherwize lets add a text one
                    if (Globals.DeviceManager.Device.Profiles[i].Image != null)
                    {
                        // Add the image
                        var toadd = new CoreGridView.SlideshowItem(Globals.DeviceManager.Device.Profiles[i].Gamertag, new Bitmap[] { Globals.DeviceManager.Device.Profiles[i].Image.Copy() });
                        toadd.FillImage = true;
                        this.coreGridView1.Items.Add(toadd);
                    }
                    else
                    {
                        // Add text one
                        var toadd = new CoreGridView.CoreGridViewItem();
                        toadd.Text = Globals.DeviceManager.Device.Profiles[i].Gamertag;
                        this.coreGridView1.Items.Add(toadd);
                    }

                }
            }
            else if (mode == CurrentModes.deviceTitles)
            {
                var toadd = new List<CoreGridView.CoreGridViewItem>();

                // Set some properties on the grid
                this.coreGridView1.AccentText = "Choose a game";
                this.coreGridView1.LeftToolbarMode = true;

                // Add a back item
                this.coreGridView1.Items.Add(new DeviceItem());
                this.coreGridView1.Items.Add(new CoreGridView.CoreGridViewItem() { Text = "Go Back", ItemSize = CoreGridView.CoreGridViewItem.ItemSizes.Small });

                // Handle not having a profile
                if (this.deviceProfileIndex < 0)
                    return;

                // Handle no titles found
                if (Globals.DeviceManager.Device.Profiles[deviceProfileIndex].Titles.Count == 0)
                {
                    toadd.Add(new CoreGridView.CoreGridViewItem() { Text = "There are no games for this profile", Clickable = false });
                }

                // Now lets load the titles
                for (var i = 0; i < Globals.DeviceManager.Device.Profiles[deviceProfileIndex].Titles.Count; i++)
                {
                    if (Globals.DeviceManager.Device.Profiles[deviceProfileIndex].Titles[i].TitleId == "FFFE07D1")
                    {
                        var item = new CoreGridView.SlideshowItem("Profile Storage", new Bitmap[] { Globals.DeviceManager.Device.Profiles[deviceProfileIndex].Image.Copy() });
                        item.FillImage = true;
                        toadd.Add(item);
                    }
                    else
                    {
                        toadd.Add(new CoreGridView.TitleItem(Globals.DeviceManager.Device.Profiles[deviceProfileIndex].Titles[i].TitleId, Globals.DeviceManager.Device.Profiles[deviceProfileIndex].Titles[i].ReadTitleName) {ItemSize = CoreGridView.CoreGridViewItem.ItemSizes.Normal});
                    }

                }

                this.coreGridView1.Items.AddRange(toadd.ToArray());
            }
            else if (mode == CurrentModes.deviceFiles)
            {
                // Set some properties on the grid
                this.coreGridView1.AccentText = "Choose a save";
                this.coreGridView1.LeftToolbarMode = true;

                // Add a back item
                this.coreGridView1.Items.Add(new DeviceItem());
                this.coreGridView1.Items.Add(new CoreGridView.CoreGridViewItem() { Text = "Go Back", ItemSize = CoreGridView.CoreGridViewItem.ItemSizes.Small });

                // Handle no saves found
                if (Globals.DeviceManager.Device.Profiles[deviceProfileIndex].Titles[deviceTitleIndex].Files.Count == 0)
                {
                    this.coreGridView1.Items.Add(new CoreGridView.CoreGridViewItem() { Text = "There are no saves for this game", Clickable = false });
                }

                // Now lets load the files
                for (var i = 0; i < Globals.DeviceManager.Device.Profiles[deviceProfileIndex].Titles[deviceTitleIndex].Files.Count; i++)
                {
                    var file = Globals.DeviceManager.Device.Profiles[deviceProfileIndex].Titles[deviceTitleIndex].Files[i];

                    var item = new CoreGridView.FileItem(file.Details, file.Entry.Size, file.Entry.Created, file.Entry.Modified);

                    this.coreGridView1.Items.Add(item);
                }
            }
            else if (mode == CurrentModes.recentTitles)
            {
                // Lets fill it up
                // Set some properties on the grid
                var toadd = new List<CoreGridView.CoreGridViewItem>();
                this.coreGridView1.AccentText = "Choose a game";
                this.coreGridView1.LeftToolbarMode = true;

                // Add a back item
                this.coreGridView1.Items.Add(new CoreGridView.CoreGridViewItem() { Text = "Go Back", ItemSize = CoreGridView.CoreGridViewItem.ItemSizes.Small });
                toadd.Add(new CoreGridView.CoreGridViewItem() { Text = "Clear", ItemSize = CoreGridView.CoreGridViewItem.ItemSizes.Small });

                // we wanna show meaningful titles for these, so lets use the titleid and titleinfos for them
                Dictionary<string, List<string>> titles = Globals.RecentFileManager.GetItemsOrganized();


                // Handle no titles found
                if (titles.Keys.Count == 0)
                {
                    this.coreGridView1.Items.Add(new CoreGridView.CoreGridViewItem() { Text = "You have no recently opened saves", Clickable = false });
                    return;
                }
                
                // Now lets load the titles
                for (var i = 0; i < titles.Keys.Count; i++)
                {
                    toadd.Add(new CoreGridView.TitleItem(titles.Keys.ElementAt(i)) { ItemSize = CoreGridView.CoreGridViewItem.ItemSizes.Normal, Tag = titles.Keys.ElementAt(i) });
                }

                this.coreGridView1.Items.AddRange(toadd.ToArray());

            }
            else if (mode == CurrentModes.recentFiles)
            {
                // Lets fill it up
                // Set some properties on the grid
                this.coreGridView1.AccentText = "Choose a save";
                this.coreGridView1.LeftToolbarMode = true;

                // Add a back item
                this.coreGridView1.Items.Add(new CoreGridView.CoreGridViewItem() { Text = "Go Back", ItemSize = CoreGridView.CoreGridViewItem.ItemSizes.Small });

                // Handle no files found
                Dictionary<string, List<string>> items = Globals.RecentFileManager.GetItemsOrganized();

                // If nothings found yet, lets ignore
                if (items.Count == 0)
                {
                    SetMode(CurrentModes.recentTitles);
                    return;
                }

                // Now lets load the new files
                List<string> titleIds = items[recentTitleId];
                for (var i = 0; i < titleIds.Count; i++)
                {
                    var fi = new System.IO.FileInfo(titleIds[i]);

                    // This is where we are going to read the title and put
                    // it in this box, but we have to check if the file is
                    // even there anymore before calling forward
                    string actualMessage = fi.Name;
                    try
                    {
                        var io = new Modio.Core.IO.CoreIO(titleIds[i], Modio.Core.IO.EndianStyle.BigEndian);
                        var info = new Modio.Core.Xbox.STFSBackend.QuickPackageInfo(io);
                        io.Close();
                        actualMessage = info.Details;
                    }
                    catch
                    {
                        // If any of them error out, the file is either not there,
                        // or its a normal gamesave and only has one title.
                        // Either way lets just display the name normally and not
                        // bother the user or give them the option to jump there
                    }


                    var item = new CoreGridView.FileItem(actualMessage, fi.Length, fi.CreationTimeUtc, fi.LastAccessTimeUtc);
                    item.Tag = titleIds[i];
                    this.coreGridView1.Items.Add(item);
                }
            }
            else if (mode == CurrentModes.sharer)
            {
                // Set some properties on the grid
                this.coreGridView1.LeftToolbarMode = true;
                this.coreGridView1.AccentText = "Choose a category";

                // Add a back item
                this.coreGridView1.Items.Add(new CoreGridView.CoreGridViewItem() { Text = "Go Back", ItemSize = CoreGridView.CoreGridViewItem.ItemSizes.Small });

                // Add the user centric items
                if (Globals.UserManager.IsLoggedIn)
                {
                    this.coreGridView1.Items.AddRange(new CoreGridView.CoreGridViewItem[]{
                        new CoreGridView.CoreGridViewItem() { Text = "My Saves", ItemSize = CoreGridView.CoreGridViewItem.ItemSizes.Small },
                        new CoreGridView.CoreGridViewItem() { Text = "My Likes", ItemSize = CoreGridView.CoreGridViewItem.ItemSizes.Small },
                    });
                }

                // Add the rest
                this.coreGridView1.Items.AddRange(new CoreGridView.SilhouetteItem[]{
                    new CoreGridView.SilhouetteItem(Modio.Properties.Resources.featured_gamesaves) { Text = "Featured" },
                    new CoreGridView.SilhouetteItem(Modio.Properties.Resources.recent) { Text = "New" },
                    new CoreGridView.SilhouetteItem(Modio.Properties.Resources.search_gamesaves) { Text = "Search" },
                    new CoreGridView.SilhouetteItem(Modio.Properties.Resources.popular) { Text = "Popular" },
                    new CoreGridView.SilhouetteItem(Modio.Properties.Resources.popular_recent) { Text = "Popular now" },
                    new CoreGridView.SilhouetteItem(Modio.Properties.Resources.liked) { Text = "Top" },
                    new CoreGridView.SilhouetteItem(Modio.Properties.Resources.liked_recent) { Text = "Trending" },
                    new CoreGridView.SilhouetteItem(Modio.Properties.Resources.liked_vip) { Text = "Top VIP" },
                    new CoreGridView.SilhouetteItem(Modio.Properties.Resources.liked_recent_vip) { Text = "Trending VIP" }
                });

                // If were a mod, add the mod only ones
                if (Globals.UserManager.IsLoggedIn && Globals.UserManager.User.IsMod)
                {
                    this.coreGridView1.Items.AddRange(new CoreGridView.CoreGridViewItem[]{
                        new CoreGridView.CoreGridViewItem() { Text = "Unverified Saves"},
                        new CoreGridView.CoreGridViewItem() { Text = "Deleted Saves"},
                        new CoreGridView.CoreGridViewItem() { Text = "Spam Detector"},
                    });
                }
            }
            else if (mode == CurrentModes.advanced)
            {
                this.coreGridView1.LeftToolbarMode = true;
                this.coreGridView1.Items.Add(new CoreGridView.CoreGridViewItem() { Text = "Back", ItemSize = CoreGridView.CoreGridViewItem.ItemSizes.Small });
                this.coreGridView1.Items.Add(new CoreGridView.CoreGridViewItem() { Text = "Explore an Xbox 360 ISO" });
            }
        }

        /// <summary>
        /// Occurs when the Device, Title Info, or Recent File Managers
        /// change their states
        /// </summary>
        private void Changed()
        {
            // Update GUI, (so recent items stay up to date)
            this.SetMode(currentMode);
        }

        /// <summary>
        /// Occurs when an item is righ-clicked in a grid
        /// </summary>
        /// <param name="index">The index of the clicked item</param>
        void coreGridView1_ItemRightClicked(int index)
        {
            _rightClickIndex = -1;
            if (this.currentMode == CurrentModes.deviceFiles)
            {
                if (index > 1)
                {
                    _rightClickIndex = index;
                    contextMenuStrip1.Show(System.Windows.Forms.Control.MousePosition);
                }
            }
        }

        /// <summary>
        /// Occurs when the delete button is clicked from the menu item
        /// </summary>
        /// <param name="sender">Object that the event originated from</param>
        /// <param name="e">Empty Event Args</param>
        void deleteMenuItem_Click(object sender, System.EventArgs e)
        {
            if (_rightClickIndex > 0)
            {
                // Offset
                int targetIndex = _rightClickIndex - 2;

                // Lets return if they decided not to delete
                if (System.Windows.Forms.MessageBox.Show(string.Format("File: {1}{0}{0}Are you sure you want to delete it?", System.Environment.NewLine, Globals.DeviceManager.Device.Profiles[this.deviceProfileIndex].Titles[this.deviceTitleIndex].Files[targetIndex].Entry.Name), "Delete File", System.Windows.Forms.MessageBoxButtons.YesNoCancel) == System.Windows.Forms.DialogResult.Yes)
                {

                    // Lets delete
                    if (currentMode == CurrentModes.deviceFiles)
                    {
                        Globals.DeviceManager.Device.Profiles[this.deviceProfileIndex].Titles[this.deviceTitleIndex].Files[targetIndex].Delete();
                    }
                }
            }
        }
        
        #endregion

        #region Events and Functions

        private void CoreSaveChooser_Load(object sender, System.EventArgs e)
        {
            this.Changed();
            this.SetMode(CurrentModes.home);
        }

        private void coreButton1_Click(object sender, System.EventArgs e)
        {
            if (this.coreTextBox1.Text == "")
                return;
            titlesearcherpopup.ClosePopup();
            Globals.MainForm.tabControl1.TabPages.Add(new GamesavesSearchResults(this.coreTextBox1.Text, Modio.Core.Managers.GamesaveManager.SearchType.TitleAndDescription));
        }

        private void coreTextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                coreButton1_Click(null, null);
            }
        }

        private void coreButton2_Click(object sender, System.EventArgs e)
        {
            if (this.coreTextBox2.Text == "")
                return;
            titlesearcherpopup.ClosePopup();
            Globals.MainForm.tabControl1.TabPages.Add(new GamesavesSearchResults(this.coreTextBox2.Text, Modio.Core.Managers.GamesaveManager.SearchType.GameTitle));
        }

        private void coreTextBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                coreButton2_Click(null, null);
            }
        }

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.coreGridView1 = new CoreGridView();
            this.titlesearcherpopup = new CorePopupPanel();
            this.coreIndentedBox2 = new CoreIndentedBox();
            this.coreLabel1 = new CoreLabel();
            this.coreButton2 = new CoreButton();
            this.coreTextBox2 = new CoreTextBox();
            this.coreIndentedBox1 = new CoreIndentedBox();
            this.coreButton1 = new CoreButton();
            this.coreTextBox1 = new CoreTextBox();
            this.coreGridView1.SuspendLayout();
            this.titlesearcherpopup.SuspendLayout();
            this.coreIndentedBox2.SuspendLayout();
            this.coreIndentedBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreGridView1
            // 
            this.coreGridView1.AccentText = "";
            this.coreGridView1.AutoScroll = true;
            this.coreGridView1.Controls.Add(this.titlesearcherpopup);
            this.coreGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.coreGridView1.LeftToolbarMode = false;
            this.coreGridView1.Location = new System.Drawing.Point(0, 0);
            this.coreGridView1.Name = "coreGridView1";
            this.coreGridView1.Selectable = false;
            this.coreGridView1.SelectedIndex = -1;
            this.coreGridView1.Size = new System.Drawing.Size(599, 372);
            this.coreGridView1.TabIndex = 0;
            this.coreGridView1.ItemChosen += new CoreGridView.OnItemChosenEvent(this.coreGridView1_ItemChosen);
            this.coreGridView1.ItemRightClicked += new CoreGridView.OnItemChosenEvent(this.coreGridView1_ItemRightClicked);
            // 
            // titlesearcherpopup
            // 
            this.titlesearcherpopup.ArrowPosition = CorePopupPanel.ArrowPositions.Center;
            this.titlesearcherpopup.Controls.Add(this.coreIndentedBox2);
            this.titlesearcherpopup.Controls.Add(this.coreIndentedBox1);
            this.titlesearcherpopup.Location = new System.Drawing.Point(3, 3);
            this.titlesearcherpopup.Name = "titlesearcherpopup";
            this.titlesearcherpopup.Size = new System.Drawing.Size(274, 146);
            this.titlesearcherpopup.TabIndex = 1;
            // 
            // coreIndentedBox2
            // 
            this.coreIndentedBox2.AutoScroll = true;
            this.coreIndentedBox2.Controls.Add(this.coreLabel1);
            this.coreIndentedBox2.Controls.Add(this.coreButton2);
            this.coreIndentedBox2.Controls.Add(this.coreTextBox2);
            this.coreIndentedBox2.Location = new System.Drawing.Point(3, 65);
            this.coreIndentedBox2.Name = "coreIndentedBox2";
            this.coreIndentedBox2.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox2.ShowText = true;
            this.coreIndentedBox2.Size = new System.Drawing.Size(269, 79);
            this.coreIndentedBox2.TabIndex = 3;
            this.coreIndentedBox2.Title = "Or search for a game";
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.Enabled = false;
            this.coreLabel1.Location = new System.Drawing.Point(26, 57);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.Size = new System.Drawing.Size(230, 20);
            this.coreLabel1.TabIndex = 2;
            this.coreLabel1.Text = "Be specific, we'll choose the best match";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreButton2
            // 
            this.coreButton2.BackColor = System.Drawing.Color.Transparent;
            this.coreButton2.Icon = null;
            this.coreButton2.Location = new System.Drawing.Point(181, 33);
            this.coreButton2.Name = "coreButton2";
            this.coreButton2.Size = new System.Drawing.Size(78, 23);
            this.coreButton2.TabIndex = 1;
            this.coreButton2.Text = "Search";
            this.coreButton2.Click += new System.EventHandler(this.coreButton2_Click);
            // 
            // coreTextBox2
            // 
            this.coreTextBox2.BackColor = System.Drawing.Color.White;
            this.coreTextBox2.CustomMax = long.MaxValue;
            this.coreTextBox2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.coreTextBox2.ForeColor = System.Drawing.Color.Gray;
            this.coreTextBox2.Location = new System.Drawing.Point(26, 33);
            this.coreTextBox2.MaxLength = 50;
            this.coreTextBox2.MinNumber = 0;
            this.coreTextBox2.Name = "coreTextBox2";
            this.coreTextBox2.Placeholder = "";
            this.coreTextBox2.Size = new System.Drawing.Size(149, 23);
            this.coreTextBox2.TabIndex = 0;
            this.coreTextBox2.TextInput = CoreTextBox.TextInputStyle.Normal;
            this.coreTextBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.coreTextBox2_KeyPress);
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.coreButton1);
            this.coreIndentedBox1.Controls.Add(this.coreTextBox1);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(269, 60);
            this.coreIndentedBox1.TabIndex = 2;
            this.coreIndentedBox1.Title = "Search for a save";
            // 
            // coreButton1
            // 
            this.coreButton1.BackColor = System.Drawing.Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new System.Drawing.Point(181, 33);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new System.Drawing.Size(78, 23);
            this.coreButton1.TabIndex = 1;
            this.coreButton1.Text = "Search";
            this.coreButton1.Click += new System.EventHandler(this.coreButton1_Click);
            // 
            // coreTextBox1
            // 
            this.coreTextBox1.BackColor = System.Drawing.Color.White;
            this.coreTextBox1.CustomMax = long.MaxValue;
            this.coreTextBox1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.coreTextBox1.ForeColor = System.Drawing.Color.Gray;
            this.coreTextBox1.Location = new System.Drawing.Point(26, 33);
            this.coreTextBox1.MaxLength = 50;
            this.coreTextBox1.MinNumber = 0;
            this.coreTextBox1.Name = "coreTextBox1";
            this.coreTextBox1.Placeholder = "";
            this.coreTextBox1.Size = new System.Drawing.Size(149, 23);
            this.coreTextBox1.TabIndex = 0;
            this.coreTextBox1.TextInput = CoreTextBox.TextInputStyle.Normal;
            this.coreTextBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.coreTextBox1_KeyPress);
            // 
            // CoreSaveChooser
            // 
            this.Controls.Add(this.coreGridView1);
            this.Name = "CoreSaveChooser";
            this.Size = new System.Drawing.Size(599, 372);
            this.Load += new System.EventHandler(this.CoreSaveChooser_Load);
            this.coreGridView1.ResumeLayout(false);
            this.titlesearcherpopup.ResumeLayout(false);
            this.coreIndentedBox2.ResumeLayout(false);
            this.coreIndentedBox2.PerformLayout();
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private CoreGridView coreGridView1;
        private CorePopupPanel titlesearcherpopup;
        private CoreButton coreButton1;
        private CoreTextBox coreTextBox1;
        private CoreButton coreButton2;
        private CoreTextBox coreTextBox2;
        private CoreLabel coreLabel1;
        private CoreIndentedBox coreIndentedBox2;
        private CoreIndentedBox coreIndentedBox1;
    }
}
