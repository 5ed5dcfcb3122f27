/*
 * Builds GDI+ shapes and draws interface effects: rounded, half-rounded, capsule and circle paths,
 * semi-transparent images, soft shadows, gradients and aligned text. The path builders return new
 * GraphicsPath objects that the drawing methods can fill, grow with Scale or shift with Move.
 * DrawText measures the string first, then applies an overflow rule that can trim the text or
 * shrink the font until it fits. It places the result with ComputeDrawStringRectangle and can
 * return that rectangle without drawing. The shadow and gradient helpers read a path's bounds to
 * size their rings or brush, and their RectangleF overloads wrap the rectangle in a path first.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace Modio
{
	public static class GraphicsExtensions
	{
		public enum DrawStringMode : byte { Normal = 1, AutoEmboss = 2, WhiteOnBlack = 3, NormalMode = Normal, FullAutoResize = 4 }
		public enum DrawStringOverflowModes : byte
		{ None = 0, Ellipsis = 1, AutoResize = 2, SingleLineCut = 3, SingleLineEllipsis = 4, SingleLineResize = 5, SingleLineAllorNothing = 6 }

		public static GraphicsPath GetRoundedRectanglePath(this RectangleF baseRect, float radius)
		{
			GraphicsPath path = new GraphicsPath();

			// A zero or negative radius gives a plain rectangle, and a radius of at least half the
			// shorter side gives a capsule; for 100x40, radius 20 or more becomes a capsule.
			if (radius <= 0.0F)
			{
				path.AddRectangle(baseRect);
				path.CloseFigure();

				return path;
			}
			else
				if (radius >= (Math.Min(baseRect.Width, baseRect.Height) / 2.0))
				return GetCapsulePath(baseRect);
			else
			{
				// One corner-sized square is moved clockwise from top-left, and AddArc joins each
				// arc to the previous one with a straight edge.
				float diameter = radius * 2.0F;
				SizeF sizeF = new SizeF(diameter, diameter);
				RectangleF arc = new RectangleF(baseRect.Location, sizeF);

				path.AddArc(arc, 180, 90);

				arc.X = baseRect.Right - diameter;
				path.AddArc(arc, 270, 90);

				arc.Y = baseRect.Bottom - diameter;
				path.AddArc(arc, 0, 90);

				arc.X = baseRect.Left;
				path.AddArc(arc, 90, 90);

				path.CloseFigure();

				return path;
			}
		}

		public static GraphicsPath GetCirclePath(this RectangleF rect)
		{
			GraphicsPath path = new GraphicsPath();
			path.AddEllipse(rect.X, rect.Y, rect.Width, rect.Height);
			return path;
		}

		/// <summary>
		/// Rounds only the top corners, using the same radius limits as GetRoundedRectanglePath.
		/// </summary>
		public static GraphicsPath GetHalfRoundedRectanglePath(this RectangleF baseRect, float radius)
		{
			GraphicsPath path = new GraphicsPath();

			if (radius <= 0.0F)
			{
				path.AddRectangle(baseRect);
				path.CloseFigure();
				return path;
			}
			else
				if (radius >= (Math.Min(baseRect.Width, baseRect.Height) / 2.0))
				return GetCapsulePath(baseRect);
			else
			{
				float diameter = radius * 2.0F;
				SizeF sizeF = new SizeF(diameter, diameter);
				RectangleF arc = new RectangleF(baseRect.Location, sizeF);

				path.AddArc(arc, 180, 90);
				arc.X = baseRect.Right - diameter;
				path.AddArc(arc, 270, 90);
				// The bottom edge runs right to left, and CloseFigure adds the left side back up
				// to the first arc.
				path.AddLine(new PointF(baseRect.Right, baseRect.Bottom), new PointF(baseRect.Left, baseRect.Bottom));

				path.CloseFigure();
				return path;
			}
		}

		public static GraphicsPath GetCapsulePath(this RectangleF baseRect)
		{
			GraphicsPath path = new GraphicsPath();

			try
			{
				float diameter;
				RectangleF arc;

				// A wide box gets half-circles on its left and right ends; a tall box gets them on
				// its top and bottom; a square gets a full circle.
				if (baseRect.Width > baseRect.Height)
				{
					diameter = baseRect.Height;
					SizeF sizeF = new SizeF(diameter, diameter);
					arc = new RectangleF(baseRect.Location, sizeF);

					path.AddArc(arc, 90, 180);
					arc.X = baseRect.Right - diameter;
					path.AddArc(arc, 270, 180);
				}
				else
					if (baseRect.Width < baseRect.Height)
				{
					diameter = baseRect.Width;
					SizeF sizeF = new SizeF(diameter, diameter);
					arc = new RectangleF(baseRect.Location, sizeF);

					path.AddArc(arc, 180, 180);
					arc.Y = baseRect.Bottom - diameter;
					path.AddArc(arc, 0, 180);
				}
				else
					path.AddEllipse(baseRect);
			}
			catch
			{
				// If adding the arcs throws any exception, the same rectangle is filled with an
				// ellipse instead.
				path.AddEllipse(baseRect);
			}
			finally
			{
				// Closes the figure on both the normal and the fallback path.
				path.CloseFigure();
			}

			return path;
		}

		public static void DrawImageTransparent(this Graphics g, Bitmap source, RectangleF rect, float opacityPercent)
		{
			// Clamps opacity to 0–100; 0 draws nothing and 100 uses a plain DrawImage with no
			// color matrix.
			if (opacityPercent > 100.0f) opacityPercent = 100.0f;
			if (opacityPercent < 0.0f) opacityPercent = 0.0f;
			if (opacityPercent == 0) return;

			if (opacityPercent == 100)
			{
				g.DrawImage(source, rect);
				return;
			}

			ImageAttributes imageAttributes = new ImageAttributes();
			ColorMatrix cm = new ColorMatrix();

			// Scales each pixel's alpha by the fraction, so 40 percent multiplies alpha by 0.4.
			cm.Matrix33 = opacityPercent / 100.0f;

			imageAttributes.SetColorMatrix(cm);

			// These three points give the upper-left, upper-right and lower-left corners of the
			// destination.
			PointF[] destPoints = new PointF[]
			{
				new PointF(rect.X, rect.Y),
				new PointF(rect.X + rect.Width, rect.Y),
				new PointF(rect.X, rect.Y + rect.Height)
			};

			g.DrawImage(source, destPoints, new Rectangle(0, 0, source.Width, source.Height), GraphicsUnit.Pixel, imageAttributes);
		}

		public static void DrawImageTransparent(this Graphics g, Bitmap source, float x, float y, float opacityPercent)
		{
			g.DrawImageTransparent(source, new RectangleF(x, y, source.Width, source.Height), opacityPercent);
		}

		/// <summary>
		/// Returns the rectangle the text occupies, or an empty rectangle when
		/// SingleLineAllorNothing cannot fit the text. With actuallyDraw false, it only measures.
		/// </summary>
		public static RectangleF DrawText(this Graphics g, DrawStringMode type, ContentAlignment align, Font font, Brush brush, RectangleF rect,
			string text, DrawStringOverflowModes overflowMode = DrawStringOverflowModes.Ellipsis, bool actuallyDraw = true)
		{
			if (text == null) text = "";

			// The first layout uses the measured size with the height reduced by 1. Only the
			// AutoResize, SingleLine* and SingleLineResize branches recompute it.
			SizeF strSize = g.MeasureString(text, font, new SizeF(rect.Width, rect.Height - 1));
			RectangleF strRect = ComputeDrawStringRectangle(align, rect, strSize);

			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

			bool modified = false;

			// Each pass measures again against the full rectangle; the loop runs until a mode
			// breaks. The resize modes fall back to an ellipsis mode so that the loop can end.
			while (overflowMode != DrawStringOverflowModes.None)
			{
				int charactersFitted;
				int linesFitted;

				SizeF textSize = g.MeasureString(text, font, rect.Size, StringFormat.GenericDefault, out charactersFitted, out linesFitted);

				if (overflowMode == DrawStringOverflowModes.SingleLineAllorNothing)
				{
					if (linesFitted <= 1 && charactersFitted == text.Length)
						break;
					else
						return new RectangleF();
				}
				else
					if (overflowMode == DrawStringOverflowModes.Ellipsis)
				{
					if (charactersFitted == text.Length)
						break;
					else
					{
						// Keeps three fewer characters than fitted to leave room for the dots; if
						// 20 of 30 fit, the result is 17 characters plus "...".
						text = text.Substring(0, Math.Max(0, charactersFitted - 3)) + "...";
						modified = true;
						break;
					}
				}
				else
						if (overflowMode == DrawStringOverflowModes.AutoResize)
				{
					if (charactersFitted == text.Length)
					{
						strRect = ComputeDrawStringRectangle(align, rect, textSize);
						break;
					}
					else
					{
						if (font.Size <= 7)
							overflowMode = DrawStringOverflowModes.Ellipsis;
						else
							font = new Font(font.FontFamily, font.Size - 1, GraphicsUnit.Pixel);
					}
				}
				else
							if (overflowMode == DrawStringOverflowModes.SingleLineCut ||
					overflowMode == DrawStringOverflowModes.SingleLineEllipsis)
				{
					if (charactersFitted == text.Length && linesFitted == 1)
					{
						// After SingleLineEllipsis has cut characters, the last three remaining
						// characters are replaced by "..." so the total length stays the same.
						if (modified && overflowMode == DrawStringOverflowModes.SingleLineEllipsis && text.Length >= 3)
							text = text.Substring(0, text.Length - 3) + "...";

						strRect = ComputeDrawStringRectangle(align, rect, textSize);
						break;
					}
					else
						if (text.Length == 0)
						break;
					else
					{
						// Removes one trailing character per pass until the text fits on one line
						// or becomes empty.
						text = text.Substring(0, text.Length - 1);
						modified = true;
					}
				}
				else
							if (overflowMode == DrawStringOverflowModes.SingleLineResize)
				{
					if (charactersFitted == text.Length && linesFitted == 1)
					{
						strRect = ComputeDrawStringRectangle(align, rect, textSize);
						break;
					}
					else
					{
						// Shrinks down to 6 pixels, then switches to cutting with an ellipsis.
						if (font.Size <= 6)
							overflowMode = DrawStringOverflowModes.SingleLineEllipsis;
						else
							font = new Font(font.FontFamily, font.Size - 1, GraphicsUnit.Pixel);
					}
				}


			}

			if (actuallyDraw)
			{
				switch (type)
				{
					case DrawStringMode.AutoEmboss:
						// AutoEmboss requires a SolidBrush; any other brush type throws on this
						// cast.
						SolidBrush sbrush = (SolidBrush)brush;
						// Dark text gets a white copy 1 px below and to the right, and light text
						// gets a black copy 1 px above, before the main text is drawn on top.
						if (sbrush.Color.GetBrightness() < 0.65)
							g.DrawString(text, font, Brushes.White, new RectangleF(strRect.X + 1, strRect.Y + 1, strRect.Width, strRect.Height));
						else
							g.DrawString(text, font, Brushes.Black, new RectangleF(strRect.X, strRect.Y - 1, strRect.Width, strRect.Height));
						break;

					case DrawStringMode.WhiteOnBlack:
						RectangleF backRect = new RectangleF(strRect.Location, strRect.Size);
						backRect.X -= 1;
						// WhiteOnBlack draws a translucent black box and two black copies offset
						// diagonally by 1 px, so the main text has a dark halo.
						g.FillRectangle(new SolidBrush(Color.FromArgb(150, Color.Black)), backRect.Scale(1));
						g.DrawString(text, font, new SolidBrush(Color.FromArgb(150, Color.Black)), new RectangleF(strRect.X - 1, strRect.Y - 1, strRect.Width, strRect.Height));
						g.DrawString(text, font, new SolidBrush(Color.FromArgb(150, Color.Black)), new RectangleF(strRect.X + 1, strRect.Y + 1, strRect.Width, strRect.Height));
						break;

					case DrawStringMode.Normal:
					default: break;
				}
				// The requested brush is drawn last, over any effect.
				g.DrawString(text, font, brush, strRect);

			}

			return strRect;
		}

		/// <summary>
		/// Aligns a text size inside rect and then moves it down 1 pixel. For MiddleCenter with
		/// rect 0,0,100,20 and size 40x10, the result is 30,6,40,10. An unlisted alignment gives an
		/// empty rectangle at 0,1.
		/// </summary>
		private static RectangleF ComputeDrawStringRectangle(ContentAlignment align, RectangleF rect, SizeF strSize)
		{
			RectangleF strRect = new RectangleF(0, 0, 0, 0);

			switch (align)
			{
				case ContentAlignment.TopLeft:
					strRect = new RectangleF(rect.X, rect.Y, strSize.Width, strSize.Height);
					break;

				case ContentAlignment.TopCenter:
					strRect = new RectangleF(rect.X + rect.Width / 2 - strSize.Width / 2, rect.Y, strSize.Width, strSize.Height);
					break;

				case ContentAlignment.TopRight:
					strRect = new RectangleF(rect.X + rect.Width - strSize.Width, rect.Y, strSize.Width, strSize.Height);
					break;

				case ContentAlignment.MiddleLeft:
					strRect = new RectangleF(rect.X, rect.Y + rect.Height / 2 - strSize.Height / 2, strSize.Width, strSize.Height);
					break;

				case ContentAlignment.MiddleCenter:
					strRect = new RectangleF(rect.X + rect.Width / 2 - strSize.Width / 2, rect.Y + rect.Height / 2 - strSize.Height / 2, strSize.Width, strSize.Height);
					break;

				case ContentAlignment.MiddleRight:
					strRect = new RectangleF(rect.X + rect.Width - strSize.Width, rect.Y + rect.Height / 2 - strSize.Height / 2, strSize.Width, strSize.Height);
					break;

				case ContentAlignment.BottomLeft:
					strRect = new RectangleF(rect.X, rect.Y + rect.Height - strSize.Height, strSize.Width, strSize.Height);
					break;

				case ContentAlignment.BottomCenter:
					strRect = new RectangleF(rect.X + rect.Width / 2 - strSize.Width / 2, rect.Y + rect.Height - strSize.Height, strSize.Width, strSize.Height);
					break;

				case ContentAlignment.BottomRight:
					strRect = new RectangleF(rect.X + rect.Width - strSize.Width, rect.Y + rect.Height - strSize.Height, strSize.Width, strSize.Height);
					break;
			}
			strRect.Y += 1;
			return strRect;
		}

		public static void Scale(this GraphicsPath path, float pixels)
		{
			// Warps the path from its bounds onto bounds grown by pixels on every side, and a
			// negative value shrinks it; bounds 10,10,50,20 with 2 map to 8,8 through 62,32.
			RectangleF bounds = path.GetBounds();

			path.Warp(new PointF[] {
				new PointF(bounds.X - pixels, bounds.Y - pixels),
				new PointF(bounds.Right + pixels, bounds.Y - pixels),
				new PointF(bounds.X - pixels, bounds.Bottom + pixels)
			}, bounds);
		}

		public static void Move(this GraphicsPath path, float xmodifier, float ymodifier)
		{
			Matrix m = new Matrix();
			m.Translate(xmodifier, ymodifier);
			path.Transform(m);
		}

		public static void DrawPathShadow(this Graphics g, GraphicsPath path, int size)
		{
			if (size <= 0) return;
			// Works on a clone so that the caller's path is not resized.
			GraphicsPath p = (GraphicsPath)path.Clone();
			p.Scale(size);
			int alpha = 35;
			// Alpha is reduced in integer steps. With size 5 the step is 7, so rings go from alpha
			// 7 at the outer edge to 35 at 1 px outside the path.
			int fractAlpha = alpha / size;

			for (int i = size - 1; i >= 0; i--)
			{
				g.DrawPath(new Pen(Color.FromArgb(alpha - (fractAlpha * i), Color.DimGray)), p);
				// Each ring is drawn 1 px inside the previous one, from the outermost ring inward.
				p.Scale(-1);
			}
		}
		public static void DrawPathShadow(this Graphics g, RectangleF rect, int size)
		{
			if (size <= 0) return;
			GraphicsPath p = new GraphicsPath();
			p.AddRectangle(rect);
			g.DrawPathShadow(p, size);
		}

		public enum DrawGradientTypes : byte { ToUpDark, ToUpLight, ToBottomDark, ToBottomLight, ToUpDimLight }

		public static void DrawGradientPath(this Graphics g, RectangleF path, DrawGradientTypes type)
		{
			GraphicsPath p = new GraphicsPath();
			p.AddRectangle(path);
			g.DrawGradientPath(p, type);
		}

		public static void DrawGradientPath(this Graphics g, GraphicsPath path, DrawGradientTypes type)
		{
			RectangleF bounds = path.GetBounds();
			Brush b = null;

			// Each preset fades from fully transparent at its start edge to translucent black or
			// white at the other edge. The default case matches ToUpLight.
			switch (type)
			{
				case DrawGradientTypes.ToBottomDark: b = new LinearGradientBrush(new PointF(bounds.X, bounds.Top), new PointF(bounds.X, bounds.Bottom), Color.FromArgb(0, 0, 0, 0), Color.FromArgb(80, 0, 0, 0)); break;
				case DrawGradientTypes.ToBottomLight: b = new LinearGradientBrush(new PointF(bounds.X, bounds.Top), new PointF(bounds.X, bounds.Bottom), Color.FromArgb(0, 255, 255, 255), Color.FromArgb(100, 255, 255, 255)); break;
				case DrawGradientTypes.ToUpDark: b = new LinearGradientBrush(new PointF(bounds.X, bounds.Bottom), new PointF(bounds.X, bounds.Top), Color.FromArgb(0, 0, 0, 0), Color.FromArgb(80, 0, 0, 0)); break;
				case DrawGradientTypes.ToUpLight: b = new LinearGradientBrush(new PointF(bounds.X, bounds.Bottom), new PointF(bounds.X, bounds.Top), Color.FromArgb(0, 255, 255, 255), Color.FromArgb(100, 255, 255, 255)); break;
				case DrawGradientTypes.ToUpDimLight: b = new LinearGradientBrush(new PointF(bounds.X, bounds.Bottom), new PointF(bounds.X, bounds.Top), Color.FromArgb(0, 255, 255, 255), Color.FromArgb(40, 255, 255, 255)); break;
				default: b = new LinearGradientBrush(new PointF(bounds.X, bounds.Bottom), new PointF(bounds.X, bounds.Top), Color.FromArgb(0, 255, 255, 255), Color.FromArgb(100, 255, 255, 255)); break;
			}

			g.FillPath(b, path);
		}

		public static void DrawGradientPath(this Graphics g, RectangleF path, Color TopColor, Color BottomColor)
		{
			GraphicsPath p = new GraphicsPath();
			p.AddRectangle(path);
			g.DrawGradientPath(p, TopColor, BottomColor);
		}

		public static void DrawGradientPath(this Graphics g, GraphicsPath path, Color TopColor, Color BottomColor)
		{
			RectangleF bounds = path.GetBounds();
			// The brush runs vertically over the path's bounds, with TopColor at the top and
			// BottomColor at the bottom.
			LinearGradientBrush b = new LinearGradientBrush(new PointF(bounds.X, bounds.Y), new PointF(bounds.X, bounds.Bottom), TopColor, BottomColor);
			g.FillPath(b, path);
		}

		public static void DrawGradientPath(this Graphics g, GraphicsPath path, Color topcolor, Color bottomcolor, int percentSplitFromTop)
		{
			if (percentSplitFromTop < 0) percentSplitFromTop = 0;
			if (percentSplitFromTop > 100) percentSplitFromTop = 100;

			// The gradient starts at this fraction of the height; 30 percent of a 50-high path
			// starts 15 units below the top.
			float percentsplit = percentSplitFromTop / 100f;
			RectangleF bounds = path.GetBounds();
			LinearGradientBrush b = new LinearGradientBrush(new PointF(bounds.X, bounds.Y + (percentsplit * bounds.Height)), new PointF(bounds.X, bounds.Bottom), topcolor, bottomcolor);
			// The whole path is first filled with topcolor, and then the gradient is painted over
			// it.
			g.FillPath(new SolidBrush(topcolor), path);
			g.FillPath(b, path);
		}
	}
}
