/*
 * Edits a game's plain-text controller config inside a save package, where each line is either a
 * bind or a setting name followed by a value. After a file is opened, PortalStillAliveClass splits
 * the text into one dictionary of binds and one of settings. The Simple tab's combo boxes and the
 * Advanced tab's list view then read from and write to those dictionaries. BeforeSave writes the
 * dictionaries back over the file. The isLoading flag silences the change handlers while the form
 * fills its own controls, so only user edits reach the dictionaries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Modio.Core;
using Modio.Core.Controls;
using Modio.Core.IO;
using Modio.Core.Xbox;

namespace Modio.Tools.Gamesave
{
    public class PortalStillAlive : Tool
    {
        /// <summary>
        /// Built in AfterOpen from the opened file; every handler and BeforeSave reads or changes
        /// this one instance.
        /// </summary>
        private PortalStillAliveClass save;
        /// <summary>
        /// True while code is filling controls, so the change handlers ignore events that those
        /// assignments raise.
        /// </summary>
        bool isLoading;

        #region Design Stuff

        private IContainer components = null;
        private CoreIndentedBox coreIndentedBox1;
        private CoreLabel coreLabel1;
        private CorePageView cpvTabs;
        private CorePanel pnlSimpleEdit;
        private CorePanel pnlAdvancedEdits;
        private CoreLabel coreLabel3;
        private CoreLabel coreLabel2;
        private CoreComboBox cmbLEFT;
        private CoreComboBox cmbDOWN;
        private CoreComboBox cmbRIGHT;
        private CoreComboBox cmbUP;
        private CoreLabel coreLabel7;
        private CoreLabel coreLabel6;
        private CoreLabel coreLabel4;
        private CoreLabel coreLabel5;
        private CoreComboBox cmbB_BUTTON;
        private CoreComboBox cmbA_BUTTON;
        private CoreComboBox cmbX_BUTTON;
        private CoreComboBox cmbY_BUTTON;
        private CoreLabel coreLabel8;
        private CoreIndentedBox coreIndentedBox2;
        private CoreTextBox txtSetting;
        private CoreLabel coreLabel9;
        private ListView listView1;
        private CoreTextBox txtValue;
        private CoreLabel coreLabel10;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;

        #endregion

        public PortalStillAlive() :
            base("58410960", "Portal: Still Alive", false)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Accepts a package only when its file system holds portal_config.cfg.
        /// </summary>
        public override bool VerifyPackage(Package package)
        {
            return package.Filesystem.FileExists("portal_config.cfg");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The two panels become tab pages in this order, Simple first, and the page view is
            // then docked to fill the tool.
            cpvTabs.AddTab(pnlSimpleEdit, "Simple");
            cpvTabs.AddTab(pnlAdvancedEdits, "Advanced");

            cpvTabs.Dock = DockStyle.Fill;
        }

        public override void AfterOpen()
        {
            isLoading = true;
            // Parses the whole open file at once, so the controls below can be filled from its
            // dictionaries.
            save = new PortalStillAliveClass(this.FileIo);

            #region Set Simple Editor
            // A binding missing from the file shows as "None", which GetSetting returns when a key
            // is absent.
            cmbA_BUTTON.Text = save.GetSetting(PortalStillAliveClass.CFGType.Bind, PortalStillAliveClass.Bind.A_BUTTON);
            cmbB_BUTTON.Text = save.GetSetting(PortalStillAliveClass.CFGType.Bind, PortalStillAliveClass.Bind.B_BUTTON);
            cmbX_BUTTON.Text = save.GetSetting(PortalStillAliveClass.CFGType.Bind, PortalStillAliveClass.Bind.X_BUTTON);
            cmbY_BUTTON.Text = save.GetSetting(PortalStillAliveClass.CFGType.Bind, PortalStillAliveClass.Bind.Y_BUTTON);
            cmbUP.Text = save.GetSetting(PortalStillAliveClass.CFGType.Bind, PortalStillAliveClass.Bind.UP);
            cmbDOWN.Text = save.GetSetting(PortalStillAliveClass.CFGType.Bind, PortalStillAliveClass.Bind.DOWN);
            cmbLEFT.Text = save.GetSetting(PortalStillAliveClass.CFGType.Bind, PortalStillAliveClass.Bind.LEFT);
            cmbRIGHT.Text = save.GetSetting(PortalStillAliveClass.CFGType.Bind, PortalStillAliveClass.Bind.RIGHT);
            #endregion

            #region Set Advanced Lists
            ListViewItem item = new ListViewItem();
            foreach (KeyValuePair<string, string> Bind in save.GetBindsDic())
            {
                item = new ListViewItem(Bind.Key);
                // The tag records which dictionary the row came from, so the Leave handler can
                // write an edited value back to the same one.
                item.Tag = PortalStillAliveClass.CFGType.Bind;
                item.SubItems.Add(Bind.Value);

                listView1.Items.Add(item);
            }

            foreach (KeyValuePair<string, string> Setting in save.GetSettingsDic())
            {
                item = new ListViewItem(Setting.Key);
                item.Tag = PortalStillAliveClass.CFGType.Setting;
                item.SubItems.Add(Setting.Value);

                listView1.Items.Add(item);
            }

            // Selecting the first row runs listView1_SelectedIndexChanged, which copies that row
            // into the Setting and Value boxes.
            if (listView1.Items.Count > 0)
                listView1.Items[0].Selected = true;
            #endregion

            SetComboBoxs();

            isLoading = false;
        }

        /// <summary>
        /// Every combo gets the same preset command list, added through AddRange after the loaded
        /// text was already set.
        /// </summary>
        private void SetComboBoxs()
        {
            cmbA_BUTTON.Items.AddRange(save.GetComboItems());
            cmbB_BUTTON.Items.AddRange(save.GetComboItems());
            cmbX_BUTTON.Items.AddRange(save.GetComboItems());
            cmbY_BUTTON.Items.AddRange(save.GetComboItems());
            cmbUP.Items.AddRange(save.GetComboItems());
            cmbDOWN.Items.AddRange(save.GetComboItems());
            cmbLEFT.Items.AddRange(save.GetComboItems());
            cmbRIGHT.Items.AddRange(save.GetComboItems());
        }

        public override void BeforeSave()
        {
            save.Save(FileIo);
        }

        /// <summary>
        /// Relies on each combo's Name being "cmb" plus a Bind member name, for example
        /// "cmbA_BUTTON" gives Substring(3) = "A_BUTTON" and so Bind.A_BUTTON; renaming a combo
        /// breaks the Enum.Parse.
        /// </summary>
        private void bindSettinChanged(object sender, EventArgs e)
        {
            if (isLoading)
                return;

            CoreComboBox cmb = (CoreComboBox)sender;

            save.SetSetting(PortalStillAliveClass.CFGType.Bind, (PortalStillAliveClass.Bind)Enum.Parse(typeof(PortalStillAliveClass.Bind), cmb.Name.Substring(3, cmb.Name.Length - 3)), cmb.Text);
        }

        private void coreTextBox1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Commits the edited value when the text box loses focus, not on every keystroke, and
        /// ignores the edit when no row is selected.
        /// </summary>
        private void coreTextBox1_Leave(object sender, EventArgs e)
        {
            if (isLoading)
                return;

            if (listView1.SelectedItems.Count == 0)
                return;

            // The row's key is written into the dictionary its tag names; a setting's key, such
            // as sensitivity, is no Bind member.
            Dictionary<string, string> dic = (PortalStillAliveClass.CFGType)listView1.SelectedItems[0].Tag == PortalStillAliveClass.CFGType.Bind ? save.GetBindsDic() : save.GetSettingsDic();
            dic[listView1.SelectedItems[0].Text] = txtValue.Text;

            // Updates the row's Value column as well, so the list keeps matching the dictionary.
            listView1.SelectedItems[0].SubItems[1].Text = txtValue.Text;
        }

        /// <summary>
        /// Copies the selected row into the two boxes with isLoading set, so those assignments are
        /// not treated as user edits.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count == 0)
                return;

            isLoading = true;

            txtSetting.Text = listView1.SelectedItems[0].Text;
            txtValue.Text = listView1.SelectedItems[0].SubItems[1].Text;

            isLoading = false;
        }

        public class PortalStillAliveClass
        {
            #region Properties
            /// <summary>
            /// Lines of the file as read, with blank lines and CR/LF characters removed by the
            /// split.
            /// </summary>
            private string[] cfg;
            /// <summary>
            /// Preset console commands offered in every Simple-tab combo box.
            /// </summary>
            private string[] Binds =
            {
                "fire_rocket_projectile",
                "ent_fire npc_portal_turret_floor toggle",
                "give weapon_portalgun",
                "upgrade_portalgun",
                "npc_create_aimed npc_rocket_turret",
                "ch_createairbot",
                "sv_portal_placement_never_fail",
                "sv_portal_placement_never_bump",
                "fire_energy_ball",
                "ent_create_portal_weight_box",
            };

            /// <summary>
            /// Member names serve as dictionary keys and as the suffix of combo box names, so they
            /// must match the key text in the file exactly.
            /// </summary>
            public enum Bind
            {
                A_BUTTON,
                B_BUTTON,
                X_BUTTON,
                Y_BUTTON,
                L_SHOLDER,
                STICK1,
                STICK2,
                UP,
                DOWN,
                LEFT,
                RIGHT,
                S1_UP,
                S2_UP,
                L_TRIGGER,
                R_TRIGGER,
            }

            /// <summary>
            /// Chooses which of the two dictionaries GetSetting and SetSetting use.
            /// </summary>
            public enum CFGType
            {
                Setting,
                Bind,
            }

            private Dictionary<string, string> bindsDic;
            private Dictionary<string, string> settingsDic;
            #endregion

            #region Constructor
            public PortalStillAliveClass(CoreIO io)
            {
                // Reads io.Length bytes as ASCII and splits on CR and LF, so CRLF line endings
                // leave no empty entries.
                cfg = io.Reader.ReadBytes((int)io.Length).ToASCIIString().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                bindsDic = new Dictionary<string, string>();
                settingsDic = new Dictionary<string, string>();
                string[] binds;
                // Starts at 1, so the first line is never parsed; Save always writes "unbindall"
                // in its place.
                for (int i = 1; i < cfg.Length; i++)
                {
                    try
                    {
                        // For example, bind "A_BUTTON" "give weapon_portalgun" splits into three
                        // tokens, the last keeping its spaces, and with quotes removed this gives
                        // key A_BUTTON and value give weapon_portalgun.
                        binds = cfg[i].Split(new char[] { ' ' }, cfg[i].StartsWith("bind ") ? 3 : 2);
                        if (binds.Length < 1)
                            continue;
                        // A non-bind line such as name "1" stores the value with quotes removed
                        // under the first token; any line with too few tokens throws, and the
                        // catch skips it.
                        if (binds[0] == "bind")
                            bindsDic.Add(binds[1].Replace("\"", ""), binds[2].Replace("\"", ""));
                        else
                            settingsDic.Add(binds[0], binds[1].Replace("\"", ""));
                    }
                    catch { }
                }
            }
            #endregion

            #region Get/Set
            /// <summary>
            /// Looks a key up by the enum member's name and returns "None" when it is absent.
            /// </summary>
            public string GetSetting(CFGType type, Bind name)
            {
                if (type == CFGType.Bind)
                    return bindsDic.ContainsKey((name).ToString()) ? bindsDic[name.ToString()] : "None";
                else
                    return settingsDic.ContainsKey((name).ToString()) ? settingsDic[name.ToString()] : "None";
            }

            /// <summary>
            /// Adds the key if absent and otherwise overwrites it, so it never throws on a
            /// duplicate.
            /// </summary>
            public void SetSetting(CFGType type, Bind name, string value)
            {
                if (type == CFGType.Bind)
                {
                    if (!bindsDic.ContainsKey((name).ToString()))
                        bindsDic.Add(name.ToString(), value);
                    else
                        bindsDic[name.ToString()] = value;
                }
                else
                {
                    if (!settingsDic.ContainsKey((name).ToString()))
                        settingsDic.Add(name.ToString(), value);
                    else
                        settingsDic[name.ToString()] = value;
                }
            }

            /// <summary>
            /// Rewrites the file from offset 0: the "unbindall" line, then each bind as bind "KEY"
            /// "VALUE", then each setting as KEY "VALUE", each line ending in CR LF.
            /// </summary>
            public void Save(CoreIO io)
            {
                io.Position = 0;
                io.Writer.WriteAsciiString("unbindall");
                io.Writer.Write(new byte[] { 0x0D, 0x0A });
                foreach (var Bind in bindsDic)
                {
                    io.Writer.WriteAsciiString("bind \"");
                    io.Writer.WriteAsciiString(Bind.Key);
                    io.Writer.WriteAsciiString("\" \"");
                    io.Writer.WriteAsciiString(Bind.Value);
                    io.Writer.WriteAsciiString("\"");
                    io.Writer.Write(new byte[] { 0x0D, 0x0A });
                }

                foreach (var Setting in settingsDic)
                {
                    io.Writer.WriteAsciiString(Setting.Key);
                    io.Writer.WriteAsciiString(" \"");
                    io.Writer.WriteAsciiString(Setting.Value);
                    io.Writer.WriteAsciiString("\"");
                    io.Writer.Write(new byte[] { 0x0D, 0x0A });
                }
                // Cuts the stream to the bytes just written, so a shorter config leaves none of
                // the old file's tail behind.
                io.Stream.SetLength(io.Position);
            }

            /// <summary>
            /// Returns the same array instance on every call.
            /// </summary>
            public string[] GetComboItems()
            {
                return Binds;
            }

            /// <summary>
            /// Returns the live dictionary, so changes made through it alter what Save writes.
            /// </summary>
            public Dictionary<string, string> GetBindsDic()
            {
                return bindsDic;
            }

            public Dictionary<string, string> GetSettingsDic()
            {
                return settingsDic;
            }
            #endregion
        }

        #region Designer Generated Code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components only on an explicit dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires each bind combo's SelectedIndexChanged to bindSettinChanged, txtValue's Leave to
        /// the commit handler and the list view's selection change to
        /// listView1_SelectedIndexChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.coreIndentedBox1 = new Modio.Core.Controls.CoreIndentedBox();
            this.cmbY_BUTTON = new Modio.Core.Controls.CoreComboBox();
            this.coreLabel8 = new Modio.Core.Controls.CoreLabel();
            this.cmbLEFT = new Modio.Core.Controls.CoreComboBox();
            this.cmbDOWN = new Modio.Core.Controls.CoreComboBox();
            this.cmbRIGHT = new Modio.Core.Controls.CoreComboBox();
            this.cmbUP = new Modio.Core.Controls.CoreComboBox();
            this.coreLabel7 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel6 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel4 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel5 = new Modio.Core.Controls.CoreLabel();
            this.cmbB_BUTTON = new Modio.Core.Controls.CoreComboBox();
            this.cmbA_BUTTON = new Modio.Core.Controls.CoreComboBox();
            this.cmbX_BUTTON = new Modio.Core.Controls.CoreComboBox();
            this.coreLabel3 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel2 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.cpvTabs = new Modio.Core.Controls.CorePageView();
            this.pnlSimpleEdit = new Modio.Core.Controls.CorePanel();
            this.pnlAdvancedEdits = new Modio.Core.Controls.CorePanel();
            this.coreIndentedBox2 = new Modio.Core.Controls.CoreIndentedBox();
            this.txtValue = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel10 = new Modio.Core.Controls.CoreLabel();
            this.txtSetting = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel9 = new Modio.Core.Controls.CoreLabel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.coreIndentedBox1.SuspendLayout();
            this.pnlSimpleEdit.SuspendLayout();
            this.pnlAdvancedEdits.SuspendLayout();
            this.coreIndentedBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.cmbY_BUTTON);
            this.coreIndentedBox1.Controls.Add(this.coreLabel8);
            this.coreIndentedBox1.Controls.Add(this.cmbLEFT);
            this.coreIndentedBox1.Controls.Add(this.cmbDOWN);
            this.coreIndentedBox1.Controls.Add(this.cmbRIGHT);
            this.coreIndentedBox1.Controls.Add(this.cmbUP);
            this.coreIndentedBox1.Controls.Add(this.coreLabel7);
            this.coreIndentedBox1.Controls.Add(this.coreLabel6);
            this.coreIndentedBox1.Controls.Add(this.coreLabel4);
            this.coreIndentedBox1.Controls.Add(this.coreLabel5);
            this.coreIndentedBox1.Controls.Add(this.cmbB_BUTTON);
            this.coreIndentedBox1.Controls.Add(this.cmbA_BUTTON);
            this.coreIndentedBox1.Controls.Add(this.cmbX_BUTTON);
            this.coreIndentedBox1.Controls.Add(this.coreLabel3);
            this.coreIndentedBox1.Controls.Add(this.coreLabel2);
            this.coreIndentedBox1.Controls.Add(this.coreLabel1);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(72, 54);
            this.coreIndentedBox1.TabIndex = 0;
            this.coreIndentedBox1.Title = "Binds";
            // 
            // cmbY_BUTTON
            // 
            this.cmbY_BUTTON.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbY_BUTTON.FormattingEnabled = true;
            this.cmbY_BUTTON.Location = new System.Drawing.Point(70, 60);
            this.cmbY_BUTTON.Name = "cmbY_BUTTON";
            this.cmbY_BUTTON.Size = new System.Drawing.Size(121, 21);
            this.cmbY_BUTTON.TabIndex = 16;
            this.cmbY_BUTTON.SelectedIndexChanged += new System.EventHandler(this.bindSettinChanged);
            // 
            // coreLabel8
            // 
            this.coreLabel8.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel8.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel8.GrayMode = false;
            this.coreLabel8.Location = new System.Drawing.Point(26, 58);
            this.coreLabel8.Name = "coreLabel8";
            this.coreLabel8.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel8.Size = new System.Drawing.Size(27, 23);
            this.coreLabel8.TabIndex = 15;
            this.coreLabel8.Text = "Y";
            this.coreLabel8.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // cmbLEFT
            // 
            this.cmbLEFT.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLEFT.FormattingEnabled = true;
            this.cmbLEFT.Location = new System.Drawing.Point(70, 240);
            this.cmbLEFT.Name = "cmbLEFT";
            this.cmbLEFT.Size = new System.Drawing.Size(121, 21);
            this.cmbLEFT.TabIndex = 14;
            this.cmbLEFT.SelectedIndexChanged += new System.EventHandler(this.bindSettinChanged);
            // 
            // cmbDOWN
            // 
            this.cmbDOWN.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDOWN.FormattingEnabled = true;
            this.cmbDOWN.Location = new System.Drawing.Point(70, 213);
            this.cmbDOWN.Name = "cmbDOWN";
            this.cmbDOWN.Size = new System.Drawing.Size(121, 21);
            this.cmbDOWN.TabIndex = 13;
            this.cmbDOWN.SelectedIndexChanged += new System.EventHandler(this.bindSettinChanged);
            // 
            // cmbRIGHT
            // 
            this.cmbRIGHT.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRIGHT.FormattingEnabled = true;
            this.cmbRIGHT.Location = new System.Drawing.Point(70, 186);
            this.cmbRIGHT.Name = "cmbRIGHT";
            this.cmbRIGHT.Size = new System.Drawing.Size(121, 21);
            this.cmbRIGHT.TabIndex = 12;
            this.cmbRIGHT.SelectedIndexChanged += new System.EventHandler(this.bindSettinChanged);
            // 
            // cmbUP
            // 
            this.cmbUP.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbUP.FormattingEnabled = true;
            this.cmbUP.Location = new System.Drawing.Point(70, 159);
            this.cmbUP.Name = "cmbUP";
            this.cmbUP.Size = new System.Drawing.Size(121, 21);
            this.cmbUP.TabIndex = 11;
            this.cmbUP.SelectedIndexChanged += new System.EventHandler(this.bindSettinChanged);
            // 
            // coreLabel7
            // 
            this.coreLabel7.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel7.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel7.GrayMode = false;
            this.coreLabel7.Location = new System.Drawing.Point(26, 238);
            this.coreLabel7.Name = "coreLabel7";
            this.coreLabel7.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel7.Size = new System.Drawing.Size(38, 23);
            this.coreLabel7.TabIndex = 10;
            this.coreLabel7.Text = "Left";
            this.coreLabel7.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel6
            // 
            this.coreLabel6.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel6.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel6.GrayMode = false;
            this.coreLabel6.Location = new System.Drawing.Point(26, 211);
            this.coreLabel6.Name = "coreLabel6";
            this.coreLabel6.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel6.Size = new System.Drawing.Size(38, 23);
            this.coreLabel6.TabIndex = 9;
            this.coreLabel6.Text = "Down";
            this.coreLabel6.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel4
            // 
            this.coreLabel4.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel4.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel4.GrayMode = false;
            this.coreLabel4.Location = new System.Drawing.Point(26, 184);
            this.coreLabel4.Name = "coreLabel4";
            this.coreLabel4.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel4.Size = new System.Drawing.Size(38, 23);
            this.coreLabel4.TabIndex = 8;
            this.coreLabel4.Text = "Right";
            this.coreLabel4.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel5
            // 
            this.coreLabel5.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel5.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel5.GrayMode = false;
            this.coreLabel5.Location = new System.Drawing.Point(26, 159);
            this.coreLabel5.Name = "coreLabel5";
            this.coreLabel5.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel5.Size = new System.Drawing.Size(38, 23);
            this.coreLabel5.TabIndex = 7;
            this.coreLabel5.Text = "Up";
            this.coreLabel5.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // cmbB_BUTTON
            // 
            this.cmbB_BUTTON.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbB_BUTTON.FormattingEnabled = true;
            this.cmbB_BUTTON.Location = new System.Drawing.Point(70, 114);
            this.cmbB_BUTTON.Name = "cmbB_BUTTON";
            this.cmbB_BUTTON.Size = new System.Drawing.Size(121, 21);
            this.cmbB_BUTTON.TabIndex = 5;
            this.cmbB_BUTTON.SelectedIndexChanged += new System.EventHandler(this.bindSettinChanged);
            // 
            // cmbA_BUTTON
            // 
            this.cmbA_BUTTON.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbA_BUTTON.FormattingEnabled = true;
            this.cmbA_BUTTON.Location = new System.Drawing.Point(70, 87);
            this.cmbA_BUTTON.Name = "cmbA_BUTTON";
            this.cmbA_BUTTON.Size = new System.Drawing.Size(121, 21);
            this.cmbA_BUTTON.TabIndex = 4;
            this.cmbA_BUTTON.SelectedIndexChanged += new System.EventHandler(this.bindSettinChanged);
            // 
            // cmbX_BUTTON
            // 
            this.cmbX_BUTTON.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbX_BUTTON.FormattingEnabled = true;
            this.cmbX_BUTTON.Location = new System.Drawing.Point(70, 33);
            this.cmbX_BUTTON.Name = "cmbX_BUTTON";
            this.cmbX_BUTTON.Size = new System.Drawing.Size(121, 21);
            this.cmbX_BUTTON.TabIndex = 3;
            this.cmbX_BUTTON.SelectedIndexChanged += new System.EventHandler(this.bindSettinChanged);
            // 
            // coreLabel3
            // 
            this.coreLabel3.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel3.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel3.GrayMode = false;
            this.coreLabel3.Location = new System.Drawing.Point(26, 114);
            this.coreLabel3.Name = "coreLabel3";
            this.coreLabel3.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel3.Size = new System.Drawing.Size(27, 23);
            this.coreLabel3.TabIndex = 2;
            this.coreLabel3.Text = "B";
            this.coreLabel3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new System.Drawing.Point(26, 85);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.Size = new System.Drawing.Size(27, 23);
            this.coreLabel2.TabIndex = 1;
            this.coreLabel2.Text = "A";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(26, 33);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.Size = new System.Drawing.Size(27, 23);
            this.coreLabel1.TabIndex = 0;
            this.coreLabel1.Text = "X";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // cpvTabs
            // 
            this.cpvTabs.DisplayMode = Modio.Core.Controls.CorePageView.DisplayModes.Top;
            this.cpvTabs.Location = new System.Drawing.Point(3, 3);
            this.cpvTabs.Name = "cpvTabs";
            this.cpvTabs.SelectedIndex = -1;
            this.cpvTabs.Size = new System.Drawing.Size(67, 38);
            this.cpvTabs.TabIndex = 1;
            this.cpvTabs.Text = "corePageView1";
            // 
            // pnlSimpleEdit
            // 
            this.pnlSimpleEdit.Banner = null;
            this.pnlSimpleEdit.Controls.Add(this.coreIndentedBox1);
            this.pnlSimpleEdit.Location = new System.Drawing.Point(87, 20);
            this.pnlSimpleEdit.Name = "pnlSimpleEdit";
            this.pnlSimpleEdit.Size = new System.Drawing.Size(78, 60);
            this.pnlSimpleEdit.TabIndex = 2;
            // 
            // pnlAdvancedEdits
            // 
            this.pnlAdvancedEdits.Banner = null;
            this.pnlAdvancedEdits.Controls.Add(this.coreIndentedBox2);
            this.pnlAdvancedEdits.Location = new System.Drawing.Point(3, 86);
            this.pnlAdvancedEdits.Name = "pnlAdvancedEdits";
            this.pnlAdvancedEdits.Size = new System.Drawing.Size(377, 225);
            this.pnlAdvancedEdits.TabIndex = 3;
            // 
            // coreIndentedBox2
            // 
            this.coreIndentedBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.coreIndentedBox2.AutoScroll = true;
            this.coreIndentedBox2.Controls.Add(this.txtValue);
            this.coreIndentedBox2.Controls.Add(this.coreLabel10);
            this.coreIndentedBox2.Controls.Add(this.txtSetting);
            this.coreIndentedBox2.Controls.Add(this.coreLabel9);
            this.coreIndentedBox2.Controls.Add(this.listView1);
            this.coreIndentedBox2.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox2.Name = "coreIndentedBox2";
            this.coreIndentedBox2.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox2.ShowText = true;
            this.coreIndentedBox2.Size = new System.Drawing.Size(371, 219);
            this.coreIndentedBox2.TabIndex = 0;
            this.coreIndentedBox2.Title = "Binds and Settings";
            // 
            // txtValue
            // 
            this.txtValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtValue.BackColor = System.Drawing.Color.White;
            this.txtValue.CustomMax = long.MaxValue;
            this.txtValue.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtValue.ForeColor = System.Drawing.Color.Gray;
            this.txtValue.Location = new System.Drawing.Point(230, 190);
            this.txtValue.MinNumber = 0;
            this.txtValue.Name = "txtValue";
            this.txtValue.Placeholder = "";
            this.txtValue.Size = new System.Drawing.Size(135, 23);
            this.txtValue.TabIndex = 4;
            this.txtValue.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            this.txtValue.TextChanged += new System.EventHandler(this.coreTextBox1_TextChanged);
            this.txtValue.Leave += new System.EventHandler(this.coreTextBox1_Leave);
            // 
            // coreLabel10
            // 
            this.coreLabel10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.coreLabel10.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel10.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel10.GrayMode = false;
            this.coreLabel10.Location = new System.Drawing.Point(181, 190);
            this.coreLabel10.Name = "coreLabel10";
            this.coreLabel10.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel10.Size = new System.Drawing.Size(43, 23);
            this.coreLabel10.TabIndex = 3;
            this.coreLabel10.Text = "Value :";
            this.coreLabel10.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // txtSetting
            // 
            this.txtSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtSetting.BackColor = System.Drawing.Color.White;
            this.txtSetting.CustomMax = long.MaxValue;
            this.txtSetting.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtSetting.ForeColor = System.Drawing.Color.Gray;
            this.txtSetting.Location = new System.Drawing.Point(85, 190);
            this.txtSetting.MinNumber = 0;
            this.txtSetting.Name = "txtSetting";
            this.txtSetting.Placeholder = "";
            this.txtSetting.Size = new System.Drawing.Size(90, 23);
            this.txtSetting.TabIndex = 2;
            this.txtSetting.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            // 
            // coreLabel9
            // 
            this.coreLabel9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.coreLabel9.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel9.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel9.GrayMode = false;
            this.coreLabel9.Location = new System.Drawing.Point(26, 190);
            this.coreLabel9.Name = "coreLabel9";
            this.coreLabel9.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel9.Size = new System.Drawing.Size(53, 23);
            this.coreLabel9.TabIndex = 1;
            this.coreLabel9.Text = "Setting :";
            this.coreLabel9.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(26, 33);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(339, 151);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Setting";
            this.columnHeader1.Width = 127;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Value";
            this.columnHeader2.Width = 191;
            // 
            // PortalStillAlive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAdvancedEdits);
            this.Controls.Add(this.pnlSimpleEdit);
            this.Controls.Add(this.cpvTabs);
            this.Name = "PortalStillAlive";
            this.Size = new System.Drawing.Size(384, 320);
            this.coreIndentedBox1.ResumeLayout(false);
            this.pnlSimpleEdit.ResumeLayout(false);
            this.pnlAdvancedEdits.ResumeLayout(false);
            this.coreIndentedBox2.ResumeLayout(false);
            this.coreIndentedBox2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
