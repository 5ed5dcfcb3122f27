/*
 * Shows a scrollable list of items as full-width rows, wrapped tiles or spaced category entries,
 * and reports clicks as a selection event. The outer auto-scrolling panel hosts one canvas docked
 * to its top. The canvas owns the item collection, works out each item's rectangles and sets its
 * own height to fit them, so the panel scrolls once the content is taller than it. Adding items,
 * resizing or invalidating the canvas recomputes the layout. Mouse movement tracks the hovered
 * item, a click turns it into the selection, and painting highlights the hovered and selected
 * items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Modio.Core.Controls
{
    [DefaultEvent("SelectedIndexChanged")]
    class CoreListView : Panel
    {
        /// <summary>
        /// Receives the index that was just selected; it is raised from the canvas's SelectedIndex
        /// setter, not from this class.
        /// </summary>
        public delegate void OnItemChosenEvent(int index);
        public event OnItemChosenEvent SelectedIndexChanged;
  
        /// <summary>
        /// The single child that does all layout, painting and hit testing; every public property
        /// here forwards to it or to its collection.
        /// </summary>
        CoreListViewCanvas canvas;
        public CoreListViewItemCollection Items { get { return canvas.Items; } }
        public CoreListViewCanvas.CoreListViewDisplayStyle Display { 
            get{
                return canvas.Display;
            } set{
                canvas.Display = value;
            } }
        public int SelectedIndex { get { return canvas.SelectedIndex; }
           set { canvas.SelectedIndex = value; } }
        public bool ExpandTiles
        { get { return Items.ExpandTiles;} 
          set { Items.ExpandTiles = value; } }
        public CoreListView()
        {
            // The panel is made selectable and a tab stop, and it takes focus whenever the mouse
            // enters it or the canvas, so the pointer alone is enough to give it focus.
            DoubleBuffered = true;
            AutoScroll = true;
            
          canvas = new CoreListViewCanvas();
          // Docked to the top, the canvas keeps the panel's width while setting its own height,
          // and AutoScroll on the panel provides the scroll bars.
          canvas.Dock = DockStyle.Top;
          Controls.Add(canvas);
          SetStyle(ControlStyles.Selectable, true);
          TabStop = true;
            
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // A new panel width changes how many tiles fit per row, so the layout is recomputed
            // here as well as in the canvas's own resize handler.
            canvas.UpdateRectangles();
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Focus();
        }
        [ToolboxItem(false)]
        public class CoreListViewCanvas : Control
        {
            public enum CoreListViewDisplayStyle
            {
                Rows,
                Tiles,
                Category,
            }
            CoreListViewItemCollection items;
            CoreListViewDisplayStyle display;
            int itemsPerRow;
            public CoreListViewDisplayStyle Display { 
                get {
                    return display;
                } set{
                    display = value;
                    UpdateRectangles();
                }
            }
            public CoreListViewItemCollection Items { get { return items; } }

            /// <summary>
            /// Assigns every item an ItemRectangle and a TextRectangle for the current display
            /// style, then sets the canvas height to the content height plus one. Nothing is laid
            /// out while the width is zero. Rows and Category stack full-width strips ListHeight
            /// tall, with a 3-pixel gap in Category; three Category items get y = 0, 23 and 46, so
            /// Height = 70. Tiles fill rows left to right and wrap. Insert, Remove, RemoveAt, Clear
            /// and the indexer do not call this; their changes show up after the next invalidate or
            /// resize.
            /// </summary>
            public void UpdateRectangles()
            {
                if (Width == 0)
                    return;
                int y = 0;
                int x = 0;
                int j = 0;
                Rectangle rect = new Rectangle(x, y, Items.TileWidth, Items.TileHeight);
                Rectangle textrect = new Rectangle(x, y, Items.TileWidth, Items.TileHeight / 5);
                int padding = 0;
                switch (display)
                {
                    case CoreListViewDisplayStyle.Rows:
                    case CoreListViewDisplayStyle.Category:
                        padding = (display == CoreListViewDisplayStyle.Category) ? 3 : 0;
                        foreach (CoreListViewItem item in Items)
                        {
                            rect = new Rectangle(0, y, Width - 1, Items.ListHeight);
                            textrect = new Rectangle(rect.X + 5, rect.Y, rect.Width - 10, rect.Height);
                            item.ItemRectangle = rect;
                            item.TextRectangle = textrect;
                            y += Items.ListHeight + padding;
                        }
                        break;
                    case CoreListViewDisplayStyle.Tiles:
                        // With no items the method returns before the final height assignment, so
                        // the canvas keeps its previous height.
                        if (Items.Count == 0)
                            return;
                        rect = new Rectangle(x, y, Items.TileWidth, Items.TileHeight);

                        textrect = new Rectangle(x, y, rect.Width, 20);
                        // With width 400, TileWidth 75 and padding 5, floor(400 / 80) - 1 gives 4.
                        itemsPerRow = (int) Math.Floor((decimal)Width / (decimal)(rect.Width + Items.TILE_PADDING)) - 1;
                        decimal tileWidth = 0;
                        if (Items.ExpandTiles)
                        {
                            if (itemsPerRow > Items.Count)
                                itemsPerRow = Items.Count;
                            if (itemsPerRow < 1)
                                itemsPerRow = 1;
                            // Stretches the tiles so a row fills the width. Continuing the example
                            // with 10 items: (400 - 5 * 5) / 4 = 93, and the count then drops to
                            // 3. Because wrapping happens only after j reaches that count, each
                            // row still holds 4 tiles, at x = 0, 98, 196 and 294. This step
                            // divides by itemsPerRow, so the count is kept at one or more above.
                            tileWidth = Math.Floor((decimal)((Width-Items.TILE_PADDING*(itemsPerRow+1))/itemsPerRow));
                            itemsPerRow--;
                        }
                        else
                        {
                            // Without expansion, itemsPerRow stays at 4 in the example, so each
                            // row holds 5 tiles of 75 pixels: 5 * 75 + 4 * 5 = 395 fits in 400.
                            tileWidth = (decimal)Items.TileWidth;
                        }
                        int itemCounter = Items.Count;
                        foreach (CoreListViewItem item in Items)
                        {
                            rect = new Rectangle(x, y, (int)tileWidth, Items.TileHeight);
                            textrect = new Rectangle(x + 10, y + 10, rect.Width - 10, rect.Height - 10);
                            item.ItemRectangle = rect;
                            item.TextRectangle = textrect;
                            /*
                             * j>wrap = linefeed
                             * 
                             */                            
                            if (j >= itemsPerRow)
                            {
                                j = 0;
                                y += rect.Height + Items.TILE_PADDING;
                                x = 0;
                                // Counts down the items already placed in finished rows. In the
                                // 10-item example two wraps leave 10 - 6 = 4, so the final partial
                                // row adds one more row height: y = 160 + 80 and Height = 241.
                                itemCounter -= itemsPerRow;
                            }
                            else
                            {
                                x += rect.Width + Items.TILE_PADDING;
                                j++;
                            }
                        }
                        if (itemCounter > 0)
                        {
                            y += rect.Height + Items.TILE_PADDING;
                        }
                        break;
                }
                // Changing the height resizes the canvas inside the scrolling panel, which updates
                // the scroll range.
                Height = y + 1;
            }




            /// <summary>
            /// The value -1 means no item. hoverIndex is kept by the mouse handlers and read by
            /// painting and by the click handler.
            /// </summary>
            private int selectedIndex = -1, hoverIndex = -1;
            public int SelectedIndex
            {
                get { return selectedIndex; }
                set
                {
                    // The change test is taken before clamping. Negative values are ignored
                    // entirely, which is why a click over empty space leaves the selection as it
                    // was. Values above Count are clamped to Count.
                    bool invoke = value != selectedIndex;                    
                    if (value < 0)
                        return;
                    if (value > items.Count)
                        value = items.Count;
                    selectedIndex = value;
                    if (Parent != null)
                    {
                        if (invoke)
                        {
                            // The event is raised only when the value changed, the canvas has a
                            // parent and a handler is attached. The cast requires the parent to be
                            // a CoreListView, otherwise it throws InvalidCastException.
                            CoreListView parent = (CoreListView)Parent;
                            
                            if(parent.SelectedIndexChanged != null)
                            {
                                // The stored value is reported.
                                parent.SelectedIndexChanged(selectedIndex);
                            }
                        }
                    }
                }
            }
            public CoreListViewCanvas()
            {
                DoubleBuffered = true;
                items = new CoreListViewItemCollection(this);
                Invalidate();
            }
            protected override void OnInvalidated(InvalidateEventArgs e)
            {
                base.OnInvalidated(e);
                // Every invalidation, including the one from the constructor, recomputes the
                // layout before painting, so calling Invalidate is enough to refresh the
                // rectangles after changing the collection.
                UpdateRectangles();
            }
            protected override void OnPaint(PaintEventArgs e)
            {
                GraphicsExtensions.DrawStringMode mode = GraphicsExtensions.DrawStringMode.AutoEmboss;
                // Row text is centered vertically; tile and category text sits at the bottom-left
                // of its text rectangle.
                ContentAlignment align = display == CoreListViewDisplayStyle.Rows ? 
                    ContentAlignment.MiddleLeft : ContentAlignment.BottomLeft;
                var currenttheme = Globals.Theme;
                GraphicsPath geoPath = new GraphicsPath();
                switch(display)
                {
                    case CoreListViewDisplayStyle.Rows:
                    case CoreListViewDisplayStyle.Tiles:
                        for(int i=0; i<items.Count; i++)
                        {
                            // Draw the border, simple rectangles
                            geoPath.Reset();
                            geoPath.AddRectangle(items[i].ItemRectangle);
                            // Hover is tested before selection, so a hovered item is drawn with
                            // the hover look even if it is also selected.
                            if(i == hoverIndex)
                            {
                                currenttheme.DrawGradientInverse(e.Graphics, items[i].ItemRectangle, geoPath);
                            }
                            else if(i == SelectedIndex)
                            {
                               currenttheme.DrawGradientInverse(e.Graphics, items[i].ItemRectangle, geoPath);
                            }
                            // Every row or tile gets an outline, which is darker for the selected
                            // item.
                            e.Graphics.DrawRectangle(i==SelectedIndex?currenttheme.ControlOutlineDark : currenttheme.ControlOutline, items[i].ItemRectangle);
                            // Draw the text inside the tile.
                            e.Graphics.DrawText(mode, align, currenttheme.Font, currenttheme.ControlText,
                                items[i].TextRectangle, items[i].Text, GraphicsExtensions.DrawStringOverflowModes.Ellipsis, true);
                        }
                        break;
                    case CoreListViewDisplayStyle.Category:
                        for (int i = 0; i < items.Count; i++)
                        {
                            geoPath.Reset();
                            // Category items are drawn as rounded rectangles with the theme's
                            // corner radius. An item is filled only when it is hovered or
                            // selected, and other items show just their text.
                            geoPath = GraphicsExtensions.GetRoundedRectanglePath(items[i].ItemRectangle, currenttheme.ControlRadius);
                            
                            if (i == hoverIndex)
                            {
                                e.Graphics.DrawGradientPath(geoPath, Color.FromArgb(128, 157, 194), Color.FromArgb(128, 157, 194));
                                e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.Normal, align, currenttheme.Font, currenttheme.ControlText,
                                    items[i].TextRectangle, items[i].Text, GraphicsExtensions.DrawStringOverflowModes.Ellipsis, true);
                            }
                            else if (i == SelectedIndex)
                            {
                                e.Graphics.DrawGradientPath(geoPath, Color.FromArgb(221, 231, 242), Color.FromArgb(221, 231, 242));
                                e.Graphics.DrawPath(new Pen(Color.FromArgb(198, 209, 223)) { Width = 1 }, geoPath);
                                e.Graphics.DrawText(mode, align, currenttheme.Font, currenttheme.ControlText,
                                    items[i].TextRectangle, items[i].Text, GraphicsExtensions.DrawStringOverflowModes.Ellipsis, true);
                            }
                            else
                            {
                                e.Graphics.DrawText(mode, align, currenttheme.Font, currenttheme.ControlText,
                                     items[i].TextRectangle, items[i].Text, GraphicsExtensions.DrawStringOverflowModes.Ellipsis, true);
                            }
                        }
                       
                        break;
                }
            }
        
     
            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);
                 // Reads the pointer position again and converts it to client coordinates, instead
                 // of using the event's location.
                 Point point = PointToClient(MousePosition);
                 // While the pointer stays inside the item already hovered, the method returns
                 // without repainting. The bounds check guards against an index left over from
                 // before the collection shrank.
                 if (hoverIndex > -1 && hoverIndex < items.Count)
                 {
                     Rectangle r = items[hoverIndex].ItemRectangle;
                     if (r.Contains(point))
                        return;                         
                 }
                // Linear hit test. The first item whose rectangle contains the pointer becomes the
                // hover item, and the canvas repaints.
                for(int i=0; i<items.Count; i++)
                {
                    if(items[i].ItemRectangle.Contains(point))
                    {
                        hoverIndex = i;
                       
                        Invalidate();
                        return;
                    }

                }

                // The pointer is over no item: hover is cleared, with a repaint only if something
                // was highlighted.
                bool invalidated = hoverIndex != -1;
                hoverIndex = -1;
                if(invalidated)
                Invalidate();
            }

            protected override void OnMouseClick(MouseEventArgs e)
            {
                base.OnMouseClick(e);
                if (e.Button == MouseButtons.Left || hoverIndex > -1)
                {
                    // Selection comes from the hover index set by OnMouseMove, not from the click
                    // position. If no item is hovered, -1 is passed and the setter ignores it.
                    SelectedIndex = hoverIndex;
                    Invalidate();
                }                    
            }
            protected override void OnMouseEnter(EventArgs e)
            {
                base.OnMouseEnter(e);
                if (Parent != null)
                {
                    // Gives focus to the outer panel, the control made selectable, rather than to
                    // the canvas.
                    Parent.Focus();
                }
            }
            
            protected override void OnMouseLeave(EventArgs e)
            {
                base.OnMouseLeave(e);
                bool invalidated = hoverIndex != -1;
                hoverIndex = -1;
                // Clears the highlight when the pointer leaves, repainting only if an item was
                // hovered.
                if(invalidated)
                Invalidate();
            }
            protected override void OnResize(EventArgs e)
            {
                base.OnResize(e);
                UpdateRectangles();
            }
        }
        /// <summary>
        /// Holds the text and the two rectangles assigned by UpdateRectangles. Text is its own
        /// property backed by a private field, separate from the base ListViewItem's Text.
        /// </summary>
        public class CoreListViewItem : ListViewItem {
            string text;
            Rectangle itemRectangle, textRectangle;
            GraphicsPath path;
            public string Text { get { return text; } set { text = value; } }
            public Rectangle ItemRectangle
            {
                get { return itemRectangle; }
                set
                {
                    // Each new rectangle also replaces Path with a plain rectangular path built
                    // from it, so Path always matches the last layout.
                    itemRectangle = value;
                    GraphicsPath tempPath = new GraphicsPath();
                    tempPath.AddRectangle(itemRectangle);
                    Path = tempPath;
                }

            }
            public Rectangle TextRectangle { get { return textRectangle; } set { textRectangle = value; } }
            public GraphicsPath Path { get { return path; } set { path = value; } }
            public CoreListViewItem(string text)
            {
                this.text = text;
            } 
         }

        /// <summary>
        /// Adds a Comment string to a list item; nothing in the canvas lays it out or draws it.
        /// </summary>
        public class CoreCommentListViewItem : CoreListViewItem
        {
            string comment;
            public string Comment { get { return comment; } set { comment = value; } }
            public CoreCommentListViewItem(string text, string comment) : base(text)
            {
                Text = text;
                this.comment = comment;
            }
        }
        /// <summary>
        /// Wraps a List of items and holds the layout settings: tile size, row height, tile padding
        /// and whether tiles stretch. It keeps the owning canvas so it can request a new layout.
        /// The defaults are 75 by 75 tiles, 20-pixel rows and 5 pixels of padding.
        /// </summary>
        public class CoreListViewItemCollection : IList<CoreListViewItem>, ICollection<CoreListViewItem>, IEnumerable<CoreListViewItem>
        {
            CoreListViewCanvas coreListViewHandle;
            List<CoreListViewItem> items = new List<CoreListViewItem>();
            public readonly int TILE_PADDING = 5;
            int tileWidth = 75, tileHeight = 75, listHeight = 20;
            public int TileWidth { get { return tileWidth; } set { tileWidth = value; } }
            public int TileHeight { get { return tileHeight; } set { tileHeight = value; } }
            public int ListHeight { get { return listHeight; } set { listHeight = value; } }
            bool expandTiles = true;
            public bool ExpandTiles { get { return expandTiles; } set { expandTiles = value; } }
            public CoreListViewItemCollection(CoreListViewCanvas coreListViewHandle)
            {
                this.coreListViewHandle = coreListViewHandle;
            }

            /// <summary>
            /// Adding recomputes the layout at once, which also sets the canvas height. The layout
            /// settings below do not trigger a recompute when changed.
            /// </summary>
            public void Add(CoreListViewItem coreListViewItem)
            {
                items.Add(coreListViewItem);
                coreListViewHandle.UpdateRectangles();
            }

            /// <summary>
            /// Adds all items, then computes the layout once for the whole batch.
            /// </summary>
            public void AddRangle(CoreListViewItem[] coreListViews)
            {
                items.AddRange(coreListViews);
                coreListViewHandle.UpdateRectangles();
            }

            public IEnumerator<CoreListViewItem> GetEnumerator()
            {
                return items.GetEnumerator();
            }

            public int IndexOf(CoreListViewItem item)
            {
                return items.IndexOf(item);
            }

            public int Count
            {
                get { return items.Count; }
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            public bool Remove(CoreListViewItem item)
            {
              return  items.Remove(item);
            }

            public void Insert(int index, CoreListViewItem item)
            {
                items.Insert(index, item);
            }

            public void RemoveAt(int index)
            {
                items.RemoveAt(index);
            }

            public void Clear()
            {
                items.Clear();
            }

            public bool Contains(CoreListViewItem item)
            {
                return items.Contains(item);
            }

            public void CopyTo(CoreListViewItem[] array, int arrayIndex)
            {
                items.CopyTo(array, arrayIndex);
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return items.GetEnumerator();
            }

            public CoreListViewItem this[int index] {get { return items[index]; } set { items[index] = value; } }

       
        }

    }
}
