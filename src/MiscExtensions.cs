/*
 * Adds small conversions: growing a rectangle, turning it into a path, and packing booleans into
 * bytes.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Modio
{
	public static class MiscExtensions
	{
		public static RectangleF Scale(this RectangleF rect, float amount)
		{
			// Grows every side by amount, so width and height increase by twice the amount.
			return new RectangleF(rect.X - amount, rect.Y - amount, rect.Width + amount * 2, rect.Height + amount * 2);
		}

		public static GraphicsPath ToGraphicsPath(this RectangleF rect)
		{
			GraphicsPath p = new GraphicsPath();
			p.AddRectangle(rect);
			return p;
		}

		public static byte[] ToByteArray(this bool[] bits)
		{
			// Packs eight flags per byte, least significant bit first; for example,
			// true,false,true followed by five false flags gives 0x05.
			int len = (bits.Length + 7) / 8;
			byte[] outarray = new byte[len];

			int q = 0;
			int bit = 0;
			for (int i = 0; i < bits.Length; i++)
			{
				if (bits[i]) outarray[q] |= (byte)(1 << bit);

				bit++;
				if (bit == 8)
				{
					bit = 0;
					q++;
				}
			}

			return outarray;
		}
	}
}
