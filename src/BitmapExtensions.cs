/*
 * Extension methods on Bitmap that produce resized, scaled, copied, faded, tinted and combined
 * images, and encode images as PNG bytes. Most of them create a new bitmap, draw the source into
 * it through a Graphics set to high-quality bicubic interpolation, then dispose that Graphics.
 * AppendBitmap instead draws onto the source itself and returns it. Tint builds on SetOpacity, and
 * Scale builds on Resize. Some paths return the source instance unchanged, so a caller cannot
 * assume the result is a separate bitmap to dispose.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Modio
{
    public static class BitmapExtensions
    {
        /// <summary>
        /// Resizes an image to the specified size (size is not constrained to aspect ratio).
        /// </summary>
        /// <param name="source">Original image.</param>
        /// <param name="size">The new size of the image.</param>
        /// <returns>The new resized image.</returns>
        public static Bitmap Resize(this Bitmap source, Size size)
        {
            // When the size already matches, the same instance comes back rather than a copy, so
            // disposing the result also disposes the source.
            if (source.Size.Equals(size))
                return source;

            // A Bitmap created from width and height alone is 32bpp ARGB and starts fully
            // transparent, so transparent areas of the source stay transparent.
            Bitmap resizedimage = new Bitmap(size.Width, size.Height);
            Graphics graphics = Graphics.FromImage(resizedimage);
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphics.DrawImage(source, 0, 0, size.Width, size.Height);
            graphics.Dispose();

            return resizedimage;
        }

        public static Bitmap Copy(this Bitmap source)
        {
            // Draws the source into a new bitmap of the same size, giving an independent image.
            return new Bitmap(source, source.Size);
        }

        /// <summary>
        /// Resizes an image to the specified size while keeping its aspect ratio.
        /// </summary>
        /// <param name="image">Original image.</param>
        /// <param name="size">The maximum size of the image.</param>
        /// <returns>The new resized image.</returns>
        public static Bitmap ResizeConstrained(this Bitmap image, Size size)
        {
            int originalw = image.Width;
            int originalh = image.Height;

            // To preserve the aspect ratio  
            float ratioX = 0f;
            float ratioY = 0f;
            float ratio = 0;
            ratioX = (float)size.Width / (float)originalw;
            ratioY = (float)size.Height / (float)originalh;

            // The smaller ratio wins so that both sides fit. For example, 400x200 into 100x100
            // gives ratioX 0.25 and ratioY 0.5, so the result is 100x50. The method also enlarges:
            // 50x50 into 100x200 gives a ratio of 2 and a 100x100 result.
            if (ratioY < ratioX)
                ratio = ratioY;
            else
                ratio = ratioX;

            // The casts truncate. A very thin source such as 1000x3 into 100x100 gives a height of
            // 0.3, which truncates to 0, and the Bitmap constructor rejects a zero dimension.
            Int32 newWidth = (int)(originalw * ratio);
            Int32 newHeight = (int)(originalh * ratio);
            Bitmap resizedimage = new Bitmap(newWidth, newHeight);
            Graphics graphic = Graphics.FromImage(resizedimage);
            graphic.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphic.DrawImage(image, 0, 0, newWidth, newHeight);
            graphic.Dispose();

            return resizedimage;
        }

        public static byte[] ToPngBytes(this Bitmap source)
        {
            // Convert Bitmap to a byte array
            MemoryStream ms = new MemoryStream();
            // PNG keeps the alpha channel. ToArray copies the buffer out before the stream is
            // closed.
            source.Save(ms, ImageFormat.Png);
            var result = ms.ToArray();
            ms.Close();

            return result;
        }

        /// <summary>
        /// Returns a copy of the bitmap with opacity modified
        /// </summary>
        /// <param name="source">Original image.</param>
        /// <param name="opacityPercent">The new opacity.</param>
        /// <returns>The new image with the applied opacity.</returns>
        public static Bitmap SetOpacity(this Bitmap source, float opacityPercent)
        {
            // The output has the source's size and starts fully transparent, so anything that
            // DrawImageTransparent leaves undrawn stays clear.
            Bitmap resizedimage = new Bitmap(source.Width, source.Height);
            Graphics graphics = Graphics.FromImage(resizedimage);
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;

            graphics.DrawImageTransparent(source, new RectangleF(0, 0, (float)source.Width, (float)source.Height), opacityPercent);

            graphics.Dispose();

            return resizedimage;
        }

        public static Bitmap Tint(this Bitmap source, Color tintcolor, float opacityPercent)
        {
            // Zero opacity returns the source instance itself, not a copy.
            if (opacityPercent == 0)
                return source;

            // ret is the untinted copy that becomes the result, and origRet is a second copy that
            // gets recoloured, so the source bitmap is not altered.
            Bitmap ret = new Bitmap(source);

            Bitmap origRet = new Bitmap(ret);

            PixelManipulator p;
            p = new PixelManipulator(origRet);

            p.LockBits();

            int x;
            int y;
            Color tempColor;

            // Every pixel with any alpha keeps that alpha but takes the tint's RGB, so the shape
            // and its soft edges survive. The tint colour's own alpha is ignored, and fully
            // transparent pixels are skipped.
            for (y = 0; y <= p.Height - 1; y++)
            {
                for (x = 0; x <= p.Width - 1; x++)
                {
                    tempColor = p.GetPixel(x, y);
                    // If it's a nonblank pixel, then tint it.
                    if (tempColor.A > 0)
                    {
                        p.SetPixel(x, y, Color.FromArgb(tempColor.A, tintcolor));
                    }
                }
            }

            p.UnlockBits();

            Graphics graphics = Graphics.FromImage(ret);
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // The recoloured silhouette is faded by opacityPercent and drawn over the untinted
            // copy, which blends the original toward the tint colour.
            graphics.DrawImage(origRet.SetOpacity(opacityPercent), new Rectangle(0, 0, ret.Width, ret.Height));

            graphics.Dispose();

            return ret;
        }

        /// <summary>
        /// Changes source in place: bitmapToAppend is stretched into rect on top of it, and the
        /// same instance is returned.
        /// </summary>
        public static Bitmap AppendBitmap(this Bitmap source, Bitmap bitmapToAppend, RectangleF rect)
        {
            Graphics graphics = Graphics.FromImage(source);
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.DrawImage(bitmapToAppend, rect);

            graphics.Dispose();

            return source;
        }

        public static Bitmap AppendBitmap(this Bitmap source, Bitmap bitmapToAppend, PointF p)
        {
            Graphics graphics = Graphics.FromImage(source);
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // Drawing at a point uses the appended image's physical size, which depends on its
            // resolution as well as its pixel dimensions.
            graphics.DrawImage(bitmapToAppend, p);

            graphics.Dispose();

            return source;
        }

        /// <summary>
        /// Adds amount to both sides, so the aspect ratio changes unless the image is square:
        /// 100x50 scaled by 10 becomes 110x60. A negative amount shrinks the image, and an amount
        /// of 0 returns the source itself through Resize.
        /// </summary>
        public static Bitmap Scale(this Bitmap source, int amount)
        {
            return source.Resize(new Size(source.Width + amount, source.Height + amount));
        }
    }
}
