/*
 * A default visual theme built once in the constructor. The constructor fixes a 12-pixel Segoe UI
 * font and the two corner radii, then creates every brush and pen that the read-only properties
 * hand out to controls. The fields are protected and filled by SetColorScheme, so a subclass can
 * reassign them after the base constructor has run. The Draw methods share one pattern: fill the
 * path with a solid colour, then fill it again with a linear gradient that runs from the
 * rectangle's top edge to its bottom edge, so colour changes only along Y. The rectangle sets only
 * the gradient's span, and the path decides what gets painted.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace Modio.Core.Controls.Theming
{
    public class Theme
    {
        /// <summary>
        /// Corner radius for controls; the constructor sets 2, against 3 for containers.
        /// </summary>
        protected int controlRadius;
        protected int containerRadius;
        /// <summary>
        /// The one Font instance is returned to every caller through the Font property, so
        /// disposing it from one control would break all other users of the theme.
        /// </summary>
        protected Font font;
        protected SolidBrush controlBackground;
        protected SolidBrush controlBackgroundLight;
        protected SolidBrush controlBackgroundDark;
        protected Pen controlShadow;
        protected Pen controlOutline;
        protected Pen controlOutlineDark;
        protected Pen controlOutlineFocused;
        protected SolidBrush controlText;
        protected SolidBrush controlTextDark;
        protected SolidBrush controlTextLight;
        protected SolidBrush controlBackgroundDisabled;
        protected Pen controlOutlineDisabled;
        protected SolidBrush controlTextDisabled;
        protected SolidBrush containerBackground;
        protected SolidBrush containerBackgroundLight;
        protected SolidBrush containerBackgroundDark;
        protected Pen containerOutline;
        protected SolidBrush containerText;
        protected SolidBrush containerTextDisabled;
        
        public Theme()
        {
            // GraphicsUnit.Pixel makes this exactly 12 pixels tall whatever the screen DPI, unlike
            // a size given in points.
            font = new Font("Segoe UI", 12, GraphicsUnit.Pixel);

            controlRadius = 2;
            containerRadius = 3;

            // Fills every brush and pen field, so the properties return non-null objects once
            // construction finishes.
            SetColorScheme();
        }
        
        /// <summary>
        /// Has no access modifier, so it is private and cannot be overridden; a subclass changes
        /// colours by reassigning the protected fields instead.
        /// </summary>
        void  SetColorScheme()
        {
            // Base container color and light/dark color layers
            Color containerBg = Color.FromArgb(243, 244, 247);
            containerBackground = new SolidBrush(containerBg);
            // The light and dark container layers come from the same base colour, passed to
            // ChangeBrightness with +30 and -30. Editing containerBg therefore moves all three
            // container backgrounds together.
            containerBackgroundLight = new SolidBrush(containerBg.ChangeBrightness(30));
            containerBackgroundDark = new SolidBrush(containerBg.ChangeBrightness(-30));

            // Border color
            containerOutline = new Pen(Color.FromArgb(195, 204, 221));

            // Text colors
            containerText = new SolidBrush(Color.Black);
            // Disabled container text is derived from black through ChangeBrightness(150), not
            // through an alpha value as the control text colours are.
            containerTextDisabled = new SolidBrush(Color.Black.ChangeBrightness(150));

            // Base control color and light/dark color layers
            controlBackground = new SolidBrush(Color.FromArgb(241, 241, 241));
            // Unlike the container set, these layers are fixed colours: 251 sits 10 above the base
            // 241 and 221 sits 20 below it. Changing the base colour does not move them.
            controlBackgroundLight = new SolidBrush(Color.FromArgb(251, 251, 251));
            controlBackgroundDark = new SolidBrush(Color.FromArgb(221, 221, 221));

            // Border colors
            controlOutline = new Pen(Color.FromArgb(171, 171, 171));
            controlOutlineDark = new Pen(Color.FromArgb(141, 141, 141));

            // Text colors
            controlText = new SolidBrush(Color.FromArgb(68, 68, 68));
            controlTextDark = new SolidBrush(Color.Black);
            // Light and disabled text are black at alpha 50 and 90 out of 255, so their visible
            // shade depends on whatever is drawn behind them.
            controlTextLight = new SolidBrush(Color.FromArgb(50, Color.Black));
            controlTextDisabled = new SolidBrush(Color.FromArgb(90, Color.Black));

            controlBackgroundDisabled = new SolidBrush(Color.FromArgb(230, 230, 230));
            controlOutlineDisabled = new Pen(Color.FromArgb(210, 210, 210));

            // Light blue at alpha 200, so the focus outline stays slightly see-through over the
            // background.
            controlOutlineFocused = new Pen(Color.FromArgb(200, Color.LightBlue));
            controlShadow = new Pen(Color.FromArgb(240, 240, 240));
        }
        
        public void DrawDisabledGradient(Graphics g, RectangleF rect, GraphicsPath path)
        {
            // The brush runs from (X, Y) to (X, Bottom): 240 at the top fading to 230 at the
            // bottom. rect needs a non-zero height, or the two gradient points coincide.
            LinearGradientBrush gradient = new LinearGradientBrush(new PointF(rect.X, rect.Y), new PointF(rect.X, rect.Bottom), Color.FromArgb(240, 240, 240), Color.FromArgb(230, 230, 230));

            // Draw background
            SolidBrush bg = new SolidBrush(Color.FromArgb(240, 240, 240));
            // The solid fill comes first and the gradient is painted over the same path. Where the
            // path extends past rect, the brush's default tiling repeats the gradient band.
            g.FillPath(bg, path);

            // Draw background gradient
            g.FillPath(gradient, path);
        }
        
        public void DrawDisabledGradientInverse(Graphics g, RectangleF rect, GraphicsPath path)
        {
            // Same as DrawDisabledGradient with the end colours swapped, 230 at the top and 240 at
            // the bottom. The solid pass still uses 240, which is the bottom colour here.
            LinearGradientBrush gradient = new LinearGradientBrush(new PointF(rect.X, rect.Y), new PointF(rect.X, rect.Bottom), Color.FromArgb(230, 230, 230), Color.FromArgb(240, 240, 240));

            // Draw background
            SolidBrush bg = new SolidBrush(Color.FromArgb(240, 240, 240));
            g.FillPath(bg, path);

            // Draw background gradient
            g.FillPath(gradient, path);
        }
        
        public void DrawGradient(Graphics g, RectangleF rect, GraphicsPath path)
        {
            // Enabled control fill, from 241 at the top to 224 at the bottom; 241 equals the
            // controlBackground colour.
            LinearGradientBrush gradient = new LinearGradientBrush(new PointF(rect.X, rect.Y), new PointF(rect.X, rect.Bottom), Color.FromArgb(241, 241, 241), Color.FromArgb(224, 224, 224));

            // Draw background
            SolidBrush bg = new SolidBrush(Color.FromArgb(241, 241, 241));
            g.FillPath(bg, path);

            // Draw background gradient
            g.FillPath(gradient, path);
        }
        
        public void DrawGradient(Graphics g, RectangleF rect)
        {
            // A rectangle-only path makes the filled area and the gradient span coincide, so no
            // tiling shows.
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(rect);


            DrawGradient(g, rect, path);
        }
        
        public void DrawGradientInverse(Graphics g, RectangleF rect, GraphicsPath path)
        {
            // Reverse of the enabled gradient: 224 at the top rising to 241 at the bottom, over a
            // solid 241 fill.
            LinearGradientBrush gradient = new LinearGradientBrush(new PointF(rect.X, rect.Y), new PointF(rect.X, rect.Bottom), Color.FromArgb(224, 224, 224), Color.FromArgb(241, 241, 241));

            // Draw background
            SolidBrush bg = new SolidBrush(Color.FromArgb(241, 241, 241));
            g.FillPath(bg, path);

            // Draw background gradient
            g.FillPath(gradient, path);
        }
        
        public void DrawGradient(Graphics g, RectangleF rect, GraphicsPath path, Color colorFrom, Color colorTo)
        {
            // colorFrom is both the top colour and the solid underfill, and colorTo is the bottom
            // colour.
            LinearGradientBrush gradient = new LinearGradientBrush(new PointF(rect.X, rect.Y), new PointF(rect.X, rect.Bottom), colorFrom, colorTo);

            // Draw background
            SolidBrush bg = new SolidBrush(colorFrom);
            g.FillPath(bg, path);

            // Draw background gradient
            g.FillPath(gradient, path);
        }

        public void DrawGradientSecondary(Graphics g, RectangleF rect, GraphicsPath path)
        {
            // Unlike the other Draw methods, both layers here are translucent. A blue tint at
            // alpha 80 goes down first, then a shade from fully clear at the top to black at alpha
            // 80 at the bottom. The result darkens toward the bottom and still lets the background
            // show through.
            SolidBrush bg = new SolidBrush(Color.FromArgb(80, 49, 80, 137));
            g.FillPath(bg, path);

            LinearGradientBrush gradient = new LinearGradientBrush(new PointF(rect.X, rect.Top), new PointF(rect.X, rect.Bottom), Color.FromArgb(0, 0, 0, 0), Color.FromArgb(80, 0, 0, 0));

            // Draw shadow
            g.FillPath(gradient, path);
        }
        /// <summary>
        /// These getters return the shared instances themselves, not copies. A caller that changes
        /// a pen's colour or disposes a brush affects every control that uses this theme.
        /// </summary>
        public int ControlRadius
        {
            get { return controlRadius; }
        }
        public int ContainerRadius
        {
            get { return containerRadius; }
        }

        public Font Font
        {
            get { return font; }
        }
        public SolidBrush ControlBackground
        {
            get { return controlBackground; }
        }
        public SolidBrush ControlBackgroundLight
        {
            get { return controlBackgroundLight; }
        }
        public SolidBrush ControlBackgroundDark
        {
            get { return controlBackgroundDark; }
        }
        public Pen ControlShadow
        {
            get { return controlShadow; }
        }
        public Pen ControlOutline
        {
            get { return controlOutline; }
        }
        public Pen ControlOutlineDark
        {
            get { return controlOutlineDark; }
        }
        public Pen ControlOutlineFocused
        {
            get { return controlOutlineFocused; }
        }
        public SolidBrush ControlText
        {
            get { return controlText; }
        }
        public SolidBrush ControlTextDark
        {
            get { return controlTextDark; }
        }
        public SolidBrush ControlTextLight
        {
            get { return controlTextLight; }
        }
        public SolidBrush ControlBackgroundDisabled
        {
            get { return controlBackgroundDisabled; }
        }
        public Pen ControlOutlineDisabled
        {
            get { return controlOutlineDisabled; }
        }
        public SolidBrush ControlTextDisabled
        {
            get { return controlTextDisabled; }
        }

        public SolidBrush ContainerBackground
        {
            get { return containerBackground; }
        }
        public SolidBrush ContainerBackgroundLight
        {
            get { return containerBackgroundLight; }
        }
        public SolidBrush ContainerBackgroundDark
        {
            get { return containerBackgroundDark; }
        }
        public Pen ContainerOutline
        {
            get { return containerOutline; }
        }
        public SolidBrush ContainerText
        {
            get { return containerText; }
        }
        public SolidBrush ContainerTextDisabled
        {
            get { return containerTextDisabled; }
        }
    }
}
