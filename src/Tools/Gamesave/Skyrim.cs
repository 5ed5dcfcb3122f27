/*
 * Hosts a Windows Forms tool panel that, once the host has loaded a save into its FileIo, parses
 * the file with the nested SkyrimSave class and shows the player's money in a message box.
 * SkyrimSave reads the file strictly in order through one shared CoreIO: signature, Header,
 * screenshot bytes, form version, Plugins and FileLocationTable. It then reads the two global data
 * tables and the change forms, checking each against its stored offset, and finally seeks to the
 * third table. Change form bodies are zlib-compressed; ChangeFormInventory decompresses one into
 * its own little-endian CoreIO to parse or patch it, and ChangeForm.SetData recompresses the
 * result. The global data classes likewise parse a table's raw bytes in a private CoreIO, using
 * Vsval counts and three-byte RefIDs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Modio;
using Modio.Core.UI;
using Modio.Core.Plugins;

namespace Modio.Tools.Gamesave
{
    /// <summary>
    /// Tool panel whose tabs list global variables, misc stats and created objects; the list views
    /// are only laid out here, and the shown code fills none of them.
    /// </summary>
    public class Skyrim : Tool
    {
        #region Form Instance Variables
        /// <summary>
        /// Parsed save, assigned in AfterOpen; it stays null until the host has opened a file.
        /// </summary>
        SkyrimSave save;
        #endregion

        /// <summary>
        /// Constructor to create new instance
        /// </summary>
        public Skyrim()
            : base("425307E6", "Skyrim", false, 0)
        {
            // Builds the tab control and list views before any save is read, so the panel can be
            // shown empty.
            InitializeComponent();

            // Numbers in the save are little-endian, so the host's FileIo reads them that way; the
            // nested parsers make their own CoreIO objects with the same setting.
            this.EndianStyle = Core.IO.EndianStyle.LittleEndian;
        }

        /// <summary>
        /// AfterOpen routine that is run after the savefile is loaded into the fileio
        /// </summary>
        public override void AfterOpen()
        {
            // Parsing starts at the FileIo's current position and runs the whole read chain, so
            // any format mismatch surfaces here as an exception.
            save = new SkyrimSave(this.FileIo);

            // Money comes from the ChangeFormInventory built during construction, so this line
            // runs only after the parse and the inventory read have both succeeded.
            MessageBox.Show(save.Inventory.Money.ToString());
        }

        #region Form Variables

        /// <summary>
        /// Container that Dispose releases; InitializeComponent never assigns it, so it stays null
        /// and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Modio.Core.Controls.CoreLabel coreLabel1;
        private Modio.Core.Controls.CoreLabel coreLabel2;
        private System.Windows.Forms.ListView lstMiscStats;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private Modio.Core.Controls.CoreLabel coreLabel3;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.ListView lstGlobalVariables;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ListView lstCreatedObjects;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;

        #endregion

        /// <summary>
        /// Release any resources in use by this class
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed children are released only on an explicit Dispose, not from a finalizer, and
            // only when the container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call must run even when components is null, so the controls added to this
            // panel are still disposed.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Form routine that generates the GUI and user control layout for this class.
        /// </summary>
        private void InitializeComponent()
        {
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel2 = new Modio.Core.Controls.CoreLabel();
            this.lstMiscStats = new System.Windows.Forms.ListView();
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.coreLabel3 = new Modio.Core.Controls.CoreLabel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.lstCreatedObjects = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader7 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader8 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader9 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.lstGlobalVariables = new System.Windows.Forms.ListView();
            this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader6 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreLabel1
            // 
            this.coreLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(6, 6);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.Size = new System.Drawing.Size(391, 23);
            this.coreLabel1.TabIndex = 1;
            this.coreLabel1.Text = "Global Variables";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel2
            // 
            this.coreLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new System.Drawing.Point(6, 6);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.Size = new System.Drawing.Size(435, 23);
            this.coreLabel2.TabIndex = 3;
            this.coreLabel2.Text = "Misc Stats";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lstMiscStats
            // 
            this.lstMiscStats.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstMiscStats.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.lstMiscStats.Location = new System.Drawing.Point(3, 35);
            this.lstMiscStats.Name = "lstMiscStats";
            this.lstMiscStats.Size = new System.Drawing.Size(397, 216);
            this.lstMiscStats.TabIndex = 2;
            this.lstMiscStats.UseCompatibleStateImageBehavior = false;
            this.lstMiscStats.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Name";
            this.columnHeader3.Width = 71;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Value";
            this.columnHeader4.Width = 85;
            // 
            // coreLabel3
            // 
            this.coreLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.coreLabel3.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel3.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel3.GrayMode = false;
            this.coreLabel3.Location = new System.Drawing.Point(6, 7);
            this.coreLabel3.Name = "coreLabel3";
            this.coreLabel3.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel3.Size = new System.Drawing.Size(391, 23);
            this.coreLabel3.TabIndex = 5;
            this.coreLabel3.Text = "Created Objects";
            this.coreLabel3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(411, 280);
            this.tabControl1.TabIndex = 6;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lstGlobalVariables);
            this.tabPage1.Controls.Add(this.coreLabel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(403, 254);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Global Variables";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.coreLabel2);
            this.tabPage2.Controls.Add(this.lstMiscStats);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(403, 254);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Misc Stats";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.lstCreatedObjects);
            this.tabPage3.Controls.Add(this.coreLabel3);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(403, 254);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Created Objects";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // lstCreatedObjects
            // 
            this.lstCreatedObjects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstCreatedObjects.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9});
            this.lstCreatedObjects.Location = new System.Drawing.Point(6, 36);
            this.lstCreatedObjects.Name = "lstCreatedObjects";
            this.lstCreatedObjects.Size = new System.Drawing.Size(391, 212);
            this.lstCreatedObjects.TabIndex = 6;
            this.lstCreatedObjects.UseCompatibleStateImageBehavior = false;
            this.lstCreatedObjects.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Times used";
            this.columnHeader1.Width = 83;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Magnitude";
            this.columnHeader2.Width = 70;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Duration";
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Area";
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Price";
            // 
            // lstGlobalVariables
            // 
            this.lstGlobalVariables.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstGlobalVariables.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6});
            this.lstGlobalVariables.Location = new System.Drawing.Point(6, 35);
            this.lstGlobalVariables.Name = "lstGlobalVariables";
            this.lstGlobalVariables.Size = new System.Drawing.Size(391, 212);
            this.lstGlobalVariables.TabIndex = 5;
            this.lstGlobalVariables.UseCompatibleStateImageBehavior = false;
            this.lstGlobalVariables.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Name";
            this.columnHeader5.Width = 91;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Value";
            this.columnHeader6.Width = 112;
            // 
            // Skyrim
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "Skyrim";
            this.Size = new System.Drawing.Size(411, 280);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region Child Classes

        /// <summary>
        /// A Skyrim save game class
        /// </summary>
        /// 
        public class SkyrimSave
        {
            #region Class Vars

            /// <summary>
            /// Single reader shared by every parser constructed in Parse; each constructor advances
            /// its position, so the order of construction must match the order of sections in the
            /// file.
            /// </summary>
            private Core.IO.CoreIO io;

            /// <summary>
            /// Holds the screenshot size that Parse needs to know how many pixel bytes to skip.
            /// </summary>
            private Header header;
            /// <summary>
            /// Offsets and counts that Parse uses to check its position and to size its loops.
            /// </summary>
            private FileLocationTable fileLocationTable;
            private Plugins plugins;

            /* Global Data Tables */
            private GlobalDataGlobalVaraibles globalVariables;
            /// <summary>
            /// These three are filled only by ReadGlobalData, so they stay null after construction
            /// until that method runs.
            /// </summary>
            private GlobalDataCreatedObjects createdObjects;
            private GlobalDataMiscStats miscStats;

            /* Change forms */
            private ChangeFormInventory inventory;

            #endregion

            #region Public Vars

            public GlobalDataGlobalVaraibles GlobalVariables{ get { return globalVariables; } set {globalVariables = value;} }
            public GlobalDataCreatedObjects CreatedObjects { get { return createdObjects; } set { createdObjects = value; } }
            public GlobalDataMiscStats MiscStats { get { return miscStats; } set { miscStats = value; } }

            public ChangeFormInventory Inventory { get { return inventory; } set { inventory = value; } }

            /// <summary>
            /// Raw screenshot pixels, three bytes per pixel, in the order they appear in the file.
            /// </summary>
            public byte[] screenShot;

            #endregion
            #region Global Data EDIDs

            /// <summary>
            /// Unparsed entries of the first, second and third global data tables, in file order;
            /// GetGlobalData searches them by id.
            /// </summary>
            public List<GlobalData> globalTable1Items = new List<GlobalData>();
            public List<GlobalData> globalTable2Items = new List<GlobalData>();
            public List<GlobalData> globalTable3Items = new List<GlobalData>();

            #endregion
            /// <summary>
            /// Every change form in file order, with its body still compressed; ReadInventory picks
            /// one of these by its RefID.
            /// </summary>
            public List<ChangeForm> changeForms = new List<ChangeForm>();

            /// <summary>
            /// Format version byte read after the screenshot; Parse rejects any value above 74.
            /// </summary>
            private byte formVersion;

            /// <summary>
            /// Parses the whole file from the reader's current position, then builds the inventory;
            /// any format check that fails throws out of the constructor.
            /// </summary>
            public SkyrimSave(Core.IO.CoreIO io)
            {
                this.io = io;

                // Must run first, because ReadInventory searches the changeForms list that Parse
                // fills.
                Parse();

                ReadInventory();
            }

            /// <summary>
            /// Reads each section in file order through the shared reader; all sections up to the
            /// change forms must be contiguous, since each position check compares the reader
            /// against the offset stored in the location table.
            /// </summary>
            public void Parse()
            {
                // The signature is exactly 13 ASCII bytes, matching the length of the compared
                // text; any other bytes stop the parse before the header is read.
                string fileIdCheck = io.Reader.ReadBytes(13).ToASCIIString();
                if (fileIdCheck != "TESV_SAVEGAME")
                    throw new Exception("Savegame not valid TESV_SAVEGAME save.");

                this.header = new Header(io);

                // Header dimensions give the pixel count and each pixel takes three bytes, so a
                // 320 by 192 screenshot is 320 × 192 × 3 = 184320 bytes read here.
                screenShot = io.Reader.ReadBytes(3 * header.ScreenshotWidth * header.ScreenshotHeight);

                // Version 74 (0x4A) and below are accepted; a larger value throws before the
                // plugin list is read.
                formVersion = io.Reader.ReadByte();
                if (formVersion > 74)
                    throw new Exception("Newer version of Skyrim detected. Form version > 0x4A, contact a developer.");

                // The plugin list and location table sit between the version byte and the first
                // global table, so the reader is positioned there after they are read.
                this.plugins = new Plugins(io);

                // The table's offsets are absolute positions in the file, which is why they can be
                // compared directly with io.Position.
                fileLocationTable = new FileLocationTable(io);

                /* Start global table 1 items read*/
                if (io.Position != fileLocationTable.globalDataTable1Offset)
                    throw new Exception("Data table 1 offset mismatch");
                // Each GlobalData constructor consumes its own id, length and payload, so after
                // the loop the reader sits at the next section.
                for (int i = 0; i < fileLocationTable.globalDataTable1Count; i++)
                    globalTable1Items.Add(new GlobalData(io));
                /* Start global table 2 items read*/
                if (io.Position != fileLocationTable.globalDataTable2Offset)
                    throw new Exception("Data table 2 offset mismatch");
                // Table 2 must begin exactly where table 1 ended, or the check above throws.
                for (int i = 0; i < fileLocationTable.globalDataTable2Count; i++)
                    globalTable2Items.Add(new GlobalData(io));

                // Change forms must likewise follow table 2 directly.
                if (io.Position != fileLocationTable.changeFormsOffset)
                    throw new Exception("Change form offset mismatch");
                // Each ChangeForm reads its header and compressed bytes without decompressing
                // them; decompression waits until GetData is called.
                for (int i = 0; i < fileLocationTable.changeFormCount; i++)
                    changeForms.Add(new ChangeForm(io));

                // Table 3 is reached by seeking rather than by continuing from the change forms,
                // so any bytes between the last change form and table 3 are skipped unread.
                io.Position = fileLocationTable.globalDataTable3Offset;
                if (io.Position != fileLocationTable.globalDataTable3Offset)
                    throw new Exception("Data table 3 offset mismatch");
                for (int i = 0; i < fileLocationTable.globalDataTable3Count; i++)
                    globalTable3Items.Add(new GlobalData(io));
            }

            /// <summary>
            /// Builds the typed views of three global tables; Parse must have run, since it fills
            /// the lists GetGlobalData searches.
            /// </summary>
            public void ReadGlobalData()
            {
                // If no entry has the requested id, GetGlobalData returns null and the constructor
                // throws when it reads the null entry's data.
                globalVariables = new GlobalDataGlobalVaraibles(GetGlobalData(GlobalDataType.GlobalVariables));
                createdObjects = new GlobalDataCreatedObjects(GetGlobalData(GlobalDataType.CreatedObjects));
                miscStats = new GlobalDataMiscStats(GetGlobalData(GlobalDataType.MiscStats));
            }

            /// <summary>
            /// Reads the inventory from the player object changeform
            /// </summary>
            private void ReadInventory()
            {
                // The player is form 0x14 of the main master file, a RefID of type 1 (0x400014);
                // a save without it throws when the null form is read.
                inventory = new ChangeFormInventory(changeForms.Find(form => form.refId.flags == 0x400014));
            }

            /// <summary>
            /// Linear search for the first entry whose id equals the enum value; with duplicate ids
            /// the earlier entry wins, and null means no match.
            /// </summary>
            private GlobalData GetGlobalData(GlobalDataType type)
            {
                List<GlobalData> tables;
                // Ids below 100 search table 1, 100 to 999 table 2, and anything higher table 3;
                // every value in GlobalDataType is between 0 and 4, so all current lookups search
                // table 1.
                if ((int)type < 100)
                    tables = globalTable1Items;
                else if ((int)type < 1000)
                    tables = globalTable2Items;
                else
                    tables = globalTable3Items;

                for(int i = 0; i < tables.Count; i++)
                {
                    if (tables[i].id == (int)type)
                        return tables[i];
                }
                return null;
            }

            #region Child Classes

            /// <summary>
            /// Reads the fixed-order header fields straight after the signature, leaving the reader
            /// at the first screenshot byte.
            /// </summary>
            public class Header
            {
                #region Instance Vars

                private uint version;
                private uint saveNumber;
                private uint playerLevel;
                /// <summary>
                /// Size of the header as stored in the file; the reader advances field by field
                /// rather than by this count.
                /// </summary>
                private int headerSize;
                private int shotWidth;
                private int shotHeight;

                private string playerName;

                private string playerLocation;

                private string gameDate;

                private string playerRaceEditorId;

                private ushort playerSex;

                private float playerCurrentExp;

                private float playerLevelUpExp;

                private byte[] fileTime;

                #endregion

                /// <summary>
                /// Read-only screenshot size, used by Parse to compute the pixel byte count.
                /// </summary>
                public int ScreenshotWidth { get { return shotWidth; } }
                public int ScreenshotHeight { get { return shotHeight; } }

                /// <summary>
                /// Strings here are a 16-bit length followed by that many ASCII bytes, so a name
                /// stored as 5 then five bytes yields a five-character string.
                /// </summary>
                public Header(Core.IO.CoreIO io)
                {
                    headerSize = io.Reader.ReadInt32();
                    version = io.Reader.ReadUInt32();
                    saveNumber = io.Reader.ReadUInt32();

                    playerName = io.Reader.ReadBytes(io.Reader.ReadInt16()).ToASCIIString();
                    playerLevel = io.Reader.ReadUInt32();
                    playerLocation = io.Reader.ReadBytes(io.Reader.ReadInt16()).ToASCIIString();

                    gameDate = io.Reader.ReadBytes(io.Reader.ReadInt16()).ToASCIIString();
                    playerRaceEditorId = io.Reader.ReadBytes(io.Reader.ReadInt16()).ToASCIIString();
                    playerSex = io.Reader.ReadUInt16();
                    playerCurrentExp = io.Reader.ReadSingle();
                    playerLevelUpExp = io.Reader.ReadSingle();

                    // Eight raw bytes kept unparsed.
                    fileTime = io.Reader.ReadBytes(8);

                    // Width and height must be the last header fields read, since Parse reads the
                    // screenshot immediately afterwards.
                    shotWidth = io.Reader.ReadInt32();
                    shotHeight = io.Reader.ReadInt32();
                }
            }

            /// <summary>
            /// Reads the add-on list into pluginNames in file order.
            /// </summary>
            public class Plugins
            {
                #region Class Vars

                /// <summary>
                /// List of the plugins loaded with this save
                /// </summary>
                private List<string> pluginNames = new List<string>();

                #endregion

                /// <summary>
                /// The count is a single byte, so at most 255 names are read; each name is a 16-bit
                /// length plus ASCII bytes.
                /// </summary>
                public Plugins(Core.IO.CoreIO io)
                {
                    // Total size of the plugin block as stored; the loop below advances through
                    // the names themselves rather than by this size.
                    int sizeOfPluginInfo = io.Reader.ReadInt32();
                    byte pluginCount = io.Reader.ReadByte();
                    for (int i = 0; i < pluginCount; i++)
                    {
                        pluginNames.Add(io.Reader.ReadBytes(io.Reader.ReadInt16()).ToASCIIString());
                    }
                }
            }

            /// <summary>
            /// Offsets and entry counts for the sections after the plugin list.
            /// </summary>
            public class FileLocationTable
            {
                public uint unkTable1Offset,
                    unkTable3Offset,
                    globalDataTable1Offset,
                    globalDataTable2Offset,
                    changeFormsOffset,
                    globalDataTable3Offset;

                public uint globalDataTable1Count,
                    globalDataTable2Count,
                    globalDataTable3Count,
                    changeFormCount;
                
                /// <summary>
                /// Reads ten 32-bit values in the order below, then discards fifteen more, so
                /// exactly 100 bytes are consumed (25 × 4).
                /// </summary>
                public FileLocationTable(Core.IO.CoreIO io)
                {
                    unkTable1Offset = io.Reader.ReadUInt32();
                    unkTable3Offset = io.Reader.ReadUInt32();
                    globalDataTable1Offset = io.Reader.ReadUInt32();
                    globalDataTable2Offset = io.Reader.ReadUInt32();
                    changeFormsOffset = io.Reader.ReadUInt32();
                    globalDataTable3Offset = io.Reader.ReadUInt32();
                    globalDataTable1Count = io.Reader.ReadUInt32();
                    globalDataTable2Count = io.Reader.ReadUInt32();
                    globalDataTable3Count = io.Reader.ReadUInt32();
                    changeFormCount = io.Reader.ReadUInt32();

                    // uknown, should be blank/empty
                    for (int i = 0; i < 15; i++)
                        io.Reader.ReadInt32();
                }
            }

            /// <summary>
            /// One changed record: a RefID, flag words, two lengths whose width depends on the
            /// flags, and the compressed body bytes.
            /// </summary>
            public class ChangeForm
            {
                private Core.IO.CoreIO io;

                /// <summary>
                /// Names for record kinds, declared but not read by the code shown.
                /// </summary>
                public enum ChangeFormType { REFR, ACHR, PMIS, PGRE, PBEA, PFLA, CELL, INFO, QUST, NPC_, ACTI, TACT, ARMO, BOOK, CONT, DOOR, INGR, LIGH, MISC, APPA, STAT, MSTT,
				FURN, WEAP, AMMO, KEYM, ALCH, IDLM, NOTE, ECZN, CLAS, FACT, PACK, NAVM, WOOP, MGEF, SMQN, SCEN, LCTN, RELA, PHZD, PBAR, PCON, FLST, LVLN, LVLI, LVSP, PARW, ENCH, };

                /// <summary>
                /// Width of the two length fields, chosen by the top two bits of flags.
                /// </summary>
                enum ChangeFormDataType { Byte, Short, Int };

                public RefID refId;
                public uint changeFlags;
                public byte flags;
                public byte version;

                public int compressedLength;
                public int uncompressedLength;
                public byte[] data;

                /* Routine for processing the ChangeForm */
                private ChangeFormDataType dataType;

                /// <summary>
                /// Reads the record header from the shared reader and stores the compressed body,
                /// leaving the reader at the next record.
                /// </summary>
                public ChangeForm(Core.IO.CoreIO io)
                {
                    this.io = io;

                    refId = new RefID(io);
                    changeFlags = io.Reader.ReadUInt32();
                    flags = io.Reader.ReadByte();
                    version = io.Reader.ReadByte();

                    // Top two bits of the flags byte pick the length width: flags 0x80 gives 2,
                    // Int, so both lengths below are 32-bit; 0x40 gives 1, Short; below 0x40 gives
                    // Byte.
                    dataType = (ChangeFormDataType)(flags >> 6);

                    // Compressed length comes first and uncompressed second; the order of these
                    // two calls matches the file because each call reads from the shared reader.
                    compressedLength = GetLength(dataType);
                    uncompressedLength = GetLength(dataType);
                    // Only the compressed byte count is read, so the reader ends exactly at the
                    // next change form.
                    data = io.Reader.ReadBytes(compressedLength);
                }

                /// <summary>
                /// Reads one length of the given width from the shared reader at its current
                /// position; a top-bit value of 3 matches no case and returns -1 without reading.
                /// </summary>
                private int GetLength(ChangeFormDataType dataType)
                {
                    switch (dataType)
                    {
                        case ChangeFormDataType.Int:
                            return io.Reader.ReadInt32();
                        case ChangeFormDataType.Short:
                            return io.Reader.ReadInt16();
                        case ChangeFormDataType.Byte:
                            return io.Reader.ReadByte();
                    }
                    return -1;
                }

                /// <summary>
                /// Replaces buffer data and reassigns length of decompressed data
                /// </summary>
                /// <param name="inventoryData"></param>
                public void SetData(byte[] inventoryData)
                {
                    // Compresses the new body so that data always holds zlib-compressed bytes,
                    // which GetData and ChangeFormInventory.Save expect when they decompress it.
                    byte[] compressedData = inventoryData.ZLIBCompress();
                    // Resizes the stored buffer to the new compressed size before copying, so no
                    // stale bytes from the longer old buffer remain at its end.
                    Array.Resize(ref this.data, compressedData.Length);
                    Buffer.BlockCopy(compressedData, 0, this.data, 0, compressedData.Length);     
                }

                public byte[] GetData()
                {
                    // Returns a fresh decompressed buffer; changing it leaves the stored
                    // compressed data unchanged until SetData is called.
                    return data.ZLIBDecompress();
                }

                public void GetFormType()
                {

                }
            }

            /// <summary>
            /// Parses the start of one change form's decompressed body and writes a money value
            /// back into it; the body is read from its own CoreIO, not the file reader.
            /// </summary>
            public class ChangeFormInventory
            {
                RefID refId;
                RefID refId1;
                int value;
                /// <summary>
                /// Where the constructor's walk ends and the money value starts in the body.
                /// </summary>
                int valueOffset;

                /// <summary>
                /// Backing value that Save writes into the record body.
                /// </summary>
                public int Money { get { return value; } set { this.value = value; } }

                ChangeForm inventoryChangeForm;

                public ChangeFormInventory(ChangeForm inventoryChangeForm)
                {
                    this.inventoryChangeForm = inventoryChangeForm;

                    // A separate little-endian reader over the decompressed bytes, so positions
                    // below are offsets within the body, not within the file.
                    Core.IO.CoreIO io = new Core.IO.CoreIO(this.inventoryChangeForm.GetData(), Core.IO.EndianStyle.LittleEndian);

                    /* Parse Start */
                    refId = new RefID(io);

                    // Six floats (24 bytes) read after the three-byte RefID; they are only skipped
                    // over.
                    float[] position = new float[6];
                    for (int i = 0; i < 6; i++)
                        position[i] = io.Reader.ReadSingle();

                    // Bit 2 of changeFlags marks a length-prefixed block, which is read and
                    // dropped so the reader moves past it.
                    if (((inventoryChangeForm.changeFlags >> 2) & 1) != 0)
                        io.Reader.ReadBytes(GetLength(io));

                    // Eight bytes are passed over unconditionally.
                    io.Position += 8;

                    // Bit 0 of changeFlags adds six more bytes to pass over.
                    if (((inventoryChangeForm.changeFlags) & 1) != 0)
                        io.Position += 6;

                    // Bit 7 of changeFlags marks a second RefID at the current position.
                    if (((inventoryChangeForm.changeFlags >> 7) & 1) != 0)
                        refId1 = new RefID(io);

                    // Money follows what the walk passed over; Save writes it back there.
                    valueOffset = (int)io.Position;
                    value = io.Reader.ReadInt32();
                }

                /// <summary>
                /// Decompresses the stored body afresh, writes the 32-bit money value where the
                /// constructor read it, and stores the recompressed result through SetData.
                /// </summary>
                public void Save()
                {
                    Core.IO.CoreIO inventory = new Core.IO.CoreIO(inventoryChangeForm.data.ZLIBDecompress(), Core.IO.EndianStyle.LittleEndian);

                    inventory.Position = valueOffset;
                    inventory.Writer.Write(value);

                    inventoryChangeForm.SetData(inventory.ToArray());
                }

                /* This method may not even be needed, because of how the inventory data is setup its probably one byte */
                private int GetLength(Core.IO.CoreIO io)
                {
                    // Peeks the first byte by reading it and stepping back, so the full value, tag
                    // bits included, is read again below.
                    int encodedLength = io.Reader.ReadByte();
                    io.Position -= 1;
                    // The low two bits of the first byte choose the width: 0 for 1 byte, 1 for 2
                    // bytes, 2 for 4 bytes; tag 3 returns 0 and leaves the reader before that
                    // byte.
                    switch (encodedLength & 3)
                    {
                        // 6 bit value
                        case 0:
                            encodedLength = io.Reader.ReadByte() & 0xFF;
                            break;
                        // 14 bit value
                        case 1:
                            // Masking with 0xFFFF turns a negative short into its unsigned value,
                            // so bytes 0x05 0x01 read as 0x0105 = 261.
                            encodedLength = io.Reader.ReadInt16() & 0xFFFF;
                            break;
                        // 30 bit value
                        case 2:
                            encodedLength = io.Reader.ReadInt32();
                            break;
                        default:
                            return 0;
                    }

                    // Drops the two tag bits: 0x14 gives 5, and 0x0105 gives 65.
                    return encodedLength >> 2;
                }
            }

            /// <summary>
            /// One raw global data entry: a 32-bit id, a 32-bit length, then that many payload
            /// bytes, left unparsed here.
            /// </summary>
            public class GlobalData
            {
                public int id;
                public int length;
                public byte[] data;

                public GlobalData(Core.IO.CoreIO io)
                {
                    id = io.Reader.ReadInt32();
                    length = io.Reader.ReadInt32();
                    data = io.Reader.ReadBytes(length);
                }
            }

            public class GlobalDataMiscStats
            {
                // decompressed size
                private int count;

                private List<GlobalDataMiscStat> stats;

                public List<GlobalDataMiscStat> Stats { get { return stats; } set { stats = value; } }

                /// <summary>
                /// Parses the payload into stats after writing a copy of the raw bytes to a file on
                /// the desktop.
                /// </summary>
                public GlobalDataMiscStats(GlobalData data)
                {
                    Core.IO.CoreIO io = new Core.IO.CoreIO(data.data, Core.IO.EndianStyle.LittleEndian);

                    System.IO.File.WriteAllBytes(Core.Misc.DesktopPath + "\\misc stats", io.ToArray());

                    // The count is a plain 32-bit integer, unlike the Vsval counts in the other
                    // tables.
                    count = io.Reader.ReadInt32();
                    stats = new List<GlobalDataMiscStat>();
                    for(int i = 0; i < count; i++)
                    {
                        try
                        {
                            // A record that throws ends the loop, keeping only the stats read
                            // before it.
                            stats.Add(new GlobalDataMiscStat(io));
                        }
                        catch
                        {
                            break; // rare
                        }
                    }
                }

                public class GlobalDataMiscStat
                {
                    public enum MiscStatCategory
                    {
                        General,
                        Quest,
                        Combat,
                        Magic,
                        Crafting,
                        Crime,
                        DLC
                    }

                    private string name;
                    private MiscStatCategory category;
                    private int value;

                    public string Name { get { return name; } set { name = value; } }
                    public MiscStatCategory Category { get { return category; } }
                    public int Value { get { return value; } set { this.value = value; } }

                    /// <summary>
                    /// Reads a 16-bit character count and that many characters, one category byte
                    /// and a 32-bit value.
                    /// </summary>
                    public GlobalDataMiscStat(Core.IO.CoreIO io)
                    {
                        name = new string(io.Reader.ReadChars(io.Reader.ReadInt16()));
                        // The byte is cast without a range check, so values above 6 are stored as
                        // unnamed category values.
                        category = (MiscStatCategory)io.Reader.ReadByte();
                        value = io.Reader.ReadInt32();
                    }
                }
            }

            public class GlobalDataGlobalVaraibles
            {
                private List<GlobalDataGlobalVariablesClass> globals;

                private Vsval counter;

                public List<GlobalDataGlobalVariablesClass> Globals { get { return globals; } set { globals = value; } }

                /// <summary>
                /// Parses a Vsval count followed by that many seven-byte entries (three-byte RefID
                /// plus float), after writing the raw bytes to a desktop file.
                /// </summary>
                public GlobalDataGlobalVaraibles(GlobalData data)
                {
                    Core.IO.CoreIO io = new Core.IO.CoreIO(data.data, Core.IO.EndianStyle.LittleEndian);

                    System.IO.File.WriteAllBytes(Core.Misc.DesktopPath + "\\global variables", io.ToArray());

                    counter = new Vsval(io);
                    globals = new List<GlobalDataGlobalVariablesClass>();
                    for (int i = 0; i < counter.Value; i++)
                    {
                        try
                        {
                            // A failing entry ends the loop, keeping the entries read before it.
                            globals.Add(new GlobalDataGlobalVariablesClass(io));
                        }
                        catch
                        {
                            break;
                        }
                    }
                }

                public class GlobalDataGlobalVariablesClass
                {
                    public RefID refId;
                    public float value;

                    /// <summary>
                    /// Reads one RefID and its float value.
                    /// </summary>
                    public GlobalDataGlobalVariablesClass(Core.IO.CoreIO io)
                    {
                        refId = new RefID(io);
                        this.value = io.Reader.ReadSingle();
                    }
                }
            }

            public class GlobalDataCreatedObjects
            {
                /* these are variable sized, accessed in a special way reading just the right bits to form the number */
                private Vsval weaponCount,
                    armourCount,
                    potionCount,
                    poisonCount;

                private List<Enchantment> weaponTable, armourTable, potionTable, poisonTable;

                public List<Enchantment> WeaponTable { get { return weaponTable; } set { weaponTable = value; } }
                public List<Enchantment> ArmourTable { get { return armourTable; } set { armourTable = value; } }
                public List<Enchantment> PotionTable { get { return potionTable; } set { potionTable = value; } }
                public List<Enchantment> PosionTable { get { return poisonTable; } set { poisonTable = value; } }

                /// <summary>
                /// Reads four Vsval-counted lists in a fixed order (weapons, armour, potions,
                /// poisons) after writing the raw bytes to a desktop file; unlike the other tables,
                /// read errors here are not caught.
                /// </summary>
                public GlobalDataCreatedObjects(GlobalData data)
                {
                    Core.IO.CoreIO io = new Core.IO.CoreIO(data.data, Core.IO.EndianStyle.LittleEndian);

                    System.IO.File.WriteAllBytes(Core.Misc.DesktopPath + "\\created objects", io.ToArray());

                    weaponTable = new List<Enchantment>();
                    armourTable = new List<Enchantment>();
                    potionTable = new List<Enchantment>();
                    poisonTable = new List<Enchantment>();

                    weaponCount = new Vsval(io);
                    for(int i = 0; i < weaponCount.Value; i++)
                    {
                        this.weaponTable.Add(new Enchantment(io));
                    }
                    armourCount = new Vsval(io);
                    for (int i = 0; i < armourCount.Value; i++)
                    {
                        armourTable.Add(new Enchantment(io));
                    }
                    potionCount = new Vsval(io);
                    for (int i = 0; i < potionCount.Value; i++)
                    {
                        potionTable.Add(new Enchantment(io));
                    }
                    poisonCount = new Vsval(io);
                    for (int i = 0; i < poisonCount.Value; i++)
                    {
                        poisonTable.Add(new Enchantment(io));
                    }

                    // Bytes left over after the four lists mean the layout was misread, so the
                    // constructor throws.
                    if (io.Position < io.Length)
                        throw new Exception("GlobalData Created Objects end position is not consistant with length"); 
                }

                public class Enchantment
                {
                    RefID refId;
                    uint timesUsed;
                    Vsval count;
                    private List<MagicEffect> effects;

                    public uint TimesUsed { get { return timesUsed; } set { timesUsed = value; } }

                    public List<MagicEffect> Effects { get { return effects; } set { effects = value; } }

                    /// <summary>
                    /// Reads a RefID, a 32-bit use count and a Vsval effect count, then the
                    /// effects; an entry with 2 effects spans 3 + 4 + 1 + 2 × 19 = 46 bytes.
                    /// </summary>
                    public Enchantment(Core.IO.CoreIO io)
                    {
                        refId = new RefID(io);
                        timesUsed = io.Reader.ReadUInt32();
                        count = new Vsval(io);
                        effects = new List<MagicEffect>();
                        for (int i = 0; i < count.Value; i++)
                        {
                            effects.Add(new MagicEffect(io));
                        }
                    }
                }

                public class MagicEffect
                {
                    RefID effectId;

                    private EnchantmentInfo info;
                    private float price;

                    public EnchantmentInfo Info { get { return info; } set { info = value; } }
                    public float Price { get { return price; } set { price = value; } }

                    /// <summary>
                    /// Each effect is 19 bytes: a three-byte RefID, 12 bytes of info and a float
                    /// price.
                    /// </summary>
                    public MagicEffect(Core.IO.CoreIO io)
                    {
                        effectId = new RefID(io);
                        info = new EnchantmentInfo(io);
                        price = io.Reader.ReadSingle();
                    }
                }

                public class EnchantmentInfo
                {
                    float magnitude;
                    uint duration;
                    uint area;

                    public float Magnitude { get { return magnitude; } set { magnitude = value; } }
                    public uint Duration { get { return duration; } set { duration = value; } }
                    public uint Area { get { return area; } set { area = value; } }

                    /// <summary>
                    /// Reads a float magnitude then two 32-bit unsigned values, 12 bytes in all.
                    /// </summary>
                    public EnchantmentInfo(Core.IO.CoreIO io)
                    {
                        magnitude = io.Reader.ReadSingle();
                        duration = io.Reader.ReadUInt32();
                        area = io.Reader.ReadUInt32();
                    }
                }
            }

            /// <summary>
            /// A Reference ID, also the form ID, which can be local or serverwide
            /// </summary>
            public class RefID
            {
                public int flags;
                public RefIdType type;
                public int counter;

                /// <summary>
                /// Reads three bytes big-endian, unlike the rest of the file, into a 24-bit value.
                /// </summary>
                public RefID(Core.IO.CoreIO io)
                {
                    this.flags = io.Reader.ReadInt24(Core.IO.EndianStyle.BigEndian);
                    // The top two of the 24 bits give the type: bytes 0x40 0x00 0x05 form
                    // 0x400005, so type is 1 (unk2) and counter is 5; a type of 3 has no name in
                    // RefIdType.
                    this.type = (RefIdType)(flags >> 22);
                    // The low 22 bits hold the counter.
                    this.counter = flags & 0x3FFFFF;
                }

                /// <summary>
                /// The different possible Reference ID types 
                /// </summary>
                public enum RefIdType
                {
                    unk1,
                    unk2,
                    unk3,
                }
            }

            /// <summary>
            /// A variable length value
            /// </summary>
            public class Vsval
            {
                byte maskedValue;
                uint value;

                public uint Value { get { return value; } }

                public Vsval(Core.IO.CoreIO io)
                {
                    // Reads one byte; its low two bits are kept in maskedValue.
                    byte readValue = io.Reader.ReadByte();
                    byte maskValue = 0x3;
                    maskedValue = Convert.ToByte(readValue & maskValue);
                    // The tag bits give the width: 0 for 1 byte, 1 for 2 bytes, 2 for 4 bytes;
                    // the value drops the two tag bits, so byte 0x08 gives 2.
                    if(maskedValue == 0)
                    {
                        this.value = (uint)readValue >> 2;
                        return;
                    }

                    if(maskedValue == 1)
                    {
                        // Steps back so the two-byte value is read whole, tag bits included.
                        io.Position -= 1;
                        this.value = (uint)io.Reader.ReadUInt16() >> 2;
                        return;
                    }

                    if(maskedValue == 2)
                    {
                        io.Position -= 1;
                        this.value = io.Reader.ReadUInt32() >> 2; 
                        return;
                    }

                    throw new ArgumentOutOfRangeException("The variable-sized value is out of bounds. Location 0x" + io.Position.ToString("X8"));
                }
            }

            #endregion

            #region Enums
            /// <summary>
            /// Global data tables
            /// </summary>
            public enum GlobalDataType
            {
                MiscStats,
                PlayerLocation,
                /// <summary>
                /// Set to 3 explicitly, so CreatedObjects follows as 4 and the value 2 has no name;
                /// these values are matched against GlobalData.id.
                /// </summary>
                GlobalVariables = 3,
                CreatedObjects
            }
            #endregion
        }


        #endregion
    }
}
