/*
 * Names and pictures of games by title id. One TitleInfo is shared per title id. It loads in the
 * background: first its name, from the disk cache in TitleInfoDirectory or from the community
 * service's title info script (titleinfo.php, through IxtaDor, so it follows the same base URL and
 * argument encoding as every other request), then its box art and images. Changed is raised on
 * the thread that asked for the title (the UI thread) after each of the two steps. When the
 * service can't be reached, the name falls back to the caller's name or the title id and the box
 * art stays a blank picture; nothing is cached then.
 *
 * titleinfo.php replies:
 *   GET titleid=<id>    first block: titleid, titlename, boxart (URL or empty); then one block per
 *                       further picture with the key image (URL).
 *   GET search=<text>   one block per matching game, best match first: titleid, titlename.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Modio.Core.Managers
{
    public class TitleInfoManager
    {
        private Dictionary<string, TitleInfo> titles = new Dictionary<string, TitleInfo>();

        /// <summary>
        /// Gets the shared information of a title. With wait the call returns once the name is
        /// known (pumping window messages meanwhile); without it the name and pictures arrive
        /// later through TitleInfo.Changed.
        /// </summary>
        public TitleInfo GetTitleInfo(string titleId, bool wait, string fallbackName = "")
        {
            titleId = (titleId ?? "").ToUpper();

            TitleInfo info;
            lock (titles)
            {
                if (!titles.TryGetValue(titleId, out info))
                {
                    info = new TitleInfo(titleId);
                    titles.Add(titleId, info);
                }
            }

            info.SetFallbackName(fallbackName);
            info.Load(wait);
            return info;
        }

        /// <summary>
        /// A game found by name.
        /// </summary>
        public class TitleMatch
        {
            public string TitleId;
            public string Titlename;
        }

        /// <summary>
        /// Asks the service for the games whose names best match the text, best first. The list
        /// is empty when nothing matches or the service can't be reached.
        /// </summary>
        public List<TitleMatch> GetTitleIdsBestMatch(string text)
        {
            var results = new List<TitleMatch>();
            try
            {
                var get = new Dictionary<string, string>();
                get.Add("search", text);
                IxtaDor gr = new IxtaDor("titleinfo.php", get, null, "", false, null, true);

                for (int i = 0; i < gr.Blocks.Count; i++)
                    results.Add(new TitleMatch { TitleId = gr.Blocks[i]["titleid"].ToUpper(), Titlename = gr.Blocks[i]["titlename"] });
            }
            catch
            {
            }
            return results;
        }

        public class TitleInfo
        {
            public delegate void TitleInfoChangedEvent();
            public event TitleInfoChangedEvent Changed;

            /// <summary>
            /// The folder of the title info cache. Every file of the cache lies directly in it.
            /// </summary>
            public static string TitleInfoDirectory
            {
                get { return Temp.CacheDirectoryPath + "\\titleinfo"; }
            }

            private static Bitmap blankBoxArt;

            private string titleId;
            private string titleName;
            private string fallbackName = "";
            private bool nameFound = false;
            private Bitmap boxArt;
            private Bitmap[] images = new Bitmap[0];
            private bool isDownloadingImages = false;

            private bool started = false;
            private ManualResetEvent nameKnown = new ManualResetEvent(false);
            private BackgroundWorker worker;

            internal TitleInfo(string titleId)
            {
                this.titleId = titleId;
                this.titleName = titleId;
            }

            public string TitleId { get { return titleId; } }
            public string TitleName { get { return titleName; } }

            /// <summary>
            /// The box art, or a blank picture while there is none; never null.
            /// </summary>
            public Bitmap BoxArt
            {
                get
                {
                    if (boxArt != null)
                        return boxArt;
                    lock (typeof(TitleInfo))
                    {
                        if (blankBoxArt == null)
                        {
                            blankBoxArt = new Bitmap(120, 168);
                            using (Graphics g = Graphics.FromImage(blankBoxArt))
                                g.Clear(Color.FromArgb(230, 230, 230));
                        }
                    }
                    return blankBoxArt;
                }
            }

            public bool IsDownloadingImages { get { return isDownloadingImages; } }

            public Bitmap[] GetImageArray()
            {
                return images;
            }

            internal void SetFallbackName(string name)
            {
                if (string.IsNullOrEmpty(name))
                    return;
                fallbackName = name;
                if (!nameFound && titleName == titleId)
                    titleName = name;
            }

            internal void Load(bool wait)
            {
                if (!started)
                {
                    started = true;
                    worker = new BackgroundWorker();
                    worker.WorkerReportsProgress = true;
                    worker.DoWork += worker_DoWork;
                    worker.ProgressChanged += (s, e) => RaiseChanged();
                    worker.RunWorkerCompleted += (s, e) => RaiseChanged();
                    worker.RunWorkerAsync();
                }

                if (wait)
                {
                    while (!nameKnown.WaitOne(10))
                        Application.DoEvents();
                }
            }

            private void RaiseChanged()
            {
                if (Changed != null)
                    Changed();
            }

            private string CachePath(string suffix)
            {
                return TitleInfoDirectory + "\\" + titleId + suffix;
            }

            private void worker_DoWork(object sender, DoWorkEventArgs e)
            {
                string boxArtUrl = "";
                List<string> imageUrls = new List<string>();
                bool cached = File.Exists(CachePath(".txt"));

                try
                {
                    if (cached)
                    {
                        titleName = File.ReadAllText(CachePath(".txt"));
                        nameFound = true;
                    }
                    else
                    {
                        var get = new Dictionary<string, string>();
                        get.Add("titleid", titleId);
                        IxtaDor gr = new IxtaDor("titleinfo.php", get, null, "", false, null, false);

                        if (gr.FirstBlock["titlename"] != "")
                        {
                            titleName = gr.FirstBlock["titlename"];
                            nameFound = true;
                        }
                        boxArtUrl = gr.FirstBlock["boxart"];
                        for (int i = 1; i < gr.Blocks.Count; i++)
                            imageUrls.Add(gr.Blocks[i]["image"]);
                    }
                }
                catch
                {
                }

                if (!nameFound)
                    titleName = fallbackName != "" ? fallbackName : titleId;

                isDownloadingImages = boxArtUrl != "" || imageUrls.Count > 0;
                nameKnown.Set();
                worker.ReportProgress(50);

                if (cached)
                {
                    boxArt = ReadBitmap(CachePath("_boxart.png"));
                    var list = new List<Bitmap>();
                    for (int i = 0; File.Exists(CachePath("_" + i + ".png")); i++)
                    {
                        Bitmap b = ReadBitmap(CachePath("_" + i + ".png"));
                        if (b != null)
                            list.Add(b);
                    }
                    images = list.ToArray();
                    return;
                }

                if (!nameFound)
                    return;

                try
                {
                    // Downloaded here on the worker, one after another: ParallelDownloader pumps
                    // window messages while it waits, which must happen on the UI thread only.
                    var urls = new List<string>(imageUrls);
                    urls.Insert(0, boxArtUrl);
                    byte[][] data = new byte[urls.Count][];
                    for (int i = 0; i < urls.Count; i++)
                    {
                        try
                        {
                            data[i] = urls[i] == "" ? null : Misc.DownloadData(urls[i]);
                        }
                        catch
                        {
                        }
                    }

                    Directory.CreateDirectory(TitleInfoDirectory);
                    Bitmap art = data[0] == null ? null : ReadBitmap(data[0]);
                    if (art != null)
                    {
                        File.WriteAllBytes(CachePath("_boxart.png"), data[0]);
                        boxArt = art;
                    }
                    var list = new List<Bitmap>();
                    for (int i = 1; i < data.Length; i++)
                    {
                        Bitmap b = data[i] == null ? null : ReadBitmap(data[i]);
                        if (b == null)
                            continue;
                        File.WriteAllBytes(CachePath("_" + list.Count + ".png"), data[i]);
                        list.Add(b);
                    }
                    images = list.ToArray();

                    // The name is written last, as it marks the cache entry complete.
                    File.WriteAllText(CachePath(".txt"), titleName);
                }
                catch
                {
                }
                isDownloadingImages = false;
            }

            /// <summary>
            /// Reads a picture without keeping its file or stream open; null when it isn't one.
            /// </summary>
            private static Bitmap ReadBitmap(string path)
            {
                try
                {
                    return ReadBitmap(File.ReadAllBytes(path));
                }
                catch
                {
                    return null;
                }
            }

            private static Bitmap ReadBitmap(byte[] data)
            {
                try
                {
                    using (var ms = new MemoryStream(data))
                    using (var b = new Bitmap(ms))
                        return new Bitmap(b);
                }
                catch
                {
                    return null;
                }
            }
        }
    }
}
