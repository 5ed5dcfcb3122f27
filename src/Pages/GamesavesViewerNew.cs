/*
 * Fills a save's detail page from a Gamesave and its title info. This covers labels for name,
 * game, uploader and votes, the description, and a block of status notes and statistics, along
 * with box art that is redrawn whenever the title info reports a change. The three designer panels
 * then become the Information, Reviews and Comments tabs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Modio.Core.Controls.TabControl;
using Modio.Core.Managers.GamesaveManager;
using Modio.Core.Managers.TitleInfoManager;

namespace Modio.Pages
{
    public partial class GamesavesViewerNew : TabPage
    {
        TitleInfo titleInfo;
        Gamesave gamesave;

        public GamesavesViewerNew(Gamesave gamesave)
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
