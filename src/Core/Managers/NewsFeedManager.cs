/*
 * Downloads an XML news feed on a BackgroundWorker and turns each item element into an RSSItem
 * with an optional cached image and a grid size. It also stores update details from the same
 * document in Globals.UpdateInformation. Reading Items before any load attempt has finished starts
 * a load and returns the current list, which may still be empty. When loading ends, the new list
 * replaces the old one, Changed fires, and the bitmaps of the replaced list are disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Xml;
using System.Globalization;
using System.Drawing;

namespace Modio.Core.Managers
{
    public class NewsFeedManager
    {
        public List<RSSItem> Items
        {
            get
            {
                // lastUpdated stays 0 until a load attempt ends, so every read before then calls
                // UpdateFeeds, and its IsBusy check keeps this to one running load.
                if (lastUpdated == 0)
                {
                    UpdateFeeds();
                }
                return items;
            }
        }

        public event RSSManagerChangedEvent Changed;
        public delegate void RSSManagerChangedEvent();

        private List<RSSItem> items = new List<RSSItem>();
        /// <summary>
        /// Runs loader_DoWork off the calling thread and loader_RunWorkerCompleted afterwards; a
        /// single worker means at most one feed load at a time.
        /// </summary>
        private BackgroundWorker loader;
        public NewsFeedManager()
        {
            loader = new BackgroundWorker();
            loader.DoWork += new DoWorkEventHandler(loader_DoWork);
            loader.RunWorkerCompleted += new RunWorkerCompletedEventHandler(loader_RunWorkerCompleted);
        }
        public void RaiseChanged()
        {
            if (this.Changed != null)
                Changed();
        }
        public void UpdateFeeds()
        {
            // A call made while a load is running is dropped rather than queued, because
            // RunWorkerAsync throws on a busy worker.
            if (loader.IsBusy)
                return;
            loader.RunWorkerAsync();
        }
        public bool TriedToLoad
        {
            get
            {
                return triedToLoad;
            }
        }
        /// <summary>
        /// e.Result holds the list that DoWork swapped out. Changed is raised first so subscribers
        /// can move to the new Items, and only then are the old items' bitmaps released. If DoWork
        /// failed before the swap, e.Result is null and nothing is disposed.
        /// </summary>
        void loader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (Changed != null)
                Changed();
            if (e.Error == null && e.Result is List<RSSItem>)
                ((List<RSSItem>)e.Result).ForEach(new Action<RSSItem>((item) => { item.Dispose(); }));
        }
        /// <summary>
        /// Replaces the {uid} and {uname} placeholders in feed text and image URLs with the
        /// signed-in user's id and name; for a guest these are "0" and "Guest".
        /// </summary>
        private string FixString(string str)
        {
            str = str.Replace("{uid}", Globals.UserManager.User.UserId);
            str = str.Replace("{uname}", Globals.UserManager.User.Username);
            return str;
        }
        /// <summary>
        /// Unix timestamp of the last finished load attempt, successful or not; 0 means no attempt
        /// has finished yet.
        /// </summary>
        double lastUpdated = 0;
        bool triedToLoad = false;
        void loader_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                triedToLoad = true;
                XmlDocument doc = new XmlDocument();
                // Clearing the resolver on both the document and the reader stops loading from
                // fetching external DTDs or entities.
                doc.XmlResolver = null;
                // Falls back to a fixed base when IxtaDor.ServerUrl is null, and passes 5.3
                // Base64-encoded as v; InvariantCulture keeps the period as the decimal separator.
                XmlTextReader reader = new XmlTextReader((IxtaDor.ServerUrl ?? "http://www.modhub.example/modio/resources/") + "feed.php?v=" + StringExtensions.Base64Encode(5.3.ToString(CultureInfo.InvariantCulture)));
                reader.XmlResolver = null;
                doc.Load(reader);
                // Uses the first child of the document's second top-level node as the channel; a
                // document with another shape throws here and ends in the outer catch, leaving
                // items untouched.
                XmlNode root = doc.ChildNodes[1].ChildNodes[0];
                try
                {
                    // Each element is read in its own try, so a missing element (its indexer
                    // returns null) falls back to a default without losing the other fields or the
                    // feed items.
                    Globals.UpdateInformationStruct uis = new Globals.UpdateInformationStruct();
                    try
                    {
                        string versionString = root["latestVersion"].InnerText;
                        double version = double.Parse(versionString, CultureInfo.InvariantCulture);
                        // An update counts as available only when latestVersion is greater than
                        // 5.3. For example, "5.4" sets Available with Version 5.4, while "5.3" or
                        // an unparsable value leaves Available false.
                        uis.Available = version > 5.3;
                        uis.Version = version;
                    }
                    catch
                    {
                        uis.Available = false;
                        uis.Version = 5.3;
                    }
                    try
                    {
                        uis.AutoUpdateUrl = root["autoUpdateUrl"].InnerText;
                    }catch{
                        uis.AutoUpdateUrl = "";
                    }
                    uis.AutoUpdate = uis.AutoUpdateUrl != "";
                    try
                    {
                        uis.UpdateInfo = root["updateInfo"].InnerText;
                        // The feed writes line breaks as the two characters backslash and n, and
                        // they are turned into real newlines here.
                        uis.UpdateInfo = uis.UpdateInfo.Replace("\\n", Environment.NewLine);
                    }
                    catch
                    {
                        uis.UpdateInfo = "";
                    }
                    try
                    {
                        uis.UpdateInfoUrl = root["updateInfoUrl"].InnerText;
                    }
                    catch
                    {
                        uis.UpdateInfoUrl = "";
                    }
                    Globals.UpdateInformation = uis;
                }
                catch
                {
                }
                List<RSSItem> newItems = new List<RSSItem>();
                for (int i = 0; i < root.ChildNodes.Count; i++)
                {
                    if (root.ChildNodes[i].Name == "item")
                    {
                        XmlNode item = root.ChildNodes[i];
                        RSSItem rss_item = new RSSItem();
                        // title, description, link and date are required: if one is missing, the
                        // code throws, and the outer catch drops the whole load rather than just
                        // this item.
                        rss_item.Title = FixString(item["title"].InnerText);
                        rss_item.Description = FixString(item["description"].InnerText);
                        rss_item.Link = FixString(item["link"].InnerText);
                        // date holds a tick count, which goes straight to the DateTime(long)
                        // constructor.
                        rss_item.PublishedDate = new DateTime(long.Parse(item["date"].InnerText));
                        // Any image failure, from download to save, is swallowed, so the item is
                        // still added, just without an image.
                        try
                        {
                            if (item["image"].InnerText != "")
                            {
                                string url = FixString(item["image"].InnerText);
                                bool nocache = false;
                                // A {nocache} prefix forces a fresh download and keeps the image
                                // out of the cache; the prefix is nine characters, so Substring(9)
                                // removes exactly that.
                                if (url.StartsWith("{nocache}"))
                                {
                                    nocache = true;
                                    url = url.Substring(9);
                                }
                                //check cache
                                string path = url.ToAsciiBytes().MD5().ToHexString() + ".dat";
                                // Cache files are named by the MD5 hex of the URL plus .dat under
                                // the news folder, so a given URL always maps to the same file.
                                path = Temp.CacheDirectoryPath + "\\news\\" + path;
                                if (System.IO.File.Exists(path) && !nocache)
                                {
                                    //Load it from the cache
                                    rss_item.Image = new Bitmap(path);
                                }
                                else
                                {
                                    //Download it.
                                    rss_item.Image = Misc.DownloadImage(url);
                                    if (!nocache)
                                    {
                                        //Save it.
                                        if (!System.IO.Directory.Exists(Temp.CacheDirectoryPath + "\\news"))
                                        {
                                            System.IO.Directory.CreateDirectory(Temp.CacheDirectoryPath + "\\news");
                                        }
                                        // The image is stored as PNG despite the .dat name, and
                                        // new Bitmap(path) reads it back by its content.
                                        rss_item.Image.Save(path, System.Drawing.Imaging.ImageFormat.Png);
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                        // Unlike image, size is required. The values 1 to 5 pick the grid size,
                        // and any other value falls to the default label, which shares Normal with
                        // "1".
                        string size = item["size"].InnerText;
                        switch (size)
                        {
                            default:
                            case "1":
                                rss_item.itemSize = Controls.CoreGridView.CoreGridViewItem.ItemSizes.Normal;
                                break;
                            case "2":
                                rss_item.itemSize = Controls.CoreGridView.CoreGridViewItem.ItemSizes.Wide;
                                break;
                            case "3":
                                rss_item.itemSize = Controls.CoreGridView.CoreGridViewItem.ItemSizes.Large;
                                break;
                            case "4":
                                rss_item.itemSize = Controls.CoreGridView.CoreGridViewItem.ItemSizes.LargeWide;
                                break;
                            case "5":
                                rss_item.itemSize = Controls.CoreGridView.CoreGridViewItem.ItemSizes.ExtraLarge;
                                break;
                        }
                        newItems.Add(rss_item);
                    }
                }
                // The previous list goes to e.Result so that the completion handler can dispose
                // its images after Changed; the new list takes its place in a single reference
                // swap.
                e.Result = items;
                items = newItems;
                lastUpdated = Misc.UnixTimestamp();
            }
            catch
            {
                // lastUpdated is also set on failure, which stops the Items getter from restarting
                // the load on every read.
                lastUpdated = Misc.UnixTimestamp();
            }
        }
        public class RSSItem : IComparable<RSSItem>, IDisposable
        {
            public string Title;
            public string Description;
            public string Link;
            public Bitmap Image;
            public DateTime PublishedDate;
            public Controls.CoreGridView.CoreGridViewItem.ItemSizes itemSize;
            /// <summary>
            /// Negates the date comparison so that sorting puts the newest items first.
            /// </summary>
            public int CompareTo(RSSItem other)
            {
                //Return Opposite
                return -this.PublishedDate.CompareTo(other.PublishedDate);
            }

            public void Dispose()
            {
                if (Image != null)
                    this.Image.Dispose();
            }
        }
    }
}
