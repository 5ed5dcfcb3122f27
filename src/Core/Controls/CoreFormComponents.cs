/*
 * Several themed containers and inputs that share the theme from Globals.Theme. CoreComboBox
 * owner-draws its items, and CoreForm draws its own background and hands left-button presses to
 * the window through two native calls. CoreGroupBox is a scrolling panel with a rounded outline,
 * an optional 20-pixel title bar and an optional banner image faded into the background.
 * CoreIndentedBox only draws a larger title and indents its children. CoreLabel draws text in one
 * of several size presets and picks its colour from enabled state, GrayMode and
 * OverrideGlobalFontColor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Modio.Core.Windows;

namespace Modio.Core.Controls
{
    public class CoreComboBox : ComboBox
    {
        public CoreComboBox()
        {
            // Owner drawing makes OnDrawItem responsible for every item's text.
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // An index of -1 means there is no item to draw, so nothing is drawn, not even the
            // background.
            if (e.Index < 0) return;

            e.DrawBackground();

            // Item text uses the theme font one pixel smaller, taking its Size as a pixel count.
            // The colour follows Enabled.
            e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.NormalMode,
                                System.Drawing.ContentAlignment.MiddleLeft,
                                new Font(Globals.Theme.Font.FontFamily, Globals.Theme.Font.Size - 1, GraphicsUnit.Pixel),
                                this.Enabled ? Globals.Theme.ControlText : Globals.Theme.ControlTextDisabled,
                                e.Bounds,
                                this.Items[e.Index].ToString(), GraphicsExtensions.DrawStringOverflowModes.SingleLineEllipsis);
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
            e.ItemHeight = 50;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
    }

    public class CoreForm : Form
    {
        public CoreForm()
        {
            // UserPaint together with the double-buffering styles and ResizeRedraw repaints the
            // whole form off-screen on every resize.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            this.ResizeRedraw = true;

            this.DoubleBuffered = true;
            this.ShowIcon = false;
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
        }
        /// <summary>
        /// After normal mouse-down handling, the capture this press took is released. The form's
        /// own handle is then sent the message built from the two constants, so a press anywhere on
        /// the client area is passed on to the window for handling.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Imports.ReleaseCapture();
            Imports.SendMessage(this.Handle, 0xA1, 0x2, 0);
        }


        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CoreForm
            // 
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "CoreForm";
            this.Load += new System.EventHandler(this.CoreForm_Load);
            this.ResumeLayout(false);

        }

        private void CoreForm_Load(object sender, EventArgs e)
        {

        }
    }

    public class CoreGroupBox : Panel
    {
        #region Variables

        /// <summary>
        /// Height in pixels of the title bar. It drives the top padding, the bar path, and the
        /// banner's vertical offset.
        /// </summary>
        private const int TOP_HEIGHT = 20;

        private Rectangle rect;
        private GraphicsPath path;
        private GraphicsPath barpath;

        private Rectangle leftGradientRectangle;
        private Rectangle bottomGradientRectangle;

        private LinearGradientBrush leftGradient;
        private LinearGradientBrush bottomGradient;

        #endregion

        #region Properties

        [DefaultValue(true)]
        private bool showText;

        /// <summary>
        /// Padding keeps docked or laid-out children clear of the bar: the top becomes 23 with the
        /// bar and 3 without it.
        /// </summary>
        public bool ShowText
        {
            get { return this.showText; }
            set
            {
                this.showText = value;

                if (value == true)
                {
                    this.Padding = new Padding(3, TOP_HEIGHT + 3, 3, 3);
                }
                else
                {
                    this.Padding = new Padding(3, 3, 3, 3);
                }

                this.Invalidate();
            }
        }

        private Bitmap bannerImage;

        public Bitmap BannerImage
        {
            get { return this.bannerImage; }
            set
            {
                this.bannerImage = value;
                this.Invalidate();
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        [DefaultValue("No Title")]
        private string text = "No Title";

        #endregion

        #region Constructer

        public CoreGroupBox()
        {
            this.AutoScroll = true;
            this.DoubleBuffered = true;

            // Going through the property, not the field, applies the matching Padding at
            // construction.
            this.ShowText = true;

            this.UpdatePaths();
        }

        #endregion

        #region Graphics

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            this.Invalidate();
        }

        /// <summary>
        /// Sizes are reduced by one so the outline's right and bottom edges land inside the
        /// control. The bar path only gets its top corners rounded to match the container.
        /// </summary>
        private void UpdatePaths()
        {
            this.rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            this.path = ((RectangleF)this.rect).GetRoundedRectanglePath(Globals.Theme.ContainerRadius);

            this.barpath = ((RectangleF)new Rectangle(0, 0, this.Width - 1, TOP_HEIGHT)).GetHalfRoundedRectanglePath(Globals.Theme.ContainerRadius);

        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.UpdatePaths();
        }

        public string Title
        {
            get { return this.text; }
            set
            {
                this.text = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The drawing order matters: background fill, then the banner and its two fades, then the
        /// outline over them, then the bar and title on top. Scrolling calls Invalidate so this is
        /// redrawn in full.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            SolidBrush b = Globals.Theme.ContainerBackground;
            this.BackColor = b.Color;

            Font smallFont = new Font(Globals.Theme.Font.FontFamily, Globals.Theme.Font.Size + 1, GraphicsUnit.Pixel);
            SizeF textSize = e.Graphics.MeasureString(this.Text, smallFont);

            //Fill
            e.Graphics.FillPath(Globals.Theme.ContainerBackground, this.path);

            //Banner Image
            if (bannerImage != null)
            {
                //banner
                Bitmap gradbmp = bannerImage.ResizeConstrained(new Size(Math.Min(bannerImage.Width, (int)(this.Width * 0.85)),
                                                                        Math.Min(Math.Min((int)(0.75 * this.Height), bannerImage.Height), 350)));
                // The banner is first resized within a box whose width is at most 85% of the
                // control and whose height is at most 75% of the control and 350 pixels, both
                // capped at the image's own size. For example, a 500x400 image in a 400x300 box
                // gets limits of 340x225. It is then given opacity 60.
                Bitmap resized = gradbmp;
                gradbmp = gradbmp.SetOpacity(60);
                resized.Dispose();

                // Without a bar the banner touches the rounded top-right corner, so three pixels
                // there are made transparent.
                if (!this.showText)
                {
                    gradbmp.SetPixel(gradbmp.Width - 2, 0, Color.Transparent);
                    gradbmp.SetPixel(gradbmp.Width - 1, 0, Color.Transparent);
                    gradbmp.SetPixel(gradbmp.Width - 1, 1, Color.Transparent);
                }

                // The vertical fade runs from transparent to BackColor. It starts 40 pixels above
                // the control and ends at the banner's bottom: a 225-high banner under the bar
                // gives y=-40, height 285, ending at 245 = 20 + 225.
                bottomGradientRectangle = new Rectangle(0
                    , -40
                    , this.Width, gradbmp.Height + 40 + (this.showText ? TOP_HEIGHT : 0));
                // This second brush uses a 180-degree gradient over the banner's own rectangle,
                // blending the banner into BackColor horizontally.
                leftGradientRectangle = new Rectangle(this.Width - gradbmp.Width - 1, this.showText ? TOP_HEIGHT : 0, gradbmp.Width, gradbmp.Height);

                bottomGradient = new LinearGradientBrush(bottomGradientRectangle, Color.Transparent, this.BackColor, 90f);
                leftGradient = new LinearGradientBrush(leftGradientRectangle, Color.Transparent, this.BackColor, 180f);

                e.Graphics.DrawImage(gradbmp, this.Width - gradbmp.Width, (this.showText ? TOP_HEIGHT : 0), gradbmp.Width, gradbmp.Height);

                e.Graphics.FillRectangle(bottomGradient, bottomGradientRectangle);
                e.Graphics.FillRectangle(leftGradient, leftGradientRectangle);

                gradbmp.Dispose();
                bottomGradient.Dispose();
                leftGradient.Dispose();
            }

            //Outline
            e.Graphics.DrawPath(Globals.Theme.ContainerOutline, this.path);


            //Top Bar
            if (this.showText)
            {
                // The bar and its outline share barpath, so both get the same half-rounded shape.
                Globals.Theme.DrawGradient(e.Graphics, new Rectangle(0, 0, this.Width - 1, TOP_HEIGHT), this.barpath);
                e.Graphics.DrawPath(Globals.Theme.ControlOutline, this.barpath);

                //Title
                if (this.Title != "")
                {
                    // An empty Title leaves the bar blank. The title is drawn from the Title field
                    // with the theme font one pixel larger, in a 19-high strip at x=3.
                    e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss, ContentAlignment.MiddleLeft,
                            smallFont, Globals.Theme.ControlText, new Rectangle(3, -1, this.Width, 19), this.Title,
                            GraphicsExtensions.DrawStringOverflowModes.SingleLineResize);
                }
            }
            smallFont.Dispose();
        }

        #endregion
    }

    public class CoreIndentedBox : Panel
    {
        #region Variables

        /// <summary>
        /// With the title shown, children are indented by these plus margins: left 23, top 30.
        /// </summary>
        private const int TOP_HEIGHT = 25;
        private const int LEFT_WIDTH = 20;

        private Rectangle textRect;
        private Rectangle rect;

        #endregion

        #region Properties

        [DefaultValue(true)]
        private bool showText;

        public bool ShowText
        {
            get { return this.showText; }
            set
            {
                this.showText = value;

                if (value == true)
                {
                    this.Padding = new Padding(LEFT_WIDTH + 3, TOP_HEIGHT + 5, 3, 3);
                }
                else
                {
                    this.Padding = new Padding(3, 3, 3, 3);
                }

                this.Invalidate();
            }
        }

        private string text = "No Title";

        #endregion

        #region Constructer

        public CoreIndentedBox()
        {
            this.AutoScroll = true;
            this.DoubleBuffered = true;

            this.ShowText = true;

            this.UpdatePaths();
        }

        #endregion

        #region Graphics

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            this.Invalidate();
        }

        private void UpdatePaths()
        {
            this.rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            // The title occupies the full width and the top 25 pixels.
            this.textRect = new Rectangle(this.rect.X, this.rect.Y, this.rect.Width, TOP_HEIGHT);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.UpdatePaths();
        }

        [DefaultValue("No Title")]
        public string Title
        {
            get { return this.text; }
            set
            {
                this.text = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Only the title is drawn here; the background comes from the panel's own painting.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.showText)
            {
                e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss, ContentAlignment.TopLeft,
                                           new Font(Globals.Theme.Font.FontFamily, Globals.Theme.Font.Size + 4, GraphicsUnit.Pixel),
                                           this.Enabled ? Globals.Theme.ControlText : Globals.Theme.ControlTextDisabled, this.textRect, this.Title,
                                           GraphicsExtensions.DrawStringOverflowModes.SingleLineResize);
            }
        }

        #endregion
    }

    public class CoreLabel : Control
    {
        #region Constructor
        public CoreLabel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.DoubleBuffered = true;
        }
        #endregion

        #region Variables

        /// <summary>
        /// Each preset maps to a pixel-size offset from the theme font in OnPaint.
        /// </summary>
        public enum DisplayTypes { Normal, Small, Big, SuperBig, VeryBig }
        #endregion

        #region Properties

        private bool grayMode;

        public bool GrayMode
        {
            get { return this.grayMode; }
            set
            {
                this.grayMode = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// A clone of the theme brush, so changing ForeColor never alters the shared theme brush.
        /// ForeColor reads and writes this clone's colour.
        /// </summary>
        private SolidBrush fontColor = (Globals.Theme.ControlText.Clone() as SolidBrush);

        public override Color ForeColor
        {
            get { return this.fontColor.Color; }
            set { this.fontColor.Color = value; }
        }
        private bool overrideGlobalFontColor;

        public bool OverrideGlobalFontColor
        {
            get { return this.overrideGlobalFontColor; }
            set { this.overrideGlobalFontColor = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            this.BackColor = Color.Transparent;
            base.OnPaint(e);

            // The presets add -1, +4, +8 and +11 to the theme font size, treated as pixels; with a
            // 12-pixel theme font, VeryBig gives 23. Normal keeps the theme font itself.
            Font font = Globals.Theme.Font;
            switch (this.displayType)
            {
                case DisplayTypes.Small:
                    font = new Font(font.FontFamily, font.Size - 1f, GraphicsUnit.Pixel);
                    break;
                case DisplayTypes.Big:
                    font = new Font(font.FontFamily, font.Size + 4, GraphicsUnit.Pixel);
                    break;
                case DisplayTypes.SuperBig:
                    font = new Font(font.FontFamily, font.Size + 8, GraphicsUnit.Pixel);
                    break;
                case DisplayTypes.VeryBig:
                    font = new Font(font.FontFamily, font.Size + 11, GraphicsUnit.Pixel);
                    break;
                default:
                    break;
            }
            // Disabled or GrayMode uses the disabled text brush. Otherwise the label uses its own
            // ForeColor only when OverrideGlobalFontColor is set, and the theme text brush when it
            // is not.
            SolidBrush c = this.Enabled ? this.grayMode ? Globals.Theme.ControlTextDisabled : this.OverrideGlobalFontColor ? this.fontColor : Globals.Theme.ControlText : Globals.Theme.ControlTextDisabled;

            // The text is drawn from the label's own text field, over the full control area minus
            // one pixel of width, using the chosen alignment and overflow mode.
            e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss, this.textAlign, font, c, new RectangleF(0, 0, this.Width - 1, this.Height), this.text, this.overflowMode);
        }

        private ContentAlignment textAlign = ContentAlignment.TopLeft;

        public ContentAlignment TextAlign
        {
            get { return this.textAlign; }
            set
            {
                this.textAlign = value;
                this.Invalidate();
            }
        }
        private DisplayTypes displayType = DisplayTypes.Normal;

        public DisplayTypes DisplayType
        {
            get { return this.displayType; }
            set
            {
                this.displayType = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// By default, text that does not fit is handled with AutoResize.
        /// </summary>
        private GraphicsExtensions.DrawStringOverflowModes overflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;

        public GraphicsExtensions.DrawStringOverflowModes OverflowMode
        {
            get { return this.overflowMode; }
            set
            {
                this.overflowMode = value;
                this.Invalidate();
            }
        }
        private string text;

        public override string Text
        {
            // Mono's window creation cannot take a null caption.
            get { return this.text ?? ""; }
            set
            {
                this.text = value;
                this.Invalidate();
            }
        }

        #endregion
    }
}
