/*
 * Draws a non-clickable grid tile, two blocks high, with a 48-pixel gradient box holding a 32×32
 * icon on the left and two lines of text to its right. The constructor only stores the strings and
 * bitmap, and OnPaint lays everything out again from the rectangle it is given each time.
 */
using static Modio.Core.Controls.CoreGridView;
using Modio.Core;
using System.Drawing;

namespace Modio.Pages
{
    public class PackageTitleGridItem : CoreGridViewItem
    {
        const int PADDING = 8;
        string text1 = "";
        string text2 = "";
        Bitmap image;

        public PackageTitleGridItem(string text1, string text2, Bitmap image)
        {
            this.text1 = text1;
            this.text2 = text2;
            this.image = image;
            Clickable = false;
        }

        public override int BlocksHigh
        {
            get
            {
                return 2;
            }
        }

        public override int BlocksWide
        {
            get
            {
                return -1;
            }
        }

        public override void OnPaint(CoreGridViewItemPaintEventArgs e)
        {
            // Text starts 56 pixels in, which is the 48-pixel box plus 8, and each line gets half
            // the height. The first line is bottom-aligned and the second top-aligned, so they
            // meet at the middle.
            var rectText1 = new RectangleF(e.Rectangle.X + 32 + 24, e.Rectangle.Y, e.Rectangle.Width - 32 - 24, e.Rectangle.Height / 2);
            var rectText2 = new RectangleF(e.Rectangle.X + 32 + 24, e.Rectangle.Y + e.Rectangle.Height / 2, e.Rectangle.Width - 32 - 24, e.Rectangle.Height / 2);
            var rectBox = new RectangleF(e.Rectangle.X, e.Rectangle.Y, 48, e.Rectangle.Height);

            // Draw background
            e.Graphics.FillRectangle(Globals.Theme.ContainerBackground, e.Rectangle);

            // Draw the thumbnail on the left side
            Globals.Theme.DrawGradient(e.Graphics, rectBox);
            e.Graphics.DrawRectangle(Globals.Theme.ContainerOutline, rectBox.X, rectBox.Y, rectBox.Width, rectBox.Height);
            // The icon sits at X+8, so its 32 pixels leave 8 on each side of the 48-pixel box.
            // Y+H/2-16 centres it vertically: a height of 60 places it from Y+14 to Y+46.
            e.Graphics.DrawImage(image, e.Rectangle.X + PADDING, e.Rectangle.Y + e.Rectangle.Height / 2 - 16, 32, 32);

            // Draw the two line of text
            e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss, ContentAlignment.BottomLeft, Globals.Theme.Font, Globals.Theme.ControlText, rectText1, text1, GraphicsExtensions.DrawStringOverflowModes.SingleLineResize);
            // The second line uses the theme font's size minus 2, measured in pixels.
            e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss, ContentAlignment.TopLeft, new Font(Globals.Theme.Font.FontFamily, Globals.Theme.Font.Size - 2, GraphicsUnit.Pixel), Globals.Theme.ControlText, rectText2, text2, GraphicsExtensions.DrawStringOverflowModes.SingleLineResize);

            // Draw the outline around the whole thing
            e.Graphics.DrawRectangle(Globals.Theme.ControlOutline, e.Rectangle.X, e.Rectangle.Y, e.Rectangle.Width - 1, e.Rectangle.Height - 1);
        }
    }
}
