/*
 * Shows one opened package as a tab with a left-side page view. The view holds a General grid of
 * actions, an Advanced panel of editable header fields, and tool tabs chosen for the package. The
 * constructor loads the package through SetPackage, which fills the Advanced fields, builds the
 * tool tabs and closes the package; RefreshSaveInfoPage then rebuilds the action grid from the
 * package, the login state and the attached device. grdImages_ItemChosen maps a chosen index back
 * to an action by position, so it depends on the exact order in which RefreshSaveInfoPage adds
 * items. The profile combo box and the profile ID textbox update each other, and each checks the
 * other's Enabled flag to ignore changes made by code. Global device, profile and user events
 * trigger refreshes until Dispose unhooks them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Modio.Core;
using Modio.Core.Controls;
using Modio.Core.Managers;
using Modio.Core.Xbox;
using CoreGridViewItem = Modio.Core.Controls.CoreGridView.CoreGridViewItem;
using TitleItem = Modio.Core.Controls.CoreGridView.TitleItem;
using SlideshowItem = Modio.Core.Controls.CoreGridView.SlideshowItem;
using Modio.Hexifier;
using ManagedDevice = Modio.Core.Managers.DeviceManager.ManagedDevice;
using Modio.Core.IO;
using Gamesave = Modio.Core.Managers.GamesaveManager.Gamesave;
using SearchType = Modio.Core.Managers.GamesaveManager.SearchType;

namespace Modio.Pages
{
    /// <summary>
    /// This page is for opening and viewing a package file
    /// </summary>
    public partial class FilePage : Modio.Core.Controls.TabControl.TabPage
    {
        /// <summary>
        /// True when the page was opened for a profile taken from an attached device; this decides
        /// whether tool tabs offer a transfer back to that device.
        /// </summary>
        bool FromDevice { get { return (this.fromDeviceProfile != null); } }

        /// <summary>
        /// The package shown by this page. It is assigned in SetPackage and read by every handler
        /// afterwards, including after SetPackage has closed it.
        /// </summary>
        Package package;
        /// <summary>
        /// Set only for profile packages; RefreshSaveInfoPage reads the gamertag through it, so it
        /// must exist before the first refresh of a profile.
        /// </summary>
        ProfilePackageExtender profileExtender;
        /// <summary>
        /// Built once on the first refresh of a profile package and reused by later refreshes, so
        /// the grid keeps the same avatar item each time it is rebuilt.
        /// </summary>
        AvatarItem avatarItem;

        /// <summary>
        /// The device profile this package came from, or null when the package was opened from a
        /// file.
        /// </summary>
        ManagedDevice.Profile fromDeviceProfile;

        /// <summary>
        /// This page is for opening and viewing a package file
        /// </summary>
        /// <param name="package">The package you want to open</param>
        public FilePage(Package package, ManagedDevice.Profile fromDeviceProfile = null)
        {
            // Setup the basic window stuff
            InitializeComponent();

            // Stored before SetPackage runs, because SetupTool passes it to each tool and reads
            // FromDevice.
            this.fromDeviceProfile = fromDeviceProfile;

            // Setup info page
            SingleInstance = true;
            // Prepares the share popup, which grdImages_ItemChosen later shows next to the share
            // item.
            corePopupPanel1.OnLoaded();

            // Add page views
            corePageView1.AddTab(fileInfoBox, "General");
            // General comes first and Advanced second; the tool tabs that SetupTool adds follow
            // after them.
            corePageView1.AddTab(advancedBox, "Advanced");

            // Register events
            Globals.DeviceManager.Changed += new DeviceManager.DeviceManagerEvent(RefreshSaveInfoPage);
            // These global managers outlive the page, so Dispose must remove the same three
            // handlers.
            Globals.ProfileManager.Changed += new ProfileIdManager.ProfileIdManagerEvent(ProfileManager_Changed);
            Globals.UserManager.StatusChanged += new UserManager.LoggedInChangedEvent(UserManager_StatusChanged);

            // Order matters: SetPackage sets package and profileExtender, which
            // RefreshSaveInfoPage dereferences. The last two calls fill the profile combo box and
            // the grid for the current state.
            SetPackage(package);
            RefreshSaveInfoPage();
            ProfileManager_Changed();
            UserManager_StatusChanged();
        }
        /// <summary>
        /// This page is for opening and viewing a package file
        /// </summary>
        /// <param name="filename">The package file you want to open</param>
        public FilePage(string filename, ManagedDevice.Profile fromDeviceProfile = null) : this(new Package(filename), fromDeviceProfile) { }

        /// <summary>
        /// Unhooks the global events so the managers stop calling into this page. A new delegate
        /// built from the same target and method compares equal, so -= removes the handler added in
        /// the constructor.
        /// </summary>
        protected override void Dispose()
        {
            base.Dispose();

            Globals.DeviceManager.Changed -= new DeviceManager.DeviceManagerEvent(RefreshSaveInfoPage);
            Globals.ProfileManager.Changed -= new ProfileIdManager.ProfileIdManagerEvent(ProfileManager_Changed);
            Globals.UserManager.StatusChanged -= new UserManager.LoggedInChangedEvent(UserManager_StatusChanged);
        }


        /// <summary>
        /// A one-shot flag that lets the next call to NewInstanceAttempted return true after this
        /// page has swapped in a replacement tab.
        /// </summary>
        bool allowOverride = false;
        /// <summary>
        /// Decides what happens when another page instance is opened. Names are compared
        /// case-insensitively, and Name holds the package filename. When the new page has the same
        /// name, this page puts the new instance in its own tab position and returns false.
        /// Otherwise, or when no package is loaded yet or anything throws, it returns true.
        /// </summary>
        internal override bool NewInstanceAttempted(Modio.Core.Controls.TabControl.TabPage newInstance)
        {
            // Because of the forces closing problem with forcing the undock, this page will not allow itself to change tabs
            if (allowOverride)
            {
                allowOverride = false;
                return true;
            }
            if (this.package == null)
            {
                return true;
            }

            try
            {
                if (newInstance.Name.ToLower() == this.Name.ToLower())
                {
                    // The flag is set before OverrideTab so that the next call to this method
                    // returns true once and clears the flag again.
                    allowOverride = true;
                    _tabControl.TabPages.OverrideTab(_tabControl.TabPages.IndexOf(this), newInstance);
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Loads everything that needs the package at open time: the Advanced fields, the
        /// recent-file entry, the title and image, the profile helper and the tool tabs. It closes
        /// the package at the end, so any new read from an open package belongs before the Close
        /// call.
        /// </summary>
        void SetPackage(Package package)
        {
            // Important information
            this.Name = package.Filename;

            // Set visibility
            editContentsBox.Visible = false;

            // Advanced information
            GetAdvancedInformation(package);

            // PEC packages lock the description, device ID and thumbnail controls; the profile ID
            // stays editable.
            if (package.IsPEC)
            {
                descriptionTextbox.Enabled = false;
                deviceIdTextbox.Enabled = false;
                changeThumbnailButton.Enabled = false;
            }

            // Add to recently opened files
            if (!package.IsProfile)
            {
                // Profiles are never added to the recent files list.
                Globals.RecentFileManager.Add(package.Filename);
            }

            // Set all variables
            this.Title = package.PackageDescription;
            // Title starts as the package description and is replaced by the gamertag for profiles
            // just below.
            this.Image = package.Image;
            this.package = package;

            // Add profile tools
            if (this.package.IsProfile)
            {
                this.profileExtender = new ProfilePackageExtender(this.package);
                this.Title = profileExtender.GetGamertag();
                // An opened profile becomes a known profile for the Advanced tab's combo box.
                Globals.ProfileManager.AddOpenedProfile(this.package.ProfileId.PadLeft(16, '0'), this.Title);
            }

            // Load the modifier
            this.SetupTool();

            // Runs after SetupTool has handed the package to the tools; later handlers still use
            // the same Package object.
            this.package.Close();
        }

        /// <summary>
        /// Copies the package header into the Advanced controls, discarding any unsaved edits. The
        /// Reset button and a successful save both use this.
        /// </summary>
        void GetAdvancedInformation(Package package)
        {
            this.filenameTextbox.Text = package.Filename;
            // Pads the profile ID to the 16 characters the textbox allows, e.g. "E0000ABC" becomes
            // "00000000E0000ABC"; the device ID is padded the same way to 40.
            this.profileIdTextbox.Text = package.ProfileId.PadLeft(16, '0');
            this.deviceIdTextbox.Text = package.DeviceID.PadLeft(40, '0');
            this.descriptionTextbox.Text = package.PackageDescription;
            this.thumbnailPictureBox.Image = package.Image;

            // Reruns after the profile ID text is set so the combo box selects the known profile
            // that matches it, or "From Save".
            ProfileManager_Changed();
        }

        /// <summary>
        /// Adds the modifier tabs for the package. With no matching tool, a single message tab is
        /// added. A profile gets one tab per tool plus an "Other Modifiers" message tab. Any other
        /// package gets only the first tool, under "Modify Save".
        /// </summary>
        private void SetupTool()
        {
            Tools.Tool[] tools = Tools.ToolList.GetTools(package);
            if (tools.Length == 0)
            {
                this.corePageView1.AddTab(new Tools.ToolShell(Tools.ToolList.ToolListMessage), "Modify Save");
            }
            else
            {
                // Add the modifying tools
                if (package.IsProfile)
                {
                    for (int i = 0; i < tools.Length; i++)
                    {
                        Tools.ToolShell toolShell = new Tools.ToolShell(tools[i], package, fromDeviceProfile);
                        // The transfer event is wired only when there is a device profile to send
                        // the result back to.
                        if (FromDevice)
                        {
                            toolShell.TransferToDeviceRequested += new Tools.ToolShell.SavedEvent(newTool_TransferToDeviceRequested);
                        }
                        this.corePageView1.AddTab(toolShell, tools[i].ToolName);
                    }

                    // And now add a tab to say you can see other saves
                    Tools.ToolShell extraErrors = new Tools.ToolShell(Tools.ToolList.ToolListMessage);
                    this.corePageView1.AddTab(extraErrors, "Other Modifiers");
                }
                else
                {
                    Tools.ToolShell newTool = new Tools.ToolShell(tools[0], package, fromDeviceProfile);
                    if (FromDevice)
                    {
                        newTool.TransferToDeviceRequested += new Tools.ToolShell.SavedEvent(newTool_TransferToDeviceRequested);
                    }
                    this.corePageView1.AddTab(newTool, "Modify Save");
                }
            }
        }

        /// <summary>
        /// Handles a tool's request to copy the edited package back to the device profile it came
        /// from. fromDeviceProfile is used only as a key: the live entry is looked up by ProfileId
        /// in the currently loaded device. If no profile matches, the user is told and nothing is
        /// copied.
        /// </summary>
        private void newTool_TransferToDeviceRequested()
        {
            if (fromDeviceProfile == null)
                return;

            if (!Globals.DeviceManager.IsDeviceLoaded)
                return;

            int profileIndex = -1;

            for(int i=0; i<Globals.DeviceManager.Device.Profiles.Count; i++)
            {
                if (Globals.DeviceManager.Device.Profiles[i].ProfileId == fromDeviceProfile.ProfileId)
                {
                    profileIndex = i;
                    break;
                }
            }

            if (profileIndex < 0)
            {
                MessageBox.Show(
                    "Could not save to your device because the profile \"" + fromDeviceProfile.Gamertag + "\" could no longer be found on your device.", 
                    "Profile Not Found"
                );

                return;
            }

            // Passes null for the progress callback, so no grid item shows progress for this copy.
            Globals.DeviceManager.Device.Profiles[profileIndex].AddSave(
                package.Filename,
                null
            );
        }

        /// <summary>
        /// Rebuilds the whole action grid. The grid holds the title item, then a title or avatar
        /// item, then for non-PEC packages the share item, an optional "view source" item, "get
        /// other saves", and the device items at the end. grdImages_ItemChosen relies on this
        /// order, so any change here must be matched there.
        /// </summary>
        private void RefreshSaveInfoPage()
        {
            List<CoreGridViewItem> items = new List<CoreGridViewItem>();

            items.Add(
                new PackageTitleGridItem(package.IsProfile ? profileExtender.GetGamertag() : package.PackageDescription, Misc.GetNameFromPath(package.Filename), package.Image)
            );

            // Only ordinary saves get the game title item; profiles get the avatar instead, and
            // PEC packages get neither.
            if (!package.IsProfile && !package.IsPEC)
            {
                items.Add(
                    new TitleItem(package.TitleId, package.RawTitleName, true)
                    {
                        ItemSize = CoreGridViewItem.ItemSizes.LargeVeryWide,
                        Clickable = false,
                    }
                );
            }
            else if (package.IsProfile)
            {
                if (avatarItem == null)
                {
                    avatarItem = new AvatarItem(profileExtender.GetGamertag());
                }

                items.Add(
                    avatarItem
                );
            }

            // PEC packages show no share, search or device items, so their grid holds only the
            // title item.
            if (!package.IsPEC)
            {
                items.Add(
                    new CoreGridViewItem()
                    {
                        Text = Globals.UserManager.IsLoggedIn ? "Share this save with others" : "Sign in to share this save with others",
                        ItemSize = CoreGridViewItem.ItemSizes.Normal,
                        Enabled = !package.IsProfile && Globals.UserManager.IsLoggedIn,
                    }
                );

                // Only a share item that is enabled (not a profile, user logged in) is replaced
                // for downloaded saves. The extra "view where downloaded" item then shifts "get
                // other saves" from index 3 to 4.
                if (items[items.Count - 1].Enabled && package.IsFromGamesavesSharer)
                {
                    items[items.Count - 1].Text = "You cannot share a save that you've downloaded";
                    items[items.Count - 1].Enabled = false;

                    items.Add(
                        new CoreGridViewItem()
                        {
                            Text = "View where this save was downloaded from",
                        }
                    );
                }

                items.Add(
                    new CoreGridViewItem()
                    {
                        Text = "Get other saves for this game",
                        ItemSize = CoreGridViewItem.ItemSizes.Normal,
                        Enabled = !package.IsProfile,
                    }
                );

                // With a device loaded, a profile package gets one item that copies the profile to
                // the device. Any other package gets one item per device profile, placed last so
                // their positions can be counted back from the end of the grid.
                if (Globals.DeviceManager.IsDeviceLoaded)
                {
                    if (package.IsProfile)
                    {
                        items.Add(
                            new CoreGridViewItem()
                            {
                                Text = "Save to " + Globals.DeviceManager.Device.FriendlyName,
                                ItemSize = CoreGridViewItem.ItemSizes.Normal,
                            }
                        );
                    }
                    else
                    {
                        for (int i = 0; i < Globals.DeviceManager.Device.Profiles.Count; i++)
                        {
                            if (Globals.DeviceManager.Device.Profiles[i].Image != null)
                            {
                                items.Add(
                                    new SlideshowItem("Save to " + Globals.DeviceManager.Device.Profiles[i].Gamertag + " on " + Globals.DeviceManager.Device.FriendlyName, new Bitmap[] { Globals.DeviceManager.Device.Profiles[i].Image })
                                    {
                                        FillImage = true,
                                        ItemSize = CoreGridViewItem.ItemSizes.Normal,
                                    }
                                );
                            }
                            else
                            {
                                items.Add(
                                    new CoreGridViewItem() { Text = "Save to " + Globals.DeviceManager.Device.Profiles[i].Gamertag + " on " + Globals.DeviceManager.Device.FriendlyName, ItemSize = CoreGridViewItem.ItemSizes.Normal }
                                );
                            }
                        }
                    }
                }
                else
                {
                    // The disabled hint is the last item when no device is attached.
                    items.Add(
                        new CoreGridViewItem()
                        {
                            Text = "Plug in an Xbox 360 Hard Drive, Memory Card, or USB Stick",
                            Enabled = false,
                        }
                    );
                }
            }

            // Replacing all items also drops any transfer progress shown on an item.
            grdImages.Items.Clear();
            grdImages.Items.AddRange(items.ToArray());
        }

        /// <summary>
        /// Refills the profile combo box with "From Save" at index 0 and each known gamertag after
        /// it, so profile i sits at index i + 1. It selects the entry whose ID equals the textbox
        /// text exactly, or index 0. The box stays disabled while it is rebuilt, so
        /// coreComboBox1_SelectedIndexChanged ignores these changes.
        /// </summary>
        private void ProfileManager_Changed()
        {
            this.coreComboBox1.Enabled = false;

            this.coreComboBox1.Items.Clear();
            ProfileIdManager.Profile[] profiles = Globals.ProfileManager.Profiles;
            this.coreComboBox1.Items.Add("From Save");
            for (int i = 0; i < profiles.Length; i++)
            {
                this.coreComboBox1.Items.Add(profiles[i].Gamertag);
            }
            for (int i = 0; i < profiles.Length; i++)
            {
                if (profiles[i].ProfileId == this.profileIdTextbox.Text)
                {
                    try
                    {
                        this.coreComboBox1.SelectedIndex = i + 1;
                    }
                    catch {}

                    this.coreComboBox1.Enabled = true;
                    return;
                }
            }
            this.coreComboBox1.SelectedIndex = 0;
            this.coreComboBox1.Enabled = true;
        }

        /// <summary>
        /// Copies the chosen profile's ID into the textbox; index 0 restores the package's own ID,
        /// which is not padded here. The textbox is disabled around each write so
        /// profileIdTextbox_Leave ignores the change.
        /// </summary>
        private void coreComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.coreComboBox1.Enabled)
                return;

            if (this.coreComboBox1.SelectedIndex == 0)
            {
                this.profileIdTextbox.Enabled = false;
                this.profileIdTextbox.Text = package.ProfileId;
                this.profileIdTextbox.Enabled = true;
                return;
            }

            int index = this.coreComboBox1.SelectedIndex - 1;

            this.profileIdTextbox.Enabled = false;
            this.profileIdTextbox.Text = Globals.ProfileManager.Profiles[index].ProfileId;
            this.profileIdTextbox.Enabled = true;
        }

        /// <summary>
        /// The share item text and enabled state depend on login, so the grid is rebuilt.
        /// </summary>
        private void UserManager_StatusChanged()
        {
            RefreshSaveInfoPage();
        }

        /// <summary>
        /// Opens a fixed web address with the system's default handler.
        /// </summary>
        private void coreButton1_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example/vip");
        }

        private void advancedResetButton_Click_1(object sender, EventArgs e)
        {
            // Only Yes reloads the fields from the package; No and Cancel keep the user's edits.
            if (MessageBox.Show("Are you sure you want to reset all of the advanced information?", "Reset Advanced",
                MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                GetAdvancedInformation(package);
        }

        private void showFileButton_Click(object sender, EventArgs e)
        {
            // Opens Explorer with the package file selected; nothing happens if the file no longer
            // exists on disk.
            if (System.IO.File.Exists(package.Filename))
                System.Diagnostics.Process.Start("explorer.exe", "/select, \"" + package.Filename + "\"");
        }

        /// <summary>
        /// Sets only the preview, scaled to 64 by 64 to match the picture box. The package changes
        /// only on Save. Any load failure is ignored and the old thumbnail stays.
        /// </summary>
        private void changeThumbnailButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Choose New Thumbnail...";
            openFileDialog.Filter = "Image Files|*.png;*.gif;*.jpg";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    this.thumbnailPictureBox.Image = System.Drawing.Image.FromFile(openFileDialog.FileName).ToBitmap().Resize(new Size(64, 64));
                }
                catch { }
            }
        }

        /// <summary>
        /// Writes the four Advanced fields into the package and saves it, then reloads the fields
        /// and the grid from the saved package. Any exception from the setters or from Save is
        /// shown, and the user's edits stay in the controls.
        /// </summary>
        private void advancedSaveButton_Click_1(object sender, EventArgs e)
        {
            try
            {
                package.ProfileId = this.profileIdTextbox.Text;
                package.DeviceID = this.deviceIdTextbox.Text;
                package.PackageDescription = this.descriptionTextbox.Text;
                package.Image = this.thumbnailPictureBox.Image.ToBitmap();
                package.Save();

                GetAdvancedInformation(package);
                RefreshSaveInfoPage();

                advancedSaveButton.DisplayConfirmationText("Saved!");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to save the changes: " + ex.Message, "Error Saving");
            }
        }

        /// <summary>
        /// Maps a grid index to an action by position, following RefreshSaveInfoPage's order. Index
        /// 2 is the share item. Index 3 opens the source of a downloaded save where that item is
        /// shown (signed in, not a profile), and index 4 is then the game search; otherwise index 3
        /// is the search. Any other index is a device item.
        /// </summary>
        private void grdImages_ItemChosen(int index)
        {
            bool hasSourceItem = package.IsFromGamesavesSharer && !package.IsProfile && Globals.UserManager.IsLoggedIn;

            if (index == 2)
            {
                this.corePopupPanel1.ShowFromRectangle(grdImages.GetScreenRectangle(index));
            }
            else if (index == 3 && hasSourceItem)
            {
                try
                {
                    Gamesave save = new Gamesave(package.GamesavesSharerId);
                    this._tabControl.TabPages.Add(new GamesavesViewer(save));
                }
                catch(Exception e)
                {
                    MessageBox.Show("The save couldn't be opened, " + e.Message, "Error");
                }
            }
            else if ((index == 3 && !hasSourceItem) || (index == 4 && hasSourceItem))
            {
                _tabControl.TabPages.Add(new GamesavesSearchResults(package.TitleId, SearchType.Game));
            }
            else if (package.IsProfile)
            {
                try
                {
                    // The grid stays disabled during the copy because transferChanged pumps
                    // messages, which would otherwise let another item be clicked mid-transfer.
                    grdImages.Enabled = false;
                    itemToChange = index;

                    Globals.DeviceManager.Device.AddProfile(package.Filename, new CoreIO.FileTransferProgressChanged(transferChanged));

                    MessageBox.Show("Your profile has been successfully saved to " + Globals.DeviceManager.Device.FriendlyName, "Saved Successfully");

                    itemToChange = -1;
                    grdImages.Enabled = true;
                }
                catch (Exception e)
                {
                    grdImages.Enabled = true;
                    MessageBox.Show("An error occured while attempting to save to " + Globals.DeviceManager.Device.FriendlyName + ": " + e.Message, "Error Occured");
                }
            }
            else
            {
                // Device profile items are the last ones in the grid, so their index is counted
                // from the end. Example: 3 profiles and 7 items, chosen index 5, gives 3 - 1 - (7
                // - 1 - 5) = 1. Items in front of the profile rows give a negative result and are
                // ignored.
                int index2 = Globals.DeviceManager.Device.Profiles.Count - 1 - (grdImages.Items.Count - 1 - index);
                if (index2 < 0)
                    return; // No profile selected
                
                try
                {
                    grdImages.Enabled = false;
                    itemToChange = index;

                    Globals.DeviceManager.Device.Profiles[index2].AddSave(
                        package.Filename,
                        new CoreIO.FileTransferProgressChanged(transferChanged));

                    MessageBox.Show("Your save has been successfully saved to " + Globals.DeviceManager.Device.Profiles[index2].Gamertag + " on " + Globals.DeviceManager.Device.FriendlyName, "Saved Successfully");

                    itemToChange = -1;
                    grdImages.Enabled = true;
                }
                catch (Exception e)
                {
                    grdImages.Enabled = true;
                    MessageBox.Show("An error occured while attempting to save to " + Globals.DeviceManager.Device.FriendlyName + ": " + e.Message, "Error Occured");
                }
            }
        }

        /// <summary>
        /// Grid index that receives transfer progress, or -1 when no transfer is running.
        /// </summary>
        private int itemToChange = -1;
        /// <summary>
        /// Shows copy progress on the chosen grid item, then pumps pending window messages so the
        /// item can repaint before the copy call returns.
        /// </summary>
        public void transferChanged(CoreIO.ProgressChangedEventArgs args)
        {
            if (itemToChange > -1)
            {
                grdImages.Items[itemToChange].ProgressPercent = args.Percent;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Opens search results for other saves with this package's title ID.
        /// </summary>
        void coreButton1_Click_1(object sender, EventArgs e)
        {
            _tabControl.TabPages.Add(new GamesavesSearchResults(package.TitleId, SearchType.Game));
        }

        /// <summary>
        /// Shares the package from the popup. The inputs are locked first. The checks run in order
        /// (login, description, title), and the first failure is raised as an exception to share
        /// the error path, which unlocks the inputs. After a successful upload the inputs stay
        /// locked, the button reads "Shared!" and the user's own shared saves open in a new tab.
        /// </summary>
        void coreButton1_Click_2(object sender, EventArgs e)
        {
            this.corePopupPanel1.Enabled = false;

            this.shareTitleBox.Enabled = false;
            this.shareDescriptionBox.Enabled = false;
            this.coreButton1.Enabled = false;
            this.shareVipCheckbox.Enabled = false;

            this.coreProgressBar1.Visible = true;
            this.coreButton1.Text = "Please wait...";

            try
            {
                if (!Globals.UserManager.IsLoggedIn)
                {
                    throw new Exception("You must log in before you can share a save.");
                }
                else if (this.shareDescriptionBox.Text == "")
                {
                    throw new Exception("Please enter a valid description.");
                }
                else if (this.shareTitleBox.Text == "")
                {
                    throw new Exception("Please enter a valid title.");
                }
                else
                {
                    Globals.GamesaveManager.UploadGamesave(
                        package.Filename,
                        this.shareTitleBox.Text,
                        this.shareDescriptionBox.Text,
                        this.shareVipCheckbox.Checked,
                        UploadProgressChanged
                        );

                    this.coreButton1.Text = "Shared!";
                    this._tabControl.TabPages.Add(new GamesavesSearchResults(Globals.UserManager.User.UserId, SearchType.User));
                }
            }
            catch (Exception ex)
            {
                this.shareTitleBox.Enabled = true;
                this.shareDescriptionBox.Enabled = true;
                this.coreButton1.Enabled = true;
                this.shareVipCheckbox.Enabled = true;

                this.coreButton1.Text = "Share";
                MessageBox.Show("There was an error when attempting to share your save, " + ex.Message, "Error Sharing Save");
            }

            // Runs on both paths: the progress bar is hidden and the popup closes even after an
            // error.
            this.coreProgressBar1.Visible = false;
            this.corePopupPanel1.Enabled = true;
            this.corePopupPanel1.ClosePopup();
        }

        /// <summary>
        /// A negative percent switches to a marquee reading "Processing...". Otherwise the bar
        /// shows the truncated value, e.g. 42.7 shows as 42.
        /// </summary>
        void UploadProgressChanged(float percent)
        {
            if (percent >= 0)
            {
                this.coreProgressBar1.BarType = CoreProgressBar.ProgressBarType.Normal;
                this.coreProgressBar1.Value = (int)percent;
            }
            else
            {
                this.coreProgressBar1.MarqueeText = "Processing...";
                this.coreProgressBar1.BarType = CoreProgressBar.ProgressBarType.Marquee;
            }
        }

        /// <summary>
        /// Loads the package filesystem into the explorer only on the first open, then shows the
        /// contents box over the whole Advanced panel.
        /// </summary>
        void coreButton2_Click_1(object sender, EventArgs e)
        {
            if (!this.coreExplorer1.IsFilesystemLoaded)
            {
                this.coreExplorer1.LoadFilesystem(package.Filesystem);
            }

            this.editContentsBox.Visible = true;
            this.editContentsBox.Dock = DockStyle.Fill;
            this.editContentsBox.BringToFront();
        }

        void coreButton3_Click(object sender, EventArgs e)
        {
            this.editContentsBox.Visible = false;
        }

        /// <summary>
        /// On leaving the profile ID box, selects the known profile whose ID matches, ignoring
        /// case. Text that is not 16 characters long jumps to the catch, which selects "From Save"
        /// with the combo box disabled so the typed text is not overwritten. A 16-character ID with
        /// no match leaves the combo box unchanged.
        /// </summary>
        void profileIdTextbox_Leave(object sender, EventArgs e)
        {
            if (!this.profileIdTextbox.Enabled)
                return;

            try
            {
                if (this.profileIdTextbox.Text.Length != 16)
                    throw new Exception("Not correct size");

                ProfileIdManager.Profile[] profiles = Globals.ProfileManager.Profiles;
                for (int i = 0; i < profiles.Length; i++)
                {
                    if (profiles[i].ProfileId.ToLower() == this.profileIdTextbox.Text.ToLower())
                    {
                        // The combo box is enabled here, so its change handler rewrites the
                        // textbox with the stored ID of that profile.
                        this.coreComboBox1.SelectedIndex = i + 1;
                        return;
                    }
                }
            }
            catch 
            {
                try
                {
                    if (coreComboBox1.Items.Count > 0)
                        coreComboBox1.Enabled = false;

                    this.coreComboBox1.SelectedIndex = 0;
                    this.coreComboBox1.Enabled = true;
                }
                catch
                {
                    this.coreComboBox1.Enabled = true;
                }
            }
        }

        void coreProgressBar1_Click(object sender, EventArgs e)
        {

        }
    }
}
