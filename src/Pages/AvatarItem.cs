/*
 * Shows a wide, non-clickable tile with a gamertag and that player's full-body avatar. The
 * constructor starts a background download at once. When the download finishes, the tile
 * invalidates itself, and the next OnPaint draws the image; until then OnPaint draws only the
 * text.
 */
using static Modio.Core.Controls.CoreGridView;
using Modio.Core;
using System.Drawing;
using System.ComponentModel;

namespace Modio.Pages
{
    public class AvatarItem : CoreGridViewItem
    {
        Bitmap image;
        string gamertag = "";

        BackgroundWorker worker;

        public AvatarItem(string gamertag)
        {
            ItemSize = ItemSizes.Wide;
            Clickable = false;
            this.gamertag = gamertag;
            Text = gamertag;

            worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            worker.RunWorkerAsync();
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Invalidate();
        }

        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var url = IxtaDor.ImageUrl("http://avatar.xboxlive.com/avatar/" + gamertag + "/avatar-body.png");
                // The avatar is set to 95 opacity and fitted within 100×250 before it is stored,
                // so OnPaint draws it without resizing.
                image = Misc.DownloadImage(url).SetOpacity(95).ResizeConstrained(new Size(100, 250));
            }
            catch
            {
                // Any exception from the first download or its processing falls through to a fixed
                // fallback avatar, which is stored without the opacity change. If that also fails,
                // image stays null and only the gamertag is shown.
                try
                {
                    var url = IxtaDor.ImageUrl("http://avatar.xboxlive.com/avatar/lol/avatar-body.png");
                    image = Misc.DownloadImage(url).ResizeConstrained(new Size(100, 250));
                }
                catch
                {
                }
            }
        }

        public override void OnPaint(CoreGridViewItemPaintEventArgs e)
        {
            // Draw background
            e.Graphics.FillRectangle(Globals.Theme.ContainerBackground, e.Rectangle);
            e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.Normal, ContentAlignment.BottomLeft, new System.Drawing.Font(Globals.Theme.Font.FontFamily, 25), Globals.Theme.ControlTextLight, e.Rectangle, gamertag, GraphicsExtensions.DrawStringOverflowModes.SingleLineResize);
            // The image's left edge is offset from the rectangle's left by half the rectangle width plus
            // a fifth of the image width, 30 pixels below the rectangle's top. A width of 300 with a
            // 100-pixel image gives an offset of 170.
            if (image != null)
                e.Graphics.DrawImage(image, e.Rectangle.X + (e.Rectangle.Width / 2) + (image.Width / 5), e.Rectangle.Y + 30);

            // Draw the outline around the whole thing
            e.Graphics.DrawRectangle(Globals.Theme.ControlOutline, e.Rectangle.X, e.Rectangle.Y, e.Rectangle.Width - 1, e.Rectangle.Height - 1);
        }
    }
}
