/*
 * Mirrors a CoreFilesystem into two views: a TreeView of folders built recursively by SetupTree,
 * where each node's Tag holds its Entry, and a tile ListView of the selected folder's entries,
 * rebuilt by DisplayPath. DisplayPath is the single navigation point. It fills currentCollection,
 * resets the filter, selects the matching tree node under the updatingTree guard and records
 * back/forward history. Every editing action (add, copy, delete, rename, new folder) calls into
 * the filesystem, then rebuilds the affected subtree with SetupTree and reloads the list with
 * RefreshPath. LoadFilesystem has to run first, because navigation and editing all call into the
 * stored filesystem. Dragging out to Windows works through a hidden placeholder file and a
 * FileSystemWatcher that reveals where it was dropped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Management;
using System.Windows.Forms;

using Modio.Core.Controls.Themes;
using Modio.Core.Windows.OSIcon;

namespace Modio.Core.Controls
{
    /// <summary>
    /// Two flags, updatingList and updatingTree, keep the control's own handlers from reacting
    /// while the code itself is changing the list, the filter box or the tree selection.
    /// </summary>
    public class CoreExplorer : UserControl
    {
        private ListView listView1;
        private SplitContainer splitContainer1;
        private TreeView treeView1;
        /// <summary>
        /// Synthetic top node at Level 0 with no Tag; GetNodePath maps it to "", the filesystem
        /// root. It is created once and attached to treeView1 only by LoadFilesystem.
        /// </summary>
        private TreeNode rootNode;
        /// <summary>
        /// Null means nothing is loaded (see IsFilesystemLoaded); set by LoadFilesystem and cleared
        /// by ClearCurrentFilesystem.
        /// </summary>
        public Modio.Core.IO.Filesystems.CoreFilesystem fs;
        private ContextMenuStrip contextMenuStrip1;
        private IContainer components;
        private ToolStripMenuItem addFileToolStripMenuItem;
        private ToolStripMenuItem addFolderToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem createNewFolderToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripMenuItem renameToolStripMenuItem;
        /// <summary>
        /// True while code clears and refills listView1 or resets the filter text, so
        /// coreTextBox1_TextChanged does not run ApplyFilter a second time.
        /// </summary>
        private bool updatingList;

        /// <summary>
        /// Most recent folder first, at index 0; DisplayPath inserts here, and GoForward trims this
        /// list to 20 entries, dropping the oldest.
        /// </summary>
        List<string> backPaths = new List<string>();
        /// <summary>
        /// Most recent first; emptied whenever DisplayPath records a new back entry, and trimmed to
        /// 20 by GoBack.
        /// </summary>
        List<string> forwardPaths = new List<string>();

        public CoreExplorer()
        {
            InitializeComponent();

            // Native styling needs a window handle, so it is applied in the HandleCreated handlers
            // rather than here, and is reapplied if the handle is ever recreated.
            listView1.HandleCreated += listView1_HandleCreated;
            listView1.FullRowSelect = true;
            listView1.TileSize = new Size(250, 55);
            // DisplayPath clears this image list and refills it in entry order, so each item's
            // ImageIndex equals its position in the folder listing.
            listView1.LargeImageList = new ImageList();
            listView1.LargeImageList.ImageSize = new Size(32, 32);
            listView1.LargeImageList.ColorDepth = ColorDepth.Depth32Bit;
            listView1.FullRowSelect = true;
            // Three columns: the name plus up to two subitems (details or file size) that
            // DisplayPath adds and that tile view shows under the name.
            listView1.Columns.Add("Name");
            listView1.Columns.Add("Info 1");
            listView1.Columns.Add("Info 2");

            treeView1.HandleCreated += treeView1_HandleCreated;
            treeView1.ImageList = new ImageList();
            treeView1.ImageList.ColorDepth = ColorDepth.Depth32Bit;
            // The tree uses only this one image, at index 0; SetupTree gives every node that index
            // for its normal, selected and state images.
            treeView1.ImageList.Images.Add(Misc.GetFileIcon("nope.isafolder", IconReader.IconSize.Small));
            rootNode = new TreeNode("Root");
        }

        /// <summary>
        /// Builds the child controls and wires every event handler below. The status group box
        /// starts hidden and is shown only by ShowBottomStatus while a transfer runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.listView1 = new ListView();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.addFileToolStripMenuItem = new ToolStripMenuItem();
            this.addFolderToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.createNewFolderToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.saveAsToolStripMenuItem = new ToolStripMenuItem();
            this.renameToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.deleteToolStripMenuItem = new ToolStripMenuItem();
            this.splitContainer1 = new SplitContainer();
            this.treeView1 = new TreeView();
            this.coreGroupBox1 = new CoreGroupBox();
            this.bottomStatusLabel = new CoreLabel();
            this.controlsPanel = new CorePanel();
            this.backButton = new CoreButton();
            this.forwardButton = new CoreButton();
            this.coreTextBox1 = new CoreTextBox();
            this.contextMenuStrip1.SuspendLayout();
            ((ISupportInitialize)this.splitContainer1).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.coreGroupBox1.SuspendLayout();
            this.controlsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.AllowDrop = true;
            this.listView1.ContextMenuStrip = this.contextMenuStrip1;
            this.listView1.Dock = DockStyle.Fill;
            this.listView1.HeaderStyle = ColumnHeaderStyle.None;
            this.listView1.HideSelection = false;
            this.listView1.LabelEdit = true;
            this.listView1.Location = new Point(0, 34);
            this.listView1.Name = "listView1";
            this.listView1.ShowItemToolTips = true;
            this.listView1.Size = new Size(270, 243);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Tile;
            this.listView1.AfterLabelEdit += this.listView1_AfterLabelEdit;
            this.listView1.BeforeLabelEdit += this.listView1_BeforeLabelEdit;
            this.listView1.ItemDrag += this.listView1_ItemDrag;
            this.listView1.SelectedIndexChanged += this.listView1_SelectedIndexChanged;
            this.listView1.DragDrop += this.listView1_DragDrop;
            this.listView1.DragEnter += this.listView1_DragEnter;
            this.listView1.KeyDown += this.listView1_KeyDown;
            this.listView1.MouseClick += this.listView1_MouseClick;
            this.listView1.MouseDoubleClick += this.listView1_MouseDoubleClick;
            this.listView1.MouseUp += this.listView1_MouseUp;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                this.addFileToolStripMenuItem,
                this.addFolderToolStripMenuItem,
                this.toolStripSeparator2,
                this.createNewFolderToolStripMenuItem,
                this.toolStripSeparator3,
                this.saveAsToolStripMenuItem,
                this.renameToolStripMenuItem,
                this.toolStripSeparator1,
                this.deleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(172, 154);
            this.contextMenuStrip1.Opening += this.contextMenuStrip1_Opening;
            // 
            // addFileToolStripMenuItem
            // 
            this.addFileToolStripMenuItem.Name = "addFileToolStripMenuItem";
            this.addFileToolStripMenuItem.Size = new Size(171, 22);
            this.addFileToolStripMenuItem.Text = "Add File";
            this.addFileToolStripMenuItem.Click += this.addFileToolStripMenuItem_Click;
            // 
            // addFolderToolStripMenuItem
            // 
            this.addFolderToolStripMenuItem.Name = "addFolderToolStripMenuItem";
            this.addFolderToolStripMenuItem.Size = new Size(171, 22);
            this.addFolderToolStripMenuItem.Text = "Add Folder";
            this.addFolderToolStripMenuItem.Click += this.addFolderToolStripMenuItem_Click;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(168, 6);
            // 
            // createNewFolderToolStripMenuItem
            // 
            this.createNewFolderToolStripMenuItem.Name = "createNewFolderToolStripMenuItem";
            this.createNewFolderToolStripMenuItem.Size = new Size(171, 22);
            this.createNewFolderToolStripMenuItem.Text = "Create New Folder";
            this.createNewFolderToolStripMenuItem.Click += this.createNewFolderToolStripMenuItem_Click;
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(168, 6);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new Size(171, 22);
            this.saveAsToolStripMenuItem.Text = "Save as...";
            this.saveAsToolStripMenuItem.Click += this.saveAsToolStripMenuItem_Click;
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Size = new Size(171, 22);
            this.renameToolStripMenuItem.Text = "Rename";
            this.renameToolStripMenuItem.Click += this.renameToolStripMenuItem_Click;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(168, 6);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new Size(171, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += this.deleteToolStripMenuItem_Click;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            this.splitContainer1.Panel2.Controls.Add(this.coreGroupBox1);
            this.splitContainer1.Panel2.Controls.Add(this.listView1);
            this.splitContainer1.Panel2.Controls.Add(this.controlsPanel);
            this.splitContainer1.Size = new Size(386, 277);
            this.splitContainer1.SplitterDistance = 112;
            this.splitContainer1.TabIndex = 1;
            // 
            // treeView1
            // 
            this.treeView1.AllowDrop = true;
            this.treeView1.Dock = DockStyle.Fill;
            this.treeView1.FullRowSelect = true;
            this.treeView1.HideSelection = false;
            this.treeView1.Location = new Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new Size(112, 277);
            this.treeView1.TabIndex = 0;
            this.treeView1.BeforeSelect += this.treeView1_BeforeSelect;
            this.treeView1.AfterSelect += this.treeView1_AfterSelect;
            this.treeView1.DragDrop += this.treeView1_DragDrop;
            this.treeView1.DragEnter += this.treeView1_DragEnter;
            this.treeView1.MouseUp += this.treeView1_MouseUp;
            // 
            // coreGroupBox1
            // 
            this.coreGroupBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.coreGroupBox1.AutoScroll = true;
            this.coreGroupBox1.BackColor = Color.FromArgb(243, 244, 247);
            this.coreGroupBox1.BannerImage = null;
            this.coreGroupBox1.Controls.Add(this.bottomStatusLabel);
            this.coreGroupBox1.Location = new Point(11, 239);
            this.coreGroupBox1.Name = "coreGroupBox1";
            this.coreGroupBox1.Padding = new Padding(3);
            this.coreGroupBox1.ShowText = false;
            this.coreGroupBox1.Size = new Size(249, 28);
            this.coreGroupBox1.TabIndex = 5;
            this.coreGroupBox1.Title = "No Title";
            this.coreGroupBox1.Visible = false;
            // 
            // bottomStatusLabel
            // 
            this.bottomStatusLabel.BackColor = Color.Transparent;
            this.bottomStatusLabel.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.bottomStatusLabel.Dock = DockStyle.Fill;
            this.bottomStatusLabel.GrayMode = false;
            this.bottomStatusLabel.Location = new Point(3, 3);
            this.bottomStatusLabel.Name = "bottomStatusLabel";
            this.bottomStatusLabel.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.bottomStatusLabel.Size = new Size(243, 22);
            this.bottomStatusLabel.TabIndex = 4;
            this.bottomStatusLabel.Text = "Bottom status";
            this.bottomStatusLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // controlsPanel
            // 
            this.controlsPanel.Banner = null;
            this.controlsPanel.Controls.Add(this.backButton);
            this.controlsPanel.Controls.Add(this.forwardButton);
            this.controlsPanel.Controls.Add(this.coreTextBox1);
            this.controlsPanel.Dock = DockStyle.Top;
            this.controlsPanel.Location = new Point(0, 0);
            this.controlsPanel.Name = "controlsPanel";
            this.controlsPanel.Size = new Size(270, 34);
            this.controlsPanel.TabIndex = 6;
            // 
            // backButton
            // 
            this.backButton.BackColor = Color.Transparent;
            this.backButton.Icon = null;
            this.backButton.Location = new Point(3, 3);
            this.backButton.Name = "backButton";
            this.backButton.Size = new Size(36, 23);
            this.backButton.TabIndex = 2;
            this.backButton.Text = "<";
            this.backButton.Click += this.backButton_Click;
            // 
            // forwardButton
            // 
            this.forwardButton.BackColor = Color.Transparent;
            this.forwardButton.Icon = null;
            this.forwardButton.Location = new Point(45, 3);
            this.forwardButton.Name = "forwardButton";
            this.forwardButton.Size = new Size(36, 23);
            this.forwardButton.TabIndex = 3;
            this.forwardButton.Text = ">";
            this.forwardButton.Click += this.forwardButton_Click;
            // 
            // coreTextBox1
            // 
            this.coreTextBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.coreTextBox1.BackColor = Color.White;
            this.coreTextBox1.CustomMax = long.MaxValue;
            this.coreTextBox1.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.coreTextBox1.ForeColor = Color.Gray;
            this.coreTextBox1.Location = new Point(123, 3);
            this.coreTextBox1.MinNumber = 0;
            this.coreTextBox1.Name = "coreTextBox1";
            this.coreTextBox1.Placeholder = "Filter results...";
            this.coreTextBox1.Size = new Size(147, 23);
            this.coreTextBox1.TabIndex = 1;
            this.coreTextBox1.TextInput = CoreTextBox.TextInputStyle.Normal;
            this.coreTextBox1.TextChanged += this.coreTextBox1_TextChanged;
            // 
            // CoreExplorer
            // 
            this.Controls.Add(this.splitContainer1);
            this.Name = "CoreExplorer";
            this.Size = new Size(386, 277);
            this.contextMenuStrip1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.splitContainer1).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.coreGroupBox1.ResumeLayout(false);
            this.controlsPanel.ResumeLayout(false);
            this.controlsPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Applies the "explorer" window theme and sets the extended tree style named in the inline
        /// comments; both are sent to the native handle, which exists only from this event on.
        /// </summary>
        void treeView1_HandleCreated(object sender, EventArgs e)
        {
            Modio.Core.Windows.Imports.SetWindowTheme(treeView1.Handle, "explorer", null); Modio.Core.Windows.Imports.SendMessage(treeView1.Handle, /*TVM_SETEXTENDEDSTYLE*/ 0x1100 + 44, /*TVS_EX_AUTOHSCROLL*/ 0x0020, /*TVS_EX_AUTOHSCROLL*/ 0x0020);
        }

        /// <summary>
        /// Same native theming for the list view, plus the double-buffer extended style named in
        /// the inline comments.
        /// </summary>
        void listView1_HandleCreated(object sender, EventArgs e)
        {
            Modio.Core.Windows.Imports.SetWindowTheme(listView1.Handle, "explorer", null); Modio.Core.Windows.Imports.SendMessage(listView1.Handle, /*LVM_SETEXTENDEDLISTVIEWSTYLE*/ 0x1036, /*LVS_EX_DOUBLEBUFFER*/ 0x00010000, 0x00010000);
        }

        /// <summary>
        /// Font and text colour come from Globals.Theme when the control loads, overriding the
        /// designer defaults.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            listView1.Font = Globals.Theme.Font;
            treeView1.Font = Globals.Theme.Font;
            listView1.ForeColor = Globals.Theme.ControlText.Color;
            treeView1.ForeColor = Globals.Theme.ControlText.Color;
        }

        /// <summary>
        /// Progress callback passed to every filesystem transfer; a status of "Copying" at 45 shows
        /// as "Copying (45%)". DoEvents pumps pending messages so the label repaints while the
        /// calling handler is still busy.
        /// </summary>
        public void TransferProgressChanged(Modio.Core.IO.CoreIO.ProgressChangedEventArgs args)
        {
            bottomStatusLabel.Text = args.Status + " (" + args.Percent.ToString() + "%)";
            Application.DoEvents();
        }

        /// <summary>
        /// Rebuilds the child nodes of the given node, or of rootNode by default, depth first, with
        /// one GetDirectories call per folder. A non-root node without a Tag makes GetNodePath
        /// return null, and the method then leaves that node untouched.
        /// </summary>
        void SetupTree(TreeNode current = null)
        {
            if (current == null)
                current = rootNode;
            string aPath = GetNodePath(current);
            if (aPath == null) return;
            current.Nodes.Clear();

            List<Modio.Core.IO.Filesystems.Entry> aEntries = fs.GetDirectories(aPath);
            for (int i = 0; i < aEntries.Count; i++)
            {
                TreeNode newnode = new TreeNode(aEntries[i].Name);
                // Display text only; the Entry in Tag is what navigation uses. An entry named "a1"
                // with FriendlyName "Sounds" shows as "Sounds (a1)".
                if (aEntries[i].FriendlyName != aEntries[i].Name)
                    newnode.Text = aEntries[i].FriendlyName + " (" + aEntries[i].Name + ")";
                else
                {
                    // When there is no distinct friendly name, the explorer info's Details1 is
                    // used in the same "Details1 (Name)" form, but only if it is non-empty and
                    // differs from the name.
                    Modio.Core.IO.Filesystems.CoreFilesystem.EntryExplorerInfo info = fs.GetEntryExplorerInfo(aEntries[i]);
                    if (info.Details1 != "" && info.Details1 != aEntries[i].Name)
                        newnode.Text = info.Details1 + " (" + aEntries[i].Name + ")";
                }
                // The Tag must be set before recursing, because the recursive call derives the
                // child's path from it through GetNodePath.
                newnode.Tag = aEntries[i];
                newnode.ImageIndex = 0;
                newnode.SelectedImageIndex = 0;
                newnode.StateImageIndex = 0;
                current.Nodes.Add(newnode);
                // Lets the UI process messages during what can be a long recursive build; other
                // events can therefore run while the tree is only partly filled.
                Application.DoEvents();
                SetupTree(newnode);
            }
        }

        /// <summary>
        /// Returns "" for the root, for no selection and for a node without a Tag, so callers can
        /// always append "\\" + name.
        /// </summary>
        public string CurrentPath
        {
            get
            {
                string aPath = GetNodePath(treeView1.SelectedNode);
                if (aPath == null) return "";
                return aPath;
            }
        }

        /// <summary>
        /// Returns "" for a null node and for the root (Level 0), null for a deeper node without a
        /// Tag, and otherwise the Entry's Path. Callers append "\\" + name, so a root-level child
        /// becomes "\\New folder".
        /// </summary>
        private string GetNodePath(TreeNode node)
        {
            if (node == null) return "";
            if (node.Level == 0) return "";
            if (node.Tag == null) return null;
            Modio.Core.IO.Filesystems.Entry aEntry = (Modio.Core.IO.Filesystems.Entry)node.Tag;
            return aEntry.Path;
        }

        /// <summary>
        /// Case-insensitive, depth-first search of the tree built by SetupTree. The target is
        /// lowercased once and compared with each node's lowercased path. "" matches rootNode, and
        /// null is returned when no node has the path, for example when the tree was not rebuilt
        /// after a change.
        /// </summary>
        private TreeNode GetNodeFromPath(string path, TreeNode baseNode = null)
        {
            path = path.ToLower();
            if (baseNode == null)
                baseNode = rootNode;

            string aNode = GetNodePath(baseNode);
            if (aNode != null)
            {
                if (aNode.ToLower() == path) return baseNode;
            }
            for (int i = 0; i < baseNode.Nodes.Count; i++)
            {
                TreeNode aCurrent = GetNodeFromPath(path, baseNode.Nodes[i]);
                if (aCurrent != null) return aCurrent;
            }
            return null;
        }

        /// <summary>
        /// Order matters here. The old filesystem is closed first, and the tree is built before
        /// rootNode is attached to treeView1. The root is then shown with addToBackPaths false, so
        /// the first load leaves no history entry.
        /// </summary>
        public void LoadFilesystem(Modio.Core.IO.Filesystems.CoreFilesystem fs)
        {
            if (IsFilesystemLoaded)
                ClearCurrentFilesystem();

            this.fs = fs;
            rootNode.Text = fs.RootName;
            SetupTree();


            treeView1.Nodes.Add(rootNode);
            rootNode.Expand();

            DisplayPath("", false);
        }

        

        public bool IsFilesystemLoaded { get { return !(fs == null); } }

        /// <summary>
        /// treeView1.Nodes.Clear detaches rootNode, but the same instance is reused by the next
        /// LoadFilesystem, where SetupTree clears its old children.
        /// </summary>
        private void ClearCurrentFilesystem()
        {
            if (!IsFilesystemLoaded) return;

            treeView1.Nodes.Clear();
            listView1.Items.Clear();

            fs.Close();
            fs = null;
        }


        /// <summary>
        /// Unfiltered items for the folder on display; ApplyFilter only ever picks from this list,
        /// so clearing the filter brings every item back.
        /// </summary>
        List<ListViewItem> currentCollection = new List<ListViewItem>();

        /// <summary>
        /// Normalises the path with FixPath and falls back to the root "" if the folder does not
        /// exist. It builds one item and one image per entry, swaps them into the list, resets the
        /// filter, selects the matching tree node and records history.
        /// </summary>
        public void DisplayPath(string path, bool addToBackPaths = true)
        {
            path = Modio.Core.IO.Filesystems.CoreFilesystem.FixPath(path);
            if (!fs.DirectoryExists(path)) path = "";

            List<Modio.Core.IO.Filesystems.Entry> aEntries = fs.GetEntries(path);
            // Captured before the tree selection changes below, so this is the folder being left,
            // which is what goes onto backPaths.
            string backPath = CurrentPath;


            List<ListViewItem> aList = new List<ListViewItem>();
            List<Bitmap> aImageList = new List<Bitmap>();

            for (int i = 0; i < aEntries.Count; i++)
            {
                Modio.Core.IO.Filesystems.CoreFilesystem.EntryExplorerInfo info = fs.GetEntryExplorerInfo(aEntries[i]);
                // Items are added in step with aEntries, so aList[i] below always refers to this
                // entry.
                aList.Add(new ListViewItem(aEntries[i].Name) { Tag = aEntries[i] });
                if (info.ToolTipText != "")
                    aList[i].ToolTipText = info.ToolTipText;

                // Subitems are Details1, then Details2; if Details2 is empty, files get their
                // formatted size instead and folders get nothing.
                if (info.Details1 != "")
                    aList[i].SubItems.Add(info.Details1);

                if (info.Details2 != "")
                    aList[i].SubItems.Add(info.Details2);
                else
                {
                    if (!aEntries[i].IsFolder)
                        aList[i].SubItems.Add(Misc.SizeToString(aEntries[i].Size));
                }

                aImageList.Add(info.Image);
                aList[i].ImageIndex = i;
            }

            // Setting coreTextBox1.Text raises TextChanged, which returns early while updatingList
            // is set; ApplyFilter("") is then called directly to fill the list from the new
            // collection.
            updatingList = true;
            listView1.LargeImageList.Images.Clear();
            listView1.Items.Clear();

            // The images are re-added in entry order, which matches the ImageIndex = i given to
            // each item above.
            listView1.LargeImageList.Images.AddRange(aImageList.ToArray());            currentCollection = aList;
            coreTextBox1.Text = "";
            ApplyFilter("");


            updatingList = false;

            // Setting SelectedNode raises BeforeSelect, and treeView1_BeforeSelect would call
            // DisplayPath again; the flag stops that.
            updatingTree = true;
            treeView1.SelectedNode = GetNodeFromPath(path);
            // Relies on the tree already holding a node for path, which is why every editing
            // action calls SetupTree before RefreshPath.
            treeView1.SelectedNode.Expand();
            updatingTree = false;

            // Reopening the folder already on display records nothing; a real move pushes the
            // previous folder and discards forward history.
            if (addToBackPaths && path != backPath)
            {
                backPaths.Insert(0, backPath);
                forwardPaths.Clear();
            }

            // Both buttons are updated here so they match the lists after every navigation,
            // including calls from GoBack and GoForward.
            backButton.Enabled = backPaths.Count > 0;
            forwardButton.Enabled = forwardPaths.Count > 0;
        }

        /// <summary>
        /// Builds one lowercase string from the item text and all subitem texts, then removes every
        /// space. An item is kept only if every space-separated filter word occurs in that string.
        /// For "Music" with subitem "2 KB", "mus 2kb" matches and "mus png" does not. A filter made
        /// only of spaces yields no words, so nothing is kept.
        /// </summary>
        private void ApplyFilter(string filter)
        {
            List<ListViewItem> aTempList = new List<ListViewItem>();
            if (filter != "")
            {
                for (int i = 0; i < currentCollection.Count; i++)
                {
                    string aTempLine = currentCollection[i].Text;
                    for (int j = 0; j < currentCollection[i].SubItems.Count; j++)
                    {
                        // In Windows Forms, SubItems[0] is the item's own text, so the name
                        // appears twice in the combined string; this does not change which items
                        // match.
                        aTempLine += currentCollection[i].SubItems[j].Text;
                    }
                    aTempLine = aTempLine.ToLower();
                    while (aTempLine.Contains(" ")) aTempLine = aTempLine.Replace(" ", "");


                    bool matchingLine = false;
                    string[] aSearchWords = filter.ToLower().Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    for (int j = 0; j < aSearchWords.Length; j++)
                    {
                        if (aTempLine.IndexOf(aSearchWords[j]) > -1)
                        {
                            matchingLine = true;
                        }
                        else
                        {
                            matchingLine = false;
                            break;
                        }
                    }
                    if (matchingLine) aTempList.Add(currentCollection[i]);
                }
            }
            else
                aTempList = currentCollection;

            // Refilled under updatingList so that list events raised by Clear and AddRange are
            // ignored.
            updatingList = true;
            listView1.Items.Clear();
            listView1.Items.AddRange(aTempList.ToArray());
            updatingList = false;
        }

        /// <summary>
        /// Re-shows the selected folder. The path equals CurrentPath, so DisplayPath adds no
        /// history entry even though addToBackPaths is true.
        /// </summary>
        public void RefreshPath()
        {
            DisplayPath(GetNodePath(treeView1.SelectedNode));
        }

        /// <summary>
        /// Throws the filesystem's ReadOnlyException on a read-only package, and callers catch it.
        /// It picks the first free name: "New folder", then "New folder (1)", "New folder (2)"; if
        /// the first two exist, the result is "New folder (2)". The tree and list are rebuilt only
        /// when CreateDirectory reports success.
        /// </summary>
        private void CreateNewFolder()
        {
            if (fs.IsReadOnly())
                throw fs.ReadOnlyException;

            string aPath = GetNodePath(treeView1.SelectedNode) + "\\New folder";
            int i = 0;
            string aCurrentPath;
            while (true)
            {
                aCurrentPath = aPath;
                if (i > 0) aCurrentPath += " (" + i + ")";
                if (!fs.DirectoryExists(aCurrentPath))
                {
                    aPath = aCurrentPath;
                    break;
                }
                i++;
            }



            bool aResult = fs.CreateDirectory(aPath);
            if (aResult)
            {
                SetupTree(treeView1.SelectedNode);
                treeView1.SelectedNode.Expand();
                RefreshPath();
            }
        }






        /// <summary>
        /// Injects each computer path into the selected folder. A prompt appears only when an entry
        /// of the same name and the same kind (file over file, folder over folder) exists; any
        /// answer other than Yes skips just that path. A failure is reported and the loop goes on
        /// with the next path. The tree and list are rebuilt once at the end.
        /// </summary>
        private void Add(string[] path)
        {
            if (fs.IsReadOnly())
                throw fs.ReadOnlyException;

            for (int i = 0; i < path.Length; i++)
            {
                try
                {
                    string aFilename = Modio.Core.Misc.GetNameFromPath(path[i]);
                    // The name the new entry would take: the current folder plus the last segment
                    // of the source path.
                    Modio.Core.IO.Filesystems.Entry aEntry = fs.GetEntry(GetNodePath(treeView1.SelectedNode) + "\\" + aFilename);
                    if (aEntry != null)
                    {
                        if (System.IO.File.Exists(path[i]))
                        {
                            //its a file we're adding
                            if (!aEntry.IsFolder)
                            {
                                DialogResult aChoice = MessageBox.Show("A file already exists with the name \"" + aFilename + "\" Would you like to overwrite it?", "Overwrite", MessageBoxButtons.YesNoCancel);
                                if (aChoice != System.Windows.Forms.DialogResult.Yes) continue;
                            }
                        }
                        else
                        {
                            //its a folder we're adding
                            if (System.IO.Directory.Exists(path[i]))
                            {
                                if (aEntry.IsFolder)
                                {
                                    DialogResult aChoice = MessageBox.Show("A folder already exists with the name \"" + aFilename + "\" Would you like to overwrite it? Some contents may be overwritten too.", "Overwrite", MessageBoxButtons.YesNoCancel);
                                    if (aChoice != System.Windows.Forms.DialogResult.Yes) continue;
                                }
                            }
                        }
                    }


                    // Locks the views for the transfer; the catch below turns them back on if
                    // InjectFromComputer throws.
                    ShowBottomStatus(true);
                    fs.InjectFromComputer(path[i], GetNodePath(treeView1.SelectedNode), true, TransferProgressChanged);
                    ShowBottomStatus(false);
                }
                catch (Exception ex)
                {
                    ShowBottomStatus(false);
                    MessageBox.Show("Unable to add file, " + ex.Message, "Error");
                }
            }

            SetupTree(treeView1.SelectedNode);
            RefreshPath();
        }

        void Add(string path)
        {
            Add(new string[] { path });
        }

        CoreTextBox coreTextBox1;
        CoreButton forwardButton;
        CoreButton backButton;
        CoreLabel bottomStatusLabel;
        CoreGroupBox coreGroupBox1;

        /// <summary>
        /// Copies filesystem entries, given by their internal paths, into the folder on display,
        /// skipping paths with no entry. A clash with "X" tries "X - copy", then "X - copy 1", "X -
        /// copy 2": on the first pass j is 0, so no number is added. A failed copy is reported and
        /// the rest continue.
        /// </summary>
        void CopyToCurrentPath(string[] paths)
        {
            ShowBottomStatus(true);
            for (int i = 0; i < paths.Length; i++)
            {
                Modio.Core.IO.Filesystems.Entry aEntry = fs.GetEntry(paths[i]);
                if (aEntry != null)
                {
                    string aPath = CurrentPath + "\\" + aEntry.Name;

                    int j = 0;
                    while (fs.EntryExists(aPath))
                    {
                        aPath = CurrentPath + "\\" + aEntry.Name + " - copy";
                        if (j > 0) aPath += " " + j.ToString();
                        j++;
                    }
                    try
                    {
                        fs.CopyEntry(paths[i], aPath, TransferProgressChanged, "Copying");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Unable to copy " + aEntry.Name + ": " + ex.Message);
                    }
                }
            }
            ShowBottomStatus(false);

            SetupTree(treeView1.SelectedNode);
            RefreshPath();
        }

        CorePanel controlsPanel;

        /// <summary>
        /// Shows the status box and disables the navigation bar and both views while a transfer
        /// runs; every true call must be paired with a false one, including on error paths.
        /// </summary>
        void ShowBottomStatus(bool show)
        {
            controlsPanel.Enabled = !show;
            listView1.Enabled = !show;
            treeView1.Enabled = !show;
            coreGroupBox1.Visible = show;
        }

        /// <summary>
        /// Drops back entries whose folder no longer exists until one is valid. It then pushes the
        /// current folder onto forwardPaths (kept to 20 entries) and shows the target with
        /// addToBackPaths false, so the move is not recorded twice.
        /// </summary>
        public void GoBack()
        {
            if (backPaths.Count == 0) return;
            string aPath = backPaths[0];

            while (!fs.DirectoryExists(aPath))
            {
                backPaths.RemoveAt(0);
                if (backPaths.Count == 0)
                {
                    // Every back entry was stale: history is now empty and nothing is shown, so
                    // only the back button needs updating.
                    backButton.Enabled = backPaths.Count > 0;
                    return;
                }
                aPath = backPaths[0];
            }

            backPaths.RemoveAt(0);
            forwardPaths.Insert(0, CurrentPath);
            while (forwardPaths.Count > 20)
            {
                forwardPaths.RemoveAt(forwardPaths.Count - 1);
            }
            DisplayPath(aPath, false);
        }

        /// <summary>
        /// Mirror of GoBack: stale forward entries are dropped, the current folder moves onto
        /// backPaths (kept to 20), and the target is shown without recording history.
        /// </summary>
        public void GoForward()
        {
            if (forwardPaths.Count == 0) return;
            string aPath = forwardPaths[0];

            while (!fs.DirectoryExists(aPath))
            {
                forwardPaths.RemoveAt(0);
                if (forwardPaths.Count == 0)
                {
                    forwardButton.Enabled = forwardPaths.Count > 0;
                    return;
                }

                aPath = forwardPaths[0];
            }

            forwardPaths.RemoveAt(0);
            backPaths.Insert(0, CurrentPath);
            while (backPaths.Count > 20)
            {
                backPaths.RemoveAt(backPaths.Count - 1);
            }
            DisplayPath(aPath, false);
        }






        #region Events

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updatingList) return;
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        /// <summary>
        /// Opens a folder only when exactly one item is selected; double-clicking a file does
        /// nothing.
        /// </summary>
        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listView1.SelectedItems.Count != 1) return;
            Modio.Core.IO.Filesystems.Entry aEntry = (Modio.Core.IO.Filesystems.Entry)listView1.SelectedItems[0].Tag;
            if (aEntry.IsFolder)
                DisplayPath(aEntry.Path, true);
        }

        /// <summary>
        /// In-place renaming is refused on a read-only package.
        /// </summary>
        private void listView1_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (fs.IsReadOnly())
                e.CancelEdit = true;
        }

        /// <summary>
        /// A null label means the edit ended without a new name and "" means the name was cleared;
        /// both are ignored. The clash check covers only entries of the same kind in the current
        /// folder. On success, a folder rename rebuilds the subtree and the Entry's Name is updated
        /// in place; any failure cancels the edit so the old text comes back.
        /// </summary>
        private void listView1_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (fs.IsReadOnly()) return;
            Modio.Core.IO.Filesystems.Entry aEntry = (Modio.Core.IO.Filesystems.Entry)listView1.Items[e.Item].Tag;
            if (e.Label == "") return;
            if (e.Label == null) return;
            string path = GetNodePath(treeView1.SelectedNode) + "\\" + e.Label;



            if (aEntry.IsFolder)
            {
                if(fs.DirectoryExists(path))
                {
                    MessageBox.Show("A folder already exists with that name.", "Folder Exists");
                    e.CancelEdit = true;
                    return;
                }
            }
            else
            {
                if (fs.FileExists(path))
                {
                    MessageBox.Show("A file already exists with that name.", "File Exists");
                    e.CancelEdit = true;
                    return;
                }
            }

            try
            {
                bool aResult = fs.RenameEntry(aEntry.Path, e.Label);
                if (!aResult)
                {
                    MessageBox.Show("Unable to rename this entry.", "Error");
                    e.CancelEdit = true;
                }
                else
                {
                    if (aEntry.IsFolder)
                    {
                        SetupTree(treeView1.SelectedNode);
                        treeView1.SelectedNode.Expand();
                    }
                    aEntry.Name = e.Label;
                    listView1.SelectedItems[0].Tag = aEntry;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Couldn't rename the entry. " + ex.Message, "Error Renaming");
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// Reports any error from CreateNewFolder, including the read-only exception, instead of
        /// letting it escape the menu handler.
        /// </summary>
        private void createNewFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                CreateNewFolder();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not add new folder to package. " + ex.Message, "Error Adding New Folder");
            }
        }

        /// <summary>
        /// Multiple files can be picked; Add handles overwrite prompts and per-file errors, and
        /// this catch handles the read-only exception.
        /// </summary>
        private void addFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog aDialog = new OpenFileDialog();
                aDialog.Title = "Choose files to add...";
                aDialog.Multiselect = true;
                if (aDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Add(aDialog.FileNames);
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not add file to package. " + ex.Message, "Error Adding File");
            }
        }

        /// <summary>
        /// Adds one computer folder through the same Add path as files.
        /// </summary>
        private void addFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog aDialog = new FolderBrowserDialog();
                if (aDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Add(aDialog.SelectedPath);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not add the folder. " + ex.Message, "Could Not Add Folder");
            }


        }

        /// <summary>
        /// Confirms once for one item or for the whole selection; Cancel and No both abort. An
        /// exception stops the loop, so later entries are not deleted and the tree is not rebuilt.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ListView.SelectedListViewItemCollection items = listView1.SelectedItems;
                if (items.Count <= 0) return;

                if (items.Count == 1)
                {
                    DialogResult yesno = MessageBox.Show("Are you sure you want to delete \"" + items[0].Text + "\"?", "Delete", MessageBoxButtons.YesNoCancel);
                    if (yesno != System.Windows.Forms.DialogResult.Yes) return;
                }
                else
                {
                    DialogResult yesno = MessageBox.Show("Are you sure you want to delete what is selected?", "Delete", MessageBoxButtons.YesNoCancel);
                    if (yesno != System.Windows.Forms.DialogResult.Yes) return;
                }


                for (int i = 0; i < items.Count; i++)
                {
                    Modio.Core.IO.Filesystems.Entry aEntry = (Modio.Core.IO.Filesystems.Entry)items[i].Tag;
                    fs.DeleteEntry(aEntry.Path);
                }

                SetupTree(treeView1.SelectedNode);
                RefreshPath();
            }

            catch (Exception ex)
            {
                MessageBox.Show("Could not delete entry. " + ex.Message, "Error Deleting Entry");
            }
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // contextMenuStrip1_Opening enables this item only when exactly one item is selected,
            // so index 0 is present.
            Modio.Core.IO.Filesystems.Entry aEntry = (Modio.Core.IO.Filesystems.Entry)listView1.SelectedItems[0].Tag;
            try
            {
                // For a folder, the save dialog is used only to choose a location, and the full
                // chosen path is passed as the destination directory.
                if (aEntry.IsFolder)
                {
                    SaveFileDialog aDialog = new SaveFileDialog();
                    aDialog.Title = "Save folder as...";
                    aDialog.FileName = aEntry.Name; //filename includes directory too
                    if (aDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        string aLastPart = Misc.GetNameFromPath(aDialog.FileName);
                        string aSavePath = aDialog.FileName.Substring(0, aDialog.FileName.Length - aLastPart.Length);


                        ShowBottomStatus(true);
                        fs.ExtractToComputerDirectory(aEntry.Path, aDialog.FileName, TransferProgressChanged);
                        ShowBottomStatus(false);
                    }
                }
                else //its a file
                {
                    SaveFileDialog aDialog = new SaveFileDialog();
                    aDialog.Title = "Save file as...";
                    aDialog.FileName = aEntry.Name;
                    if (aDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ShowBottomStatus(true);
                        fs.ExtractFileToComputer(aEntry.Path, aDialog.FileName, TransferProgressChanged);
                        ShowBottomStatus(false);
                    }
                }

            }
            catch (Exception ex)
            {
                ShowBottomStatus(false);
                MessageBox.Show("There was an error while extracting the contents. " + ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return;
            }
        }

        /// <summary>
        /// Delete needs at least one selected item; Save as and Rename need exactly one. Add and
        /// Create New Folder stay enabled.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            if (listView1.SelectedItems.Count == 0)
            {
                deleteToolStripMenuItem.Enabled = false;
            }
            else
            {
                deleteToolStripMenuItem.Enabled = true;
            }

            if (listView1.SelectedItems.Count == 1)
            {
                saveAsToolStripMenuItem.Enabled = true;
                renameToolStripMenuItem.Enabled = true;
            }
            else
            {
                saveAsToolStripMenuItem.Enabled = false;
                renameToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Starts an in-place edit; listView1_AfterLabelEdit validates and commits the new name.
        /// </summary>
        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
                listView1.SelectedItems[0].BeginEdit();
        }

        /// <summary>
        /// Ignored while updatingList is set, since DisplayPath resets the text and applies the
        /// empty filter itself.
        /// </summary>
        private void coreTextBox1_TextChanged(object sender, EventArgs e)
        {
            if (updatingList) return;
            ApplyFilter(coreTextBox1.Text);
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            GoBack();
        }

        private void forwardButton_Click(object sender, EventArgs e)
        {
            GoForward();
        }

        /// <summary>
        /// Navigation runs on BeforeSelect, and DisplayPath then selects the same node under
        /// updatingTree, so a click loads the folder once and records it in history.
        /// </summary>
        private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (updatingTree) return;
            DisplayPath(GetNodePath(e.Node), true);
        }

        private void listView1_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Mouse side buttons: XButton1 goes back and XButton2 goes forward.
        /// </summary>
        private void listView1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.XButton1)
                GoBack();
            else if (e.Button == System.Windows.Forms.MouseButtons.XButton2)
                GoForward();
        }

        private void treeView1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.XButton1)
                GoBack();
            else if (e.Button == System.Windows.Forms.MouseButtons.XButton2)
                GoForward();
        }

        #endregion

        /// <summary>
        /// Set by watcher_Changed to the full path where the drag placeholder appeared; "" means no
        /// drop has been seen yet.
        /// </summary>
        string lastDropPath = "";
        /// <summary>
        /// Path of the placeholder of the drag in progress. The drop handlers compare dropped paths
        /// with it to spot a drag that stayed inside the control, and set it back to "" so
        /// listView1_ItemDrag knows the drop was handled here.
        /// </summary>
        string lastTempPath = "";

        /// <summary>
        /// Accepts only file drops, always as a copy; any error reading the data refuses the drop.
        /// </summary>
        private void listView1_DragEnter(object sender, DragEventArgs e)
        {
            listView1.Focus();
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                    e.Effect = DragDropEffects.Copy;
                else
                    e.Effect = DragDropEffects.None;
            }
            catch
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void listView1_DragDrop(object sender, DragEventArgs e)
        {
            listView1.Focus();
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    // A drag that started in this list arrives as a single path equal to
                    // lastTempPath while the list still has a selection.
                    string[] aPaths = (string[])e.Data.GetData(DataFormats.FileDrop);

                    //check if we're copying files from the inside
                    if (aPaths.Length == 1 && aPaths[0] == lastTempPath && System.IO.File.Exists(aPaths[0]) && listView1.SelectedItems.Count > 0)
                    {
                        // Deleting the placeholder and clearing lastTempPath tells
                        // listView1_ItemDrag the drop stayed inside, so it does no extraction.
                        System.IO.File.Delete(lastTempPath);
                        lastTempPath = "";

                        string pathToGoTo = "";
                        // The copy target is the folder item under the cursor; dropping on a file
                        // or on empty space returns without copying.
                        Point pt = listView1.PointToClient(Control.MousePosition);
                        ListViewItem hitItem = listView1.GetItemAt(pt.X, pt.Y);
                        if (hitItem != null)
                        {
                            Modio.Core.IO.Filesystems.Entry aEntry = (Modio.Core.IO.Filesystems.Entry)hitItem.Tag;
                            if (fs.DirectoryExists(aEntry.Path))
                                pathToGoTo = aEntry.Path;
                            else
                                return;
                        }
                        else
                            return;
                            
                        // The selected paths are collected before DisplayPath, because navigating
                        // clears and refills the list and so loses the selection.
                        List<string> aSelected = new List<string>();
                        for (int i = 0; i < listView1.SelectedItems.Count; i++)
                        {
                            Modio.Core.IO.Filesystems.Entry aEntry = (Modio.Core.IO.Filesystems.Entry)listView1.SelectedItems[i].Tag;
                            aSelected.Add(aEntry.Path);
                        }
                        if(pathToGoTo != "")
                            DisplayPath(pathToGoTo);
                        CopyToCurrentPath(aSelected.ToArray());
                        return;
                    }

                    //normal operation
                    foreach (string s in aPaths)
                        if (System.IO.File.Exists(s)) Add(s);
                }
            }
            catch
            {
                // Turns the views back on in case a transfer failed while they were locked.
                ShowBottomStatus(false);
            }
        }

        /// <summary>
        /// Left button only. A hidden placeholder .mdrop file is dragged as a FileDrop while a
        /// FileSystemWatcher watches the whole drive of the desktop folder. DoDragDrop blocks until
        /// the drop. If an internal drop handler cleared lastTempPath, the method stops there.
        /// Otherwise it waits up to one second for the watcher to report where the placeholder
        /// landed, then extracts the selected entries into that folder.
        /// </summary>
        private void listView1_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left) return;

            string aTempPath = Temp.GetUnusedTempFilename() + ".mdrop";
            lastTempPath = aTempPath;


            System.IO.File.WriteAllText(aTempPath, "You must drag into a Windows directory.");
            System.IO.File.SetAttributes(aTempPath, System.IO.FileAttributes.Hidden);

            DataObject dataObj = new DataObject(DataFormats.FileDrop, new string[] { aTempPath });

            System.IO.FileSystemWatcher aWatcher = new System.IO.FileSystemWatcher();
            aWatcher.IncludeSubdirectories = true;
            // Watch root is the drive of the desktop path; "C:\\Users\\x\\Desktop" splits at ':'
            // into "C" and becomes "C:\\".
            aWatcher.Path = Modio.Core.Misc.DesktopPath.Split(":".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0] + ":\\";
            aWatcher.Filter = "*.mdrop";
            aWatcher.Changed += watcher_Changed;

            // The main form and its tab control refuse drops during the drag so the placeholder
            // cannot be dropped onto them; both are turned back on after DoDragDrop returns.
            Globals.MainForm.AllowDrop = false;
            Globals.MainForm.tabControl1.AllowDrop = false;
            lastDropPath = "";

            aWatcher.EnableRaisingEvents = true;

            listView1.DoDragDrop(dataObj, DragDropEffects.Copy);
            listView1.AllowDrop = true;
            Globals.MainForm.AllowDrop = true;
            Globals.MainForm.tabControl1.AllowDrop = true;

            if (lastTempPath == "")
            {
                aWatcher.EnableRaisingEvents = false;
                aWatcher.Changed -= watcher_Changed;
                return;
            }

            // Waits at most one second for the watcher's event to set lastDropPath after the drop.
            DateTime aStart = DateTime.Now;
            while (lastDropPath == "")
            {
                DateTime aCurrent = DateTime.Now;
                TimeSpan aSpan = aCurrent.Subtract(aStart);
                if (aSpan.TotalSeconds >= 1) break;
            }
            aWatcher.EnableRaisingEvents = false;
            aWatcher.Changed -= watcher_Changed;
            lastTempPath = "";

            // No sighting within a second: the placeholder is removed if it still exists, and
            // nothing is extracted.
            if (lastDropPath == "")
            {
                try
                {
                    if (System.IO.File.Exists(aTempPath)) System.IO.File.Delete(aTempPath);
                }
                catch { }

                return;
            }

            // The destination is the folder holding the placeholder copy: "D:\\Work\\a.mdrop"
            // gives "D:\\Work".
            string aPath = new System.IO.FileInfo(lastDropPath).Directory.FullName;

            ShowBottomStatus(true);
            try
            {
                // Extracts the current selection, which the drag did not change; any error ends
                // the loop silently.
                for (int i = 0; i < listView1.SelectedItems.Count; i++)
                {
                    Modio.Core.IO.Filesystems.Entry aEntry = (Modio.Core.IO.Filesystems.Entry)listView1.SelectedItems[i].Tag;
                    fs.ExtractToComputerDirectory(aEntry.Path, aPath, TransferProgressChanged);
                }
            }
            catch
            {

            }
            ShowBottomStatus(false);
            Modio.Core.Windows.Imports.SHChangeNotify(0x08000000, 0, 0, 0);
        }

        /// <summary>
        /// Only Changed events count. The path is recorded for listView1_ItemDrag, and the
        /// placeholder copy is deleted, retrying whenever Delete throws (for example while the copy
        /// is still open) until the file is gone.
        /// </summary>
        void watcher_Changed(object sender, System.IO.FileSystemEventArgs e)
        {
            if (e.ChangeType != System.IO.WatcherChangeTypes.Changed) return;
            lastDropPath = e.FullPath;
            while (System.IO.File.Exists(lastDropPath))
            {
                try
                {
                    System.IO.File.Delete(lastDropPath);
                }
                catch { }
            }
        }

        #region Tree Events

        /// <summary>
        /// True while DisplayPath sets the tree selection itself, so treeView1_BeforeSelect does
        /// not navigate again.
        /// </summary>
        private bool updatingTree = false;

        /// <summary>
        /// Same acceptance rule as the list: file drops only, as a copy.
        /// </summary>
        private void treeView1_DragEnter(object sender, DragEventArgs e)
        {
            treeView1.Focus();
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                    e.Effect = DragDropEffects.Copy;
                else
                    e.Effect = DragDropEffects.None;
            }
            catch
            {
                e.Effect = DragDropEffects.None;
            }
        }


        /// <summary>
        /// The node under the cursor is the target folder, and a drop beside all nodes is ignored.
        /// An internal drag copies the list selection into that folder. An external drop first
        /// navigates there and then adds each dropped file.
        /// </summary>
        private void treeView1_DragDrop(object sender, DragEventArgs e)
        {
            treeView1.Focus();
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] aPaths = (string[])e.Data.GetData(DataFormats.FileDrop);


                    Point pt = treeView1.PointToClient(Control.MousePosition);
                    TreeNode hitItem = treeView1.GetNodeAt(pt);
                    if (hitItem == null) return;

                    //check if we're copying files from the inside
                    if (aPaths.Length == 1 && aPaths[0] == lastTempPath && System.IO.File.Exists(aPaths[0]) && listView1.SelectedItems.Count > 0)
                    {
                        System.IO.File.Delete(lastTempPath);
                        lastTempPath = "";


                        // Collected before DisplayPath, which clears the list and so the
                        // selection.
                        List<string> aSelected = new List<string>();
                        for (int i = 0; i < listView1.SelectedItems.Count; i++)
                        {
                            Modio.Core.IO.Filesystems.Entry aEntry = (Modio.Core.IO.Filesystems.Entry)listView1.SelectedItems[i].Tag;
                            aSelected.Add(aEntry.Path);
                        }

                        DisplayPath(GetNodePath(hitItem), true);
                        CopyToCurrentPath(aSelected.ToArray());
                        return;
                    }

                    //normal operation
                    DisplayPath(GetNodePath(hitItem), true);
                    foreach (string s in aPaths)
                        if (System.IO.File.Exists(s)) Add(s);
                }
            }
            catch
            {
                ShowBottomStatus(false);
            }
        }

        #endregion

        /// <summary>
        /// The Delete key runs the same handler as the menu item, confirmation included.
        /// </summary>
        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                if (listView1.SelectedItems.Count > 0)
                    deleteToolStripMenuItem_Click(null, null);
        }
    }
}
