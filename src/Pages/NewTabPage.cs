/*
 * Builds the start tab: the constructor places the news grid and the save chooser as two pages of
 * a page view, subscribes to the global user and news-feed managers, and runs both handlers once
 * so the labels and grid are filled before any event arrives. Later status or feed changes re-run
 * the same handlers, which rebuild the login link text and the whole grid from the managers'
 * current state. Choosing a save checks the file's package type and inserts a file tab right after
 * this one. The static lastPage is shared by every instance, so a newly opened tab returns to the
 * page last shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;

using Modio;
using static Modio.Core.Globals;
using Modio.IO;
using Modio.Binary;
using Modio.Texture;
using Modio.Pages;
using Modio.Core.Controls;
using Modio.Core;
using Modio.Core.Managers;
using static Modio.Core.Controls.CoreGridView;
using Modio.Core.Xbox;

namespace Modio.Pages
{
    public partial class NewTabPage : Modio.Core.Controls.TabControl.TabPage
    {
        /// <summary>
        /// Index of the page-view page last chosen on any instance; read only at construction,
        /// written only after a tab has loaded.
        /// </summary>
        public static int lastPage = 0;
        public NewTabPage()
        {
            InitializeComponent();

            SingleInstance = false;
            CanReopen = false;

            // Replaces the designer font with the theme family at one pixel smaller than the theme
            // size.
            label1.Font = new Font(Theme.Font.FontFamily, Theme.Font.Size - 1, GraphicsUnit.Pixel);

            corePageSelector1.SelectedIndexChanged += new CorePageView.CorePageViewEvent(corePageSelector1_SelectedIndexChanged);

            Globals.UserManager.StatusChanged += new UserManager.LoggedInChangedEvent(LoginChanged);
            Globals.NewsFeedManager.Changed += new NewsFeedManager.RSSManagerChangedEvent(RSSManager_Changed);

            // Tab order fixes the indices stored in lastPage: 0 is the news feed, 1 is the save
            // chooser.
            corePageSelector1.AddTab(panel1, "News Feed");
            corePageSelector1.AddTab(deviceExplorer1, "Open a Save");
            // Runs before Load, so loaded is still false and this initial selection is not written
            // back into lastPage.
            corePageSelector1.SelectedIndex = lastPage;

            pupLoggedIn.OnLoaded();
            pupNotLoggedIn.OnLoaded();
            // Both handlers are called directly once because the subscriptions above only react to
            // later changes.
            LoginChanged();
            RSSManager_Changed();
        }

        protected override void Dispose()
        {
            base.Dispose();

            // Unsubscribing stops the global managers from holding this page and updating its
            // controls after disposal; a new delegate with the same target and method matches the
            // one added in the constructor.
            Globals.UserManager.StatusChanged -= new UserManager.LoggedInChangedEvent(LoginChanged);
            Globals.NewsFeedManager.Changed -= new NewsFeedManager.RSSManagerChangedEvent(RSSManager_Changed);
        }

        private void corePageSelector1_SelectedIndexChanged()
        {
            // Skips index changes raised while the constructor builds the page view.
            if (loaded)
                NewTabPage.lastPage = corePageSelector1.SelectedIndex;
        }

        bool loaded = false;
        private void NewTabPage_Load(object sender, EventArgs e)
        {
            loaded = true;

            // The chat tab is appended to the main form's tabs, then index 0 of this page's own
            // tab control is selected.
            if (Globals.Setting_AutoOpenChat)
            {
                Globals.MainForm.tabControl1.TabPages.Add(new ChatClientPage());
                this._tabControl.TabPages.SelectedIndex = 0;
            }
            
        }

        private void LoginChanged()
        {
            // Checked first so a login in progress shows the wait text even if a previous session
            // still counts as logged in.
            if (Globals.UserManager.IsLoggingIn)
            {
                coreLabel2.Text = "Please wait...";
            }
            else if (Globals.UserManager.IsLoggedIn)
            {
                coreLabel2.Text = "Hey " + Globals.UserManager.User.Username + ", ";
                coreLabel2.Text += "click here to sign out";

                // The upgrade link stays hidden unless a logged-in user is not VIP; logging out
                // does not hide it again.
                coreLabel3.Visible = !Globals.UserManager.User.IsVip;
            }
            else
            {
                coreLabel2.Text = "Click here to sign in";
            }
        }


        /// <summary>
        /// Static, so at most one update page is opened per process, however many new-tab pages
        /// fire this handler.
        /// </summary>
        static bool hasOpenedUpdatePage = false;
        private void RSSManager_Changed()
        {
            List<CoreGridViewItem> items = new List<CoreGridViewItem>();

            // An empty list shows a loading placeholder until a load has been tried, then a
            // non-clickable failure row.
            if (Globals.NewsFeedManager.Items.Count == 0)
            {
                if (!Globals.NewsFeedManager.TriedToLoad)
                    items.Add(new LoadingItem());
                else
                    items.Add(new CoreGridViewItem() { Text = "Couldn't load the news feed.", Clickable = false });

            }
            else
            {
                // Each pass adds exactly one grid item, so items[i] is always the item just built
                // for feed entry i, and grid indices match feed indices for
                // grdRssItems_ItemChosen.
                for (int i = 0; i < Globals.NewsFeedManager.Items.Count; i++)
                {
                    string text = Globals.NewsFeedManager.Items[i].Title;
                    // A 72-character title keeps its first 50 characters; the browser item does
                    // not use this text.
                    if (text.Length > 50)
                        text = text.Substring(0, 50);

                    if (Globals.NewsFeedManager.Items[i].Image != null)
                    {
                        SlideshowItem slideshowItem = new SlideshowItem(text, new Bitmap[]{Globals.NewsFeedManager.Items[i].Image}, true) { ItemSize = Globals.NewsFeedManager.Items[i].itemSize };
                        slideshowItem.FillImage = true;

                        items.Add(slideshowItem);
                    }
                    else if (Globals.NewsFeedManager.Items[i].Description == "browser" && Globals.NewsFeedManager.Items[i].Link != "")
                    {
                        items.Add(new BrowserItem(Globals.NewsFeedManager.Items[i].Link) { ItemSize = Globals.NewsFeedManager.Items[i].itemSize });

                        items[i].Clickable = false;
                    }
                    else
                        items.Add(new CoreGridViewItem() { Text = text, ItemSize = Globals.NewsFeedManager.Items[i].itemSize });

                    if (Globals.NewsFeedManager.Items[i].Link == "")
                        items[i].Clickable = false;

                }
            }

            // The grid is cleared and refilled as a whole on every change rather than updated in
            // place.
            grdRssItems.Items.Clear();
            grdRssItems.Items.AddRange(items.ToArray());



            if (Globals.UpdateInformation.Available && !hasOpenedUpdatePage && _tabControl != null)
            {
                hasOpenedUpdatePage = true;
                _tabControl.TabPages.Insert(_tabControl.TabPages.Count, new UpdatePage());

                if (Globals.Setting_AutoUpdate)
                    _tabControl.TabPages.SelectedIndex = _tabControl.TabPages.Count - 1;
            }

        }

        private void coreLabel2_Click(object sender, EventArgs e)
        {
            // Clicks are ignored while a login is running, so neither popup opens mid-request.
            if (Globals.UserManager.IsLoggingIn)
                return;

            if (!Globals.UserManager.IsLoggedIn)
            {
                // Prefills the popup with the last username when one is known.
                if (Globals.UserManager.LastUsername != "")
                {
                    usernameBox.Text = Globals.UserManager.LastUsername;
                }
                pupNotLoggedIn.ShowFromControl(coreLabel2);
            }
            else
            {
                usernameLabel.Text = Globals.UserManager.User.Username;
                usertitleLabel.Text = Globals.UserManager.User.UserTitle;
                pupLoggedIn.ShowFromControl(coreLabel2);
            }
        }


        private void deviceExplorer1_FileChosen(string filename)
        {
            OpenSave(filename, deviceExplorer1.FileChosenFromDeviceProfile);
        }
        private void OpenSave(string filename, Modio.Core.Managers.DeviceManager.ManagedDevice.Profile fromDeviceProfile = null)
        {
            Package package = new Package(filename);
            // Anything that is neither a CON nor a PEC package throws here, before any tab is
            // opened.
            if (!package.IsCon && !package.IsPEC)
                throw new Exception("Not a con file.");

            package.Close();

            if (_tabControl != null)
            {
                int index = _tabControl.TabPages.IndexOf(this);
                // Opens the file tab directly after this page only if this page is still in its
                // tab control.
                if (index > -1)
                {
                    _tabControl.TabPages.Insert(index + 1, new FilePage(filename, fromDeviceProfile));
                    _tabControl.TabPages.SelectedIndex = index + 1;
                }
            }
        }

        private void signInButton_Click(object sender, EventArgs e)
        {
            // Does nothing unless both boxes have text.
            if (usernameBox.Text == "" || passwordBox.Text == "")
                return;

            if (Globals.UserManager.IsLoggedIn)
                Globals.UserManager.LogOut();

            // The popup is disabled while LogIn runs, so its buttons and boxes cannot be used
            // again until the call returns.
            pupNotLoggedIn.Enabled = false;
            bool results = Globals.UserManager.LogIn(usernameBox.Text, passwordBox.Text);
            pupNotLoggedIn.Enabled = true;

            if (results)
            {
                // Writes back the username as the manager reports it, which may differ from what
                // was typed, such as when an email was entered.
                usernameBox.Text = Globals.UserManager.User.Username;
                pupNotLoggedIn.ClosePopup();
            }
        }



        private void usernameBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in either box submits; marking it handled stops the key from being processed
            // further by the text box.
            if (e.KeyChar == '\r')
            {
                signInButton_Click(null, null);
                e.Handled = true;
            }
        }


        private void signUpButton_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.modcommunity.example/community/register.php");
        }

        private void grdRssItems_ItemChosen(int index)
        {

            // Relies on grid and feed indices matching; placeholder rows are not clickable, so the
            // empty-feed case does not index an empty list.
            Core.Managers.NewsFeedManager.RSSItem item = Globals.NewsFeedManager.Items[index];
            if (item.Link != "")
            {
                Uri uri;
                // Only absolute http or https links are passed to the shell; other schemes and
                // relative or malformed links are ignored.
                if (Uri.TryCreate(item.Link, UriKind.Absolute, out uri)
                    && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                {
                    Process.Start(uri.AbsoluteUri);
                }
            }
        }


        private void coreButton1_Click(object sender, EventArgs e)
        {
            Globals.MainForm.tabControl1.TabPages.Add(new SettingsPage());
        }

        private void signOutButton_Click(object sender, EventArgs e)
        {
            Globals.UserManager.LogOut();
            pupLoggedIn.ClosePopup();
        }

        private void coreButton1_Click_3(object sender, EventArgs e)
        {

        }

        private void corePageSelector1_Click_1(object sender, EventArgs e)
        {

        }

        private void coreLabel1_Click(object sender, EventArgs e)
        {

        }

        private void coreLabel3_Click(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {
            this._tabControl.TabPages.Add(new SettingsPage());
        }

        private void label2_Click(object sender, EventArgs e)
        {
            this._tabControl.TabPages.Add(new AvailableTools());
        }

        private void deviceExplorer1_SectionChanged(string name)
        {
            // The tab title follows the chooser's current section name.
            Title = name;
        }

        private void coreButton1_Click_1(object sender, EventArgs e)
        {
            // Opens a chat tab only for a logged-in user.
            if (Globals.UserManager.IsLoggedIn)
                Globals.MainForm.tabControl1.TabPages.Add(new ChatClientPage());
        }

        private void coreLabel3_Click_1(object sender, EventArgs e)
        {
            Process.Start("http://www.modcommunity.example/vip");
        }

        private void corePageSelector1_Click(object sender, EventArgs e)
        {

        }
    }
}
