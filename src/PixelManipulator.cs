/*
 * Reads and writes the pixels of a bitmap through one locked copy of its data, which is much
 * faster than Bitmap.GetPixel/SetPixel. Call LockBits first and UnlockBits to write the changes
 * back.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Modio
{
    public class PixelManipulator
    {
        private readonly Bitmap bitmap;
        private BitmapData data;
        private byte[] pixels;

        public PixelManipulator(Bitmap bitmap)
        {
            this.bitmap = bitmap;
        }

        public int Width
        {
            get { return this.bitmap.Width; }
        }

        public int Height
        {
            get { return this.bitmap.Height; }
        }

        public void LockBits()
        {
            this.data = this.bitmap.LockBits(new Rectangle(0, 0, this.Width, this.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            this.pixels = new byte[this.data.Stride * this.Height];
            Marshal.Copy(this.data.Scan0, this.pixels, 0, this.pixels.Length);
        }

        public void UnlockBits()
        {
            Marshal.Copy(this.pixels, 0, this.data.Scan0, this.pixels.Length);
            this.bitmap.UnlockBits(this.data);
            this.data = null;
            this.pixels = null;
        }

        public Color GetPixel(int x, int y)
        {
            int i = y * this.data.Stride + x * 4;
            return Color.FromArgb(this.pixels[i + 3], this.pixels[i + 2], this.pixels[i + 1], this.pixels[i]);
        }

        public void SetPixel(int x, int y, Color color)
        {
            int i = y * this.data.Stride + x * 4;
            this.pixels[i] = color.B;
            this.pixels[i + 1] = color.G;
            this.pixels[i + 2] = color.R;
            this.pixels[i + 3] = color.A;
        }
    }
}
