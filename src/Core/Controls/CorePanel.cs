/*
 * Panel that stores a Banner bitmap and repaints when it is set; painting itself is unchanged from
 * Panel.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Modio.Core.Controls
{
    class CorePanel : Panel
    {
        Bitmap banner;
        public Bitmap Banner { get { return banner; } set { banner = value; this.Invalidate(); } }
        public CorePanel()
        {

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
    }
}
