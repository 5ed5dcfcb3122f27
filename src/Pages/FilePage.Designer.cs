namespace Modio.Pages
{
    partial class FilePage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.fileInfoBox = new System.Windows.Forms.Panel();
            this.grdImages = new Modio.Core.Controls.CoreGridView();
            this.advancedBox = new System.Windows.Forms.Panel();
            this.coreLabel7 = new Modio.Core.Controls.CoreLabel();
            this.editContentsBox = new Modio.Core.Controls.CoreGroupBox();
            this.coreLabel9 = new Modio.Core.Controls.CoreLabel();
            this.coreButton3 = new Modio.Core.Controls.CoreButton();
            this.coreExplorer1 = new Modio.Core.Controls.CoreExplorer();
            this.coreButton2 = new Modio.Core.Controls.CoreButton();
            this.advancedResetButton = new Modio.Core.Controls.CoreButton();
            this.advancedSaveButton = new Modio.Core.Controls.CoreButton();
            this.coreComboBox1 = new Modio.Core.Controls.CoreComboBox();
            this.coreLabel8 = new Modio.Core.Controls.CoreLabel();
            this.descriptionTextbox = new Modio.Core.Controls.CoreTextBox();
            this.changeThumbnailButton = new Modio.Core.Controls.CoreButton();
            this.thumbnailPictureBox = new System.Windows.Forms.PictureBox();
            this.coreLabel6 = new Modio.Core.Controls.CoreLabel();
            this.deviceIdTextbox = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel5 = new Modio.Core.Controls.CoreLabel();
            this.profileIdTextbox = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel4 = new Modio.Core.Controls.CoreLabel();
            this.showFileButton = new Modio.Core.Controls.CoreButton();
            this.filenameTextbox = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel2 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel3 = new Modio.Core.Controls.CoreLabel();
            this.corePopupPanel1 = new Modio.Core.Controls.CorePopupPanel();
            this.coreProgressBar1 = new Modio.Core.Controls.CoreProgressBar();
            this.coreButton1 = new Modio.Core.Controls.CoreButton();
            this.shareVipCheckbox = new Modio.Core.Controls.CoreCheckBox();
            this.coreLabel10 = new Modio.Core.Controls.CoreLabel();
            this.shareDescriptionBox = new Modio.Core.Controls.CoreTextBox();
            this.shareTitleBox = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel11 = new Modio.Core.Controls.CoreLabel();
            this.corePageView1 = new Modio.Core.Controls.CorePageView();
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.fileInfoBox.SuspendLayout();
            this.advancedBox.SuspendLayout();
            this.editContentsBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thumbnailPictureBox)).BeginInit();
            this.corePopupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // fileInfoBox
            // 
            this.fileInfoBox.Controls.Add(this.grdImages);
            this.fileInfoBox.Location = new System.Drawing.Point(3, 3);
            this.fileInfoBox.Name = "fileInfoBox";
            this.fileInfoBox.Size = new System.Drawing.Size(103, 60);
            this.fileInfoBox.TabIndex = 1;
            // 
            // grdImages
            // 
            this.grdImages.AccentText = "";
            this.grdImages.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.grdImages.AutoScroll = true;
            this.grdImages.BottomButtonMode = Modio.Core.Controls.CoreGridView.CoreGridViewCanvas.BottomButtonModes.Hidden;
            this.grdImages.BottomButtonModeText = "Load More";
            this.grdImages.LeftToolbarMode = false;
            this.grdImages.Location = new System.Drawing.Point(3, 3);
            this.grdImages.Name = "grdImages";
            this.grdImages.Selectable = false;
            this.grdImages.SelectedIndex = -1;
            this.grdImages.Size = new System.Drawing.Size(97, 54);
            this.grdImages.TabIndex = 7;
            this.grdImages.ItemChosen += new Modio.Core.Controls.CoreGridView.OnItemChosenEvent(this.grdImages_ItemChosen);
            // 
            // advancedBox
            // 
            this.advancedBox.Controls.Add(this.coreLabel7);
            this.advancedBox.Controls.Add(this.editContentsBox);
            this.advancedBox.Controls.Add(this.coreButton2);
            this.advancedBox.Controls.Add(this.advancedResetButton);
            this.advancedBox.Controls.Add(this.advancedSaveButton);
            this.advancedBox.Controls.Add(this.coreComboBox1);
            this.advancedBox.Controls.Add(this.coreLabel8);
            this.advancedBox.Controls.Add(this.descriptionTextbox);
            this.advancedBox.Controls.Add(this.changeThumbnailButton);
            this.advancedBox.Controls.Add(this.thumbnailPictureBox);
            this.advancedBox.Controls.Add(this.coreLabel6);
            this.advancedBox.Controls.Add(this.deviceIdTextbox);
            this.advancedBox.Controls.Add(this.coreLabel5);
            this.advancedBox.Controls.Add(this.profileIdTextbox);
            this.advancedBox.Controls.Add(this.coreLabel4);
            this.advancedBox.Controls.Add(this.showFileButton);
            this.advancedBox.Controls.Add(this.filenameTextbox);
            this.advancedBox.Controls.Add(this.coreLabel2);
            this.advancedBox.Controls.Add(this.coreLabel3);
            this.advancedBox.Location = new System.Drawing.Point(142, 16);
            this.advancedBox.Name = "advancedBox";
            this.advancedBox.Size = new System.Drawing.Size(381, 334);
            this.advancedBox.TabIndex = 3;
            // 
            // coreLabel7
            // 
            this.coreLabel7.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.coreLabel7.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel7.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel7.Enabled = false;
            this.coreLabel7.GrayMode = false;
            this.coreLabel7.Location = new System.Drawing.Point(240, 185);
            this.coreLabel7.Name = "coreLabel7";
            this.coreLabel7.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel7.Size = new System.Drawing.Size(86, 76);
            this.coreLabel7.TabIndex = 21;
            this.coreLabel7.Text = "You don't have to worry about ID's when using Modio to transfer.";
            this.coreLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // editContentsBox
            // 
            this.editContentsBox.AutoScroll = true;
            this.editContentsBox.BackColor = System.Drawing.Color.FromArgb(243, 244, 247);
            this.editContentsBox.BannerImage = null;
            this.editContentsBox.Controls.Add(this.coreLabel9);
            this.editContentsBox.Controls.Add(this.coreButton3);
            this.editContentsBox.Controls.Add(this.coreExplorer1);
            this.editContentsBox.Location = new System.Drawing.Point(24, 181);
            this.editContentsBox.Name = "editContentsBox";
            this.editContentsBox.Padding = new System.Windows.Forms.Padding(3);
            this.editContentsBox.ShowText = false;
            this.editContentsBox.Size = new System.Drawing.Size(114, 100);
            this.editContentsBox.TabIndex = 20;
            this.editContentsBox.Title = "Edit Contents";
            this.editContentsBox.Visible = false;
            // 
            // coreLabel9
            // 
            this.coreLabel9.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.coreLabel9.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel9.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel9.GrayMode = false;
            this.coreLabel9.Location = new System.Drawing.Point(6, 68);
            this.coreLabel9.Name = "coreLabel9";
            this.coreLabel9.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel9.Size = new System.Drawing.Size(37, 25);
            this.coreLabel9.TabIndex = 21;
            this.coreLabel9.Text = "Changes to contents are automatically saved";
            this.coreLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreButton3
            // 
            this.coreButton3.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.coreButton3.BackColor = System.Drawing.Color.Transparent;
            this.coreButton3.Icon = null;
            this.coreButton3.Location = new System.Drawing.Point(49, 69);
            this.coreButton3.Name = "coreButton3";
            this.coreButton3.Size = new System.Drawing.Size(59, 25);
            this.coreButton3.TabIndex = 20;
            this.coreButton3.Text = "Done";
            this.coreButton3.Click += new System.EventHandler(this.coreButton3_Click);
            // 
            // coreExplorer1
            // 
            this.coreExplorer1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.coreExplorer1.Location = new System.Drawing.Point(6, 6);
            this.coreExplorer1.Name = "coreExplorer1";
            this.coreExplorer1.Size = new System.Drawing.Size(102, 57);
            this.coreExplorer1.TabIndex = 18;
            // 
            // coreButton2
            // 
            this.coreButton2.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.coreButton2.BackColor = System.Drawing.Color.Transparent;
            this.coreButton2.Icon = null;
            this.coreButton2.Location = new System.Drawing.Point(3, 305);
            this.coreButton2.Name = "coreButton2";
            this.coreButton2.Size = new System.Drawing.Size(135, 26);
            this.coreButton2.TabIndex = 19;
            this.coreButton2.Text = "Edit Package Contents";
            this.coreButton2.Click += new System.EventHandler(this.coreButton2_Click_1);
            // 
            // advancedResetButton
            // 
            this.advancedResetButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.advancedResetButton.BackColor = System.Drawing.Color.Transparent;
            this.advancedResetButton.Icon = null;
            this.advancedResetButton.Location = new System.Drawing.Point(214, 305);
            this.advancedResetButton.Name = "advancedResetButton";
            this.advancedResetButton.Size = new System.Drawing.Size(53, 26);
            this.advancedResetButton.TabIndex = 16;
            this.advancedResetButton.Text = "Reset";
            this.advancedResetButton.Click += new System.EventHandler(this.advancedResetButton_Click_1);
            // 
            // advancedSaveButton
            // 
            this.advancedSaveButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.advancedSaveButton.BackColor = System.Drawing.Color.Transparent;
            this.advancedSaveButton.Icon = null;
            this.advancedSaveButton.Location = new System.Drawing.Point(273, 305);
            this.advancedSaveButton.Name = "advancedSaveButton";
            this.advancedSaveButton.Size = new System.Drawing.Size(105, 26);
            this.advancedSaveButton.TabIndex = 15;
            this.advancedSaveButton.Text = "Save Changes";
            this.advancedSaveButton.Click += new System.EventHandler(this.advancedSaveButton_Click_1);
            // 
            // coreComboBox1
            // 
            this.coreComboBox1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.coreComboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.coreComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.coreComboBox1.FormattingEnabled = true;
            this.coreComboBox1.Location = new System.Drawing.Point(240, 69);
            this.coreComboBox1.Name = "coreComboBox1";
            this.coreComboBox1.Size = new System.Drawing.Size(86, 21);
            this.coreComboBox1.TabIndex = 14;
            this.coreComboBox1.SelectedIndexChanged += new System.EventHandler(this.coreComboBox1_SelectedIndexChanged);
            // 
            // coreLabel8
            // 
            this.coreLabel8.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel8.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel8.GrayMode = false;
            this.coreLabel8.Location = new System.Drawing.Point(3, 127);
            this.coreLabel8.Name = "coreLabel8";
            this.coreLabel8.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel8.Size = new System.Drawing.Size(83, 20);
            this.coreLabel8.TabIndex = 13;
            this.coreLabel8.Text = "Description :";
            this.coreLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // descriptionTextbox
            // 
            this.descriptionTextbox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.descriptionTextbox.BackColor = System.Drawing.Color.White;
            this.descriptionTextbox.Cursor = System.Windows.Forms.Cursors.Default;
            this.descriptionTextbox.CustomMax = long.MaxValue;
            this.descriptionTextbox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.descriptionTextbox.ForeColor = System.Drawing.Color.Gray;
            this.descriptionTextbox.Location = new System.Drawing.Point(92, 127);
            this.descriptionTextbox.MaxLength = 128;
            this.descriptionTextbox.MinNumber = 0;
            this.descriptionTextbox.Multiline = true;
            this.descriptionTextbox.Name = "descriptionTextbox";
            this.descriptionTextbox.Placeholder = "";
            this.descriptionTextbox.Size = new System.Drawing.Size(234, 52);
            this.descriptionTextbox.TabIndex = 12;
            this.descriptionTextbox.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            // 
            // changeThumbnailButton
            // 
            this.changeThumbnailButton.BackColor = System.Drawing.Color.Transparent;
            this.changeThumbnailButton.Icon = null;
            this.changeThumbnailButton.Location = new System.Drawing.Point(162, 224);
            this.changeThumbnailButton.Name = "changeThumbnailButton";
            this.changeThumbnailButton.Size = new System.Drawing.Size(56, 25);
            this.changeThumbnailButton.TabIndex = 11;
            this.changeThumbnailButton.Text = "Change";
            this.changeThumbnailButton.Click += new System.EventHandler(this.changeThumbnailButton_Click);
            // 
            // thumbnailPictureBox
            // 
            this.thumbnailPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.thumbnailPictureBox.Location = new System.Drawing.Point(92, 185);
            this.thumbnailPictureBox.Name = "thumbnailPictureBox";
            this.thumbnailPictureBox.Size = new System.Drawing.Size(64, 64);
            this.thumbnailPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.thumbnailPictureBox.TabIndex = 9;
            this.thumbnailPictureBox.TabStop = false;
            // 
            // coreLabel6
            // 
            this.coreLabel6.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel6.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel6.GrayMode = false;
            this.coreLabel6.Location = new System.Drawing.Point(3, 185);
            this.coreLabel6.Name = "coreLabel6";
            this.coreLabel6.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel6.Size = new System.Drawing.Size(83, 20);
            this.coreLabel6.TabIndex = 8;
            this.coreLabel6.Text = "Thumbnail :";
            this.coreLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // deviceIdTextbox
            // 
            this.deviceIdTextbox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.deviceIdTextbox.BackColor = System.Drawing.Color.White;
            this.deviceIdTextbox.Cursor = System.Windows.Forms.Cursors.Default;
            this.deviceIdTextbox.CustomMax = long.MaxValue;
            this.deviceIdTextbox.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.deviceIdTextbox.ForeColor = System.Drawing.Color.Gray;
            this.deviceIdTextbox.Location = new System.Drawing.Point(92, 98);
            this.deviceIdTextbox.MaxLength = 40;
            this.deviceIdTextbox.MinNumber = 0;
            this.deviceIdTextbox.Name = "deviceIdTextbox";
            this.deviceIdTextbox.Placeholder = "";
            this.deviceIdTextbox.Size = new System.Drawing.Size(234, 23);
            this.deviceIdTextbox.TabIndex = 7;
            this.deviceIdTextbox.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.HexDecimal;
            // 
            // coreLabel5
            // 
            this.coreLabel5.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel5.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel5.GrayMode = false;
            this.coreLabel5.Location = new System.Drawing.Point(3, 98);
            this.coreLabel5.Name = "coreLabel5";
            this.coreLabel5.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel5.Size = new System.Drawing.Size(83, 20);
            this.coreLabel5.TabIndex = 6;
            this.coreLabel5.Text = "Device ID :";
            this.coreLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // profileIdTextbox
            // 
            this.profileIdTextbox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.profileIdTextbox.BackColor = System.Drawing.Color.White;
            this.profileIdTextbox.CustomMax = long.MaxValue;
            this.profileIdTextbox.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.profileIdTextbox.ForeColor = System.Drawing.Color.Gray;
            this.profileIdTextbox.Location = new System.Drawing.Point(92, 69);
            this.profileIdTextbox.MaxLength = 16;
            this.profileIdTextbox.MinNumber = 0;
            this.profileIdTextbox.Name = "profileIdTextbox";
            this.profileIdTextbox.Placeholder = "";
            this.profileIdTextbox.Size = new System.Drawing.Size(142, 23);
            this.profileIdTextbox.TabIndex = 5;
            this.profileIdTextbox.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.HexDecimal;
            this.profileIdTextbox.Leave += new System.EventHandler(this.profileIdTextbox_Leave);
            // 
            // coreLabel4
            // 
            this.coreLabel4.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel4.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel4.GrayMode = false;
            this.coreLabel4.Location = new System.Drawing.Point(3, 69);
            this.coreLabel4.Name = "coreLabel4";
            this.coreLabel4.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel4.Size = new System.Drawing.Size(83, 20);
            this.coreLabel4.TabIndex = 4;
            this.coreLabel4.Text = "Profile ID :";
            this.coreLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // showFileButton
            // 
            this.showFileButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.showFileButton.BackColor = System.Drawing.Color.Transparent;
            this.showFileButton.Icon = null;
            this.showFileButton.Location = new System.Drawing.Point(283, 40);
            this.showFileButton.Name = "showFileButton";
            this.showFileButton.Size = new System.Drawing.Size(43, 22);
            this.showFileButton.TabIndex = 3;
            this.showFileButton.Text = "Show";
            this.showFileButton.Click += new System.EventHandler(this.showFileButton_Click);
            // 
            // filenameTextbox
            // 
            this.filenameTextbox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.filenameTextbox.BackColor = System.Drawing.Color.FromArgb(243, 244, 247);
            this.filenameTextbox.CustomMax = long.MaxValue;
            this.filenameTextbox.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.filenameTextbox.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.filenameTextbox.Location = new System.Drawing.Point(92, 40);
            this.filenameTextbox.MinNumber = 0;
            this.filenameTextbox.Name = "filenameTextbox";
            this.filenameTextbox.Placeholder = "";
            this.filenameTextbox.ReadOnly = true;
            this.filenameTextbox.Size = new System.Drawing.Size(185, 23);
            this.filenameTextbox.TabIndex = 2;
            this.filenameTextbox.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new System.Drawing.Point(3, 40);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.Size = new System.Drawing.Size(83, 20);
            this.coreLabel2.TabIndex = 1;
            this.coreLabel2.Text = "File :";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // coreLabel3
            // 
            this.coreLabel3.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.coreLabel3.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel3.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.SuperBig;
            this.coreLabel3.GrayMode = false;
            this.coreLabel3.Location = new System.Drawing.Point(0, 0);
            this.coreLabel3.Name = "coreLabel3";
            this.coreLabel3.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.SingleLineResize;
            this.coreLabel3.Size = new System.Drawing.Size(381, 30);
            this.coreLabel3.TabIndex = 0;
            this.coreLabel3.Text = "Advanced Save Information";
            this.coreLabel3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // corePopupPanel1
            // 
            this.corePopupPanel1.ArrowPosition = Modio.Core.Controls.CorePopupPanel.ArrowPositions.Center;
            this.corePopupPanel1.Controls.Add(this.coreProgressBar1);
            this.corePopupPanel1.Controls.Add(this.coreButton1);
            this.corePopupPanel1.Controls.Add(this.shareVipCheckbox);
            this.corePopupPanel1.Controls.Add(this.coreLabel10);
            this.corePopupPanel1.Controls.Add(this.shareDescriptionBox);
            this.corePopupPanel1.Controls.Add(this.shareTitleBox);
            this.corePopupPanel1.Controls.Add(this.coreLabel11);
            this.corePopupPanel1.Location = new System.Drawing.Point(6, 147);
            this.corePopupPanel1.Name = "corePopupPanel1";
            this.corePopupPanel1.Size = new System.Drawing.Size(317, 203);
            this.corePopupPanel1.TabIndex = 4;
            // 
            // coreProgressBar1
            // 
            this.coreProgressBar1.BarType = Modio.Core.Controls.CoreProgressBar.ProgressBarType.Normal;
            this.coreProgressBar1.Location = new System.Drawing.Point(213, 167);
            this.coreProgressBar1.MarqueeText = "Please Wait...";
            this.coreProgressBar1.Maximum = 100;
            this.coreProgressBar1.Minimum = 0;
            this.coreProgressBar1.Name = "coreProgressBar1";
            this.coreProgressBar1.Size = new System.Drawing.Size(89, 26);
            this.coreProgressBar1.TabIndex = 20;
            this.coreProgressBar1.Text = "coreProgressBar1";
            this.coreProgressBar1.Value = 0;
            this.coreProgressBar1.Visible = false;
            this.coreProgressBar1.Click += new System.EventHandler(this.coreProgressBar1_Click);
            // 
            // coreButton1
            // 
            this.coreButton1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.coreButton1.BackColor = System.Drawing.Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new System.Drawing.Point(213, 167);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new System.Drawing.Size(89, 26);
            this.coreButton1.TabIndex = 19;
            this.coreButton1.Text = "Share";
            this.coreButton1.Click += new System.EventHandler(this.coreButton1_Click_2);
            // 
            // shareVipCheckbox
            // 
            this.shareVipCheckbox.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.shareVipCheckbox.BackColor = System.Drawing.Color.Transparent;
            this.shareVipCheckbox.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.shareVipCheckbox.Checked = false;
            this.shareVipCheckbox.Location = new System.Drawing.Point(96, 167);
            this.shareVipCheckbox.Name = "shareVipCheckbox";
            this.shareVipCheckbox.Size = new System.Drawing.Size(70, 26);
            this.shareVipCheckbox.TabIndex = 18;
            this.shareVipCheckbox.Text = "VIP only";
            // 
            // coreLabel10
            // 
            this.coreLabel10.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel10.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel10.GrayMode = false;
            this.coreLabel10.Location = new System.Drawing.Point(7, 37);
            this.coreLabel10.Name = "coreLabel10";
            this.coreLabel10.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel10.Size = new System.Drawing.Size(83, 20);
            this.coreLabel10.TabIndex = 17;
            this.coreLabel10.Text = "Description :";
            this.coreLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // shareDescriptionBox
            // 
            this.shareDescriptionBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.shareDescriptionBox.BackColor = System.Drawing.Color.White;
            this.shareDescriptionBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.shareDescriptionBox.CustomMax = long.MaxValue;
            this.shareDescriptionBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.shareDescriptionBox.ForeColor = System.Drawing.Color.Gray;
            this.shareDescriptionBox.Location = new System.Drawing.Point(96, 37);
            this.shareDescriptionBox.MaxLength = 10000;
            this.shareDescriptionBox.MinNumber = 0;
            this.shareDescriptionBox.Multiline = true;
            this.shareDescriptionBox.Name = "shareDescriptionBox";
            this.shareDescriptionBox.Placeholder = "";
            this.shareDescriptionBox.Size = new System.Drawing.Size(206, 124);
            this.shareDescriptionBox.TabIndex = 16;
            this.shareDescriptionBox.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            // 
            // shareTitleBox
            // 
            this.shareTitleBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.shareTitleBox.BackColor = System.Drawing.Color.White;
            this.shareTitleBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.shareTitleBox.CustomMax = long.MaxValue;
            this.shareTitleBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.shareTitleBox.ForeColor = System.Drawing.Color.Gray;
            this.shareTitleBox.Location = new System.Drawing.Point(96, 11);
            this.shareTitleBox.MaxLength = 40;
            this.shareTitleBox.MinNumber = 0;
            this.shareTitleBox.Name = "shareTitleBox";
            this.shareTitleBox.Placeholder = "";
            this.shareTitleBox.Size = new System.Drawing.Size(206, 23);
            this.shareTitleBox.TabIndex = 15;
            this.shareTitleBox.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            // 
            // coreLabel11
            // 
            this.coreLabel11.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel11.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel11.GrayMode = false;
            this.coreLabel11.Location = new System.Drawing.Point(7, 11);
            this.coreLabel11.Name = "coreLabel11";
            this.coreLabel11.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel11.Size = new System.Drawing.Size(83, 20);
            this.coreLabel11.TabIndex = 14;
            this.coreLabel11.Text = "Title :";
            this.coreLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // corePageView1
            // 
            this.corePageView1.DisplayMode = Modio.Core.Controls.CorePageView.DisplayModes.Left;
            this.corePageView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.corePageView1.Location = new System.Drawing.Point(0, 0);
            this.corePageView1.Name = "corePageView1";
            this.corePageView1.SelectedIndex = -1;
            this.corePageView1.Size = new System.Drawing.Size(526, 379);
            this.corePageView1.TabIndex = 0;
            this.corePageView1.Text = "corePageView1";
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.SuperBig;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(6, 6);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.Size = new System.Drawing.Size(377, 28);
            this.coreLabel1.TabIndex = 0;
            this.coreLabel1.Text = "coreLabel1";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // FilePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fileInfoBox);
            this.Controls.Add(this.advancedBox);
            this.Controls.Add(this.corePopupPanel1);
            this.Controls.Add(this.corePageView1);
            this.Name = "FilePage";
            this.Size = new System.Drawing.Size(526, 379);
            this.Title = "File Page";
            this.fileInfoBox.ResumeLayout(false);
            this.advancedBox.ResumeLayout(false);
            this.advancedBox.PerformLayout();
            this.editContentsBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.thumbnailPictureBox)).EndInit();
            this.corePopupPanel1.ResumeLayout(false);
            this.corePopupPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Modio.Core.Controls.CoreLabel coreLabel1;
        private Modio.Core.Controls.CorePageView corePageView1;
        private System.Windows.Forms.Panel fileInfoBox;
        private Modio.Core.Controls.CoreGridView grdImages;
        private System.Windows.Forms.Panel advancedBox;
        private Modio.Core.Controls.CoreLabel coreLabel3;
        private Modio.Core.Controls.CoreButton showFileButton;
        private Modio.Core.Controls.CoreTextBox filenameTextbox;
        private Modio.Core.Controls.CoreLabel coreLabel2;
        private Modio.Core.Controls.CoreButton changeThumbnailButton;
        private System.Windows.Forms.PictureBox thumbnailPictureBox;
        private Modio.Core.Controls.CoreLabel coreLabel6;
        private Modio.Core.Controls.CoreTextBox deviceIdTextbox;
        private Modio.Core.Controls.CoreLabel coreLabel5;
        private Modio.Core.Controls.CoreTextBox profileIdTextbox;
        private Modio.Core.Controls.CoreLabel coreLabel4;
        private Modio.Core.Controls.CoreLabel coreLabel8;
        private Modio.Core.Controls.CoreTextBox descriptionTextbox;
        private Modio.Core.Controls.CoreComboBox coreComboBox1;
        private Modio.Core.Controls.CoreButton advancedResetButton;
        private Modio.Core.Controls.CoreButton advancedSaveButton;
        private Modio.Core.Controls.CorePopupPanel corePopupPanel1;
        private Modio.Core.Controls.CoreButton coreButton1;
        private Modio.Core.Controls.CoreCheckBox shareVipCheckbox;
        private Modio.Core.Controls.CoreLabel coreLabel10;
        private Modio.Core.Controls.CoreTextBox shareDescriptionBox;
        private Modio.Core.Controls.CoreTextBox shareTitleBox;
        private Modio.Core.Controls.CoreLabel coreLabel11;
        private Modio.Core.Controls.CoreProgressBar coreProgressBar1;
        private Modio.Core.Controls.CoreExplorer coreExplorer1;
        private Modio.Core.Controls.CoreButton coreButton2;
        private Modio.Core.Controls.CoreGroupBox editContentsBox;
        private Modio.Core.Controls.CoreLabel coreLabel9;
        private Modio.Core.Controls.CoreButton coreButton3;
        private Modio.Core.Controls.CoreLabel coreLabel7;
    }
}
