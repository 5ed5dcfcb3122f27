/*
 * The main window's browser-like tab strip: a row of tabs (icon, title, close box) above the
 * selected page, and a "+" box that asks for a new tab through NewTabRequested. Pages go in and
 * out through TabPages, which also holds the selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Modio.Core.Controls.TabControl
{
    public class TabStrip : Control
    {
        public delegate void TabStripEvent();
        /// <summary>
        /// Raised when the "+" box is clicked.
        /// </summary>
        public event TabStripEvent NewTabRequested;

        static Theming.Theme Theme
        {
            get { return Globals.Theme; }
        }

        const int HeaderHeight = 30;
        const int MaxTabWidth = 200;
        const int CloseBoxSize = 14;

        public TabPageCollection TabPages { get; private set; }

        private List<Rectangle> tabBounds = new List<Rectangle>();
        private Rectangle newTabBounds;

        public TabStrip()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            TabPages = new TabPageCollection(this);
        }

        /// <summary>
        /// Pages are laid out below the row of tabs.
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get { return new Rectangle(0, HeaderHeight, Width, Math.Max(0, Height - HeaderHeight)); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(Theme.ContainerBackgroundDark.Color);
            g.DrawLine(Theme.ContainerOutline, 0, HeaderHeight - 1, Width, HeaderHeight - 1);

            LayoutTabs();
            for (int i = 0; i < TabPages.Count; i++)
            {
                TabPage page = TabPages[i];
                Rectangle r = tabBounds[i];
                bool selected = i == TabPages.SelectedIndex;
                using (GraphicsPath path = new RectangleF(r.X, r.Y, r.Width, r.Height + 4).GetHalfRoundedRectanglePath(Theme.ContainerRadius))
                {
                    g.FillPath(selected ? Theme.ContainerBackgroundLight : Theme.ContainerBackground, path);
                    g.DrawPath(Theme.ContainerOutline, path);
                }
                int x = r.X + 6;
                if (page.Image != null)
                {
                    g.DrawImage(page.Image, new Rectangle(x, r.Y + (r.Height - 16) / 2, 16, 16));
                    x += 20;
                }
                Rectangle text = new Rectangle(x, r.Y, r.Right - x - (page.CanClose ? CloseBoxSize + 6 : 4), r.Height);
                TextRenderer.DrawText(g, page.Title, Theme.Font, text, Theme.ContainerText.Color,
                                      TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                if (page.CanClose)
                {
                    Rectangle c = CloseBox(r);
                    g.DrawLine(Theme.ControlOutlineDark, c.Left + 3, c.Top + 3, c.Right - 3, c.Bottom - 3);
                    g.DrawLine(Theme.ControlOutlineDark, c.Right - 3, c.Top + 3, c.Left + 3, c.Bottom - 3);
                }
            }
            g.DrawLine(Theme.ControlOutlineDark, newTabBounds.Left + 4, newTabBounds.Top + newTabBounds.Height / 2,
                       newTabBounds.Right - 4, newTabBounds.Top + newTabBounds.Height / 2);
            g.DrawLine(Theme.ControlOutlineDark, newTabBounds.Left + newTabBounds.Width / 2, newTabBounds.Top + 4,
                       newTabBounds.Left + newTabBounds.Width / 2, newTabBounds.Bottom - 4);
        }

        private void LayoutTabs()
        {
            tabBounds.Clear();
            int count = Math.Max(TabPages.Count, 1);
            int width = Math.Min(MaxTabWidth, Math.Max(60, (Width - 40) / count));
            for (int i = 0; i < TabPages.Count; i++)
                tabBounds.Add(new Rectangle(4 + i * width, 4, width - 2, HeaderHeight - 4));
            newTabBounds = new Rectangle(8 + TabPages.Count * width, 8, HeaderHeight - 12, HeaderHeight - 12);
        }

        private static Rectangle CloseBox(Rectangle tab)
        {
            return new Rectangle(tab.Right - CloseBoxSize - 4, tab.Y + (tab.Height - CloseBoxSize) / 2, CloseBoxSize, CloseBoxSize);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            LayoutTabs();
            if (e.Button == MouseButtons.Left && newTabBounds.Contains(e.Location))
            {
                if (NewTabRequested != null)
                    NewTabRequested();
                return;
            }
            for (int i = 0; i < tabBounds.Count; i++)
            {
                if (!tabBounds[i].Contains(e.Location))
                    continue;
                TabPage page = TabPages[i];
                if (e.Button == MouseButtons.Middle || (e.Button == MouseButtons.Left && page.CanClose && CloseBox(tabBounds[i]).Contains(e.Location)))
                    page.Close();
                else if (e.Button == MouseButtons.Left)
                    TabPages.SelectedIndex = i;
                return;
            }
        }

        /// <summary>
        /// Asks every page whether it may close and, when all agree, closes them all.
        /// </summary>
        public bool CloseAll()
        {
            for (int i = 0; i < TabPages.Count; i++)
                if (!TabPages[i].TabClosingAllowed())
                    return false;
            while (TabPages.Count > 0)
            {
                TabPage page = TabPages[TabPages.Count - 1];
                TabPages.Remove(page);
                page.CloseInternal();
            }
            return true;
        }

        public class TabPageCollection
        {
            private readonly TabStrip owner;
            private readonly List<TabPage> pages = new List<TabPage>();
            private int selectedIndex = -1;

            internal TabPageCollection(TabStrip owner)
            {
                this.owner = owner;
            }

            public int Count
            {
                get { return pages.Count; }
            }

            public TabPage this[int index]
            {
                get { return pages[index]; }
            }

            public int IndexOf(TabPage page)
            {
                return pages.IndexOf(page);
            }

            /// <summary>
            /// Appends the page and selects it, unless a page of the same type turns it away.
            /// </summary>
            public void Add(TabPage page)
            {
                Insert(pages.Count, page);
                SelectedIndex = pages.IndexOf(page);
            }

            /// <summary>
            /// Puts the page at index without changing the selection (the first page is selected),
            /// unless a page of the same type turns it away.
            /// </summary>
            public void Insert(int index, TabPage page)
            {
                foreach (TabPage existing in pages.ToArray())
                {
                    if (existing.GetType() != page.GetType() || existing.NewInstanceAttempted(page))
                        continue;
                    // The existing page may have placed the new one itself (OverrideTab).
                    if (page._tabControl == null)
                    {
                        SelectedIndex = pages.IndexOf(existing);
                        page.CloseInternal();
                    }
                    return;
                }
                Place(index, page);
                if (selectedIndex < 0)
                    SelectedIndex = index;
            }

            /// <summary>
            /// Replaces the page at index with another page, selects it and closes the old one.
            /// </summary>
            public void OverrideTab(int index, TabPage newPage)
            {
                TabPage old = pages[index];
                Remove(old);
                Place(index, newPage);
                SelectedIndex = index;
                old.CloseInternal();
            }

            public void Remove(TabPage page)
            {
                int index = pages.IndexOf(page);
                if (index < 0)
                    return;
                if (index == selectedIndex)
                    page.OnDeselected();
                pages.RemoveAt(index);
                owner.Controls.Remove(page);
                page._tabControl = null;
                if (selectedIndex > index || selectedIndex >= pages.Count)
                    selectedIndex--;
                else if (selectedIndex == index)
                    selectedIndex = -1;
                if (selectedIndex < 0 && pages.Count > 0)
                    selectedIndex = Math.Min(index, pages.Count - 1);
                ShowSelected();
                if (selectedIndex >= 0 && selectedIndex < pages.Count)
                    pages[selectedIndex].OnSelected();
            }

            private void Place(int index, TabPage page)
            {
                if (selectedIndex >= index)
                    selectedIndex++;
                pages.Insert(index, page);
                page._tabControl = owner;
                page.Dock = DockStyle.Fill;
                page.Visible = false;
                owner.Controls.Add(page);
                owner.Invalidate();
            }

            public int SelectedIndex
            {
                get { return selectedIndex; }
                set
                {
                    if (value < 0 || value >= pages.Count)
                        return;
                    if (value == selectedIndex)
                    {
                        ShowSelected();
                        return;
                    }
                    if (selectedIndex >= 0 && selectedIndex < pages.Count)
                        pages[selectedIndex].OnDeselected();
                    selectedIndex = value;
                    ShowSelected();
                    pages[selectedIndex].OnSelected();
                }
            }

            private void ShowSelected()
            {
                for (int i = 0; i < pages.Count; i++)
                    pages[i].Visible = i == selectedIndex;
                if (selectedIndex >= 0 && selectedIndex < pages.Count)
                    pages[selectedIndex].BringToFront();
                owner.Invalidate();
            }
        }
    }
}
