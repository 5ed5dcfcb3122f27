/*
 * A page of the main window's tab strip. The strip draws Title and Image on the page's tab and
 * shows one page at a time. SingleInstance pages are asked through NewInstanceAttempted before
 * a page of their type is added; CanClose blocks closing (a blocking search sets it), and the
 * parameterless Dispose runs once when the tab is closed, so pages unhook global events there.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Modio.Core.Controls.TabControl
{
    public class TabPage : UserControl
    {
        private string title = "";
        private Bitmap image;
        private bool closed = false;

        /// <summary>
        /// The strip that hosts this page; null while the page is not hosted.
        /// </summary>
        public TabStrip _tabControl;

        public TabPage()
        {
            SingleInstance = false;
            CanClose = true;
            CanReopen = true;
            CanPin = true;
        }

        public string Title
        {
            get { return title; }
            set
            {
                title = value ?? "";
                if (_tabControl != null)
                    _tabControl.Invalidate();
            }
        }

        public Bitmap Image
        {
            get { return image; }
            set
            {
                image = value;
                if (_tabControl != null)
                    _tabControl.Invalidate();
            }
        }

        public bool SingleInstance { get; set; }
        public bool CanClose { get; set; }
        public bool CanReopen { get; set; }
        public bool CanPin { get; set; }

        /// <summary>
        /// Removes this page from its strip, when closing is allowed, and disposes it.
        /// </summary>
        public void Close()
        {
            if (_tabControl != null)
            {
                if (!CanClose || !TabClosingAllowed())
                    return;
                _tabControl.TabPages.Remove(this);
            }
            CloseInternal();
        }

        internal void CloseInternal()
        {
            if (closed)
                return;
            closed = true;
            Dispose();
        }

        /// <summary>
        /// Runs once when the tab is closed; overrides call this base and then unhook their events.
        /// </summary>
        protected new virtual void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// Asked when a page of the same type is added. True adds the new page; false keeps it out
        /// (unless this page has placed it itself with OverrideTab).
        /// </summary>
        internal virtual bool NewInstanceAttempted(TabPage newInstance)
        {
            return !SingleInstance;
        }

        internal virtual bool TabClosingAllowed()
        {
            return true;
        }

        internal virtual void OnSelected()
        {
        }

        internal virtual void OnDeselected()
        {
        }
    }
}
