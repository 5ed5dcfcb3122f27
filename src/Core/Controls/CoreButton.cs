/*
 * A rounded, themed push button that draws itself and can swap its caption for a short
 * confirmation message. The mouse, focus and key handlers only record pressed/hover state and call
 * Invalidate; OnPaint then reads that state together with paths precomputed by UpdatePath.
 * UpdatePath runs at construction, on every resize and whenever the icon changes, so the paths
 * always match the current size. DisplayConfirmationText sets textToDisplay and starts a lazily
 * created 2000 ms timer, whose tick clears it again so the normal Text returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Modio.Core.Controls
{
    public class CoreButton : Control
    {
        #region Variables

        private bool mouseOver;
        private bool mouseDown;
        private GraphicsPath path;
        private GraphicsPath focusPath;
        private GraphicsPath shadowPath;
        private Rectangle rect;
        /// <summary>
        /// When non-empty, OnPaint draws this in place of Text, in both the enabled and disabled
        /// branches; the timer tick resets it to "".
        /// </summary>
        private string textToDisplay = "";

        #endregion

        #region Constructor

        public CoreButton()
        {
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            this.Size = new Size(120, 26);
            this.DoubleBuffered = true;
            this.TabStop = true;

            this.UpdatePath();
        }

        #endregion

        #region Properties

        private string text = "";

        /// <summary>
        /// The caption lives in its own field, and the setter repaints so a changed caption shows
        /// at once.
        /// </summary>
        public override string Text
        {
            get { return text; }
            set
            {
                this.text = value;
                this.Invalidate();
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Created on the first DisplayConfirmationText call and reused afterwards; its Tick
        /// handler stays subscribed for the control's lifetime.
        /// </summary>
        private Timer timer;

        /// <summary>
        /// A second call while a message is still showing stops the running timer before restarting
        /// it, so the newest text always gets a full 2000 ms. Invalidate followed by
        /// Application.DoEvents processes pending messages, so the new caption is painted before
        /// this method returns, even if the caller goes on with blocking work.
        /// </summary>
        public void DisplayConfirmationText(string text)
        {
            if (timer != null)
            {
                this.timer.Stop();
                this.textToDisplay = "";
            }

            this.textToDisplay = text;

            if (timer == null)
            {
                timer = new Timer { Interval = 2000 };
                timer.Tick += this.timer_Tick;
            }

            this.timer.Start();
            this.Invalidate(); Application.DoEvents();
        }

        void timer_Tick(object sender, EventArgs e)
        {
            // While the button is disabled the tick returns without stopping the timer, so the
            // message stays until a tick arrives while the button is enabled.
            if (!this.Enabled) return;
            Timer timer = (Timer)sender;
            timer.Stop();
            this.textToDisplay = "";
            this.Invalidate(); Application.DoEvents();
        }

        #endregion
        #region Icon

        private Image icon = null;
        private Rectangle iconRectangle;

        public Image Icon
        {
            get { return this.icon; }
            set
            {
                this.icon = value;
                this.UpdatePath();
                this.Invalidate();
            }
        }

        #endregion

        #region Graphics

        /// <summary>
        /// Every path is rebuilt from rect, so all outlines share one corner radius. At the default
        /// 120x26, rect is (0,0,119,24). Ending at Height-2 keeps the bottom pixel row outside the
        /// outline; the shadow copy moved by (0,1) uses that row.
        /// </summary>
        private void UpdatePath()
        {
            this.rect = new Rectangle(0, 0, this.Width - 1, this.Height - 2);

            this.path = ((RectangleF)this.rect).GetRoundedRectanglePath(Globals.Theme.ControlRadius);

            // The focus and shadow paths are clones, so changing them leaves the main outline path
            // untouched.
            this.focusPath = (GraphicsPath)this.path.Clone();
            this.focusPath.Scale(-1);

            this.shadowPath = (GraphicsPath)this.path.Clone();
            this.shadowPath.Move(0, 1);

            if (icon != null)
            {
                // Centres the icon using integer division: a 16x16 icon on 120x26 lands at (60-8,
                // 13-8) = (52,5). This is only recomputed here, so it follows resizes and icon
                // changes.
                this.iconRectangle = new Rectangle(this.Width / 2 - this.icon.Width / 2, this.Height / 2 - this.icon.Height / 2, this.icon.Width, this.icon.Height);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.UpdatePath();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Return raises Click through the overridden OnClick, which also focuses the button,
            // so keyboard and mouse activation behave alike.
            if (e.KeyCode == Keys.Return)
                this.OnClick(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.mouseDown = true;
            this.Focus();
            this.Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.mouseDown = false;
            this.Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            this.Invalidate();
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            this.Invalidate();
            base.OnLeave(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            this.mouseOver = true;
            this.Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.mouseOver = false;
            this.mouseDown = false;
            this.Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnClick(EventArgs e)
        {
            this.Focus();
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // BackColor is forced to Transparent on every paint, relying on the
            // SupportsTransparentBackColor style set in the constructor.
            this.BackColor = Color.Transparent;

            //Graphics
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // The disabled branch draws no shadow, focus ring or hover state. The enabled branch
            // draws in a fixed order: shadow, then fill (dark while pressed), then focus ring,
            // outline and text, so each layer sits on top of the one before.
            if (!this.Enabled)
            {
                //Fill
                Globals.Theme.DrawDisabledGradient(e.Graphics, this.rect, this.path);

                //Outline
                e.Graphics.DrawPath(Globals.Theme.ControlOutlineDisabled, this.path);

                //Text
                e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.NormalMode,
                                    System.Drawing.ContentAlignment.MiddleCenter,
                                    Globals.Theme.Font,
                                    Globals.Theme.ControlTextDisabled,
                                    this.rect,
                                    textToDisplay != "" ? textToDisplay : this.text,
                                    GraphicsExtensions.DrawStringOverflowModes.Ellipsis);
            }
            else
            {
                //Shadow
                e.Graphics.DrawPath(Globals.Theme.ControlShadow, this.shadowPath);

                //Fill
                if (!this.mouseDown)
                    Globals.Theme.DrawGradient(e.Graphics, this.rect, this.path);
                else
                    e.Graphics.FillPath(Globals.Theme.ControlBackgroundDark, this.path);

                //Focus
                if (this.Focused)
                    e.Graphics.DrawPath(Globals.Theme.ControlOutlineFocused, this.focusPath);

                //Outline
                e.Graphics.DrawPath(!this.mouseOver ? Globals.Theme.ControlOutline : Globals.Theme.ControlOutlineDark, this.path);

                //Text
                e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss,
                                    System.Drawing.ContentAlignment.MiddleCenter,
                                    Globals.Theme.Font,
                                    !this.mouseOver ? Globals.Theme.ControlText : Globals.Theme.ControlTextDark,
                                    this.rect,
                                    textToDisplay != "" ? textToDisplay : this.text,
                                    GraphicsExtensions.DrawStringOverflowModes.Ellipsis);
                
            }

            // The icon is drawn last, over the caption, in both enabled and disabled states.
            if (icon != null)
                e.Graphics.DrawImage(icon, iconRectangle);

        }

        #endregion

    }
}
