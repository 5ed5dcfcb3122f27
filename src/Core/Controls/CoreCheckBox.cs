/*
 * A themed check box whose BoxType switches between a rounded square and a circle that behaves as
 * a radio button. Checking a radio clears every other radio-type CoreCheckBox with the same
 * parent. It raises CheckedChanged only when this box's own value actually changes. Mouse and
 * key handlers track hover/press state and toggle Checked, and UpdatePath recomputes the box, mark
 * and focus paths that OnPaint draws. Those paths are rebuilt on resize and when BoxType changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Modio.Core.Controls
{
    [DefaultEvent("CheckedChanged")]
    public class CoreCheckBox : Control
    {
        #region Variables

        public enum BoxDisplayType { Checkbox, Radio }
        private bool mouseOver;
        private bool mouseDown;
        private GraphicsPath path;
        private GraphicsPath focusPath;
        private GraphicsPath fillPath;
        private RectangleF boxRect;
        private RectangleF textRect;
        #endregion

        #region Events

        /// <summary>
        /// Backing delegate for CheckedChanged; the Checked setter invokes it directly.
        /// </summary>
        private EventHandler eh;
        public event EventHandler CheckedChanged
        {
            // Lock-free add: if another thread replaced the delegate between the read and the
            // CompareExchange, the exchange returns a different value and the loop retries with
            // it, so no subscription is lost. Remove uses the same loop.
            add
            {
                EventHandler eh_tmp;
                EventHandler eh_ori = this.eh;
                do
                {
                    eh_tmp = eh_ori;
                    EventHandler eh_new = (EventHandler)Delegate.Combine(eh_tmp, value);
                    eh_ori = System.Threading.Interlocked.CompareExchange(ref this.eh, eh_new, eh_tmp);
                } while (eh_ori != eh_tmp);
            }
            remove
            {
                EventHandler eh_tmp;
                EventHandler eh_ori = this.eh;
                do
                {
                    eh_tmp = eh_ori;
                    EventHandler eh_new = (EventHandler)Delegate.Remove(eh_tmp, value);
                    eh_ori = System.Threading.Interlocked.CompareExchange(ref this.eh, eh_new, eh_tmp);
                } while (eh_ori != eh_tmp);
            }
        }

        #endregion
        #region Properties

        private bool isChecked;

        public bool Checked
        {
            get { return this.isChecked; }
            set
            {
                // Radio grouping is by parent only: checking a radio clears every sibling
                // CoreCheckBox of Radio type through its setter, so each raises its own
                // CheckedChanged. With no Parent, the loop throws, and the empty catch lets the
                // setter continue and still apply the value.
                try
                {
                    if (this.boxType == BoxDisplayType.Radio && value)
                    {
                        CoreCheckBox o;
                        foreach (object c in this.Parent.Controls)
                        {
                            if (c is CoreCheckBox)
                            {
                                o = c as CoreCheckBox;
                                if (o.boxType == BoxDisplayType.Radio && c != this)
                                {
                                    o.Checked = false;
                                    o.Invalidate();
                                }
                            }
                        }
                    }
                }
                catch { }
                // Setting the same value again repaints but raises no event; for example,
                // assigning true to an already checked box only clears its radio siblings.
                bool changedStatus = isChecked != value;
                this.isChecked = value;
                Invalidate();
                if (changedStatus && eh != null)
                {
                    eh(this, new EventArgs());
                }
            }
        }
        private BoxDisplayType boxType;

        public BoxDisplayType BoxType
        {
            get { return this.boxType; }
            set
            {
                this.boxType = value;
                this.UpdatePath();
                Invalidate();
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #endregion
        #region Constructor

        public CoreCheckBox()
        {
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            this.Size = new Size(75, 23);
            this.DoubleBuffered = true;
            this.TabStop = true;

            this.UpdatePath();
        }

        #endregion
        #region Graphics

        private void UpdatePath()
        {
            this.textRect = new RectangleF(16, 0, this.Width - 1 - 20, this.Height - 1);

            // The 12x12 box is centred vertically: at the default height of 23, y = 22/2 - 6 = 5.
            // The text starts at x=16 with width 75-21 = 54.
            this.boxRect = new Rectangle(0, ((this.Height - 1) / 2) - 6, 12, 12);
            switch (this.boxType)
            {
                case BoxDisplayType.Checkbox:
                    this.path = this.boxRect.GetRoundedRectanglePath(Globals.Theme.ControlRadius);
                    break;
                case BoxDisplayType.Radio:
                    this.path = this.boxRect.GetCirclePath();
                    break;
                default:
                    this.path = this.boxRect.GetRoundedRectanglePath(Globals.Theme.ControlRadius);
                    break;
            }

            // The mark and focus paths are clones of the box shape, passed through Scale with -3
            // and -1 respectively. Because of this they are circles for Radio and rounded squares
            // otherwise.
            this.fillPath = (GraphicsPath)this.path.Clone();
            this.fillPath.Scale(-3);


            this.focusPath = (GraphicsPath)this.path.Clone();
            this.focusPath.Scale(-1);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.UpdatePath();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Return)
            {
                // Return always toggles through the Checked setter, for radios too, so radio
                // grouping and the change event still apply.
                this.Checked = !this.Checked;
                this.Invalidate();
            }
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
            // A checked radio does not toggle on release, so clicking it cannot uncheck it.
            bool canToggle = !(this.boxType == BoxDisplayType.Radio && this.Checked);

            Point p = this.PointToClient(MousePosition);

            // A toggle needs the press and release to both happen on the control, with the pointer
            // still inside the client area. Leaving the control clears mouseDown, so dragging out
            // and back in does not toggle.
            if (canToggle && this.mouseOver && this.mouseDown)
                if (this.DisplayRectangle.Contains(p))
                    this.Checked = !this.Checked;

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
            this.BackColor = Color.Transparent;

            //Graphics
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // The fill turns dark while pressed. The check mark is drawn after the text so it sits
            // above the box fill. Its colours come from the text brushes, swapping to the disabled
            // brushes when disabled.
            if (this.Enabled)
            {
                //Fill
                if (this.mouseDown)
                    e.Graphics.FillPath(Globals.Theme.ControlBackgroundDark, this.path);
                else
                    Globals.Theme.DrawGradient(e.Graphics, this.boxRect, this.path);

                //Outline
                e.Graphics.DrawPath(Globals.Theme.ControlOutline, this.path);

                //Text
                e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss, System.Drawing.ContentAlignment.MiddleLeft,
                                    Globals.Theme.Font, !this.mouseOver ? Globals.Theme.ControlText : Globals.Theme.ControlTextDark, this.textRect,
                                    this.Text, GraphicsExtensions.DrawStringOverflowModes.Ellipsis);

                //Fill
                if (this.Checked)
                {
                    e.Graphics.FillPath(Globals.Theme.ControlText, this.fillPath);
                    e.Graphics.DrawPath(Globals.Theme.ControlOutlineDark, this.fillPath);
                }
            }
            else
            {
                //Fill
                Globals.Theme.DrawDisabledGradient(e.Graphics, this.boxRect, this.path);

                //Outline
                e.Graphics.DrawPath(Globals.Theme.ControlOutlineDisabled, this.path);

                //Text
                e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss, System.Drawing.ContentAlignment.MiddleLeft,
                                       Globals.Theme.Font, Globals.Theme.ControlTextDisabled, this.textRect,
                                       this.Text, GraphicsExtensions.DrawStringOverflowModes.Ellipsis);

                //Fill
                if (this.Checked)
                {
                    e.Graphics.FillPath(Globals.Theme.ControlTextDisabled, this.fillPath);
                    e.Graphics.DrawPath(Globals.Theme.ControlOutlineDisabled, this.fillPath);
                }
            }

            // The focus ring is drawn last and in both states, so it overlays the box and mark.
            if (this.Focused)
                e.Graphics.DrawPath(Globals.Theme.ControlOutlineFocused, this.focusPath);
        }

        #endregion


    }
}
