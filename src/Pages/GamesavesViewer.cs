/*
 * Fills a save's detail page from a Gamesave and its title info. This covers labels for name,
 * game, uploader and votes, the description, and a block of status notes and statistics, along
 * with box art that is redrawn whenever the title info reports a change. The three designer panels
 * then become the Information, Reviews and Comments tabs. Download, the vote arrows, the reviews
 * (loaded when their tab is first shown, more with the grid's bottom button; a moderator's click
 * deletes one) and Submit Review act through the save's own methods.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Modio.Core.Controls.TabControl;
using TabPage = Modio.Core.Controls.TabControl.TabPage;
using static Modio.Core.Managers.GamesaveManager;
using static Modio.Core.Managers.TitleInfoManager;

namespace Modio.Pages
{
    public partial class GamesavesViewer : TabPage
    {
        TitleInfo titleInfo;
        Gamesave gamesave;

        public GamesavesViewer(Gamesave gamesave)
        {
            this.gamesave = gamesave;
            // setInformation writes into the designer controls, so it must run after
            // InitializeComponent creates them.
            InitializeComponent();
            setInformation();

            corePageView1.Dock = DockStyle.Fill;
            corePageView1.AddTab(pnlInformation, "Information");
            corePageView1.AddTab(pnlReviews, "Reviews");
            corePageView1.AddTab(pnlComments, "Comments");

            // The download button, the vote arrows and the review box act through the save's own
            // methods; the reviews load when their tab is first shown.
            Title = gamesave.Title;
            btnDownload.Click += new EventHandler(btnDownload_Click);
            coreButton1.Click += new EventHandler(coreButton1_Click);
            coreUpvoter2.StateChanged += new EventHandler(coreUpvoter2_StateChanged);
            coreGridView1.BottomButtonClicked += new Core.Controls.CoreGridView.GridEvent(coreGridView1_BottomButtonClicked);
            coreGridView1.ItemChosen += new Core.Controls.CoreGridView.OnItemChosenEvent(coreGridView1_ItemChosen);
            corePageView1.SelectedIndexChanged += new Core.Controls.CorePageView.CorePageViewEvent(corePageView1_SelectedIndexChanged);
            gamesave.Changed += new Gamesave.GamesaveChangedEvent(gamesave_Changed);
            gamesave_Changed();
        }

        protected override void Dispose()
        {
            base.Dispose();

            gamesave.Changed -= new Gamesave.GamesaveChangedEvent(gamesave_Changed);
            titleInfo.Changed -= new TitleInfo.TitleInfoChangedEvent(titleinfo_Changed);
        }

        /// <summary>
        /// Shows the counts and the user's own vote after a vote or a download.
        /// </summary>
        void gamesave_Changed()
        {
            lblUpVotes.Text = gamesave.LikesCount.ToString();
            lblDownVotes.Text = gamesave.DislikesCount.ToString();
            settingVote = true;
            coreUpvoter2.State = gamesave.HasLiked ? Core.Controls.CoreUpvoter.States.Up : gamesave.HasDisliked ? Core.Controls.CoreUpvoter.States.Down : Core.Controls.CoreUpvoter.States.None;
            settingVote = false;
        }

        bool settingVote = false;

        void coreUpvoter2_StateChanged(object sender, EventArgs e)
        {
            if (settingVote)
                return;
            try
            {
                if (coreUpvoter2.State == Core.Controls.CoreUpvoter.States.Up)
                    gamesave.SetLike(true);
                else if (coreUpvoter2.State == Core.Controls.CoreUpvoter.States.Down)
                    gamesave.SetDislike(true);
                else if (gamesave.HasLiked)
                    gamesave.SetLike(false);
                else
                    gamesave.SetDislike(false);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to vote: " + ex.Message, "Error");
            }
            gamesave_Changed();
        }

        /// <summary>
        /// Downloads the save into the saves folder (or where the user chooses, when Settings asks
        /// for it) and opens it in a file tab.
        /// </summary>
        void btnDownload_Click(object sender, EventArgs e)
        {
            string name = Core.Misc.GetNameFromPath(gamesave.OriginalFilename);
            if (name == "")
                name = gamesave.Id;
            string filename = Core.Temp.SavesDirectoryPath + "\\" + gamesave.Id + "\\" + name;

            if (Core.Globals.Setting_AskDownload)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Title = "Download Save To...";
                sfd.FileName = name;
                if (sfd.ShowDialog() != DialogResult.OK)
                    return;
                filename = sfd.FileName;
            }
            else
                System.IO.Directory.CreateDirectory(Core.Temp.SavesDirectoryPath + "\\" + gamesave.Id);

            btnDownload.Enabled = false;
            try
            {
                gamesave.Download(filename, DownloadProgressChanged);
                Core.Globals.OpenSave(filename);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to download the save: " + ex.Message, "Error Downloading");
            }
            btnDownload.Enabled = true;
            btnDownload.Text = "Download";
        }

        void DownloadProgressChanged(float percent)
        {
            // Raised on the download's worker thread.
            if (percent >= 0 && btnDownload.IsHandleCreated)
                btnDownload.BeginInvoke((MethodInvoker)delegate { btnDownload.Text = (int)percent + "%"; });
        }

        bool reviewsLoaded = false;

        void corePageView1_SelectedIndexChanged()
        {
            if (corePageView1.SelectedIndex != 1 || reviewsLoaded)
                return;
            reviewsLoaded = true;
            AddReviews(true);
        }

        void coreGridView1_BottomButtonClicked()
        {
            AddReviews(false);
        }

        void AddReviews(bool latest)
        {
            try
            {
                var reviews = latest ? gamesave.GetLatestReviews() : gamesave.GetMoreReviews();
                for (int i = 0; i < reviews.Count; i++)
                    coreGridView1.Items.Add(new ReviewGridItem(reviews[i]));
                coreGridView1.BottomButtonMode = reviews.Count >= REVIEWS_PER_PAGE ? Core.Controls.CoreGridView.CoreGridViewCanvas.BottomButtonModes.Normal : Core.Controls.CoreGridView.CoreGridViewCanvas.BottomButtonModes.Hidden;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to load the reviews: " + ex.Message, "Error");
            }
        }

        /// <summary>
        /// Submit Review.
        /// </summary>
        void coreButton1_Click(object sender, EventArgs e)
        {
            try
            {
                coreGridView1.Items.Insert(0, new ReviewGridItem(gamesave.Review(reviewTextbox.Text)));
                reviewTextbox.Text = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to post the review: " + ex.Message, "Error");
            }
        }

        /// <summary>
        /// Reviews are clickable for moderators only, who may delete them.
        /// </summary>
        void coreGridView1_ItemChosen(int index)
        {
            if (MessageBox.Show("Delete this review?", "Delete Review", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                return;
            try
            {
                gamesave.cachedReviews[index].Delete();
                gamesave.cachedReviews.RemoveAt(index);
                coreGridView1.Items.RemoveAt(index);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to delete the review: " + ex.Message, "Error");
            }
        }

        private void setInformation()
        {

            titleInfo = Core.Globals.TitleInfoManager.GetTitleInfo(gamesave.TitleId, false);
            // Subscribing here lets later box art updates replace the picture, not only the art
            // present at load.
            titleInfo.Changed += new TitleInfo.TitleInfoChangedEvent(titleinfo_Changed);

            lblSaveName.Text = gamesave.Title;
            lblGameName.Text = titleInfo.TitleName;
            lblUploader.Text = string.Format("{0} ({1})", gamesave.UploaderUsername, gamesave.UploaderUserTitle);

            lblUpVotes.Text = gamesave.LikesCount.ToString();
            lblDownVotes.Text = gamesave.DislikesCount.ToString();

            txtDetails.Text = gamesave.Description;

            // Status notes come first, one per line, in a fixed order: deleted, unverified, VIP. A
            // deleted but verified, non-VIP save therefore adds a single line before "Size:". The
            // VIP hint is added only for users who are not VIP.
            string errors = "";
            if (gamesave.IsDeleted)
                errors += "This save has been soft-deleted!" + Environment.NewLine;
            if (!gamesave.IsVerified)
                errors += "This save has not yet been verified, the public cannot see it!" + Environment.NewLine;
            if (gamesave.VIPOnly)
            {
                errors += "Only VIP members can download this save!" + Environment.NewLine;
                if (!Core.Globals.UserManager.User.IsVip)
                    errors += "Go to http://www.vip-portal.example/vip to learn more about becoming a VIP member." + Environment.NewLine;
            }

            txtInfo.Text = errors
                         + "Size: " + gamesave.SizeString + Environment.NewLine
                         + "Uploaded: " + Core.Misc.ElapsedTimeToString(gamesave.UploadedTime) + Environment.NewLine
                         + "Total downloads: " + gamesave.Downloads.ToString() + Environment.NewLine
                         + "Downloads this week: " + gamesave.DownloadsThisWeek.ToString() + Environment.NewLine
                         + "Points this week: " + gamesave.PointsThisWeek.ToString() + Environment.NewLine
                         + "Total likes: " + gamesave.LikesCount + Environment.NewLine
                         + "Total dislikes: " + gamesave.DislikesCount;

            // Called once directly so the box art appears before any Changed event arrives.
            titleinfo_Changed();
        }

        void titleinfo_Changed()
        {
            // The 10000 height cap makes the picture box width decide the scale. The outline is
            // drawn at Width-1 and Height-1 so it stays inside the bitmap.
            var img = titleInfo.BoxArt.ResizeConstrained(new Size(pictureBox1.Width, 10000));

            var g = Graphics.FromImage(img);
            g.DrawRectangle(Core.Globals.Theme.ControlOutline, 0, 0, img.Width - 1, img.Height - 1);
            g.Dispose();

            pictureBox1.Image = img;
        }
    }
}
