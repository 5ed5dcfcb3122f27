/*
 * The main window: the tab strip fills it, the start tab sits at index 0, the strip's "+" box
 * opens another start tab, and files dropped on the window are opened as file tabs. Active
 * mirrors whether the window has focus, since Form's own flag is not public.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Modio.Core;
using Modio.Core.Controls.TabControl;
using Modio.Pages;

namespace Modio
{
    public class Form1 : Form
    {
        public TabStrip tabControl1;

        public bool Active { get; private set; }

        public Form1()
        {
            // Pages built below (the start tab, chat) already reach the window through Globals.
            Globals.MainForm = this;

            tabControl1 = new TabStrip();
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.AllowDrop = true;
            tabControl1.DragEnter += new DragEventHandler(Files_DragEnter);
            tabControl1.DragDrop += new DragEventHandler(Files_DragDrop);
            tabControl1.NewTabRequested += delegate { tabControl1.TabPages.Add(new NewTabPage()); };
            Controls.Add(tabControl1);

            Text = "Modio";
            ClientSize = new Size(900, 600);
            MinimumSize = new Size(640, 480);
            StartPosition = FormStartPosition.CenterScreen;
            AllowDrop = true;
            DragEnter += new DragEventHandler(Files_DragEnter);
            DragDrop += new DragEventHandler(Files_DragDrop);

            Activated += delegate { Active = true; };
            Deactivate += delegate { Active = false; };

            tabControl1.TabPages.Insert(0, new NewTabPage());
            tabControl1.TabPages.SelectedIndex = 0;
        }

        private void Files_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
        }

        private void Files_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (files == null)
                return;
            foreach (string file in files)
                Globals.OpenSave(file);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!e.Cancel && !tabControl1.CloseAll())
                e.Cancel = true;
        }
    }
}
