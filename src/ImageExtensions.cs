/*
 * Copies an Image into a new Bitmap of the same content.
 */
using System.Drawing;

namespace Modio
{
	public static class ImageExtensions
	{
		public static Bitmap ToBitmap(this Image image)
		{
			return new Bitmap(image);
		}
	}
}
