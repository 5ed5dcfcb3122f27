/*
 * Hosts a scrollable grid of tiles that are packed into fixed-size blocks, drawn on demand and
 * reported to listeners through events. CoreGridView is the scrolling shell: it owns a
 * CoreGridViewCanvas, forwards properties to it, draws the accent text and raises
 * ScrolledToBottom. The canvas keeps the items, asks a fresh CoreGridViewFlowGrid for one
 * rectangle per item whenever the collection, width or bottom button changes, and sizes itself to
 * fit. It paints only the items near the visible area and turns mouse input into hover, press,
 * selection and click events. Items are CoreGridViewItem subclasses that draw themselves, load
 * lazily on first paint, and can host child controls on the canvas.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

namespace Modio.Core.Controls
{
    /// <summary>
    /// Scrolling container for the tile grid. It keeps no item state of its own: selection, items,
    /// the bottom button and layout all live in the canvas, and the canvas reaches back through its
    /// Parent to raise this control's events.
    /// </summary>
    [DefaultEvent("ItemChosen")]
    public class CoreGridView : ScrollableControl
    {
        /// <summary>
        /// The single child that draws every tile. Its height is set by the layout and decides how
        /// far this control can scroll.
        /// </summary>
        private CoreGridViewCanvas canvas;

        /// <summary>
        /// Large theme-family font for the accent text. It is created once in the constructor.
        /// </summary>
        private Font accentFont;
        private SizeF accentFontSize;
        /// <summary>
        /// Area the accent text is aligned in, bottom-right. It tracks the control's full size
        /// through OnResize and stays empty until the first resize.
        /// </summary>
        private RectangleF accentRect;
        /// <summary>
        /// Set while the view sits at the bottom, so ScrolledToBottom fires once per arrival and
        /// not on every further scroll step.
        /// </summary>
        private bool hasHitBottom;

        private string accentText = "";
        /// <summary>
        /// Scroll position recorded after each scroll, wheel or mouse-leave. ScrollToControl hands
        /// it back so focus changes do not move the view.
        /// </summary>
        private Point lastScrollPoint = new Point(0, 0);

        /// <summary>
        /// Handler shape for item events; the argument is an index into Items.
        /// </summary>
        public delegate void OnItemChosenEvent(int index);

        public delegate void GridEvent();

        /// <summary>
        /// Raised on a left-button release over the same clickable, enabled tile that was pressed,
        /// unless the item's Clicked consumes it or another click was reported within 400 ms.
        /// </summary>
        public event OnItemChosenEvent ItemChosen;
        public event OnItemChosenEvent SelectedIndexChanged;
        /// <summary>
        /// Right-button counterpart of ItemChosen, with the same press-and-release, enabled and 400
        /// ms rules.
        /// </summary>
        public event OnItemChosenEvent ItemRightClicked;
        /// <summary>
        /// Raised when the bottom button is released while the cursor is still inside it.
        /// </summary>
        public event GridEvent BottomButtonClicked;
        /// <summary>
        /// Raised once each time the scroll offset passes the point where the canvas bottom comes
        /// into view; see HandleAfterScroll.
        /// </summary>
        public event GridEvent ScrolledToBottom;

        /// <summary>
        /// Text drawn faintly in the bottom-right corner behind the canvas. Setting it measures the
        /// text and repaints.
        /// </summary>
        public string AccentText
        {
            get { return accentText; }
            set
            {
                accentText = value;
                int cpf = 0, ltf = 0;
                try
                {
                    // CreateGraphics can throw, for example before a handle exists; the empty
                    // catch keeps the assignment and the repaint going even when measuring fails.
                    accentFontSize = CreateGraphics().MeasureString(accentText, accentFont, accentRect.Size, StringFormat.GenericDefault, out cpf, out ltf);
                }
                catch { }
                Invalidate();
            }
        }

        /// <summary>
        /// WinForms calls this to scroll a newly focused child into view. Returning the last
        /// recorded position stops the view from jumping to the canvas top when the canvas takes
        /// focus on mouse enter.
        /// </summary>
        protected override Point ScrollToControl(Control activeControl)
        {
            return lastScrollPoint;
        }

        /// <summary>
        /// When false, tiles are never drawn as selected, although SelectedIndex is still tracked.
        /// </summary>
        public bool Selectable
        {
            get { return canvas.Selectable; }
            set { canvas.Selectable = value; }
        }

        /// <summary>
        /// Screen rectangle of item i, for placing pop-ups beside a tile. The float layout
        /// rectangle is truncated to whole pixels and its corner is converted through the canvas,
        /// so the current scroll offset is taken into account. An index outside the layout list
        /// makes the List indexer throw.
        /// </summary>
        public RectangleF GetScreenRectangle(int i)
        {
            RectangleF rf = canvas.GetRectangle(i);
            Rectangle r = new Rectangle((int)rf.X, (int)rf.Y, (int)rf.Width, (int)rf.Height);
            return new RectangleF(canvas.PointToScreen(r.Location), r.Size);
        }

        /// <summary>
        /// Shows, hides, disables or sets the press state of the load-more button under the last
        /// tile. Switching between hidden and any visible mode re-runs the layout, because the
        /// canvas height changes.
        /// </summary>
        public CoreGridViewCanvas.BottomButtonModes BottomButtonMode
        {
            get { return canvas.BottomButtonMode; }
            set { canvas.BottomButtonMode = value; }
        }

        public string BottomButtonModeText
        {
            get { return canvas.BottomButtonText; }
            set { canvas.BottomButtonText = value; }
        }

        /// <summary>
        /// Builds the scrolling shell. AutoScroll together with a top-docked canvas whose height is
        /// set by the layout is what produces the vertical scroll range.
        /// </summary>
        public CoreGridView()
        {
            DoubleBuffered = true;
            // Mono's scroll range breaks on a zero-sized AutoScroll control.
            Size = new Size(100, 100);
            AutoScroll = true;

            canvas = new CoreGridViewCanvas();
            canvas.UpdateRectangles();
            // Top docking keeps the canvas width equal to the client width, so a width change
            // resizes the canvas and triggers a new layout, while the height is left to
            // UpdateRectangles.
            canvas.Dock = DockStyle.Top;
            Controls.Add(canvas);

            // A 1×1 control docked to the top next to the canvas.
            Control spacer = new Control();
            spacer.Size = new Size(1, 1);
            spacer.Dock = DockStyle.Top;
            Controls.Add(spacer);

            // Making the control selectable with a tab stop lets it take keyboard focus, which is
            // what routes mouse-wheel input to it.
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;

            // The Font(FontFamily, float) constructor measures in points, so this is 22 pt in the
            // theme's family.
            accentFont = new Font(Globals.Theme.Font.FontFamily, 22f);
        }

        /// <summary>
        /// The canvas's live collection. Every change to it rebuilds the layout.
        /// </summary>
        public CoreGridViewItemCollection Items
        {
            get { return canvas.Items; }
        }

        /// <summary>
        /// Reserves the two leftmost block columns for tiles exactly two blocks wide; see
        /// CoreGridViewFlowGrid.IsAvailable.
        /// </summary>
        public bool LeftToolbarMode
        {
            get { return canvas.LeftToolbarMode; }
            set { canvas.LeftToolbarMode = value; }
        }

        public int SelectedIndex
        {
            get { return canvas.SelectedIndex; }
            set { canvas.SelectedIndex = value; }
        }

        /// <summary>
        /// Keeps the accent area equal to the whole control so the accent text stays anchored to
        /// the bottom-right corner.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            accentRect = new RectangleF(0, 0, Width, Height);
        }

        /// <summary>
        /// Takes focus on hover so the wheel scrolls this grid, but only while
        /// Globals.MainForm.Active is true.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            if (Globals.MainForm.Active)
            {
                Focus();
            }
        }

        /// <summary>
        /// Converts an index in Items into a position within its group, counting from the item
        /// after the nearest preceding GroupDividerItem. With Items = [D, A, B, D, C]: index 2
        /// gives 2 - 1 = 1, index 4 gives 4 - 4 = 0, and a divider itself (index 3) gives -1.
        /// </summary>
        public int AbsoulteIndexToRelativeGroupIndex(int index)
        {
            int groupStart = 0;
            for (int i = 0; i < Items.Count; i++)
            {
                // The exact-type comparison means subclasses of GroupDividerItem do not count as
                // group breaks here or in the other group helpers.
                if (Items[i].GetType() == typeof(GroupDividerItem))
                {
                    groupStart = i + 1;
                }
                if (i == index)
                {
                    return i - groupStart;
                }
            }
            // Reached only when index is at or past the end. The result is measured from the last
            // divider found.
            return index - groupStart;
        }

        /// <summary>
        /// Returns the zero-based group that the item at index belongs to. A divider at position 0
        /// does not start a new group, so [D, A, B, D, C] maps A and B to 0 and the second D and C
        /// to 1, and [A, D, B] maps A to 0 and B to 1.
        /// </summary>
        public int ItemIndexToGroupNumber(int index)
        {
            int groupNumber = 0;
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i].GetType() == typeof(GroupDividerItem))
                {
                    // Skipping the leading divider keeps group numbering the same whether or not
                    // the list opens with a header.
                    if (i == 0)
                    {
                        continue;
                    }
                    groupNumber++;
                }
                if (i == index)
                {
                    return groupNumber;
                }
            }
            return groupNumber;
        }

        /// <summary>
        /// Live view over one group of an item collection, meaning the run of items between two
        /// GroupDividerItem entries. Its bounds are worked out once, in the constructor; only edits
        /// made through this view keep startingIndex and endingIndex in step with the underlying
        /// list.
        /// </summary>
        public class GroupedItemCollection : IList<CoreGridViewItem>
        {
            private CoreGridViewItemCollection collection;
            private int startingIndex;
            private int endingIndex; // Starting index + count

            /// <summary>
            /// The group is located immediately, so the view reflects Items as they stand at
            /// construction.
            /// </summary>
            public GroupedItemCollection(CoreGridViewItemCollection collection, int groupNumber)
            {
                this.collection = collection;
                SetIndexBounds(groupNumber);
            }

            /// <summary>
            /// Walks the list to the first index of the requested group, then runs forward to the
            /// next divider or the end. For [D, A, B, D, C], group 1 is found when the divider at 3
            /// raises curGrouping to 1, giving startingIndex 4, and the end scan stops at 5
            /// (Count). Group 0 starts at 1, after the leading divider, and ends at 3.
            /// </summary>
            private void SetIndexBounds(int groupNumber)
            {
                int curGrouping = 0;
                for (int i = 0; i < collection.Count; i++)
                {
                    // If there's a new break, increment our grouping counter.
                    if(collection[i].GetType() == typeof(GroupDividerItem))
                    {
                        // If this is not our first break
                        if (i > 0)
                        {
                            curGrouping++;
                        }
                        if (curGrouping == groupNumber)
                        {
                            startingIndex = i + 1;
                            break;
                        }
                    }
                    // Handles a first group with no leading divider: for [A, D, B], group 0 starts
                    // at index 0.
                    if (curGrouping == groupNumber)
                    {
                        startingIndex = i;
                        break;
                    }
                }
                // Find ending index
                endingIndex = startingIndex;
                // The end is exclusive and never includes a divider, so Count is the number of
                // real items in the group, which may be 0 for two adjacent dividers.
                while (endingIndex < collection.Count && collection[endingIndex].GetType() != typeof(GroupDividerItem))
                {
                    endingIndex++;
                }
            }

            #region IList<CoreGridViewItem> Members
            /// <summary>
            /// Adds each item through Add, so every one lands at the end of the group in order and
            /// rebuilds the layout on its own.
            /// </summary>
            public void AddRange(CoreGridViewItem[] items)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    Add(items[i]);
                }
            }
            /// <summary>
            /// Searches only inside the group and returns the position relative to the group start,
            /// or -1 when the item is elsewhere or absent.
            /// </summary>
            public int IndexOf(CoreGridViewItem item)
            {
                for (int i = startingIndex; i < endingIndex; i++)
                {
                    if (collection[i] == item)
                    {
                        return i - startingIndex;
                    }
                }
                return -1;
            }

            /// <summary>
            /// Index may equal Count, which inserts just before the next divider. The underlying
            /// collection sets the item's parent and re-runs the layout.
            /// </summary>
            public void Insert(int index, CoreGridViewItem item)
            {
                if (index > Count)
                {
                    throw new IndexOutOfRangeException();
                }

                collection.Insert(startingIndex + index, item);
                // The insertion shifts the rest of the list by one, so the exclusive end moves
                // with it while the start stays put.
                endingIndex++;
            }

            /// <summary>
            /// Removal goes through the underlying collection, which clears the item's parent and
            /// disposes it.
            /// </summary>
            public void RemoveAt(int index)
            {
                if (index >= Count)
                {
                    throw new IndexOutOfRangeException();
                }

                // The indexes after this point shift down, so the exclusive end moves back by one
                // to stay on the next divider.
                collection.RemoveAt(startingIndex + index);
                endingIndex--;
            }

            /// <summary>
            /// Maps a group-relative index onto the underlying collection by adding startingIndex.
            /// </summary>
            public CoreGridViewItem this[int index]
            {
                get
                {
                    if (index >= Count)
                    {
                        throw new IndexOutOfRangeException();
                    }

                    return collection[startingIndex + index];
                }
                set
                {
                    if (index >= Count)
                    {
                        throw new IndexOutOfRangeException();
                    }

                    collection[startingIndex + index] = value;
                }
            }

            #endregion

            #region ICollection<CoreGridViewItem> Members

            /// <summary>
            /// Appends at the group's end, which is just before the next divider, not at the end of
            /// the whole list.
            /// </summary>
            public void Add(CoreGridViewItem item)
            {
                Insert(Count, item);
            }

            /// <summary>
            /// Always removes position 0 until the group is empty, so every item in the group is
            /// disposed and the layout is rebuilt once per item.
            /// </summary>
            public void Clear()
            {
                while (Count > 0)
                {
                    RemoveAt(0);
                }
            }

            public bool Contains(CoreGridViewItem item)
            {
                return IndexOf(item) > -1;
            }

            /// <summary>
            /// Copies in group order. The caller's array must have room for Count entries from
            /// arrayIndex.
            /// </summary>
            public void CopyTo(CoreGridViewItem[] array, int arrayIndex)
            {
                for (int i = 0; i < Count; i++)
                {
                    array[arrayIndex + i] = this[i];
                }
            }

            /// <summary>
            /// Both bounds are maintained by Insert and RemoveAt, so this stays correct after edits
            /// made through this view.
            /// </summary>
            public int Count
            {
                get
                {
                    return endingIndex - startingIndex;
                }
            }

            public bool IsReadOnly
            {
                get { return collection.IsReadOnly; }
            }

            public bool Remove(CoreGridViewItem item)
            {
                int index = IndexOf(item);
                if (index < 0)
                {
                    return false;
                }
                RemoveAt(index);
                return true;
            }

            public IEnumerator<CoreGridViewItem> GetEnumerator()
            {
                return collection.Skip(startingIndex).Take(Count).GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            #endregion
        }

        /// <summary>
        /// Builds a new view each time, so the group bounds always reflect the current Items.
        /// </summary>
        public GroupedItemCollection GetGroupedItemCollection(int groupNumber)
        {
            return new GroupedItemCollection(Items, groupNumber);
        }

        /// <summary>
        /// The accent text is drawn first, behind the transparent canvas, so tiles cover it
        /// wherever they overlap.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (accentText != "")
            {
                e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.Normal, ContentAlignment.BottomRight, accentFont, Globals.Theme.ControlTextLight, accentRect, accentText, GraphicsExtensions.DrawStringOverflowModes.None, true);
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// The canvas culls painting to the visible area, so it must repaint after a scroll to draw
        /// the tiles that came into view.
        /// </summary>
        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            lastScrollPoint = AutoScrollPosition;
            canvas.Invalidate();
            HandleAfterScroll();
        }

        /// <summary>
        /// Records the position and runs the bottom check. The wheel scroll itself is done by the
        /// base class.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            lastScrollPoint = AutoScrollPosition;
            HandleAfterScroll();
        }

        /// <summary>
        /// AutoScrollPosition.Y is zero or negative in WinForms, so its negation is the scrolled
        /// distance. With a 1000 px canvas in a 400 px view the event fires once that distance
        /// exceeds 600, and moving back up clears hasHitBottom so the event can fire again.
        /// </summary>
        private void HandleAfterScroll()
        {
            if (-AutoScrollPosition.Y > canvas.Height - Height)
            {
                if (!hasHitBottom && ScrolledToBottom != null)
                {
                    ScrolledToBottom();
                }
                hasHitBottom = true;
                return;
            }
            hasHitBottom = false;
        }

        /// <summary>
        /// Saving the position here means a later focus change lands the view where the user left
        /// it.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            lastScrollPoint = AutoScrollPosition;
        }

        /// <summary>
        /// The canvas is disposed after the base class; its own Dispose clears and disposes all
        /// items.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            canvas.Dispose();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Owns the items and their layout rectangles, paints them and turns mouse input into
        /// hover, press, selection and click. It expects its Parent to be a CoreGridView, which is
        /// cast directly to raise events.
        /// </summary>
        [ToolboxItem(false)]
        public class CoreGridViewCanvas : Control
        {
            /// <summary>
            /// Layout rectangles in the same order as items; entry i belongs to items[i]. It is
            /// replaced as a whole by UpdateRectangles.
            /// </summary>
            internal List<RectangleF> rectangles;
            private CoreGridViewItemCollection items;

            /// <summary>
            /// Tile indices for the mouse state: hover is the tile under the cursor, down is the
            /// tile the button was pressed on, and -1 means none. A press counts only when down and
            /// hover are the same tile.
            /// </summary>
            private int hoverIndex = -1;
            private int downIndex = -1;
            private int selectedIndex = -1;

            private bool selectable;

            /// <summary>
            /// Placement of the load-more button, recalculated by UpdateRectangles whenever the
            /// button is visible. It is also the hit area for mouse handling.
            /// </summary>
            private RectangleF bottomButtonRect = RectangleF.Empty;
            private GraphicsPath bottomButtonPath = new GraphicsPath();

            private bool leftToolbarMode = false;

            /// <summary>
            /// Hidden takes no space; Down and Hover are set by the mouse handlers while the button
            /// is Normal or Hover; Disabled is drawn greyed and ignores the mouse.
            /// </summary>
            public enum BottomButtonModes
            {
                Normal,
                Hidden,
                Disabled,
                Down,
                Hover
            }
            private BottomButtonModes bottomButtonMode = BottomButtonModes.Hidden;
            private string bottomButtonText = "Load More";

            /// <summary>
            /// When false, the next OnResize skips the layout rebuild and sets this back to true.
            /// UpdateRectangles clears it just before growing the height for the bottom button.
            /// </summary>
            private bool updateOnResize = true;

            /// <summary>
            /// Range of item indices painted in the last OnPaint, inclusive. Items use it in
            /// IsVisible to skip invalidating when they are off-screen.
            /// </summary>
            internal int visibleRangeLow;
            internal int visibleRangeHigh = -1;

            /// <summary>
            /// Starts empty with no selection, a hidden bottom button and a transparent background,
            /// so the parent's accent text shows through.
            /// </summary>
            public CoreGridViewCanvas()
                : base()
            {
                DoubleBuffered = true;
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

                items = new CoreGridViewItemCollection(this);
                rectangles = new List<RectangleF>();

                // WinForms only accepts a transparent BackColor once SupportsTransparentBackColor
                // is set, so this style must be set before the next line.
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                BackColor = Color.Transparent;
            }

            /// <summary>
            /// Gets an item's rectangle by index.
            /// </summary>
            /// <param name="i">The item's index.</param>
            /// <returns></returns>
            public RectangleF GetRectangle(int i)
            {
                return rectangles[i];
            }

            public CoreGridViewItemCollection Items
            {
                get { return items; }
            }

            /// <summary>
            /// Time of the last reported item click. ItemChosen and ItemRightClicked share it, so
            /// any two reported clicks are at least 400 ms apart.
            /// </summary>
            DateTime lastOnChosen = DateTime.FromFileTimeUtc(0);

            /// <summary>
            /// Same focus rule as the outer view. The Parent check avoids taking focus while
            /// detached.
            /// </summary>
            protected override void OnMouseEnter(EventArgs e)
            {
                base.OnMouseEnter(e);

                if (Parent != null && Globals.MainForm.Active)
                {
                    Focus();
                }
            }

            /// <summary>
            /// Exceptions from the base disposal are swallowed so that item cleanup still runs.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                try
                {
                    base.Dispose(disposing);
                }
                catch { }

                // Clearing disposes every item, which stops slideshow timers and releases hosted
                // browsers and picture boxes.
                items.Clear();
            }

            /// <summary>
            /// A width change alters how many blocks fit per row, so the layout is rebuilt unless
            /// updateOnResize says this resize came from UpdateRectangles itself.
            /// </summary>
            protected override void OnResize(EventArgs e)
            {
                base.OnResize(e);

                if (updateOnResize)
                {
                    UpdateRectangles();
                }
                else
                {
                    updateOnResize = true;
                }
            }

            /// <summary>
            /// An empty list forces -1 and anything below -1 becomes -1. Only an actual change
            /// raises the parent's SelectedIndexChanged and repaints.
            /// </summary>
            public int SelectedIndex
            {
                get { return selectedIndex; }
                set
                {
                    if (items.Count == 0)
                    {
                        value = -1;
                    }
                    if (value > items.Count)
                    {
                        value = items.Count - 1;
                    }
                    if (value < -1)
                    {
                        value = -1;
                    }
                    bool changed = !(selectedIndex == value);
                    selectedIndex = value;
                    if (changed)
                    {
                        if (Parent != null)
                        {
                            // Direct cast: a canvas hosted in anything other than a CoreGridView
                            // throws here when the selection changes.
                            CoreGridView p = (CoreGridView)Parent;
                            if (p.SelectedIndexChanged != null)
                            {
                                p.SelectedIndexChanged(selectedIndex);
                            }
                        }
                        Invalidate();
                    }
                }
            }

            /// <summary>
            /// Show and hide need a new layout because the canvas height includes the button area;
            /// other mode changes only repaint. Both are skipped in the designer.
            /// </summary>
            public BottomButtonModes BottomButtonMode
            {
                get { return bottomButtonMode; }
                set
                {
                    bool changed = !(value == bottomButtonMode);
                    // True only when moving between Hidden and any visible mode, in either
                    // direction.
                    bool sizeChanged = (bottomButtonMode == BottomButtonModes.Hidden && value != BottomButtonModes.Hidden)
                            || (bottomButtonMode != BottomButtonModes.Hidden && value == BottomButtonModes.Hidden);

                    bottomButtonMode = value;

                    if (!DesignMode && sizeChanged)
                    {
                        UpdateRectangles();
                    }
                    else if (!DesignMode && changed)
                    {
                        Invalidate();
                    }
                }
            }

            public string BottomButtonText
            {
                get { return bottomButtonText; }
                set
                {
                    bool changed = value != bottomButtonText;
                    bottomButtonText = value;
                    if (changed)
                    {
                        Invalidate();
                    }
                }
            }

            public bool Selectable
            {
                get { return selectable; }
                set { selectable = value; Invalidate(); }
            }

            /// <summary>
            /// Rebuilds the layout immediately, because the toolbar columns change where tiles may
            /// go.
            /// </summary>
            public bool LeftToolbarMode
            {
                get { return leftToolbarMode; }
                set { leftToolbarMode = value; UpdateRectangles(); }
            }

            /// <summary>
            /// Bottom edge of the lowest tile in whole pixels, or 0 with no tiles. It sets the
            /// canvas height and the button position.
            /// </summary>
            private int GetLowestRectangleBottom()
            {
                int max = 0;
                for (int i = 0; i < rectangles.Count; i++)
                {
                    max = (int)Math.Max(max, rectangles[i].Bottom);
                }
                return max;
            }

            /// <summary>
            /// Full relayout: a new flow grid places every item in collection order, then the
            /// canvas height is set to fit the tiles plus the bottom button when it is shown. It is
            /// called after every collection change, item size change, toolbar mode change, button
            /// show or hide, and width change.
            /// </summary>
            public void UpdateRectangles()
            {
                rectangles = new List<RectangleF>();

                // The 5 px taken off the width leaves a margin on the right. A new grid each time
                // means placement never depends on earlier layouts.
                CoreGridViewFlowGrid flowGrid = new CoreGridViewFlowGrid(Width - 5, leftToolbarMode);
                flowGrid.LeftToolbarMode = leftToolbarMode;
                rectangles.AddRange(flowGrid.GetRectangles(items.ToArray()));

                int lowestItemBottom = GetLowestRectangleBottom();

                try
                {
                    // Setting Height can raise OnResize; a rebuild it triggers produces the same
                    // layout, so the height settles. Exceptions are swallowed so a failed resize
                    // does not stop the method.
                    Height = lowestItemBottom + 1;
                }
                catch { }

                int buttonOffset = 15;
                if (bottomButtonMode != BottomButtonModes.Hidden)
                {
                    // A 100×25 button centred horizontally, 15 px below the lowest tile: on a 300
                    // px wide canvas with tiles ending at 400 it sits at (100, 415), and the
                    // height becomes 400 + 15 + 25 + 10 = 450.
                    bottomButtonRect = new RectangleF((Width / 2) - (100 / 2), lowestItemBottom + buttonOffset, 100, 25);
                    bottomButtonPath = bottomButtonRect.GetRoundedRectanglePath(Globals.Theme.ControlRadius);
                    // The height change on the next line would otherwise start another rebuild
                    // from OnResize; OnResize consumes this flag instead. When the height is
                    // already right no resize follows, so the flag stays set.
                    updateOnResize = Height == lowestItemBottom + buttonOffset + 25 + 10;
                    Height = lowestItemBottom + buttonOffset + 25 + 10;
                }

                Invalidate();
            }

            /// <summary>
            /// Paints only the tiles that meet the parent's viewport, records the painted index
            /// range for IsVisible, then draws the bottom button.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                visibleRangeHigh = -1;
                visibleRangeLow = 0;

                // The parent's DisplayRectangle origin is the negated scroll offset, so flipping
                // it gives the visible area in canvas coordinates.
                Rectangle viewRectangle = Parent.DisplayRectangle;
                viewRectangle.X = -viewRectangle.X;
                viewRectangle.Y = -viewRectangle.Y;
                viewRectangle.Width = Parent.Width;
                viewRectangle.Height = Parent.Height;

                bool gotLow = false;

                // Counts consecutive off-screen tiles. Once a visible tile has been seen, the
                // seventh consecutive off-screen tile ends the loop, which skips the rest of a
                // long list while tolerating a few tiles that layout placed out of order.
                int wasFalseCountdown = 0;

                for (int i = 0; i < items.Count; i++)
                {
                    if (!rectangles[i].IntersectsWith(viewRectangle))
                    {
                        if (gotLow)
                        {
                            // The check comes before the increment, so the break happens when six
                            // misses have already been counted.
                            if (wasFalseCountdown > 5)
                            {
                                break;
                            }
                        }
                        wasFalseCountdown++;
                    }
                    else
                    {
                        wasFalseCountdown = 0;
                        if (!gotLow)
                        {
                            visibleRangeLow = i;
                            gotLow = true;
                        }
                        Point cursorPos = PointToClient(Cursor.Position);
                        // The first paint of an item runs its OnLoad, which is how title tiles
                        // load their data only once they are actually shown.
                        items[i].Viewed();
                        // Down is shown only while the pressed tile is also hovered, so dragging
                        // off a tile releases its pressed look. The args constructor sets a clip
                        // on e.Graphics for this tile.
                        items[i].OnPaint(new CoreGridViewItem.CoreGridViewItemPaintEventArgs(e.Graphics, items[i], rectangles[i], hoverIndex == i, (selectedIndex == i && selectable), downIndex == i && hoverIndex == i, items[i].Clickable, items[i].Enabled, cursorPos));
                        visibleRangeHigh = i;
                    }
                }

                // With nothing painted, the whole list counts as visible, so item invalidations
                // are not suppressed.
                if (visibleRangeHigh == -1)
                {
                    visibleRangeHigh = rectangles.Count - 1;
                }

                // Clears the clip left by the last tile's paint args so the bottom button is not
                // cut off.
                e.Graphics.ResetClip();
                if (bottomButtonMode != BottomButtonModes.Hidden)
                {
                    // Hidden is excluded above, so only the four drawn modes reach this switch.
                    switch (bottomButtonMode)
                    {
                        case BottomButtonModes.Normal:
                            Globals.Theme.DrawGradient(e.Graphics, bottomButtonRect, bottomButtonPath);
                            e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss, ContentAlignment.MiddleCenter, Globals.Theme.Font, Globals.Theme.ControlText, bottomButtonRect, bottomButtonText, GraphicsExtensions.DrawStringOverflowModes.SingleLineResize, true);
                            e.Graphics.DrawPath(Globals.Theme.ControlOutline, bottomButtonPath);
                            break;
                        case BottomButtonModes.Disabled:
                            Globals.Theme.DrawDisabledGradient(e.Graphics, bottomButtonRect, bottomButtonPath);
                            e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss, ContentAlignment.MiddleCenter, Globals.Theme.Font, Globals.Theme.ControlTextDisabled, bottomButtonRect, bottomButtonText, GraphicsExtensions.DrawStringOverflowModes.SingleLineResize, true);
                            e.Graphics.DrawPath(Globals.Theme.ControlOutline, bottomButtonPath);
                            break;
                        case BottomButtonModes.Hover:
                            Globals.Theme.DrawGradient(e.Graphics, bottomButtonRect, bottomButtonPath);
                            e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss, ContentAlignment.MiddleCenter, Globals.Theme.Font, Globals.Theme.ControlTextDark, bottomButtonRect, bottomButtonText, GraphicsExtensions.DrawStringOverflowModes.SingleLineResize, true);
                            e.Graphics.DrawPath(Globals.Theme.ControlOutlineDark, bottomButtonPath);
                            break;
                        case BottomButtonModes.Down:
                            Globals.Theme.DrawGradientInverse(e.Graphics, bottomButtonRect, bottomButtonPath);
                            e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss, ContentAlignment.MiddleCenter, Globals.Theme.Font, Globals.Theme.ControlText, bottomButtonRect, bottomButtonText, GraphicsExtensions.DrawStringOverflowModes.SingleLineResize, true);
                            GraphicsPath toBePath = (GraphicsPath)bottomButtonPath.Clone();
                            toBePath.Scale(-1);
                            e.Graphics.DrawPath(Globals.Theme.ControlShadow, toBePath);
                            e.Graphics.DrawPath(Globals.Theme.ControlOutline, bottomButtonPath);
                            break;
                    }
                }
            }

            /// <summary>
            /// The bottom button takes priority: while the cursor is over it, it switches to Hover
            /// and tile hover is not updated. Otherwise the current hover tile is checked first, so
            /// moving inside one tile only repaints tiles that track the mouse; the full scan runs
            /// only when the cursor leaves that tile.
            /// </summary>
            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);

                Point cursorPos = PointToClient(Cursor.Position);

                // Disabled and Down are left unchanged. The setter repaints only when the mode
                // actually changes.
                if (bottomButtonMode == BottomButtonModes.Normal || bottomButtonMode == BottomButtonModes.Hover)
                {
                    if (bottomButtonRect.Contains(cursorPos))
                    {
                        BottomButtonMode = BottomButtonModes.Hover;
                        return;
                    }
                    else
                    {
                        BottomButtonMode = BottomButtonModes.Normal;
                    }
                }

                // The bounds check covers a hoverIndex that no longer exists after items were
                // removed.
                if (hoverIndex > -1 && hoverIndex < rectangles.Count)
                {
                    RectangleF hItem = rectangles[hoverIndex];
                    if (hItem.Contains(cursorPos))
                    {
                        // Tiles with MouseMonitoring set draw cursor-dependent content, so they
                        // are repainted on every move inside and once more on the way out.
                        if (items[hoverIndex].MouseMonitoring && items[hoverIndex].Enabled)
                        {
                            items[hoverIndex].Invalidate();
                        }
                        return;
                    }
                    else
                    {
                        if (items[hoverIndex].MouseMonitoring && items[hoverIndex].Enabled)
                        {
                            items[hoverIndex].Invalidate();
                        }
                    }
                }

                // First rectangle containing the cursor wins. Tiles do not overlap because the
                // flow grid marks their blocks as taken.
                for (int i = 0; i < rectangles.Count;i++)
                {
                    if (rectangles[i].Contains(cursorPos))
                    {
                        hoverIndex = i;
                        Invalidate();
                        return;
                    }
                }

                // No rectangles has been hovered, deselect hover
                bool hadChanged = !(hoverIndex == -1);
                hoverIndex = -1;
                if (hadChanged)
                {
                    Invalidate();
                }
            }

            /// <summary>
            /// Finishes a press. The bottom button is handled first; otherwise the release counts
            /// as a click only if it happens on the tile that was pressed.
            /// </summary>
            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);

                // A button released outside its rectangle returns to Normal and the release goes
                // on to the tile logic below.
                if (bottomButtonMode == BottomButtonModes.Down)
                {
                    BottomButtonMode = BottomButtonModes.Normal;
                    if (bottomButtonRect.Contains(e.Location))
                    {
                        CoreGridView canvas = (CoreGridView)Parent;
                        if (canvas.BottomButtonClicked != null)
                        {
                            canvas.BottomButtonClicked();
                        }
                        return;
                    }
                }

                // Releasing over empty space cancels any pressed tile.
                if (hoverIndex<0 || hoverIndex >= items.Count)
                {
                    if (downIndex > -1)
                    {
                        downIndex = -1;
                        Invalidate();
                    }
                    return;
                }
                if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
                {
                    // Selection happens before the event is raised, so handlers already see the
                    // new SelectedIndex. The middle button never selects or clicks.
                    if (hoverIndex == downIndex)
                    {                    
                        bool sc = !(selectedIndex == hoverIndex);
                        // Clicking the already selected tile does not re-set the selection or
                        // raise SelectedIndexChanged again.
                        if (sc && items[hoverIndex].Clickable && items[hoverIndex].Enabled)
                        {
                            SelectedIndex = hoverIndex;
                        }
                        downIndex = -1;

                        if (Parent != null)
                        {
                            if (e.Button == MouseButtons.Right)
                            {
                                CoreGridView p = (CoreGridView)Parent;                                
                                if (p.ItemRightClicked != null && items[hoverIndex].Clickable && items[hoverIndex].Enabled)
                                {
                                    // The hover is cleared before the handler runs, so a handler
                                    // that opens a dialog leaves the tile drawn without hover; the
                                    // index is saved in h for the event.
                                    int h = hoverIndex;
                                    hoverIndex = -1;
                                    DateTime n = DateTime.UtcNow;
                                    TimeSpan diff = n.Subtract(lastOnChosen);
                                    // Any click within 400 ms of the last reported one is dropped,
                                    // which filters double-clicks and repeat clicks.
                                    if (diff.TotalMilliseconds > 400)
                                    {
                                        // Clicked returning true means the item handled the click
                                        // itself, as the browser and loading tiles do, and no
                                        // event is raised. It is only asked when the event has
                                        // subscribers.
                                        if (!items[h].Clicked(PointToClient(Cursor.Position), e.Button))
                                        {
                                            lastOnChosen = DateTime.UtcNow;
                                            p.ItemRightClicked(h);
                                        }
                                    }
                                }
                            }
                            else if (e.Button == MouseButtons.Left)
                            {
                                CoreGridView p = (CoreGridView)Parent;                                
                                if (p.ItemChosen != null && items[hoverIndex].Clickable && items[hoverIndex].Enabled)
                                {
                                    int h = hoverIndex;
                                    hoverIndex = -1;                                    
                                    if(DateTime.UtcNow.Subtract(lastOnChosen).TotalMilliseconds > 400)
                                    {
                                        if(!items[h].Clicked(PointToClient(Cursor.Position), e.Button))
                                        {
                                            lastOnChosen = DateTime.UtcNow;
                                            p.ItemChosen(h);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Records which tile, or the bottom button, the press started on. Left and right
            /// buttons only; the release is matched in OnMouseUp.
            /// </summary>
            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
                {
                    if (bottomButtonMode == BottomButtonModes.Normal || bottomButtonMode == BottomButtonModes.Hover)
                    {
                        if (bottomButtonRect.Contains(e.Location))
                        {
                            BottomButtonMode = BottomButtonModes.Down;
                            return;
                        }
                    }

                    if (hoverIndex < 0)
                    {
                        bool downChanged = !(downIndex == -1);
                        downIndex = -1;
                        if (downChanged)
                        {
                            Invalidate();
                        }
                        return;
                    }
                    else
                    {
                        bool downChanged = !(downIndex == hoverIndex);
                        downIndex = hoverIndex;
                        if (downChanged)
                        {
                            Invalidate();
                        }
                    }
                }
            }

            /// <summary>
            /// Drops hover when the cursor leaves so no tile stays highlighted. downIndex is kept
            /// until the next release or press.
            /// </summary>
            protected override void OnMouseLeave(EventArgs e)
            {
                base.OnMouseLeave(e);
                bool hoverChanged = !(hoverIndex == -1);
                hoverIndex = -1;
                if (hoverChanged)
                {
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// First-fit packer that places tiles on a grid of 23 px blocks with 3 px gaps, filling
        /// each row left to right from the top. A new instance is used for each layout, because its
        /// occupancy grid and miny hold state from earlier placements.
        /// </summary>
        public class CoreGridViewFlowGrid
        {
            /// <summary>
            /// Block size and gap in pixels. A tile n blocks wide is n·23 + (n−1)·3 px, for example
            /// 4 blocks = 101 px.
            /// </summary>
            public const int BLOCK_WIDTH = 23;
            public const int BLOCK_HEIGHT = 23;
            public const int BLOCK_SPACING = 3;
            /// <summary>
            /// Width of the left toolbar strip in block columns, used only when leftToolbarMode is
            /// on.
            /// </summary>
            public const int LEFT_TOOLBAR_BLOCK_WIDTH = 2;

            private int width; // Width of the entire thing.

            /// <summary>
            /// One more than the number of columns that fit. IsAvailable rejects any rectangle
            /// whose Right reaches this value, so tiles use columns 0 to _blocksWide − 2.
            /// </summary>
            private int _blocksWide;

            private bool leftToolbarMode = false;

            public int BlocksPerRow
            {
                get
                {
                    return _blocksWide;
                }
            }

            public bool LeftToolbarMode
            {
                get { return leftToolbarMode; }
                set { leftToolbarMode = value; }
            }

            /// <summary>
            /// Lowest row a search may start from. It rises past each full-width tile so later
            /// tiles are never placed above it.
            /// </summary>
            private int miny;

            /// <summary>
            /// Occupancy rows, one bool per column. New rows are added on demand by IsAvailable and
            /// SetRectangleTaken.
            /// </summary>
            private List<bool[]> grid = new List<bool[]>();

            /// <summary>
            /// Finds the smallest column count that overflows the width. For width 200, 7 blocks
            /// take 7·23 + 6·3 = 179 px and 8 take 205 px, so _blocksWide is 8 and 7 columns are
            /// usable.
            /// </summary>
            public CoreGridViewFlowGrid(int width, bool leftToolbarMode)
            {
                this.width = width;
                this.leftToolbarMode = leftToolbarMode;

                if (this.width < BLOCK_WIDTH)
                {
                    _blocksWide = 0;
                }
                else
                {
                    int wr = 0;
                    // Ends at the first wr where wr + 1 blocks no longer fit.
                    while (true)
                    {
                        if (((wr + 1) * BLOCK_WIDTH + wr * BLOCK_SPACING) > width)
                        {
                            _blocksWide = (wr + 1);
                            break;
                        }
                        wr++;
                    }
                }
                
                // The grid starts with a single empty row.
                grid.Add(new bool[_blocksWide]);
            }

            /// <summary>
            /// Returns one rectangle per item, in item order, placing each as high and then as far
            /// left as it fits. Items with zero width or height keep the default empty rectangle
            /// and take no space.
            /// </summary>
            public RectangleF[] GetRectangles(CoreGridViewItem[] items)
            {
                RectangleF[] rects = new RectangleF[items.Length];
                for (int i = 0; i < items.Length; i++)
                {
                    int blocksWide = items[i].BlocksWide;
                    int blocksHigh = items[i].BlocksHigh;
                    // Zero-sized items are skipped, so later tiles can take the space they would
                    // have used.
                    if (blocksWide == 0 || blocksHigh == 0)
                    {
                        continue;
                    }
                    // Full-width (-1) and oversize tiles are given every usable column, or every
                    // usable column right of the toolbar strip in toolbar mode, where a tile too
                    // wide for those columns is narrowed too. With 7 usable columns that is 7
                    // blocks, or 5.
                    if (blocksWide >= _blocksWide || blocksWide < 0
                        || (leftToolbarMode && blocksWide > LEFT_TOOLBAR_BLOCK_WIDTH && blocksWide > _blocksWide - LEFT_TOOLBAR_BLOCK_WIDTH - 1))
                    {
                        if (leftToolbarMode)
                        {
                            blocksWide = _blocksWide - 2 - 1;
                        }
                        else
                        {
                            blocksWide = _blocksWide - 1;
                        }
                    }
                    // Only items that truly report -1 reserve their rows; a tile clamped down from
                    // an oversize width does not raise miny.
                    rects[i] = GridRectangleToRealRectangle(GetAvailableGridRectangle(blocksWide, blocksHigh, items[i].BlocksWide == -1));
                }
                return rects;
            }

            /// <summary>
            /// Gets an available area for a rectangle of the given width.
            /// </summary>
            /// <param name="width">The rectangle's width in blocks.</param>
            /// <param name="height">The rectangle's height in blocks.</param>
            /// <param name="isFullWidth">Whether or not the given width is of full width of the grid.</param>
            /// <returns></returns>
            private Rectangle GetAvailableGridRectangle(int width, int height, bool isFullWidth)
            {
                // Searches row by row from miny and, within a row, from the left, then claims the
                // first free spot. There is no row limit, because the grid grows as rows are
                // tested.
                int ty = miny;
                while (true)
                {
                    // Stops at positions where the tile could still fit inside _blocksWide
                    // columns. IsAvailable applies the tighter one-column limit.
                    for (int tx = 0; tx < _blocksWide-(width-1); tx++)
                    {
                        Rectangle testRect = new Rectangle(tx, ty, width, height);
                        if (IsAvailable(testRect))
                        {
                            SetRectangleTaken(testRect);
                            // Moving miny to the row after the tile's top stops any later tile
                            // from filling gaps above a full-width tile such as a group header.
                            if (isFullWidth)
                            {
                                miny = ty + 1;
                            }
                            return testRect;
                        }
                    }
                    ty++;
                }
            }

            /// <summary>
            /// Whether or not the area described by the given rectangle is available.
            /// </summary>
            /// <param name="rect"></param>
            /// <returns></returns>
            private bool IsAvailable(Rectangle rect)
            {
                // Right is exclusive, so this keeps the last column free: with _blocksWide 8 the
                // rightmost possible block is column 6.
                if (rect.Right >= _blocksWide)
                {
                    return false;
                }
                if (rect.Left < 0)
                {
                    return false;
                }
                if (rect.Top < 0)
                {
                    return false;
                }
                // Rows are added before the scan so the loop below can read every row it touches.
                if (rect.Bottom >= grid.Count)
                {
                    while (grid.Count <= rect.Bottom)
                    {
                        grid.Add(new bool[_blocksWide]);
                    }
                }
                for (int y = rect.Y; y < rect.Bottom; y++)
                {
                    for (int x = rect.X; x < rect.Right; x++)
                    {
                        // In toolbar mode only tiles exactly LEFT_TOOLBAR_BLOCK_WIDTH wide may use
                        // columns 0 and 1, and such tiles may use nothing else. Wider tiles are
                        // pushed right of the strip and narrower ones are left to the grid check.
                        if (leftToolbarMode && x<LEFT_TOOLBAR_BLOCK_WIDTH && rect.Width > LEFT_TOOLBAR_BLOCK_WIDTH)
                        {
                            
                            return false;
                        }
                        if (LeftToolbarMode && (x>=LEFT_TOOLBAR_BLOCK_WIDTH && rect.Width == LEFT_TOOLBAR_BLOCK_WIDTH))
                        {
                            return false;
                        }
                        if (grid[y][x] == true)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }

            /// <summary>
            /// Marks the tile's blocks as used, repeating the bounds rules of IsAvailable so an
            /// out-of-range rectangle marks nothing.
            /// </summary>
            private void SetRectangleTaken(Rectangle rect)
            {
                if (rect.Right >= _blocksWide)
                {
                    return;
                }
                if (rect.Left < 0)
                {
                    return;
                }
                if (rect.Top < 0)
                {
                    return;
                }
                if (rect.Bottom >= grid.Count)
                {
                    while (grid.Count <= rect.Bottom)
                    {
                        grid.Add(new bool[_blocksWide]);
                    }
                }
                for (int y = rect.Y; y < rect.Bottom; y++)
                {
                    for (int x = rect.X; x < rect.Right; x++)
                    {
                        this.grid[y][x] = true;
                    }
                }
            }

            /// <summary>
            /// Converts blocks to pixels, adding a 3 px gap above the first row. Grid (1, 2, 4, 4)
            /// becomes x = 26, y = 2·26 + 3 = 55, width = height = 4·23 + 3·3 = 101.
            /// </summary>
            private RectangleF GridRectangleToRealRectangle(Rectangle gridRectangle)
            {
                return new RectangleF(gridRectangle.X * BLOCK_WIDTH + gridRectangle.X * BLOCK_SPACING,
                    gridRectangle.Y * BLOCK_HEIGHT + gridRectangle.Y * BLOCK_SPACING + BLOCK_SPACING,
                    (gridRectangle.Width * BLOCK_WIDTH) + (gridRectangle.Width - 1) * BLOCK_SPACING,
                    (gridRectangle.Height * BLOCK_HEIGHT) + (gridRectangle.Height - 1) * BLOCK_SPACING);
            }
        }

        /// <summary>
        /// Base tile that sets its block size through ItemSize, draws a themed box with text, icon
        /// and progress bar, and repaints only its own area. Subclasses change the size, paint,
        /// lazy loading, or click handling through the virtual members.
        /// </summary>
        public class CoreGridViewItem : IComparable<CoreGridViewItem>, IDisposable
        {
            /// <summary>
            /// The canvas that holds this item. The item collection sets it on insert and clears it
            /// on removal.
            /// </summary>
            private CoreGridViewCanvas parent;

            public CoreGridViewCanvas Parent
            {
                get { return parent; }
                set
                {
                    bool changed = !(parent == value);

                    parent = value;

                    if (changed)
                    {
                        OnParentChanged();
                    }
                }
            }

            /// <summary>
            /// Returns true in tiles whose drawing depends on the cursor position; the canvas then
            /// repaints them on every mouse move inside them.
            /// </summary>
            public virtual bool MouseMonitoring { get { return false; } }

            /// <summary>
            /// Hook called when the canvas changes. Tiles that host child controls move them
            /// between canvases here.
            /// </summary>
            protected virtual void OnParentChanged()
            {
            }

            private int progressPercent = 0;

            /// <summary>
            /// Values above 0 draw a bar along the top edge whose length is this many percent of
            /// the tile width.
            /// </summary>
            public int ProgressPercent
            {
                get { return progressPercent; }
                set
                {
                    progressPercent = value;
                    Invalidate();
                }
            }
            /// <summary>
            /// Repaints just this tile's area when it lies in the range painted last time, and does
            /// nothing while detached or off-screen, so setters can call it before the item is
            /// added.
            /// </summary>
            public virtual void Invalidate()
            {
                if (!IsVisible())
                {
                    return;
                }
                int i = parent.Items.IndexOf(this);
                RectangleF rf = parent.rectangles[i];
                // Rounded outward and grown by 1 px on every side to cover anti-aliased edges:
                // (26.5, 3, 101, 101) becomes (25, 2, 103, 103).
                Rectangle r = new Rectangle((int)Math.Floor(rf.X) - 1, (int)Math.Floor(rf.Y) - 1, (int)Math.Ceiling(rf.Width) + 2, (int)Math.Ceiling(rf.Height) + 2);
                parent.Invalidate(r);
            }

            private bool hasBeenViewed = false;
            /// <summary>
            /// Runs OnLoad once, on the first paint, not when the item is created.
            /// </summary>
            internal void Viewed()
            {
                if (!hasBeenViewed)
                {
                    hasBeenViewed = true;
                    OnLoad();
                }
            }
            protected virtual void OnLoad()
            {

            }

            /// <summary>
            /// Uses the index range of the last paint, not geometry. IndexOf makes this a linear
            /// search of the collection.
            /// </summary>
            public bool IsVisible()
            {
                if (parent == null)
                {
                    return false;
                }
                int i = parent.Items.IndexOf(this);
                if (i < parent.visibleRangeLow)
                {
                    return false;
                }
                if (i > parent.visibleRangeHigh)
                {
                    return false;
                }
                return true;
            }

            private string text = "";
            private string subText = "";
            private object tag = null;
            private Bitmap icon = null;
            private bool clickable = true;
            private bool enabled = true;
            private bool expandsOnHover = true;
            /// <summary>
            /// How the main text handles overflow in the base paint. Subclasses may change it in
            /// their constructors.
            /// </summary>
            protected GraphicsExtensions.DrawStringOverflowModes overFlowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;

            public CoreGridViewItem()
            {
            }

            public string Text
            {
                get { return text; }
                set { text = value; Invalidate(); }
            }
            public string SubText
            {
                get { return subText; }
                set { subText = value; Invalidate(); }
            }
            public object Tag
            {
                get { return tag; }
                set { tag = value; }
            }
            /// <summary>
            /// Stores the result of Resize to 16×16 and SetOpacity(80) in place of the bitmap
            /// passed in, and disposes it in Dispose.
            /// </summary>
            public Bitmap Icon
            {
                get { return icon; }
                set { icon = value.Resize(new Size(16, 16)).SetOpacity(80); Invalidate(); }
            }

            /// <summary>
            /// Named tile shapes. BlocksWide and BlocksHigh convert them to block counts, and
            /// FullWidth spans the whole row.
            /// </summary>
            public enum ItemSizes
            {
                Normal,
                Large,
                Wide,
                LargeWide,
                Tall,
                LargeTall,
                Small,
                SmallWide,
                SmallVeryWide,
                FullWidth,
                LargeVeryWide,
                ExtraLarge
            }

            private ItemSizes itemSize;
            /// <summary>
            /// A change first notifies subclasses and then re-runs the whole layout, because the
            /// tile's footprint has changed.
            /// </summary>
            public ItemSizes ItemSize
            {
                get { return itemSize; }
                set
                {
                    bool changed = !(itemSize == value);
                    itemSize = value;
                    if (changed)
                    {
                        ItemSizeChanged();
                        if (parent != null)
                        {
                            parent.UpdateRectangles();
                        }
                    }
                }
            }
            /// <summary>
            /// Returns true to consume a click so that ItemChosen and ItemRightClicked are not
            /// raised.
            /// </summary>
            internal virtual bool Clicked(Point cursorLocation, MouseButtons button)
            {
                return false;
            }
            /// <summary>
            /// Returns true to stop the pressed tile from shrinking by 1 px, which keeps the bounds
            /// of hosted controls steady.
            /// </summary>
            internal virtual bool BeforeClicked(Point cursorLocation)
            {
                return false;
            }

            protected virtual void ItemSizeChanged()
            {

            }

            /// <summary>
            /// Width in blocks for the current size. -1 means the full row, and values wider than
            /// the grid are clamped during layout.
            /// </summary>
            public virtual int BlocksWide
            {
                get
                {
                    switch (itemSize)
                    {
                        default:
                        case ItemSizes.Normal:
                            return 4;
                        case ItemSizes.Large:
                            return 8;
                        case ItemSizes.Wide:
                            return 8;
                        case ItemSizes.LargeWide:
                            return 12;
                        case ItemSizes.Tall:
                            return 4;
                        case ItemSizes.LargeTall:
                            return 8;
                        case ItemSizes.Small:
                            return 2;
                        case ItemSizes.SmallWide:
                            return 4;
                        case ItemSizes.SmallVeryWide:
                            return 8;
                        case ItemSizes.FullWidth:
                            // -1 is the full-width marker checked by
                            // CoreGridViewFlowGrid.GetRectangles.
                            return -1;
                        case ItemSizes.LargeVeryWide:
                            return 16;
                        case ItemSizes.ExtraLarge:
                            return 20;
                    }
                }
            }

            /// <summary>
            /// Height in blocks. Full-width tiles are 2 blocks, which is 49 px.
            /// </summary>
            public virtual int BlocksHigh
            {
                get
                {
                    switch (itemSize)
                    {
                        default:
                        case ItemSizes.Normal:
                            return 4;
                        case ItemSizes.Large:
                            return 8;
                        case ItemSizes.Wide:
                            return 4;
                        case ItemSizes.LargeWide:
                            return 8;
                        case ItemSizes.Tall:
                            return 8;
                        case ItemSizes.LargeTall:
                            return 12;
                        case ItemSizes.Small:
                            return 2;
                        case ItemSizes.SmallWide:
                            return 2;
                        case ItemSizes.SmallVeryWide:
                            return 2;
                        case ItemSizes.FullWidth:
                            return 2;
                        case ItemSizes.LargeVeryWide:
                            return 8;
                        case ItemSizes.ExtraLarge:
                            return 12;
                    }
                }
            }

            public bool Clickable
            {
                get { return clickable; }
                set { clickable = value; Invalidate(); }
            }
            public bool Enabled
            {
                get { return enabled; }
                set { enabled = value; Invalidate(); }
            }
            /// <summary>
            /// When false, the tile keeps its resting inset while hovered; see
            /// CoreGridViewItemPaintEventArgs.
            /// </summary>
            public bool ExpandsOnHover
            {
                get { return expandsOnHover; }
                set { expandsOnHover = value; } 
            }

            /// <summary>
            /// Default tile look: inverse gradient when selected, gradient when clickable, a flat
            /// fill otherwise. Then an outline, an optional icon at the top right, the text at the
            /// bottom left, and an optional progress bar.
            /// </summary>
            public virtual void OnPaint(CoreGridViewItemPaintEventArgs e)
            {
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(e.Rectangle);
                if (e.Selected)
                {
                    Globals.Theme.DrawGradientInverse(e.Graphics, e.Rectangle, path);
                }
                else if (e.Clickable)
                {
                    Globals.Theme.DrawGradient(e.Graphics, e.Rectangle, path);
                }
                else
                {
                    e.Graphics.FillRectangle(Globals.Theme.ContainerBackground, e.Rectangle);
                }
                // Width and height are reduced by 1 because DrawRectangle draws one pixel past the
                // given size.
                e.Graphics.DrawRectangle(e.Selected ? Globals.Theme.ControlOutlineDark : Globals.Theme.ControlOutline, e.Rectangle.Location.X, e.Rectangle.Location.Y, e.Rectangle.Size.Width - 1, e.Rectangle.Size.Height - 1);

                if (icon != null)
                {
                    // The icon sits 8 px from the right edge and 5 px from the top.
                    e.Graphics.DrawImage(icon, new PointF((e.Rectangle.Right - Icon.Width - 8), e.Rectangle.Y + 5));
                }

                if (subText == "")
                {
                    // A pressed Small tile gets a font 2 px smaller.
                    e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.Normal, ContentAlignment.BottomLeft, (ItemSize == ItemSizes.Small && e.Down) ? new Font(Globals.Theme.Font.FontFamily, Globals.Theme.Font.Size - 2, GraphicsUnit.Pixel) : Globals.Theme.Font, e.Enabled ? Globals.Theme.ControlText : Globals.Theme.ControlTextDisabled, new RectangleF(e.Rectangle.X + 5, e.Rectangle.Y + 5, e.Rectangle.Width - 10, e.Rectangle.Height - 10), text, overFlowMode, true);
                }
                else
                {
                    // The subtext is drawn first at the bottom; its returned rectangle sets the
                    // left edge of the main text and shortens its area so the main text sits above
                    // it.
                    var p = e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss, ContentAlignment.BottomLeft, new Font(Globals.Theme.Font.FontFamily, Globals.Theme.Font.Size - 2, GraphicsUnit.Pixel), Globals.Theme.ControlText, e.Rectangle.Scale(-5), subText, GraphicsExtensions.DrawStringOverflowModes.SingleLineResize, true);
                    e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.Normal, ContentAlignment.BottomLeft, Globals.Theme.Font, e.Enabled ? Globals.Theme.ControlText : Globals.Theme.ControlTextDisabled, new RectangleF(p.X, e.Rectangle.Y + 5, e.Rectangle.Width - 10, e.Rectangle.Height - p.Height - 10), text, overFlowMode, true);
                }

                if (ProgressPercent > 0)
                {
                    RectangleF r = e.Rectangle;
                    // Two pixels high. At 50 % on a tile 97 px wide after the inset, the bar is 97
                    // × 0.5 − 1 = 47.5 px.
                    RectangleF nR = new RectangleF(r.X, e.Rectangle.Y,e.Rectangle.Width * ((float)(ProgressPercent/100.0))-1,2);
                    e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(150,Color.DarkBlue)),nR); 
                }
            }

            /// <summary>
            /// Compares this item to another item object.
            /// </summary>
            public int CompareTo(CoreGridViewItem other)
            {
                // Compares by Text with string.CompareTo, which is culture-sensitive.
                // CoreGridViewItemCollection.Sort uses it.
                return this.text.CompareTo(other.text);
            }

            /// <summary>
            /// Releases the icon the item created in the Icon setter.
            /// </summary>
            public virtual void Dispose()
            {
                if (icon != null)
                {
                    icon.Dispose();
                }
            }

            /// <summary>
            /// Paint state for a single tile. The constructor works out the final drawing rectangle
            /// from the hover and press state and clips the shared Graphics to it.
            /// </summary>
            public class CoreGridViewItemPaintEventArgs
            {
                private RectangleF rect;
                private Graphics graphics;
                private bool hovered;
                private PointF hoverPoint;
                private bool selected;
                private bool down;
                private bool clickable;
                private bool enabled;

                public CoreGridViewItemPaintEventArgs(Graphics g, CoreGridViewItem item, RectangleF rect, bool hovered, bool selected, bool down, bool clickable, bool enabled, Point cursorLocation)
                {
                    this.rect = rect;
                    this.graphics = g;
                    this.hovered = hovered;
                    this.selected = selected;
                    this.down = down;
                    this.clickable = clickable;
                    this.enabled = enabled;

                    // Tiles that are not clickable or are disabled never look hovered, selected or
                    // pressed.
                    if (!item.clickable || !item.enabled)
                    {
                        this.hovered = false;
                        this.selected = false;
                        this.down = false;
                    }

                    // Uses the hovered argument as passed, before the override above. HoverPoint
                    // hides it again when the final state is not hovered.
                    if (this.rect.Contains(cursorLocation) && hovered == true)
                    {
                        hoverPoint = cursorLocation;
                    }
                    else
                    {
                        hoverPoint = PointF.Empty;
                    }
                    // A resting tile is inset by 2 px on every side, so a hovered tile that
                    // expands looks 4 px larger: 101 px resting becomes 97, hovered stays 101.
                    if (!this.hovered || this.down || !item.ExpandsOnHover)
                    {
                        this.rect = new RectangleF(this.rect.X + 2, this.rect.Y + 2, this.rect.Width - 4, this.rect.Height - 4);
                    }
                    // Pressing shrinks the tile by a further 1 px per side (97 to 95) unless
                    // BeforeClicked asks for steady bounds.
                    if (this.hovered && this.down && !item.BeforeClicked(cursorLocation))
                    {
                        this.rect.X += 1;
                        this.rect.Y += 1;
                        this.rect.Width -= 2;
                        this.rect.Height -= 2;
                    }
                    // The clip stays on the shared Graphics after this, which is why the canvas
                    // resets it after the tile loop.
                    graphics.SetClip(this.rect);
                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                }

                public RectangleF Rectangle
                {
                    get { return rect; }
                }

                public Graphics Graphics
                {
                    get { return graphics; }
                }

                public bool Hovered
                {
                    get { return hovered; }
                }

                /// <summary>
                /// (0, 0) whenever the tile is not hovered.
                /// </summary>
                public PointF HoverPoint
                {
                    get { return hovered ? hoverPoint : new PointF(0, 0); }
                }

                public bool Selected
                {
                    get { return selected; }
                }

                public bool Down
                {
                    get { return down; }
                }

                public bool Clickable
                {
                    get { return clickable; }
                }

                public bool Enabled
                {
                    get { return enabled; }
                }
            }
        }

        /// <summary>
        /// Picture tile that cross-fades between its images at random intervals and lays its title
        /// over a dark band. Two UI-thread timers drive it: imageSwitcher picks the next image and
        /// imageMover runs the short fade.
        /// </summary>
        public class SlideshowItem : CoreGridViewItem, IDisposable
        {
            /// <summary>
            /// Fade length in imageMover steps of 1.5, and also the fixed downward shift of the
            /// centred image.
            /// </summary>
            private const float MAX_IMAGE_OFFSET = 6.0f;
            /// <summary>
            /// Shared by all slideshow tiles, so their intervals differ and they do not switch
            /// together.
            /// </summary>
            static Random rnd = new Random();

            /// <summary>
            /// Chooses the larger size bound, 450×300 instead of 220×220, when images are stored.
            /// </summary>
            protected bool bigMode = false;

            List<Bitmap> images = new List<Bitmap>();

            #region "Brushes"
            /// <summary>
            /// Semi-transparent overlays: a dark band behind the title, a light wash on hover and a
            /// dark wash while pressed.
            /// </summary>
            protected SolidBrush textBackgroundBrush = new SolidBrush(Color.FromArgb(160, Color.Black));
            protected SolidBrush textBackgroundBrushHover = new SolidBrush(Color.FromArgb(30, Color.White));
            protected SolidBrush textBackgroundBrushDown = new SolidBrush(Color.FromArgb(140, Color.Black));
            Pen hoverOutline = new Pen(Color.FromArgb(170, Color.DarkGray), 2);
            #endregion

            static bool hasErrored = false;

            private bool changeImages = true;

            private int currentImageIndex = 0;

            /// <summary>
            /// Fires when it is time for the next image. SetImage restarts it with a new random
            /// interval each time.
            /// </summary>
            private Timer imageSwitcher;

            /// <summary>
            /// Disposes every stored image along with the brushes, pen and both timers, and leaves
            /// images null.
            /// </summary>
            public override void Dispose()
            {
                base.Dispose();
                for (int i = 0; i < images.Count; i++)
                {
                    images[i].Dispose();
                }
                images.Clear();
                images = null;
                textBackgroundBrush.Dispose();
                textBackgroundBrushHover.Dispose();
                textBackgroundBrushDown.Dispose();
                hoverOutline.Dispose();
                imageSwitcher.Dispose();
                
                imageMover.Dispose();
            }

            public SlideshowItem(string title, Bitmap[] images)
                : this(title, images, false)
            {
            }

            /// <summary>
            /// The timers are created before SetInfo because SetInfo starts and stops them.
            /// </summary>
            public SlideshowItem(string title, Bitmap[] images, bool bigMode)
            {
                ItemSize = ItemSizes.Normal;
                imageSwitcher = new Timer();
                // Only a starting value; SetImage picks a new interval before the timer first
                // runs.
                imageSwitcher.Interval = rnd.Next(4000, 30000);
                imageSwitcher.Tick += imageSwitcher_Tick;

                imageMover = new Timer();
                // 30 ms ticks of 1.5 each make the 0 to 6 fade take about four ticks, roughly 120
                // ms.
                imageMover.Interval = 30;
                imageMover.Tick += imageMover_Tick;
                
                this.bigMode = bigMode;
                SetInfo(title, images);
            }

            /// <summary>
            /// Replaces the title and images. Each bitmap is scaled down to the size bound or
            /// passed to Copy, and one that throws is skipped. The first usable image is shown at
            /// once and without a fade.
            /// </summary>
            protected void SetInfo(string title, Bitmap[] images)
            {
                Text = title;
                this.images = new List<Bitmap>();
                bool changeImageOnLoad = false;
                for (int i = 0; i < images.Length; i++)
                {
                    try
                    {
                        if (images[i] != null && !hasErrored)
                        {
                            // Only images larger than the bound in either dimension go through
                            // ResizeConstrained; smaller ones keep their size.
                            if (bigMode)
                            {
                                if (images[i].Width > 450 || images[i].Height > 300)
                                {
                                    this.images.Add(images[i].ResizeConstrained(new Size(450, 300)));
                                }
                                else
                                {
                                    this.images.Add(images[i].Copy());
                                }
                            }
                            else
                            {
                                if (images[i].Width > 220 || images[i].Height > 220)
                                {
                                    this.images.Add(images[i].ResizeConstrained(new Size(220, 220)));
                                }
                                else
                                {
                                    this.images.Add(images[i].Copy());
                                }
                            }

                            // Shows the first image as soon as it is stored. The DoEvents calls
                            // let the canvas repaint while the remaining images are processed.
                            if (i == 0)
                            {
                                if (Parent != null)
                                {
                                    Parent.Invalidate();
                                    Application.DoEvents();
                                }
                                SetImage(0, true);
                                changeImageOnLoad = true;
                                if (Parent != null)
                                {
                                    Parent.Invalidate();
                                    Application.DoEvents();
                                }
                            }
                        }
                    }
                    catch
                    {
                        // A bitmap that fails to resize or copy is dropped and the loop goes on.
                        continue;
                    }
                }
                images = null;

                // No image was shown above, for example when the first entry is null, so the
                // switcher is started here on a normal interval.
                if (!changeImageOnLoad)
                {
                    SetImage(0, false);
                }

                // Setting the offset to its maximum and stopping the mover shows the current image
                // at full opacity with no fade after new content arrives.
                imageOffset = MAX_IMAGE_OFFSET;
                imageMover.Stop();
            }

            /// <summary>
            /// On attaching to a canvas the slideshow restarts at the first image, shown fully.
            /// </summary>
            protected override void OnParentChanged()
            {
                base.OnParentChanged();
                if (Parent != null)
                {
                    SetImage(0, false);
                    imageOffset = MAX_IMAGE_OFFSET;
                    imageMover.Stop();
                }
            }

            /// <summary>
            /// Invoked when the image changes.
            /// </summary>
            private void imageSwitcher_Tick(object sender, EventArgs e)
            {
                if (changeImages)
                {
                    NextImage();
                }
            }

            /// <summary>
            /// Advances with wrap-around: with three images, index 2 moves to 0. Lists of zero or
            /// one image stay as they are.
            /// </summary>
            private void NextImage()
            {
                if (images.Count == 1 || images.Count == 0)
                {
                    return;
                }
                if (currentImageIndex < 0)
                {
                    currentImageIndex = 0;
                    SetImage(0);
                    return;
                }
                int nextIndex = currentImageIndex + 1;
                if (nextIndex >= images.Count)
                {
                    nextIndex = 0;
                }
                SetImage(nextIndex);
            }

            /// <summary>
            /// The image shown before the current one, with wrap-around (index 0 with three images
            /// gives 2), or -1 when there is none. It is drawn under the fading image.
            /// </summary>
            int PreviousIndex
            {
                get
                {
                    if (currentImageIndex == -1)
                    {
                        return -1;
                    }
                    if (currentImageIndex == 0)
                    {
                        return images.Count - 1;
                    }
                    return currentImageIndex - 1;
                }
            }

            /// <summary>
            /// Shows image index, starts the fade from transparent and picks the time until the
            /// next switch.
            /// </summary>
            void SetImage(int index, bool initial = false)
            {
                imageSwitcher.Stop();
                imageMover.Stop();
                if (images.Count <= 0)
                {
                    currentImageIndex = -1;
                }
                if (initial)
                {
                    // Next(1, 5) returns 1 to 4, so one first image in four switches after 1 to 3
                    // s and the rest after 8 to 30 s, which staggers a freshly filled grid.
                    if (rnd.Next(1, 5) == 1)
                    {
                        imageSwitcher.Interval = rnd.Next(1000, 3000);
                    }
                    else
                    {
                        imageSwitcher.Interval = rnd.Next(8000, 30000);
                    }
                }
                else
                {
                    imageSwitcher.Interval = rnd.Next(8000, 30000);
                }
                // Starting at 0 means the new image begins fully transparent over the previous
                // one.
                imageOffset = 0;
                imageMover.Start();
                imageSwitcher.Start();
                currentImageIndex = index;
                Invalidate();
            }

            /// <summary>
            /// Invoked when the image has moved.
            /// </summary>
            private void imageMover_Tick(object sender, EventArgs e)
            {
                // Each tick adds 1.5 and repaints: 0, 1.5, 3, 4.5, 6, after which the timer stops.
                if (imageOffset < MAX_IMAGE_OFFSET)
                {
                    imageOffset += 1.5f;
                    Invalidate();
                }
                else
                {
                    imageMover.Stop();
                }
            }

            bool fillImage = false;
            /// <summary>
            /// Whether or not the image should be filled completely.
            /// </summary>
            public bool FillImage
            {
                get { return fillImage; }
                set { fillImage = value; }
            }

            /// <summary>
            /// Whether or not the images should animate and change.
            /// </summary>
            public bool ChangeImages
            {
                get { return changeImages; }
                set { changeImages = value; }
            }

            private float imageOffset;
            private Timer imageMover;

            /// <summary>
            /// Paints this item upon the given graphics path.
            /// </summary>
            public override void OnPaint(CoreGridViewItemPaintEventArgs e)
            {
                // Any exception while drawing the image is swallowed so the title, progress bar
                // and outline are still drawn.
                try
                {
                    // Fill mode stretches the current image over the whole tile with no fade.
                    if (fillImage)
                    {
                        if (images.Count > 0)
                        {
                            try
                            {
                                if (images[currentImageIndex] != null)
                                {
                                    e.Graphics.DrawImage(images[currentImageIndex], e.Rectangle);
                                }
                            }
                            catch
                            {
                                GraphicsPath path = new GraphicsPath();
                                path.AddRectangle(e.Rectangle);
                                Globals.Theme.DrawGradient(e.Graphics, e.Rectangle, path, Color.DarkGray, Color.LightGray);
                                path.Dispose();
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            if (currentImageIndex > -1 && currentImageIndex < images.Count)
                            {
                                // During a fade the previous image is drawn underneath at the
                                // position worked out from the current image's size.
                                if (imageOffset < MAX_IMAGE_OFFSET && PreviousIndex>-1)
                                {
                                    e.Graphics.DrawImage(images[PreviousIndex], (e.Rectangle.X + (e.Rectangle.Width / 2f)) - (images[currentImageIndex].Width / 2), (e.Rectangle.Y + (e.Rectangle.Height / 2f)) - (images[currentImageIndex].Height / 2) + MAX_IMAGE_OFFSET);
                                }
                                // Opacity rises with the fade step: offset 3 gives (3 / 6) × 100 =
                                // 50 %. The image is centred and shifted down by MAX_IMAGE_OFFSET.
                                e.Graphics.DrawImageTransparent(images[currentImageIndex], ((e.Rectangle.X + (e.Rectangle.Width / 2f)) - (images[currentImageIndex].Width / 2)), (e.Rectangle.Y + (e.Rectangle.Height / 2f)) - (images[currentImageIndex].Height / 2) + MAX_IMAGE_OFFSET, (imageOffset / MAX_IMAGE_OFFSET) * 100);
                            }
                            else
                            {
                                // With no valid image a grey gradient fills the tile.
                                GraphicsPath path = new GraphicsPath();
                                path.AddRectangle(e.Rectangle);
                                Globals.Theme.DrawGradient(e.Graphics, e.Rectangle, path, Color.DarkGray, Color.LightGray);
                                path.Dispose();
                            }
                        }
                        catch
                        {
                            GraphicsPath path = new GraphicsPath();
                            path.AddRectangle(e.Rectangle);
                            Globals.Theme.DrawGradient(e.Graphics, e.Rectangle, path, Color.DarkGray, Color.LightGray);
                            path.Dispose();
                        }
                    }
                }
                catch
                {
                }

                // A 5 px bar, thicker and more opaque than the base tile's.
                if (ProgressPercent > 0)
                {
                    RectangleF r = e.Rectangle;
                    RectangleF nR = new RectangleF(r.X, e.Rectangle.Y, e.Rectangle.Width * ((float)(ProgressPercent / 100.0)) - 1, 5);
                    e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(200, Color.DarkBlue)), nR);
                }

                // The title gets a hover or press wash, then a dark band behind the text, then the
                // text itself.
                if (!(Text == ""))
                {
                    if (e.Hovered && !e.Down)
                    {
                        e.Graphics.FillRectangle(textBackgroundBrushHover, e.Rectangle);
                    }
                    else if (e.Down)
                    {
                        e.Graphics.FillRectangle(textBackgroundBrushDown, e.Rectangle);
                    }
                    RectangleF textRect = e.Rectangle.Scale(-5);
                    // This call, with its last argument false, only supplies the rectangle that
                    // positions the band; the second call draws the text on top of it.
                    var r = e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.Normal, ContentAlignment.BottomLeft, Globals.Theme.Font, Brushes.White, textRect, Text, GraphicsExtensions.DrawStringOverflowModes.AutoResize, false);
                    e.Graphics.FillRectangle(textBackgroundBrush, new RectangleF(e.Rectangle.X, r.Top - 5, e.Rectangle.Width, e.Rectangle.Height - r.Height + 10));
                    e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.Normal, ContentAlignment.BottomLeft, Globals.Theme.Font, Brushes.White, textRect, Text, GraphicsExtensions.DrawStringOverflowModes.AutoResize, true);
                }
                // A dark outline is drawn last in every case, sized 1 px smaller so it stays
                // inside the tile.
                RectangleF r2 = e.Rectangle;
                var outlineRect = new Rectangle((int)r2.X, (int)e.Rectangle.Y, (int)e.Rectangle.Width - 1, (int)e.Rectangle.Height - 1);
                e.Graphics.DrawRectangle(Globals.Theme.ControlOutlineDark, outlineRect);
            }
        }

        /// <summary>
        /// Base tile with a tinted picture centred on it, grown on hover and shrunk when pressed.
        /// </summary>
        public class SilhouetteItem : CoreGridViewItem, IDisposable
        {
            private Bitmap image;
            public override void Dispose()
            {
                base.Dispose();
                image.Dispose();
            }

            public SilhouetteItem(Bitmap image)
            {
                overFlowMode = GraphicsExtensions.DrawStringOverflowModes.SingleLineResize;
                // Keeps only the result of Tint with the theme text colour and Scale(-10), and
                // disposes it in Dispose.
                this.image = image.Tint(Globals.Theme.ControlText.Color, 100).Scale(-10); 
            }

            public override void OnPaint(CoreGridViewItemPaintEventArgs e)
            {
                base.OnPaint(e);

                e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
                e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                if (image != null)
                {
                    RectangleF imageRect;
                    // Centred, and raised 4 px when there is a label so it clears the text at the
                    // bottom.
                    imageRect = new RectangleF(e.Rectangle.X + (e.Rectangle.Width / 2.0f) - (image.Width / 2), e.Rectangle.Y + (e.Rectangle.Height / 2.0f) - (image.Height / 2) - (Text == "" ? 0 : 4), image.Width, image.Height);
                    // Hover grows the picture by 2 px on each side; pressing shrinks it by 2 px on
                    // each side.
                    if (e.Hovered && !e.Down)
                    {
                        imageRect = new RectangleF(e.Rectangle.X + (e.Rectangle.Width / 2.0f) - (image.Width / 2) - 2, e.Rectangle.Y + (e.Rectangle.Height / 2.0f) - (image.Height / 2) - 2 - (Text == "" ? 0 : 4), image.Width + 4, image.Height + 4);
                    }
                    else if (e.Down)
                    {
                        imageRect = new RectangleF(e.Rectangle.X + (e.Rectangle.Width / 2.0f) - (image.Width / 2) + 2, e.Rectangle.Y + (e.Rectangle.Height / 2.0f) - (image.Height / 2) + 2 - (Text == "" ? 0 : 4), image.Width - 4, image.Height - 4);
                    }
                    e.Graphics.DrawImage(image, imageRect);
                }
            }
        }

        /// <summary>
        /// Slideshow tile whose single image is downloaded from a URL. It starts empty and shows
        /// the picture when the download completes.
        /// </summary>
        public class OnlineImageItem : SlideshowItem
        {
            public OnlineImageItem()
                : base("", new Bitmap[] { })
            {
                
            }

            public OnlineImageItem(bool BigMode)
                : base("", new Bitmap[] { }, BigMode)
            {

            }

            public OnlineImageItem(string url)
                : this()
            {
                SetImage(url);
            }

            public OnlineImageItem(string url, bool BigMode)
                : this(BigMode)
            {
                SetImage(url);
            }

            /// <summary>
            /// Starts an asynchronous download through Misc.DownloadData. The result arrives in
            /// DownloadComplete, and each call replaces the images again.
            /// </summary>
            public void SetImage(string url)
            {
                Misc.DownloadData(url, null, DownloadComplete);
            }

            /// <summary>
            /// A cancelled or failed download, or data that is no image, leaves the tile as it is.
            /// On success the bytes become a Bitmap that goes through SetInfo, keeping the current
            /// Text.
            /// </summary>
            private void DownloadComplete(object sender, System.Net.DownloadDataCompletedEventArgs e)
            {
                if (e.Cancelled)
                {
                    return;
                }
                if (e.Error != null)
                {
                    return;
                }
                Bitmap bitmap;
                try
                {
                    bitmap = new Bitmap(new System.IO.MemoryStream(e.Result));
                }
                catch (ArgumentException)
                {
                    return;
                }
                SetInfo(Text, new Bitmap[] { bitmap });
            }
        }

        /// <summary>
        /// Slideshow tile for a title id. It looks up its data only on first paint, refreshes when
        /// that data changes, and can show a status badge.
        /// </summary>
        public class TitleItem : SlideshowItem
        {
            private Managers.TitleInfoManager.TitleInfo info;
            private string titleid;
            private string fallbackTitleName;

            /// <summary>
            /// The tool lookup runs at most once per tile; these fields cache its result.
            /// </summary>
            bool hasCheckedModifyable = false;
            bool modifyable = false;

            bool showCanModify = true;
            public bool ShowCanModify
            {
                get { return showCanModify; }
                set { showCanModify = value; Invalidate(); }
            }

            bool useAnimations = true;

            public TitleItem(string titleid)
                : this(titleid, "", false)
            {

            }


            public TitleItem(string titleid, bool bigMode)
                : this(titleid, "", bigMode)
            {
            }
                
            public TitleItem(string titleid, string fallbackTitleName)
                : this(titleid, fallbackTitleName, false)
            {

            }

            public TitleItem(string titleid, string fallbackTitleName, bool bigMode)
                : this(titleid,fallbackTitleName,bigMode,true)
            {

            }

            /// <summary>
            /// Badge text that replaces the default label. When non-empty it is shown even if
            /// ShowCanModify is false.
            /// </summary>
            public string altString = "";

            /// <summary>
            /// Until the data loads, the tile shows the title id as its text and has no images.
            /// </summary>
            public TitleItem(string titleid, string fallbackTitleName, bool bigMode, bool useAnimations)
                : base(titleid, new Bitmap[] { }, bigMode)
            {
                this.fallbackTitleName = fallbackTitleName;
                this.titleid = titleid;
                this.useAnimations = useAnimations;
            }

            /// <summary>
            /// Runs on first paint through Viewed, so off-screen tiles make no lookup until they
            /// are scrolled into view.
            /// </summary>
            protected override void OnLoad()
            {
                base.OnLoad();

                info = Globals.TitleInfoManager.GetTitleInfo(titleid, false, fallbackTitleName);
                info.Changed += info_Changed;
                info_Changed();
            }

            /// <summary>
            /// Called once straight away and then on every Changed event. It uses up to three
            /// random images, or one when animations are off, and the title's name from info.
            /// </summary>
            void info_Changed()
            {
                Bitmap[] imageArray = info.GetImageArray();
                if (imageArray.Length > 0)
                {                        
                    SetInfo(info.TitleName, Misc.CreateRandomImageArray(info.GetImageArray(), useAnimations ? 3 : 1));
                }
                else
                {
                    SetInfo(info.TitleName, new Bitmap[]{ });
                }
            }

            /// <summary>
            /// Unsubscribes from Changed so the shared title info no longer calls into a disposed
            /// tile.
            /// </summary>
            public override void Dispose()
            {
                base.Dispose();
                if (info != null)
                {
                    info.Changed -= info_Changed;
                }
            }

            /// <summary>
            /// The badge appears only after the data has loaded and only on Normal and Wide tiles.
            /// </summary>
            public override void OnPaint(CoreGridViewItemPaintEventArgs e)
            {
                base.OnPaint(e);

                if (info == null)
                {
                    return;
                }

                if(showCanModify==true || altString != "" || info.IsDownloadingImages)
                {
                    if(!hasCheckedModifyable)
                    {
                        // Cached in modifyable, so later paints skip the lookup.
                        modifyable = Tools.ToolList.ToolExistsForTitle(info.TitleId);
                        hasCheckedModifyable = true;
                    }

                    if (modifyable || altString != "" || info.IsDownloadingImages)
                    {
                        if (ItemSize == CoreGridView.CoreGridViewItem.ItemSizes.Normal || ItemSize == CoreGridView.CoreGridViewItem.ItemSizes.Wide)
                        {

                            // Badge text priority: the download notice first, then altString, then
                            // the default label.
                            e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss, ContentAlignment.TopRight, new Font(Globals.Theme.Font.FontFamily, Globals.Theme.Font.Size - 2, GraphicsUnit.Pixel), Brushes.White, e.Rectangle, info.IsDownloadingImages ? "Downloading images..." : altString != "" ? altString : "Able to mod", GraphicsExtensions.DrawStringOverflowModes.SingleLineResize, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tile for a file in a browser list, showing the file name, its icon, and either its size
        /// or, when hovered, how long ago it was modified.
        /// </summary>
        public class FileItem : CoreGridViewItem
        {
            /// <summary>
            /// An item that represents a file in a file browser component.
            /// </summary>
            /// <param name="filename">The path to the file.</param>
            /// <param name="size">The size of that file in bytes.</param>
            /// <param name="created">When the file was created.</param>
            /// <param name="modified">When the file was last modified.</param>
            public FileItem(string filename, long size, DateTime created, DateTime modified)
            {
                this.name = Misc.GetNameFromPath(filename);
                this.size = size;
                this.sizeString = Misc.SizeToString(size);
                this.created = created;
                this.modified = modified;
                Text = name;

                // A small shell icon, drawn at the top left of the tile.
                fileIcon = Misc.GetFileIcon(filename, Windows.OSIcon.IconReader.IconSize.Small);
            }

            private string name;
            private long size;
            private string sizeString;
            private DateTime created;
            private DateTime modified;
            Bitmap fileIcon;

            public override void OnPaint(CoreGridViewItemPaintEventArgs e)
            {
                base.OnPaint(e);

                if (fileIcon != null)
                {
                    e.Graphics.DrawImage(fileIcon, e.Rectangle.X + 5, e.Rectangle.Y + 5);
                }

                // The top-right label shows sizeString at rest and the time since modified when
                // hovered.
                e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.Normal, ContentAlignment.TopRight, new Font(Globals.Theme.Font.FontFamily, Globals.Theme.Font.Size - 3, GraphicsUnit.Pixel), Globals.Theme.ControlText, new RectangleF(e.Rectangle.X + 5, e.Rectangle.Y + 5, e.Rectangle.Width - 10, e.Rectangle.Height - 10), !e.Hovered ? sizeString : Misc.ElapsedTimeToStringShorthand(modified), GraphicsExtensions.DrawStringOverflowModes.AutoResize, true);
            }

            public override void Dispose()
            {
                base.Dispose();
            }
        }

        /// <summary>
        /// Tile that shows a web page in a WebBrowser control placed over the tile on the canvas.
        /// It loads one page and sends later link navigations to the system's default handler.
        /// </summary>
        public class BrowserItem : CoreGridViewItem
        {
            CoreGridViewCanvas lastParent;
            WebBrowser browser;

            /// <summary>
            /// False until the first page finishes loading; after that, navigations from inside the
            /// page are redirected.
            /// </summary>
            bool completed = false;

            public BrowserItem(string url)
                : base()
            {
                // Keeps the tile at its resting inset when hovered, so the browser bounds worked
                // out in OnPaint do not change.
                ExpandsOnHover = false;
                browser = new WebBrowser();
                browser.ScriptErrorsSuppressed = true;
                browser.ScrollBarsEnabled = false;
                browser.WebBrowserShortcutsEnabled = false;
                browser.IsWebBrowserContextMenuEnabled = false;
                browser.AllowWebBrowserDrop = false;

                browser.NewWindow += browser_NewWindow;
                browser.Navigating += browser_Navigating;
                browser.DocumentCompleted += browser_DocumentCompleted;

                Navigate(url);

                lastParent = null;
            }

            public void Navigate(string url)
            {
                completed = false;
                browser.Navigate(url);
            }

            void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
            {
                completed = true;
            }

            /// <summary>
            /// After the first load, every navigation is cancelled. HTTP and HTTPS targets are
            /// opened with Process.Start, which hands them to the default handler; other schemes
            /// are simply blocked.
            /// </summary>
            void browser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
            {
                if(completed)
                {
                    e.Cancel = true;
                    if (e.Url.Scheme == Uri.UriSchemeHttp || e.Url.Scheme == Uri.UriSchemeHttps)
                    {
                        System.Diagnostics.Process.Start(e.Url.ToString());
                    }
                }
            }

            /// <summary>
            /// Pop-up windows are always blocked.
            /// </summary>
            void browser_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
            {
                e.Cancel = true;
            }

            /// <summary>
            /// Moves the browser control from the old canvas to the new one so it is always a child
            /// of the canvas that draws this tile.
            /// </summary>
            protected override void OnParentChanged()
            {
                base.OnParentChanged();
                if (lastParent != null)
                {
                    lastParent.Controls.Remove(browser);
                }
                if (Parent != null)
                {
                    lastParent = Parent;
                    // Zero size keeps the browser hidden until the first paint places it over the
                    // tile.
                    browser.Size = new Size(0, 0);
                    browser.Location = new Point(0, 0);
                    lastParent.Controls.Add(browser);
                }
                else
                {
                    lastParent = null;
                }
            }
            /// <summary>
            /// Keeps the tile from shrinking when pressed, so the browser does not move.
            /// </summary>
            internal override bool BeforeClicked(Point cursorLocation)
            {
                return true;
            }
            /// <summary>
            /// Consumes every click, so ItemChosen and ItemRightClicked are never raised for this
            /// tile.
            /// </summary>
            internal override bool Clicked(Point cursorLocation, MouseButtons button)
            {
                return true;
            }
            /// <summary>
            /// Each paint moves the browser to 1 px inside the tile's drawing rectangle and brings
            /// it to the front.
            /// </summary>
            public override void OnPaint(CoreGridViewItemPaintEventArgs e)
            {
                base.OnPaint(e);

                if (browser != null && lastParent!=null)
                {
                    browser.Location = new Point((int)e.Rectangle.X + 1, (int)e.Rectangle.Y + 1);
                    browser.Size = new Size((int)e.Rectangle.Width - 2, (int)e.Rectangle.Height - 2);
                    browser.BringToFront();
                }
            }
        }


        /// <summary>
        /// Header that ends one group and starts the next. It always spans the full row, is never
        /// clickable, and draws only large text.
        /// </summary>
        public class GroupDividerItem : CoreGridViewItem
        {
            public GroupDividerItem()
                : base()
            {
                Clickable = false;
                ExpandsOnHover = false;
            }

            /// <summary>
            /// Full width whatever ItemSize says, so layout places it on rows of its own and
            /// nothing after it goes above it.
            /// </summary>
            public override int BlocksWide
            {
                get
                {
                    return -1;
                }
            }
            public override int BlocksHigh
            {
                get
                {
                    return 2;
                }
            }

            /// <summary>
            /// Draws no background, and nothing at all when Text is empty.
            /// </summary>
            public override void OnPaint(CoreGridViewItemPaintEventArgs e)
            {
                if (Text == "")
                {
                    return;
                }

                e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss, ContentAlignment.MiddleLeft, new Font(Globals.Theme.Font.FontFamily, Globals.Theme.Font.Size + 15, GraphicsUnit.Pixel), Globals.Theme.ControlText, e.Rectangle, Text, GraphicsExtensions.DrawStringOverflowModes.SingleLineResize, true);
            }
        }

        /// <summary>
        /// Small 2×2 tile that shows the loading animation in a PictureBox hosted on the canvas.
        /// </summary>
        public class LoadingItem : CoreGridViewItem
        {
            CoreGridViewCanvas lastParent;
            PictureBox pictureBox;
            public LoadingItem()
                : base()
            {
                ExpandsOnHover = false;
                pictureBox = new PictureBox();
                // A PictureBox is used so the resource image animates without the canvas
                // repainting.
                pictureBox.Image = Properties.Resources.loading;
                pictureBox.BorderStyle = BorderStyle.None;
                pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
                lastParent = null;
            }

            /// <summary>
            /// Moves the picture box to whichever canvas now holds the item. The collection clears
            /// Parent before disposing an item, so the box is removed from the canvas first.
            /// </summary>
            protected override void OnParentChanged()
            {
                base.OnParentChanged();
                if (lastParent != null)
                {
                    lastParent.Controls.Remove(pictureBox);
                }
                if (Parent != null)
                {
                    lastParent = Parent;
                    pictureBox.Size = new Size(0, 0);
                    pictureBox.Location = new Point(0, 0);
                    lastParent.Controls.Add(pictureBox);
                }
                else
                {
                    lastParent = null;
                }
            }

            /// <summary>
            /// The fixed 2×2 size overrides ItemSize.
            /// </summary>
            public override int BlocksHigh
            {
                get
                {
                    return 2;
                }
            }
            public override int BlocksWide
            {
                get
                {
                    return 2;
                }
            }
            /// <summary>
            /// Keeps the tile from shrinking when pressed, so the picture box stays still.
            /// </summary>
            internal override bool BeforeClicked(Point cursorLocation)
            {
                return true;
            }
            internal override bool Clicked(Point cursorLocation, MouseButtons button)
            {
                return true;
            }
            /// <summary>
            /// Draws nothing itself; it only keeps the picture box 1 px inside the tile.
            /// </summary>
            public override void OnPaint(CoreGridViewItemPaintEventArgs e)
            {
                if (pictureBox != null && lastParent != null)
                {
                    pictureBox.Location = new Point((int)e.Rectangle.X + 1, (int)e.Rectangle.Y + 1);
                    pictureBox.Size = new Size((int)e.Rectangle.Width - 2, (int)e.Rectangle.Height - 2);
                    pictureBox.BringToFront();
                }
            }
            /// <summary>
            /// Disposes the hosted picture box together with the item.
            /// </summary>
            public override void Dispose()
            {
                base.Dispose();
                if (pictureBox != null)
                {
                    pictureBox.Dispose();
                }
            }
        }

        /// <summary>
        /// Item list that owns its items. It gives each one the canvas as parent, disposes items
        /// when they are removed, and re-runs the layout after every change.
        /// </summary>
        public class CoreGridViewItemCollection : IList<CoreGridViewItem>
        {
            private CoreGridViewCanvas parent;
            /// <summary>
            /// Every change rebuilds the full layout, so one AddRange is cheaper than many Add
            /// calls.
            /// </summary>
            private void Changed()
            {
                if (parent != null)
                {
                    parent.UpdateRectangles();
                }
            }

            private List<CoreGridViewItem> list = new List<CoreGridViewItem>();
            public CoreGridViewItemCollection(CoreGridViewCanvas parent)
            {
                this.parent = parent;
            }
            #region IList<CoreGridViewItem> Members

            public int IndexOf(CoreGridViewItem item)
            {
                return list.IndexOf(item);
            }

            /// <summary>
            /// The parent is set before the item is inserted, so its OnParentChanged runs before
            /// the layout includes it.
            /// </summary>
            public void Insert(int index, CoreGridViewItem item)
            {
                item.Parent = parent;
                list.Insert(index, item);
                Changed();
            }

            /// <summary>
            /// The parent is cleared before Dispose, letting tiles that host controls detach them
            /// while still able to reach the old canvas.
            /// </summary>
            public void RemoveAt(int index)
            {
                list[index].Parent = null;
                list[index].Dispose();
                list.RemoveAt(index);
                Changed();
            }

            public CoreGridViewItem this[int index]
            {
                get
                {
                    return list[index];
                }
                // The new item takes over the slot and gets this canvas as its parent.
                set
                {
                    value.Parent = parent;
                    list[index] = value;
                    Changed();
                }
            }

            #endregion

            #region ICollection<CoreGridViewItem> Members

            public void Add(CoreGridViewItem item)
            {
                item.Parent = parent;
                list.Add(item);
                Changed();
            }
            /// <summary>
            /// Sets every parent first, then adds all items and runs the layout once.
            /// </summary>
            public void AddRange(CoreGridViewItem[] items)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    items[i].Parent = parent;
                }
                list.AddRange(items);
                Changed();
            }

            /// <summary>
            /// Detaches and disposes every item, clears the selection, then empties the list and
            /// rebuilds the layout once.
            /// </summary>
            public void Clear()
            {
                for(int i=0;i<list.Count;i++)
                {
                    list[i].Parent = null;
                    list[i].Dispose();
                }
                // Clearing the selection first raises SelectedIndexChanged while the items are
                // still in the list.
                parent.SelectedIndex = -1;
                list.Clear();
                Changed();
            }

            public bool Contains(CoreGridViewItem item)
            {
                return list.Contains(item);
            }

            public void CopyTo(CoreGridViewItem[] array, int arrayIndex)
            {
                list.CopyTo(array, arrayIndex);
            }

            public int Count
            {
                get { return list.Count; }
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            /// <summary>
            /// Removes one item by reference and rebuilds the layout only when the item was
            /// actually in the list.
            /// </summary>
            public bool Remove(CoreGridViewItem item)
            {
                bool o = list.Remove(item);
                item.Parent = null;
                item.Dispose();
                if (o)
                {
                    Changed();
                }
                return o;
            }

            #endregion

            #region IEnumerable<CoreGridViewItem> Members

            public IEnumerator<CoreGridViewItem> GetEnumerator()
            {
                return ((IEnumerable<CoreGridViewItem>)list).GetEnumerator();
            }

            #endregion

            #region IEnumerable Members

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return ((IEnumerable)list).GetEnumerator();
            }

            #endregion

            /// <summary>
            /// Sorts in place by Text through CompareTo and then lays the grid out again, so group
            /// dividers move along with the other tiles.
            /// </summary>
            public void Sort()
            {
                list.Sort();
                Changed();
            }
        }
    }
}
