/*
 * Shows a panel, usually built in the designer, as a borderless popup window placed below a
 * control or a screen rectangle. OnLoaded must run first: it records the panel's designed size and
 * detaches it from its designer parent. Each Show call then either opens a PopupForm that hosts
 * the panel, or closes the one already open, so repeated calls toggle the popup. The form fits
 * itself on screen, adds room for an arrow pointing at the anchor when the anchor stays outside
 * it, draws its own background, outline and shadow, and closes when it is deactivated while the
 * pointer is outside it and outside the control it was shown from.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;
using Modio.Core.Windows;

namespace Modio.Core.Controls
{
    public class CorePopupPanel : Panel
    {
        /// <summary>
        /// Until OnLoaded runs, popups are sized from this 100 by 100 default rather than from the
        /// designed size.
        /// </summary>
        Size loadedSize = new Size(100, 100);

        ArrowPositions arrowPosition = ArrowPositions.Center;
        public ArrowPositions ArrowPosition { get { return arrowPosition; } set { arrowPosition = value; } }
        public enum ArrowPositions
        {
            Left,
            Right,
            Center
        }
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
           
        }
       
        public CorePopupPanel()
        {
           
        }
        /// <summary>
        /// Retrieves the size of the popup window before it was removed.
        /// This is a work around because it is impossible to return the custom size of a winforms control
        /// </summary>
        public void OnLoaded()
        {
            // Captures the size before removal, since detaching the panel is what lets it be
            // re-parented into the popup form later.
            loadedSize = Size;
          
            if (Parent != null)
            {
                Parent.Controls.Remove(this);
            }
        }
       
        public void ShowFromControl(Control control)
        {
            
            // A second call while a popup is open closes it and returns without opening another,
            // so the same trigger toggles the popup.
            if (currentPopup != null)
            {
                ClosePopup();
                return;
            }
            // By default the popup is centered under the control. For a 120-pixel-wide control and
            // a 200-pixel popup, x = 60 - 100 = -40, so it overhangs 40 pixels on each side. Left
            // aligns the left edges, Right aligns the right edges, and the point is always at the
            // control's bottom in screen coordinates.
            Point point = control.PointToScreen(new Point(control.Width / 2 - loadedSize.Width / 2, control.Height));
            

            switch(arrowPosition)
            {
                case ArrowPositions.Left:
                    point = control.PointToScreen(new Point(0, control.Height));                    
                    break;
                case ArrowPositions.Right:
                    point = control.PointToScreen(new Point(control.Width - loadedSize.Width, control.Height));
                    break;
            }
            triggerControl = control;
            currentPopup = new PopupForm(this, point, loadedSize, arrowPosition);
            currentPopup.Enabled = Enabled;
            // The handler clears currentPopup when the form closes by itself, so the next Show
            // call opens a new popup instead of toggling.
            currentPopup.FormClosed += currentPopup_FormClosed;
            currentPopup.Show();

        }
        public void ShowFromRectangle(RectangleF rect)
        {
            if (currentPopup != null)
            {
                ClosePopup();
                return;
            }
            // The rectangle is used as screen coordinates without conversion, and the same Center,
            // Left and Right alignment rules apply as in ShowFromControl.
            Point point = new Point((int)rect.X + (int)rect.Width / 2 - loadedSize.Width / 2, (int)rect.Bottom);
            switch (arrowPosition)
            {
                case ArrowPositions.Left:
                    point = new Point((int)rect.X, (int)rect.Bottom);
                    break;
                case ArrowPositions.Right:
                    point = new Point((int)rect.Right - loadedSize.Width, (int)rect.Bottom);
                    break;
            }
            triggerControl = null;
            currentPopup = new PopupForm(this, point, loadedSize, arrowPosition);
            currentPopup.Enabled = Enabled;
           currentPopup.FormClosed += currentPopup_FormClosed;
           currentPopup.Show();
        }
        protected override void OnEnabledChanged(EventArgs e)
        {
            
            base.OnEnabledChanged(e);
            if (currentPopup != null)
            {
                if (!Enabled)
                {
                    // Disabling the panel can deactivate the popup form. The flag makes the next
                    // deactivation be ignored instead of closing the popup.
                    currentPopup.wasDisabled = true;
                }
            }
        }
        void currentPopup_FormClosed(object sender, FormClosedEventArgs e)
        {
            currentPopup = null;
        }
        public void ClosePopup()
        {
            if (currentPopup != null)
            {
                currentPopup.Close();
                // The main form is activated after closing, so focus returns to the application
                // instead of going to another window.
                Globals.MainForm.Activate();
                currentPopup = null;                
            }
        }
        PopupForm currentPopup = null;
        Control triggerControl = null;
        [ToolboxItem(false)]
        class PopupForm : Form
        {
            bool drawShadow = false;
            public PopupForm(CorePopupPanel control, Point point, Size size, ArrowPositions arrowPosition)
            {
                this.control = control;
                this.point = point;
                
                this.size =size;
                this.arrowPosition = arrowPosition;
                // The form starts fully transparent and becomes opaque only in OnShown, so it is
                // not seen before it is fully set up.
                Opacity = 0;
                Initialize();
            }
            public PopupForm(CorePopupPanel control, Point point) : this(control, point, new Size(200, 300), ArrowPositions.Center) { }

            Size size;
            CorePopupPanel control;
            Point point;
            Rectangle thisRect;
            ArrowPositions arrowPosition;
            int arrowHeight = 10;
            public bool wasDisabled = false;
            private void Initialize()
            {
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                SetStyle(ControlStyles.UserPaint, true);
                int drawPadding = 10;
                // The window is 10 pixels wider than the panel and starts 10 pixels left of and 1
                // pixel below the anchor point.
                Size = new Size(size.Width + drawPadding, size.Height);
                Location = new Point(point.X - drawPadding, point.Y + 1);
                BackColor = Color.Transparent;
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.Manual;
 
                // Working area is where the popupcontrol will fit
                Rectangle workingArea = Screen.FromPoint(point).WorkingArea;
                // Readjust if the control is too near the edges of the screen

                Location = new Point(Location.X - Math.Max(0, (Location.X + Size.Width)-workingArea.Right), Location.Y - Math.Max(0, (Location.Y + Size.Height)-workingArea.Bottom));
                // The shift moves the window left and up by however far it passes the working
                // area's right and bottom edges. For example, at x = 1800 with width 210 on a
                // 1920-wide area at the origin, it moves left by 90 to 1710. thisRect records the
                // bounds after that shift.
                thisRect = new Rectangle(Location, Size);

                control.Dock = DockStyle.None;
                
                // The anchor lies inside the window only when the shift pushed it up over the
                // anchor. In that case no arrow is drawn: the panel is 8 pixels shorter and sits 4
                // pixels down with even padding.
                if (thisRect.Contains(point))
                {
                    control.Size = new Size(size.Width, size.Height-8);

                    control.Location = new Point(Size.Width / 2 - size.Width / 2, Size.Height / 2 - size.Height / 2 +4);

                    Padding = new Padding(drawPadding);
                }
                else
                {
                    control.Size = size;
                    // With an arrow, the panel keeps its full size and starts 15 pixels down,
                    // below the arrow and the top padding. The window then grows by 20 pixels, so
                    // it still holds the whole panel.
                    control.Location = new Point(Size.Width / 2 - size.Width / 2, (Size.Height / 2 - size.Height / 2) + arrowHeight + drawPadding/2);
                    
                    Padding = new Padding(drawPadding, arrowHeight + drawPadding, drawPadding, drawPadding);
                    Height += arrowHeight + drawPadding;
                }
                
               
                Controls.Add(control);
                
            }
            protected override void OnShown(EventArgs e)
            {
                base.OnShown(e);
                Opacity = 1;
                shown = true;
                // The shadow is drawn only after the form has been shown; painting before that
                // leaves it out.
                drawShadow = true;
                Invalidate();
       

            }
            bool shown = false;
            protected override void OnPaint(PaintEventArgs e)
            {

            }

            protected override void OnDeactivate(EventArgs e)
            {
                base.OnDeactivate(e);
                // Deactivations before the form is shown, and the single one flagged after
                // disabling, are ignored.
                if (!shown)
                    return;
                if(wasDisabled)
                {
                    wasDisabled = false;
                    return;
                }
                if (Visible)
                {
                    // The popup closes only when the pointer is outside its display rectangle and
                    // outside the trigger control, so losing activation through a click inside it
                    // leaves it open, and a click on the trigger closes it through the toggle.
                    if (!RectangleToScreen(DisplayRectangle).Contains(Cursor.Position) && !(control.triggerControl != null && control.triggerControl.RectangleToScreen(control.triggerControl.ClientRectangle).Contains(Cursor.Position)))
                    {
                        // Control was out of focus
                        Globals.MainForm.Activate();
                        Close();
                    }
                }
            }
            protected override void OnPaintBackground(PaintEventArgs e)
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // Everything is drawn inside a 3-pixel inset from the window's edges.
                Rectangle paintRectangle = new Rectangle(3, 3, Width - 6, Height - 6);

               
                // When the anchor lies inside the window or Aero is off, only the body is filled
                // and outlined, with no arrow or shadow. The corners are rounded when Aero is on
                // and square when it is off.
                if (thisRect.Contains(point) || !Imports.IsWindowsAeroEnabled())
                {
                    GraphicsPath geoPath = GraphicsExtensions.GetRoundedRectanglePath(paintRectangle, 3);
                    if(!Imports.IsWindowsAeroEnabled())
                    {
                        geoPath = new GraphicsPath();
                        geoPath.AddRectangle(paintRectangle);
                    }
                    e.Graphics.FillPath(Globals.Theme.ControlBackground, geoPath);
                    
                    e.Graphics.DrawPath(Globals.Theme.ControlOutline, geoPath);
                    
                    return;
                }
                else
                {
                    paintRectangle.Y += arrowHeight;
                    paintRectangle.Height -= arrowHeight;
                }
                GraphicsPath panelPath = GraphicsExtensions.GetRoundedRectanglePath(paintRectangle, 3);
                // The arrow apex sits at the top edge. It is centered by default and placed 18
                // pixels (10 + 5 + 3) from the left or right edge otherwise; for a 210-wide
                // window, Right gives x = 192. Its base is 14 pixels down, 10 pixels each side of
                // the apex.
                Point arrowPoint = new Point(Width / 2, arrowHeight / 2);
                switch (arrowPosition)
                {
                    case ArrowPositions.Right:
                        arrowPoint = new Point(Width - arrowHeight - arrowHeight/2-3, arrowHeight / 2);
                        break;
                    case ArrowPositions.Left:
                        arrowPoint = new Point(arrowHeight+arrowHeight/2+3, arrowHeight / 2);
                        break;
                }
                
                GraphicsPath arrow = new GraphicsPath();
                arrow.AddLine(new Point(arrowPoint.X - arrowHeight, arrowHeight + 4), new Point(arrowPoint.X, 0));
                arrow.AddLine(new Point(arrowPoint.X, 0), new Point(arrowPoint.X + arrowHeight, arrowHeight + 4));
                if (drawShadow)
                e.Graphics.DrawPathShadow(panelPath, 2);
              
                e.Graphics.FillPath(Globals.Theme.ControlBackground, panelPath);

                e.Graphics.DrawPath(Globals.Theme.ControlOutline, panelPath);
                // The arrow is filled after the body outline, which hides the outline where the
                // two meet. Its two sides are then outlined on their own, ending a pixel above the
                // fill's base.
                e.Graphics.FillPath(Globals.Theme.ControlBackground, arrow);
                e.Graphics.DrawLine(Globals.Theme.ControlOutline, new Point(arrowPoint.X - arrowHeight, arrowHeight + 3), new Point(arrowPoint.X, 0));
                e.Graphics.DrawLine(Globals.Theme.ControlOutline, new Point(arrowPoint.X, 0), new Point(arrowPoint.X + arrowHeight, arrowHeight + 3));

                                
            }
            protected override void Dispose(bool disposing)
            {
                // The hosted panel is removed before disposal so that disposing the form does not
                // dispose it with the form's own children, and the panel can be shown again.
                Controls.Clear();
                base.Dispose(disposing);
                
            }
        }
    }
}
