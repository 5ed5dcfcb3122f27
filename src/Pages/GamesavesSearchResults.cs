/*
 * Shows one tab of game save search results and grows it a page at a time. The Load handler and
 * the Refresh button both run GetResults, which fetches page zero into results and sets the
 * heading and tab title for the search type. They then run PopulateGrid, which rebuilds the grid
 * from results. Later pages come from the grid's bottom button, or from scrolling to the bottom
 * for the first two extra pages; they are filtered by Id and appended to both results and the
 * grid. Grid rows and results share indices, and the item-chosen handler and moderator menu rely
 * on that to find a save.
 */
using Modio.Core;
using Modio.Core.Controls;
using Modio.Core.Controls.TabControl;
using Modio.Core.Managers;
using Modio.Core.Windows;
using Modio.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Modio.Pages
{
    public class GamesavesSearchResults : TabPage
    {
        /// <summary>
        /// A page holding fewer than this many saves is taken as the last one, so the Load More
        /// button is hidden after it.
        /// </summary>
        private const int PAGE_SIZE = 30;

        /// <summary>
        /// Holds every save shown, in grid order, so a grid index is also an index into this list.
        /// </summary>
        private List<GamesaveManager.Gamesave> results = new List<GamesaveManager.Gamesave>();

        /// <summary>
        /// Zero-based number of the last page fetched; GetResults resets it to 0 and each Load More
        /// adds one.
        /// </summary>
        private int currentPage = 0;
        private GamesaveManager.SearchType searchType;
        private string searchTerm;
        /// <summary>
        /// Set just before this tab is replaced, so the next NewInstanceAttempted call returns
        /// false without comparing searches.
        /// </summary>
        private bool ignoreOverride = false;

        private System.ComponentModel.IContainer components;
        private CoreLabel coreLabel3;
        private CoreGridView cgvSearchResults;
        private CoreButton coreButton1;
        private System.Windows.Forms.ContextMenuStrip cmsResultsModMenu;
        private System.Windows.Forms.ToolStripMenuItem deleteUndeleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verifyUnverifyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem featureUnfeatureToolStripMenuItem;

        public GamesavesSearchResults(string searchTerm, GamesaveManager.SearchType type)
        {
            InitializeComponent();

            this.searchTerm = searchTerm;
            searchType = type;
            // When the constructor runs, results is still empty, so PopulateGrid shows the "No
            // search results" row until the Load handler fetches data.
            Image = Resources.cloud_search.SetOpacity(70f);

            //Load up some initial things
            PopulateGrid();

            // The moderator menu is attached only for moderators; everyone else gets no context
            // menu on the grid.
            if (Globals.UserManager.User.IsMod)
                cgvSearchResults.ContextMenuStrip = cmsResultsModMenu;

            cgvSearchResults.ScrolledToBottom += cgvSearchResults_ScrolledToBottom;

        }

        /// <summary>
        /// Scrolling loads more automatically only while currentPage is 0 or 1, so at most pages 1
        /// and 2 arrive this way. After that, the user must click Load More.
        /// </summary>
        private void cgvSearchResults_ScrolledToBottom()
        {
            if (currentPage < 2)
                cgvSearchResults_BottomButtonClicked();
        }

        /// <summary>
        /// Returning true keeps the new tab. An identical search instead replaces this tab and
        /// returns false. The cast assumes newInstance is of this class and throws otherwise.
        /// </summary>
        internal override bool NewInstanceAttempted(TabPage newInstance)
        {
            if (ignoreOverride == true)
            {
                ignoreOverride = false;
                return false;
            }

            var npg = (GamesavesSearchResults)newInstance;
            if (npg.searchType != searchType)
                return true;
            // The terms are compared in lower case, so "Halo" and "halo" count as the same search.
            if (npg.searchTerm.ToLower() != searchTerm.ToLower())
                return true;


            //Just replace this
            ignoreOverride = true;
            _tabControl.TabPages.OverrideTab(_tabControl.TabPages.IndexOf(this), newInstance);

            return false;
        }

        private void GetResults()
        {
            // Hidden until the fetch ends, whether it succeeds or fails.
            coreButton1.Visible = false; //Stop the user from refreshing while we're already getting results

            Title = "Searching...";
            coreLabel3.Text = "Searching for saves...";

            cgvSearchResults.BottomButtonMode = CoreGridView.CoreGridViewCanvas.BottomButtonModes.Hidden;

            cgvSearchResults.Items.Clear();
            cgvSearchResults.Items.Add(new CoreGridView.LoadingItem());

            //Load the initial search
            try
            {
                // The Search call blocks, and the tab cannot be closed while it runs.
                CanClose = false;
                currentPage = 0;
                results = Globals.GamesaveManager.Search(searchTerm, searchType, 0);
                CanClose = true;
            }
            catch (Exception ex)
            {
                // results keeps its previous contents here, so the PopulateGrid call that follows
                // shows the old rows or "No search results".
                Title = "Seach Failed!";
                coreLabel3.Text = "Search Failed! " + ex.Message;
                coreButton1.Visible = true;
                CanClose = true;
                return;
            }


            // This heading and title stay for any search type the switch does not name.
            coreLabel3.Text = "Search results for \"" + searchTerm + "\"";
            Title = searchTerm + " - Search";
            var showLoadMore = true;


            switch (searchType)
            {
                case GamesaveManager.SearchType.GameTitle:
                    {
                        // The game's name comes from the first result's title id, so an empty
                        // result keeps the generic heading.
                        if (results.Count > 0)
                        {
                            coreLabel3.Text = "Saves for " + Globals.TitleInfoManager.GetTitleInfo(results[0].TitleId, true).TitleName;
                            Title = Globals.TitleInfoManager.GetTitleInfo(results[0].TitleId, true).TitleName;
                        }
                        break;
                    }
                case GamesaveManager.SearchType.Game:
                    // For this type, the search term itself is passed as the title id.
                    coreLabel3.Text = "Saves for " + Globals.TitleInfoManager.GetTitleInfo(searchTerm, true).TitleName;
                    Title = Globals.TitleInfoManager.GetTitleInfo(searchTerm, true).TitleName;
                    break;

                case GamesaveManager.SearchType.User:
                    if (results.Count > 0)
                    {
                        coreLabel3.Text = "Saves from " + results[0].UploaderUsername;
                        Title = results[0].UploaderUsername;
                    }
                    else
                    {
                        coreLabel3.Text = "No saves have been shared by this user";
                        Title = "User Search";
                    }
                    break;

                case GamesaveManager.SearchType.LikedByUser:
                    if (results.Count > 0)
                    {
                        // The wording says "you" only when the searched user id matches the
                        // signed-in user.
                        if (searchTerm == Globals.UserManager.User.UserId)
                        {
                            coreLabel3.Text = "Saves liked by you";
                            Title = "Liked by you";
                        }
                        else
                        {
                            coreLabel3.Text = "Saves liked by user";
                            Title = "Liked by user";
                        }
                    }
                    else
                    {
                        coreLabel3.Text = "This user has not liked any saves";
                        Title = "Liked by user";
                    }
                    break;

                case GamesaveManager.SearchType.RecentlyUploaded:
                    coreLabel3.Text = "Recently shared saves";
                    Title = "Recently Shared";
                    break;

                case GamesaveManager.SearchType.Featured:
                    coreLabel3.Text = "Saves featured by staff members";
                    Title = "Featured";
                    break;

                case GamesaveManager.SearchType.MostDownloaded:
                    coreLabel3.Text = "Most popular saves of all time";
                    Title = "Most Popular";
                    break;

                case GamesaveManager.SearchType.MostDownloadedThisWeek:
                    coreLabel3.Text = "Most popular saves this week";
                    Title = "Popular this Week";
                    break;

                case GamesaveManager.SearchType.MostLiked:
                    coreLabel3.Text = "Most liked saves of all time";
                    Title = "Most Liked";
                    break;

                case GamesaveManager.SearchType.MostLikedVip:
                    coreLabel3.Text = "Most liked VIP saves of all time";
                    Title = "Most Liked VIP";
                    break;

                case GamesaveManager.SearchType.MostLikedThisWeek:
                    coreLabel3.Text = "Most liked saves this week";
                    Title = "Most Liked This Week";
                    break;

                case GamesaveManager.SearchType.MostLikedVipThisWeek:
                    coreLabel3.Text = "Most liked VIP saves this week";
                    Title = "Most Liked VIP This Week";
                    break;

                case GamesaveManager.SearchType.Unverified:
                    coreLabel3.Text = "Saves waiting to be verified";
                    Title = "Unverified";
                    break;

                case GamesaveManager.SearchType.Deleted:
                    coreLabel3.Text = "Recently deleted saves";
                    Title = "Recently Deleted";
                    break;

                case GamesaveManager.SearchType.SpamDetector:
                    coreLabel3.Text = "Saves detected as possible spam";
                    Title = "Spam Detector";
                    break;
            }


            // A full first page suggests more exist: 30 results show Load More, while 29 hide it.
            if (showLoadMore && results.Count >= PAGE_SIZE)
                cgvSearchResults.BottomButtonMode = CoreGridView.CoreGridViewCanvas.BottomButtonModes.Normal;
            else
                cgvSearchResults.BottomButtonMode = CoreGridView.CoreGridViewCanvas.BottomButtonModes.Hidden;


            //End target function
            coreButton1.Visible = true;

        }
        /// <summary>
        /// Clears and refills the grid from results in one AddRange. An empty list gives a single
        /// non-clickable row, which has no matching entry in results.
        /// </summary>
        private void PopulateGrid()
        {
            //Populate the GridView with results
            cgvSearchResults.BottomButtonModeText = "Load More";
            if (results.Count == 0)
            {
                cgvSearchResults.Items.Clear();
                cgvSearchResults.Items.Add(new CoreGridView.CoreGridViewItem() { Text = "No search results", Clickable = false });
            }
            else
            {
                //Add the results
                var tempitems = new List<CoreGridView.CoreGridViewItem>();
                for (int i = 0; i < results.Count; i++)
                {
                    tempitems.Add(new GamesaveManager.GamesaveGridItem(results[i]));
                }

                cgvSearchResults.Items.Clear();
                cgvSearchResults.Items.AddRange(tempitems.ToArray());
            }
        }
        private void cgvSearchResults_BottomButtonClicked()
        {
            // Only a visible, enabled button may start a fetch, so a click during loading, or a
            // scroll event while the button is hidden, does nothing.
            if (cgvSearchResults.BottomButtonMode != CoreGridView.CoreGridViewCanvas.BottomButtonModes.Normal) return; //Stop double queries, just incase

            try
            {
                cgvSearchResults.BottomButtonMode = CoreGridView.CoreGridViewCanvas.BottomButtonModes.Disabled;
                cgvSearchResults.BottomButtonModeText = "Loading...";

                //This will only get called when the showbtn is shown
                currentPage = currentPage + 1;

                var newResult = Globals.GamesaveManager.Search(searchTerm, searchType, currentPage);
                bool showbtn = false;
                // The check uses the raw page size, taken before duplicates are removed, so a full
                // page still shows Load More even if some rows were dropped.
                if (newResult.Count >= PAGE_SIZE)
                    showbtn = true;


                //Find duplicates
                int i = 0;
                // Drops each new save whose Id is already in results, advancing i only when
                // nothing is removed. For example, if page 1 returns 30 saves and 2 are already
                // shown, 28 are appended.
                while (i < newResult.Count) //search the previous array for duplicate titles
                {
                    bool found = false;
                    for (int ofx = 0; ofx < results.Count; ofx++)
                    {
                        if (results[ofx].Id == newResult[i].Id)
                        {
                            found = true;
                            break;
                        }
                    }

                    if (found) //remove that one
                        newResult.RemoveAt(i);
                    else
                        i++;
                }

                // The same filtered list is appended to results and to the grid, in the same
                // order, keeping their indices aligned.
                results.AddRange(newResult.ToArray()); //Add his new results to our array

                var tempitems = new List<CoreGridView.CoreGridViewItem>();
                for (int j = 0; j < newResult.Count; j++)
                {
                    tempitems.Add(new GamesaveManager.GamesaveGridItem(newResult[j]));
                }

                cgvSearchResults.Items.AddRange(tempitems.ToArray());

                cgvSearchResults.BottomButtonModeText = "Load More";
                if (showbtn)
                    cgvSearchResults.BottomButtonMode = CoreGridView.CoreGridViewCanvas.BottomButtonModes.Normal;
                else
                    cgvSearchResults.BottomButtonMode = CoreGridView.CoreGridViewCanvas.BottomButtonModes.Hidden;
            }
            catch
            {
                // Any failure hides the button, and no more pages can be loaded until Refresh runs
                // GetResults again.
                cgvSearchResults.BottomButtonMode = CoreGridView.CoreGridViewCanvas.BottomButtonModes.Hidden;
            }


        }
        
        /// <summary>
        /// The first real query runs here, not in the constructor.
        /// </summary>
        private void GamesavesSearchResults_Load(object sender, EventArgs e)
        {
            //Begin query
            GetResults();
            PopulateGrid();
        }
        private void coreButton1_Click(object sender, EventArgs e)
        {
            GetResults();
            PopulateGrid();
        }

        /// <summary>
        /// index is a grid row, which equals the position of the save in results.
        /// </summary>
        private void coreGridView1_ItemChosen(int index)
        {
            _tabControl.TabPages.Add(new GamesavesViewer(results[index]));
        }

        private void deleteUndeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Flips the deleted flag of the save under the current grid selection. The verify and
            // feature handlers below do the same for their flags.
            results[cgvSearchResults.SelectedIndex].SetDeleted(!results[cgvSearchResults.SelectedIndex].IsDeleted);
        }

        private void verifyUnverifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            results[cgvSearchResults.SelectedIndex].SetVerified(!results[cgvSearchResults.SelectedIndex].IsVerified);
        }

        private void featureUnfeatureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            results[cgvSearchResults.SelectedIndex].SetFeatured(!results[cgvSearchResults.SelectedIndex].IsFeatured);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events. The moderator menu is created here but
        /// attached only by the constructor, and the Refresh button is added first, which places it
        /// in front of the docked heading it overlaps at the top right.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmsResultsModMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.verifyUnverifyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteUndeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.featureUnfeatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.coreButton1 = new CoreButton();
            this.cgvSearchResults = new CoreGridView();
            this.coreLabel3 = new CoreLabel();
            this.cmsResultsModMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsResultsModMenu
            // 
            this.cmsResultsModMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.verifyUnverifyToolStripMenuItem,
            this.deleteUndeleteToolStripMenuItem,
            this.featureUnfeatureToolStripMenuItem});
            this.cmsResultsModMenu.Name = "contextMenuStrip1";
            this.cmsResultsModMenu.Size = new System.Drawing.Size(177, 70);
            // 
            // verifyUnverifyToolStripMenuItem
            // 
            this.verifyUnverifyToolStripMenuItem.Name = "verifyUnverifyToolStripMenuItem";
            this.verifyUnverifyToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.verifyUnverifyToolStripMenuItem.Text = "Verify / Unverify";
            this.verifyUnverifyToolStripMenuItem.Click += new System.EventHandler(this.verifyUnverifyToolStripMenuItem_Click);
            // 
            // deleteUndeleteToolStripMenuItem
            // 
            this.deleteUndeleteToolStripMenuItem.Name = "deleteUndeleteToolStripMenuItem";
            this.deleteUndeleteToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.deleteUndeleteToolStripMenuItem.Text = "Delete / Undelete";
            this.deleteUndeleteToolStripMenuItem.Click += new System.EventHandler(this.deleteUndeleteToolStripMenuItem_Click);
            // 
            // featureUnfeatureToolStripMenuItem
            // 
            this.featureUnfeatureToolStripMenuItem.Name = "featureUnfeatureToolStripMenuItem";
            this.featureUnfeatureToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.featureUnfeatureToolStripMenuItem.Text = "Feature / Unfeature";
            this.featureUnfeatureToolStripMenuItem.Click += new System.EventHandler(this.featureUnfeatureToolStripMenuItem_Click);
            // 
            // coreButton1
            // 
            this.coreButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.coreButton1.BackColor = System.Drawing.Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new System.Drawing.Point(371, 4);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new System.Drawing.Size(53, 22);
            this.coreButton1.TabIndex = 4;
            this.coreButton1.Text = "Refresh";
            this.coreButton1.Click += new System.EventHandler(this.coreButton1_Click);
            // 
            // cgvSearchResults
            // 
            this.cgvSearchResults.AccentText = "";
            this.cgvSearchResults.AutoScroll = true;
            this.cgvSearchResults.BottomButtonMode = CoreGridView.CoreGridViewCanvas.BottomButtonModes.Hidden;
            this.cgvSearchResults.BottomButtonModeText = "Load More";
            this.cgvSearchResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cgvSearchResults.LeftToolbarMode = false;
            this.cgvSearchResults.Location = new System.Drawing.Point(0, 30);
            this.cgvSearchResults.Name = "cgvSearchResults";
            this.cgvSearchResults.Selectable = false;
            this.cgvSearchResults.SelectedIndex = -1;
            this.cgvSearchResults.Size = new System.Drawing.Size(427, 266);
            this.cgvSearchResults.TabIndex = 3;
            this.cgvSearchResults.ItemChosen += new CoreGridView.OnItemChosenEvent(this.coreGridView1_ItemChosen);
            this.cgvSearchResults.BottomButtonClicked += new CoreGridView.GridEvent(this.cgvSearchResults_BottomButtonClicked);
            // 
            // coreLabel3
            // 
            this.coreLabel3.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel3.DisplayType = CoreLabel.DisplayTypes.SuperBig;
            this.coreLabel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.coreLabel3.GrayMode = false;
            this.coreLabel3.Location = new System.Drawing.Point(0, 0);
            this.coreLabel3.Name = "coreLabel3";
            this.coreLabel3.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.SingleLineResize;
            this.coreLabel3.Size = new System.Drawing.Size(427, 30);
            this.coreLabel3.TabIndex = 2;
            this.coreLabel3.Text = "Searching for ...";
            this.coreLabel3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // GamesavesSearchResults
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreButton1);
            this.Controls.Add(this.cgvSearchResults);
            this.Controls.Add(this.coreLabel3);
            this.Name = "GamesavesSearchResults";
            this.Size = new System.Drawing.Size(427, 296);
            this.Load += new System.EventHandler(this.GamesavesSearchResults_Load);
            this.cmsResultsModMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
