/*
 * Brightens or darkens a color by adding one signed amount to each RGB channel, clamping each to
 * 0–255 and keeping alpha; for example, R=250 with amount 20 becomes 255.
 */
using System.Drawing;

namespace Modio
{
	public static class ColorExtensions
	{
		public static Color ChangeBrightness(this Color color, int amount)
		{
			int r = color.R + amount;
			int g = color.G + amount;
			int b = color.B + amount;

			if (r > 255) r = 255;
			if (r < 0) r = 0;

			if (g > 255) g = 255;
			if (g < 0) g = 0;

			if (b > 255) b = 255;
			if (b < 0) b = 0;

			return Color.FromArgb(color.A, r, g, b);
		}
	}
}
