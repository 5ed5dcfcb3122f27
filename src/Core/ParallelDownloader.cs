/*
 * Downloads a list of URLs on background workers and returns their contents in the same order as
 * the URLs. StartDownloads starts one ParallelDownload per URL, then pumps the UI message loop
 * until every worker has raised Completed. Each completion writes its bytes into the slot for its
 * index. A static counter shared by all downloads makes workers wait while more than 20 are in
 * progress, and a failed download leaves null in its slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace Modio.Core
{
    public class ParallelDownloader
    {
        private byte[][] results;

        public ParallelDownloader()
        {

        }

        public byte[][] StartDownloads(List<string> urls)
        {
            // One slot per URL, so an empty list returns an empty array at once.
            results = new byte[urls.Count][];
            List<ParallelDownload> downloads = new List<ParallelDownload>();

            for (int i = 0; i < urls.Count; i++)
                downloads.Add(new ParallelDownload(urls[i], i));

            downloadsCompleted = 0;

            for (int i = 0; i < downloads.Count; i++)
            {
                downloads[i].Completed += new ParallelDownload.ParallelDownloadCompleteEvent(Download_Completed);
                downloads[i].Start();
            }

            // Blocks the caller while still processing window messages, and returns only after
            // every download has reported, whether it succeeded or not.
            while (downloadsCompleted < downloads.Count)
                Application.DoEvents();

            return results;
        }

        private int downloadsCompleted;

        /// <summary>
        /// The index is the URL's position, so results keep input order whatever order the
        /// downloads finish in.
        /// </summary>
        private void Download_Completed(byte[] data, int index)
        {
            results[index] = data;
            // Completions may arrive on several pool threads at once when no UI thread runs them.
            Interlocked.Increment(ref downloadsCompleted);
        }

        private class ParallelDownload
        {
            public delegate void ParallelDownloadCompleteEvent(byte[] data, int index);
            public event ParallelDownloadCompleteEvent Completed;

            string url = "";
            BackgroundWorker worker;
            int index;
            byte[] result;

            /// <summary>
            /// Static, so the limit counts downloads from every ParallelDownloader instance.
            /// </summary>
            private static int downloadsInProcess;

            public ParallelDownload(string url, int index)
            {
                this.url = url;
                this.index = index;

                worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(worker_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            }

            public void Start()
            {
                worker.RunWorkerAsync();
            }

            private void worker_DoWork(object sender, DoWorkEventArgs e)
            {
                // Records whether this worker counted itself, so the catch block decrements only
                // in that case.
                bool added = false;

                try
                {
                    while (downloadsInProcess > 20) { } ;

                    // Reached once the count is at most 20; until then the worker spins without
                    // sleeping.
                    Interlocked.Increment(ref downloadsInProcess);
                    added = true;

                    result = Misc.DownloadData(url);

                    Interlocked.Decrement(ref downloadsInProcess);
                }
                catch
                {
                    if (added)
                        Interlocked.Decrement(ref downloadsInProcess);

                    // Any exception from the download leaves a null result for this index.
                    result = null;
                }
            }

            /// <summary>
            /// Passes the result and index on to the owner once the worker finishes.
            /// </summary>
            private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
                if (Completed != null)
                    Completed(result, index);
            }
        }
    }
}
