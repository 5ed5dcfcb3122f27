/*
 * Edits the shared news feed list held by Globals.NewsFeedManager. The grid shows one tile per
 * item, followed by a last tile for adding. Choosing a tile fills the popup for adding or editing,
 * and the popup buttons change the list in place and then rebuild the grid. The fields index and
 * IsNew carry the chosen tile to the button handlers, so a tile must be chosen before those
 * handlers run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Modio.Core;
using Modio.Core.Controls;
using static Modio.Core.Controls.CoreGridView;
using Modio.Core.Controls.TabControl;
using TabPage = Modio.Core.Controls.TabControl.TabPage;
using Modio.Core.Managers;

namespace Modio.Pages
{
    public partial class NewsFeedEditorPage : TabPage
    {
        /// <summary>
        /// Grid position of the last chosen tile, or -1 before any choice. Because tiles are built
        /// in list order, this is also the item's position in the feed list.
        /// </summary>
        private int index = -1;
        /// <summary>
        /// True when the add tile was chosen, so Save appends instead of overwriting.
        /// </summary>
        private bool IsNew;

        public NewsFeedEditorPage()
        {
            InitializeComponent();
            pupEdit.OnLoaded();
            populateFeed();

            // The size box holds the enum names, so its text can be parsed back on save.
            foreach (string size in Enum.GetNames(typeof(CoreGridViewItem.ItemSizes)))
                cobSize.Items.Add(size);
        }

        /// <summary>
        /// Each feed item yields exactly one tile, added at its own position, so items[i] below
        /// refers to the tile just added.
        /// </summary>
        public void populateFeed()
        {
            List<CoreGridViewItem> items = new List<CoreGridViewItem>();

            for (int i = 0; i < Globals.NewsFeedManager.Items.Count; i++)
            {
                string title = Globals.NewsFeedManager.Items[i].Title;

                if (title.Length > 50)
                    title = title.Substring(0, 50);

                // An item with an image gets a filled slideshow tile. Otherwise, a "browser"
                // description with a non-empty link gets a browser tile. Anything else gets a
                // plain text tile.
                if (Globals.NewsFeedManager.Items[i].Image != null)
                {
                    SlideshowItem slideshow = new SlideshowItem(title, new Bitmap[] { Globals.NewsFeedManager.Items[i].Image }, true) { ItemSize = Globals.NewsFeedManager.Items[i].itemSize };
                    slideshow.FillImage = true;
                    items.Add(slideshow);
                }
                else if (Globals.NewsFeedManager.Items[i].Description == "browser" && Globals.NewsFeedManager.Items[i].Link != "")
                {
                    items.Add(new BrowserItem(Globals.NewsFeedManager.Items[i].Link) { ItemSize = Globals.NewsFeedManager.Items[i].itemSize });
                    items[i].Clickable = false;
                }
                else
                {
                    items.Add(new CoreGridViewItem() { Text = title, ItemSize = Globals.NewsFeedManager.Items[i].itemSize });
                }

                // An empty link makes the tile unclickable, whatever its type.
                if (Globals.NewsFeedManager.Items[i].Link == "")
                    items[i].Clickable = false;
            }

            // Add new item button
            items.Add(new CoreGridViewItem() { Text = "Add New Item", ItemSize = CoreGridViewItem.ItemSizes.Normal });

            // Add them
            grdRssItems.Items.Clear();
            grdRssItems.Items.AddRange(items.ToArray());
        }

        private void grdRssItems_ItemChosen(int index)
        {
            // The add tile is always last: with 3 feed items there are 4 tiles, and index 3 means
            // add.
            this.index = index;

            // Add new button
            if (index == grdRssItems.Items.Count - 1)
            {
                IsNew = true;
                txtTitle.Text = txtLink.Text = string.Empty;
                cobSize.Text = CoreGridViewItem.ItemSizes.Normal.ToString();
                coreButton2.Visible = false;
                coreButton1.Text = "Add";
            }

            // Editing existing item
            else
            {
                IsNew = false;
                NewsFeedManager.RSSItem item = Globals.NewsFeedManager.Items[index];
                txtTitle.Text = item.Title;
                txtLink.Text = item.Link;
                cobSize.Text = item.itemSize.ToString();
                coreButton2.Visible = true;
                coreButton1.Text = "Save";
            }

            // Show popup
            pupEdit.ShowFromRectangle(grdRssItems.GetScreenRectangle(index));
        }

        /// <summary>
        /// Enum.Parse throws if the size text is not one of the ItemSizes names.
        /// </summary>
        private void coreButton1_Click(object sender, EventArgs e)
        {
            // Read the data
            NewsFeedManager.RSSItem item = IsNew ? new NewsFeedManager.RSSItem() : Globals.NewsFeedManager.Items[index];
            item.Title = txtTitle.Text;
            item.Link = txtLink.Text;
            item.itemSize = (CoreGridViewItem.ItemSizes)Enum.Parse(typeof(CoreGridViewItem.ItemSizes), cobSize.Text);

            // Add new item
            if (IsNew)
                Globals.NewsFeedManager.Items.Add(item);
            else
                Globals.NewsFeedManager.Items[index] = item;

            // Refresh list
            populateFeed();
        }

        private void coreButton2_Click(object sender, EventArgs e)
        {
            // The Delete button is hidden for the add tile, so index here points at an existing
            // item.
            Globals.NewsFeedManager.Items.RemoveAt(index);
            populateFeed();
        }

        private void coreButton3_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Currently in BETA, can't update live news feed yet", "Beta Mode");
        }
    }
}
