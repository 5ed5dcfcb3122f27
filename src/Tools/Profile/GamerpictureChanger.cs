/*
 * Lets the user replace the profile's gamer picture with one downloaded from an online picture
 * service. The typed title is matched to a title id. One background worker per start offset then
 * downloads images with rising ids until it has had five failures, and each worker's pictures are
 * added to the grid when it completes. Choosing a grid item only records the choice. BeforeSave
 * later builds a 24-character picture id, downloads the small image, updates the dashboard GPD
 * settings and replaces the tile files. AfterOpen must run first, because it rejects profiles
 * without the dashboard file or the picture setting and loads dashGpd.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Modio.Core.Controls;
using Modio.Core;
using Path = System.IO.Path;
using Modio.Core.Xbox.STFSBackend;
using Modio.Core.IO;

namespace Modio.Tools.Profile
{
    public class GamerpictureChanger : ProfileTool
    {
        #region Required Keys
        private const int XPROFILE_GAMERPICTURE_DATA = 0x4064000F;
        private const int XPROFILE_PERSONAL_GAMERPICTURE_DATA = 0x40640010;
        #endregion

        #region Variables
        /// <summary>
        /// Filled with the title id and an image id in uppercase hex; worker_DoWork uses it for
        /// both the large and the small picture. MODIO_IMAGES points it at another server.
        /// </summary>
        string urlFormat = IxtaDor.ImageUrl(@"http://image.xboxlive.com/global/t.{0}/tile/0/{1}");
        /// <summary>
        /// Each entry starts one worker, and that worker counts upward from its entry, so four
        /// ranges are searched at once.
        /// </summary>
        uint[] xboxLIVESearchOffsets = new uint[] { 0x20000, 0x20400, 0x21400, 0x28000 };
        /// <summary>
        /// Workers still counted as running; IsSearching is true while this list is non-empty.
        /// </summary>
        List<BackgroundWorker> working = new List<BackgroundWorker>();
        /// <summary>
        /// The picture picked in the grid; BeforeSave reads it only when hasBeenModified is set.
        /// </summary>
        PictureSearchResult resultToUse = new PictureSearchResult();
        GPD dashGpd;
        /// <summary>
        /// Set only by SetGamerPicture; while false, BeforeSave leaves the package untouched.
        /// </summary>
        bool hasBeenModified = false;
        #endregion

        #region Controls
        private IContainer components;
        private CoreIndentedBox coreIndentedBox1;
        private CoreTextBox coreTextBox1;
        private CoreIndentedBox coreIndentedBox2;
        private CoreGridView coreGridView1;
        private CoreButton coreButton1;
        private CoreIndentedBox coreIndentedBox3;
        private PictureBox pictureBox1;
        #endregion

        #region Initialization
        public GamerpictureChanger()
            : base("FFFE07D1", "Gamer Picture", false)
        {
            InitializeComponent();
            // Sets the button text and puts the unclickable placeholder item into the empty grid.
            SearchingFinished();
        }
        #endregion

        #region Tool UI
        private void SetGamerPicture(PictureSearchResult result)
        {
            resultToUse = result;
            hasBeenModified = true;
            pictureBox1.Image = result.LargeImage;
        }
        #endregion

        #region Search logic
        private void ToggleSearch()
        {
            if (IsSearching())
            {
                // Cancelling only requests a stop, but the workers leave the list at once, so
                // IsSearching turns false immediately.
                while (working.Count > 0)
                {
                    working[0].CancelAsync();
                    working.RemoveAt(0);
                }
            }
            else
            {
                // Clearing first removes the placeholder and any pictures from an earlier search.
                coreGridView1.Items.Clear();
                coreButton1.Text = "Looking up game";
                coreButton1.Enabled = false;
                // The lookup runs on the UI thread with the button disabled; only the best match
                // is used, and its name replaces the typed text.
                var matches = Globals.TitleInfoManager.GetTitleIdsBestMatch(coreTextBox1.Text);
                coreButton1.Enabled = true;
                coreButton1.Text = "Search";
                // With no match the grid stays empty, without the placeholder, because
                // SearchingFinished is not called.
                if (matches.Count == 0) return;
                coreTextBox1.Text = matches[0].Titlename;
                coreButton1.Text = "Cancel Search";
                for (int i = 0; i < xboxLIVESearchOffsets.Length; i++)
                {
                    var worker = new BackgroundWorker();
                    worker.DoWork += worker_DoWork;
                    worker.RunWorkerCompleted += worker_RunWorkerCompleted;
                    worker.WorkerSupportsCancellation = true;
                    worker.RunWorkerAsync(new PictureSearchParameters { offset = xboxLIVESearchOffsets[i], titleId = matches[0].TitleId });
                    working.Add(worker);
                }
            }
        }

        private void SearchingFinished()
        {
            coreButton1.Text = "Search";
            // The placeholder is added only when no pictures arrived, so a successful search shows
            // pictures alone.
            if (coreGridView1.Items.Count == 0)
                coreGridView1.Items.Add(new CoreGridView.CoreGridViewItem { Text = "No pictures to display", Clickable = false });
        }

        private bool IsSearching()
        {
            return working.Count > 0;
        }

        private struct PictureSearchParameters
        {
            public string titleId;
            public uint offset;
        }

        private struct PictureSearchResult
        {
            public string TitleId;
            public uint ImageId;
            public uint SmallImageId;
            public Bitmap LargeImage;
            public byte[] LargeImageBytes;
            public string LargeImageUrl;
            public string SmallImageUrl;
        }
        #endregion

        #region Background worker
        /// <summary>
        /// Probes image ids upward from the start offset: for a start of 0x20000 the third attempt
        /// asks for 0x20002, with 0x10002 as its small id. Any exception from the download or the
        /// bitmap decode counts as a failure. The loop ends after five failures in total rather
        /// than five in a row, since the count is never reset.
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            var parameters = (PictureSearchParameters)e.Argument;
            List<PictureSearchResult> results = new List<PictureSearchResult>();
            var initialOffset = parameters.offset;
            uint offsetAdder = 0;
            int failures = 0;
            while (failures < 5)
            {
                // Whatever was found so far is still set as the result before stopping.
                if (((BackgroundWorker)sender).CancellationPending)
                {
                    e.Result = results;
                    e.Cancel = true;
                    return;
                }
                try
                {
                    var currentOffset = initialOffset + offsetAdder;
                    var url = string.Format(urlFormat, parameters.titleId, currentOffset.ToString("X"));
                    var data = Misc.DownloadData(url);
                    // The small picture's id is the large id minus 0x10000; only its URL is kept
                    // here, and BeforeSave downloads it.
                    var url2 = string.Format(urlFormat, parameters.titleId, (currentOffset - 0x10000).ToString("X"));
                    results.Add(new PictureSearchResult
                    {
                        ImageId = currentOffset,
                        TitleId = parameters.titleId,
                        LargeImage = new Bitmap(new MemoryStream(data)),
                        SmallImageId = currentOffset - 0x10000,
                        LargeImageUrl = url,
                        SmallImageUrl = url2,
                        LargeImageBytes = data
                    });
                }
                catch
                {
                    failures++;
                }
                // Advances after success and failure alike, so a missing id is skipped.
                offsetAdder++;
            }
            e.Result = results;
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancelled workers were already removed by ToggleSearch.
            if (!e.Cancelled)
                working.Remove((BackgroundWorker)sender);
            try
            {
                // For a cancelled or failed worker, reading Result throws, and the empty catch
                // drops it, so those pictures are never shown.
                var results = (List<PictureSearchResult>)e.Result;
                for (int i = 0; i < results.Count; i++)
                {
                    var item = new CoreGridView.SlideshowItem("", new Bitmap[] { results[i].LargeImage });
                    item.ItemSize = CoreGridView.CoreGridViewItem.ItemSizes.Small;
                    item.FillImage = true;
                    // The tag carries the result back to coreGridView1_ItemChosen.
                    item.Tag = results[i];
                    coreGridView1.Items.Add(item);
                }
            }
            catch { }
            // The button text is reset only after the last running worker reports.
            if (working.Count == 0)
                SearchingFinished();
        }
        #endregion

        #region Saving
        public override void AfterOpen()
        {
            base.AfterOpen();

            if (!Package.Filesystem.FileExists("FFFE07D1.gpd"))
                throw new System.Exception("No dashboard data found.");

            dashGpd = new GPD(new CoreIO(Package.Filesystem.GetFileData("FFFE07D1.gpd"), EndianStyle.BigEndian), "FFFE07D1");

            if (!dashGpd.SettingRecords.ContainsKey(XPROFILE_GAMERPICTURE_DATA))
                throw new System.Exception("Your profile does not contain any gamerpicture data.");

            // Shows the image the package already holds.
            pictureBox1.Image = Package.Image;
        }

        public override void BeforeSave()
        {
            base.BeforeSave();

            if (!hasBeenModified) return;
            //reopen it for some reason
            dashGpd = new GPD(new CoreIO(Package.Filesystem.GetFileData("FFFE07D1.gpd"), EndianStyle.BigEndian), "FFFE07D1");

            // write the gamercard data
            var imageId = resultToUse.TitleId.ToLower().PadLeft(8, '0') + resultToUse.ImageId.ToString("X").PadLeft(8, '0').ToLower() + resultToUse.SmallImageId.ToString("X").PadLeft(8, '0').ToLower();

            // Title id, large id and small id are each padded to eight lowercase hex digits, so
            // title ABC with ids 0x20003 and 0x10003 gives 00000abc0002000300010003; PadLeft never
            // shortens, so any longer part breaks the length check.
            if (imageId.Length != 24)
                throw new System.Exception("Error saving to profile.");

            // When the profile already holds this id nothing is written, not even the tile files.
            if ((string)dashGpd.SettingRecords[XPROFILE_GAMERPICTURE_DATA].GetValue() == imageId)
                return;

            byte[] smallImage;
            try
            {
                smallImage = Misc.DownloadData(resultToUse.SmallImageUrl);
            }
            catch
            {
                // Fails before any setting or file has been changed.
                throw new Exception("Failed to download the small version of the gamer picture.");
            }

            //set gamercard data
            dashGpd.SettingRecords[XPROFILE_GAMERPICTURE_DATA].SetValue(imageId);
            dashGpd.UpdateSyncAndIndex(Namespace.Setting, XPROFILE_GAMERPICTURE_DATA);

            // set the picture on the profile itself
            Package.Image = resultToUse.LargeImage;

            //set profile pictures
            Package.Filesystem.SetFileData("tile_64.png", resultToUse.LargeImageBytes);
            Package.Filesystem.SetFileData("tile_32.png", smallImage);

            // edit gamerpicture data
            if (dashGpd.SettingRecords.ContainsKey(XPROFILE_PERSONAL_GAMERPICTURE_DATA))
            {
                // The personal picture setting and its pp_ files are updated only when the profile
                // already has that setting.
                dashGpd.SettingRecords[XPROFILE_PERSONAL_GAMERPICTURE_DATA].SetValue(imageId);
                dashGpd.UpdateSyncAndIndex(Namespace.Setting, XPROFILE_PERSONAL_GAMERPICTURE_DATA);

                //set profile pictures
                Package.Filesystem.SetFileData("pp_64.png", resultToUse.LargeImageBytes);
                Package.Filesystem.SetFileData("pp_32.png", smallImage);
            }

            //update gpd
            dashGpd.Save();
            // The GPD is saved into its stream first, and then the stream's bytes replace the
            // package's dashboard file.
            Package.Filesystem.SetFileData("FFFE07D1.gpd", dashGpd.IO.ToArray());
        }
        #endregion

        #region Event handling
        private void coreButton1_Click(object sender, EventArgs e)
        {
            ToggleSearch();
        }

        private void coreGridView1_ItemChosen(int index)
        {
            PictureSearchResult obj = (PictureSearchResult)coreGridView1.Items[index].Tag;
            SetGamerPicture(obj);
        }
        #endregion

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            coreIndentedBox1 = new CoreIndentedBox();
            coreButton1 = new CoreButton();
            coreTextBox1 = new CoreTextBox();
            coreIndentedBox2 = new CoreIndentedBox();
            coreGridView1 = new CoreGridView();
            coreIndentedBox3 = new CoreIndentedBox();
            pictureBox1 = new PictureBox();
            coreIndentedBox1.SuspendLayout();
            coreIndentedBox2.SuspendLayout();
            coreIndentedBox3.SuspendLayout();
            ((ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();

            // coreIndentedBox1
            coreIndentedBox1.AutoScroll = true;
            coreIndentedBox1.Controls.Add(coreButton1);
            coreIndentedBox1.Controls.Add(coreTextBox1);
            coreIndentedBox1.Location = new Point(3, 113);
            coreIndentedBox1.Name = "coreIndentedBox1";
            coreIndentedBox1.Padding = new Padding(23, 30, 3, 3);
            coreIndentedBox1.ShowText = true;
            coreIndentedBox1.Size = new Size(322, 63);
            coreIndentedBox1.TabIndex = 0;
            coreIndentedBox1.Title = "Search for gamer pictures";

            // coreButton1
            coreButton1.BackColor = Color.Transparent;
            coreButton1.Icon = null;
            coreButton1.Location = new Point(187, 33);
            coreButton1.Name = "coreButton1";
            coreButton1.Size = new Size(120, 24);
            coreButton1.TabIndex = 1;
            coreButton1.Text = "Search";
            coreButton1.Click += coreButton1_Click;

            // coreTextBox1
            coreTextBox1.BackColor = Color.White;
            coreTextBox1.CustomMax = long.MaxValue;
            coreTextBox1.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            coreTextBox1.ForeColor = Color.Gray;
            coreTextBox1.Location = new Point(26, 33);
            coreTextBox1.MinNumber = 0;
            coreTextBox1.Name = "coreTextBox1";
            coreTextBox1.Placeholder = "Game title";
            coreTextBox1.Size = new Size(154, 23);
            coreTextBox1.TabIndex = 0;
            coreTextBox1.TextInput = CoreTextBox.TextInputStyle.Normal;

            // coreIndentedBox2
            coreIndentedBox2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            coreIndentedBox2.AutoScroll = true;
            coreIndentedBox2.Controls.Add(coreGridView1);
            coreIndentedBox2.Location = new Point(3, 182);
            coreIndentedBox2.Name = "coreIndentedBox2";
            coreIndentedBox2.Padding = new Padding(23, 30, 3, 3);
            coreIndentedBox2.ShowText = true;
            coreIndentedBox2.Size = new Size(396, 125);
            coreIndentedBox2.TabIndex = 1;
            coreIndentedBox2.Title = "Choose a picture";

            // coreGridView1
            coreGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            coreGridView1.AutoScroll = true;
            coreGridView1.BottomButtonMode = CoreGridView.CoreGridViewCanvas.BottomButtonModes.Hidden;
            coreGridView1.BottomButtonModeText = "Load More";
            coreGridView1.LeftToolbarMode = false;
            coreGridView1.Location = new Point(26, 33);
            coreGridView1.Name = "coreGridView1";
            coreGridView1.Selectable = false;
            coreGridView1.SelectedIndex = -1;
            coreGridView1.Size = new Size(364, 86);
            // Set after the size: measuring the text creates the handle, and under Mono a handle
            // made at size 0 leaves the scroll range invalid when the tool is scaled.
            coreGridView1.AccentText = "";
            coreGridView1.TabIndex = 0;
            coreGridView1.Text = "coreGridView1";
            coreGridView1.ItemChosen += coreGridView1_ItemChosen;

            // coreIndentedBox3
            coreIndentedBox3.AutoScroll = true;
            coreIndentedBox3.Controls.Add(pictureBox1);
            coreIndentedBox3.Location = new Point(3, 3);
            coreIndentedBox3.Name = "coreIndentedBox3";
            coreIndentedBox3.Padding = new Padding(23, 30, 3, 3);
            coreIndentedBox3.ShowText = true;
            coreIndentedBox3.Size = new Size(322, 104);
            coreIndentedBox3.TabIndex = 2;
            coreIndentedBox3.Title = "Current gamer picture";

            // pictureBox1
            pictureBox1.BorderStyle = BorderStyle.FixedSingle;
            pictureBox1.Location = new Point(26, 33);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(64, 64);
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;

            // GamerpictureChanger
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(coreIndentedBox3);
            Controls.Add(coreIndentedBox2);
            Controls.Add(coreIndentedBox1);
            Name = "GamerpictureChanger";
            Size = new Size(402, 310);
            coreIndentedBox1.ResumeLayout(false);
            coreIndentedBox1.PerformLayout();
            coreIndentedBox2.ResumeLayout(false);
            coreIndentedBox3.ResumeLayout(false);
            ((ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
