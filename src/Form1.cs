/*
 * The main window: the tab strip fills it, the start tab sits at index 0, and files dropped on
 * the window are opened as file tabs. Active mirrors whether the window has focus, since Form's
 * own ActiveForm test is not public per form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Modio.Core.Controls.TabControl;

namespace Modio
{
    public class Form1 : Form
    {
        public TabStrip tabControl1;

        public bool Active { get; private set; }

        public Form1()
        {
            tabControl1 = new TabStrip();
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.AllowDrop = true;
            Controls.Add(tabControl1);

            Text = "Modio";
            ClientSize = new Size(900, 600);
            MinimumSize = new Size(640, 480);
            StartPosition = FormStartPosition.CenterScreen;
            AllowDrop = true;

            Activated += delegate { Active = true; };
            Deactivate += delegate { Active = false; };
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!e.Cancel && !tabControl1.CloseAll())
                e.Cancel = true;
        }
    }
}
