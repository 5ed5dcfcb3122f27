/*
 * Like/dislike arrows stacked in a narrow control: an up arrow in the top half and a down arrow
 * in the bottom half. State says which one is lit (Up, Down or None). A click on an arrow lights
 * it, or puts it out again when it was already lit, and raises StateChanged; setting State from
 * code only repaints, so showing a loaded state does not count as the user's vote.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Modio.Core.Controls
{
    [DefaultEvent("StateChanged")]
    public class CoreUpvoter : Control
    {
        #region Variables

        public enum States { None, Up, Down }

        private static readonly Color UpColor = Color.FromArgb(255, 140, 40);
        private static readonly Color DownColor = Color.FromArgb(110, 140, 255);

        /// <summary>
        /// The arrow under the pointer: 1 for up, -1 for down, 0 for none.
        /// </summary>
        private int hover;

        #endregion

        #region Events

        public event EventHandler StateChanged;

        #endregion

        #region Constructor

        public CoreUpvoter()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.DoubleBuffered = true;
            this.Size = new Size(20, 40);
        }

        #endregion

        #region Properties

        private States state = States.None;

        public States State
        {
            get { return this.state; }
            set
            {
                this.state = value;
                this.Invalidate();
            }
        }

        #endregion

        #region Graphics

        private int ArrowAt(Point p)
        {
            if (!this.ClientRectangle.Contains(p))
                return 0;
            return p.Y < this.Height / 2 ? 1 : -1;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int arrow = this.ArrowAt(e.Location);
            if (arrow != this.hover)
            {
                this.hover = arrow;
                this.Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.hover = 0;
            this.Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int arrow = this.ArrowAt(e.Location);
            if (e.Button != MouseButtons.Left || arrow == 0)
                return;

            States clicked = arrow > 0 ? States.Up : States.Down;
            this.State = this.state == clicked ? States.None : clicked;
            if (this.StateChanged != null)
                this.StateChanged(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            this.BackColor = Color.Transparent;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            float half = this.Height / 2f;
            float w = this.Width - 1;
            this.DrawArrow(e.Graphics, new PointF[] { new PointF(w / 2, 2), new PointF(w, half - 3), new PointF(0, half - 3) },
                           this.state == States.Up, UpColor, this.hover > 0);
            this.DrawArrow(e.Graphics, new PointF[] { new PointF(0, half + 3), new PointF(w, half + 3), new PointF(w / 2, this.Height - 2) },
                           this.state == States.Down, DownColor, this.hover < 0);
        }

        /// <summary>
        /// A lit arrow is filled with its colour; an unlit one gets the control gradient, with the
        /// dark outline while hovered.
        /// </summary>
        private void DrawArrow(Graphics g, PointF[] points, bool lit, Color color, bool hovered)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddPolygon(points);
                RectangleF bounds = path.GetBounds();
                if (!this.Enabled)
                    Globals.Theme.DrawDisabledGradient(g, bounds, path);
                else if (lit)
                    Globals.Theme.DrawGradient(g, bounds, path, color, color.ChangeBrightness(-40));
                else
                    Globals.Theme.DrawGradient(g, bounds, path);

                g.DrawPath(!this.Enabled ? Globals.Theme.ControlOutlineDisabled : hovered ? Globals.Theme.ControlOutlineDark : Globals.Theme.ControlOutline, path);
            }
        }

        #endregion
    }
}
