/*
 * A themed progress bar. As a Normal bar it fills from Minimum to Value out of Maximum and shows
 * the percent; as a Marquee bar, for work whose progress is unknown, a block slides across it
 * under MarqueeText. Setting Value repaints at once, so progress reported from work running on
 * the UI thread still shows.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Modio.Core.Controls
{
    public class CoreProgressBar : Control
    {
        #region Variables

        public enum ProgressBarType { Normal, Marquee }

        private Rectangle rect;
        private GraphicsPath path;
        private Timer marqueeTimer;
        /// <summary>
        /// Left edge of the sliding block, in pixels; it wraps back in from the left.
        /// </summary>
        private int marqueePosition;

        #endregion

        #region Constructor

        public CoreProgressBar()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.DoubleBuffered = true;
            this.Size = new Size(100, 26);

            this.marqueeTimer = new Timer { Interval = 30 };
            this.marqueeTimer.Tick += this.marqueeTimer_Tick;

            this.UpdatePath();
        }

        #endregion

        #region Properties

        private ProgressBarType barType = ProgressBarType.Normal;

        public ProgressBarType BarType
        {
            get { return this.barType; }
            set
            {
                this.barType = value;
                this.UpdateTimer();
                this.Invalidate();
            }
        }

        private int minimum = 0;

        public int Minimum
        {
            get { return this.minimum; }
            set { this.minimum = value; this.Invalidate(); }
        }

        private int maximum = 100;

        public int Maximum
        {
            get { return this.maximum; }
            set { this.maximum = value; this.Invalidate(); }
        }

        private int value = 0;

        /// <summary>
        /// Kept within Minimum and Maximum.
        /// </summary>
        public int Value
        {
            get { return this.value; }
            set
            {
                this.value = Math.Max(this.minimum, Math.Min(this.maximum, value));
                this.Invalidate();
                if (this.IsHandleCreated)
                    this.Update();
            }
        }

        private string marqueeText = "";

        public string MarqueeText
        {
            get { return this.marqueeText; }
            set { this.marqueeText = value ?? ""; this.Invalidate(); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this.marqueeTimer.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Graphics

        /// <summary>
        /// The marquee only runs while the bar can be seen.
        /// </summary>
        private void UpdateTimer()
        {
            this.marqueeTimer.Enabled = this.barType == ProgressBarType.Marquee && this.Visible;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            this.UpdateTimer();
        }

        void marqueeTimer_Tick(object sender, EventArgs e)
        {
            this.marqueePosition += 3;
            if (this.marqueePosition > this.Width)
                this.marqueePosition = -this.Width / 3;
            this.Invalidate();
        }

        private void UpdatePath()
        {
            this.rect = new Rectangle(0, 0, this.Width - 1, this.Height - 2);
            this.path = ((RectangleF)this.rect).GetRoundedRectanglePath(Globals.Theme.ControlRadius);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.UpdatePath();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            this.BackColor = Color.Transparent;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            //Track
            Globals.Theme.DrawGradientInverse(e.Graphics, this.rect, this.path);

            //Fill, clipped to the track's rounded outline
            Rectangle fill;
            string text;
            if (this.barType == ProgressBarType.Marquee)
            {
                fill = new Rectangle(this.marqueePosition, 0, this.Width / 3, this.Height);
                text = this.marqueeText;
            }
            else
            {
                int range = Math.Max(1, this.maximum - this.minimum);
                fill = new Rectangle(0, 0, (int)((long)this.Width * (this.value - this.minimum) / range), this.Height);
                text = ((long)100 * (this.value - this.minimum) / range) + "%";
            }
            using (GraphicsPath fillPath = new GraphicsPath())
            {
                fillPath.AddRectangle(fill);
                e.Graphics.SetClip(this.path, CombineMode.Replace);
                Globals.Theme.DrawGradientSecondary(e.Graphics, this.rect, fillPath);
                e.Graphics.ResetClip();
            }

            //Outline
            e.Graphics.DrawPath(this.Enabled ? Globals.Theme.ControlOutline : Globals.Theme.ControlOutlineDisabled, this.path);

            //Text
            e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss, ContentAlignment.MiddleCenter, Globals.Theme.Font,
                                this.Enabled ? Globals.Theme.ControlText : Globals.Theme.ControlTextDisabled, this.rect, text,
                                GraphicsExtensions.DrawStringOverflowModes.Ellipsis);
        }

        #endregion
    }
}
