namespace Modio.Pages
{
    partial class GamesavesViewer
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlInformation = new System.Windows.Forms.Panel();
            this.coreGroupBox2 = new Modio.Core.Controls.CoreGroupBox();
            this.txtInfo = new System.Windows.Forms.RichTextBox();
            this.coreGroupBox1 = new Modio.Core.Controls.CoreGroupBox();
            this.txtDetails = new System.Windows.Forms.RichTextBox();
            this.pnlReviews = new System.Windows.Forms.Panel();
            this.coreButton1 = new Modio.Core.Controls.CoreButton();
            this.reviewTextbox = new Modio.Core.Controls.CoreTextBox();
            this.coreGridView1 = new Modio.Core.Controls.CoreGridView();
            this.pnlComments = new System.Windows.Forms.Panel();
            this.corePageView1 = new Modio.Core.Controls.CorePageView();
            this.corePanel1 = new Modio.Core.Controls.CorePanel();
            this.lblDownVotes = new Modio.Core.Controls.CoreLabel();
            this.lblUpVotes = new Modio.Core.Controls.CoreLabel();
            this.coreUpvoter2 = new Modio.Core.Controls.CoreUpvoter();
            this.lblGameName = new Modio.Core.Controls.CoreLabel();
            this.lblUploader = new Modio.Core.Controls.CoreLabel();
            this.lblSaveName = new Modio.Core.Controls.CoreLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnDownload = new Modio.Core.Controls.CoreButton();
            this.pnlInformation.SuspendLayout();
            this.coreGroupBox2.SuspendLayout();
            this.coreGroupBox1.SuspendLayout();
            this.pnlReviews.SuspendLayout();
            this.corePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlInformation
            // 
            this.pnlInformation.Controls.Add(this.coreGroupBox2);
            this.pnlInformation.Controls.Add(this.coreGroupBox1);
            this.pnlInformation.Location = new System.Drawing.Point(40, 123);
            this.pnlInformation.Name = "pnlInformation";
            this.pnlInformation.Size = new System.Drawing.Size(209, 120);
            this.pnlInformation.TabIndex = 2;
            // 
            // coreGroupBox2
            // 
            this.coreGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.coreGroupBox2.AutoScroll = true;
            this.coreGroupBox2.BackColor = System.Drawing.Color.FromArgb(243, 244, 247);
            this.coreGroupBox2.BannerImage = null;
            this.coreGroupBox2.Controls.Add(this.txtInfo);
            this.coreGroupBox2.Controls.Add(this.btnDownload);
            this.coreGroupBox2.Location = new System.Drawing.Point(65, 3);
            this.coreGroupBox2.Name = "coreGroupBox2";
            this.coreGroupBox2.Padding = new System.Windows.Forms.Padding(3);
            this.coreGroupBox2.ShowText = false;
            this.coreGroupBox2.Size = new System.Drawing.Size(141, 114);
            this.coreGroupBox2.TabIndex = 1;
            this.coreGroupBox2.Title = "No Title";
            // 
            // txtInfo
            // 
            this.txtInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInfo.BackColor = System.Drawing.Color.FromArgb(243, 244, 247);
            this.txtInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInfo.Location = new System.Drawing.Point(6, 6);
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
            this.txtInfo.Size = new System.Drawing.Size(129, 74);
            this.txtInfo.TabIndex = 17;
            this.txtInfo.Text = "";
            // 
            // coreGroupBox1
            // 
            this.coreGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.coreGroupBox1.AutoScroll = true;
            this.coreGroupBox1.BackColor = System.Drawing.Color.FromArgb(243, 244, 247);
            this.coreGroupBox1.BannerImage = null;
            this.coreGroupBox1.Controls.Add(this.txtDetails);
            this.coreGroupBox1.Location = new System.Drawing.Point(3, 3);
            this.coreGroupBox1.Name = "coreGroupBox1";
            this.coreGroupBox1.Padding = new System.Windows.Forms.Padding(3);
            this.coreGroupBox1.ShowText = false;
            this.coreGroupBox1.Size = new System.Drawing.Size(56, 114);
            this.coreGroupBox1.TabIndex = 0;
            this.coreGroupBox1.Title = "No Title";
            // 
            // txtDetails
            // 
            this.txtDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDetails.BackColor = System.Drawing.Color.FromArgb(243, 244, 247);
            this.txtDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDetails.Location = new System.Drawing.Point(6, 6);
            this.txtDetails.Name = "txtDetails";
            this.txtDetails.ReadOnly = true;
            this.txtDetails.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
            this.txtDetails.Size = new System.Drawing.Size(44, 102);
            this.txtDetails.TabIndex = 16;
            this.txtDetails.Text = "";
            // 
            // pnlReviews
            // 
            this.pnlReviews.Controls.Add(this.coreButton1);
            this.pnlReviews.Controls.Add(this.reviewTextbox);
            this.pnlReviews.Controls.Add(this.coreGridView1);
            this.pnlReviews.Location = new System.Drawing.Point(309, 123);
            this.pnlReviews.Name = "pnlReviews";
            this.pnlReviews.Size = new System.Drawing.Size(158, 84);
            this.pnlReviews.TabIndex = 3;
            // 
            // coreButton1
            // 
            this.coreButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.coreButton1.BackColor = System.Drawing.Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new System.Drawing.Point(45, 58);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new System.Drawing.Size(110, 23);
            this.coreButton1.TabIndex = 2;
            this.coreButton1.Text = "Submit Review";
            // 
            // reviewTextbox
            // 
            this.reviewTextbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.reviewTextbox.BackColor = System.Drawing.Color.White;
            this.reviewTextbox.CustomMax = ((long)(9223372036854775807));
            this.reviewTextbox.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.reviewTextbox.ForeColor = System.Drawing.Color.Gray;
            this.reviewTextbox.Location = new System.Drawing.Point(3, 58);
            this.reviewTextbox.MaxLength = 500;
            this.reviewTextbox.MinNumber = 0;
            this.reviewTextbox.Name = "reviewTextbox";
            this.reviewTextbox.Placeholder = "Type your review here. You can only review a save once...";
            this.reviewTextbox.Size = new System.Drawing.Size(36, 23);
            this.reviewTextbox.TabIndex = 24;
            this.reviewTextbox.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            // 
            // coreGridView1
            // 
            this.coreGridView1.AccentText = "";
            this.coreGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.coreGridView1.AutoScroll = true;
            this.coreGridView1.BottomButtonMode = Modio.Core.Controls.CoreGridView.CoreGridViewCanvas.BottomButtonModes.Hidden;
            this.coreGridView1.BottomButtonModeText = "Load More";
            this.coreGridView1.LeftToolbarMode = false;
            this.coreGridView1.Location = new System.Drawing.Point(3, 3);
            this.coreGridView1.Name = "coreGridView1";
            this.coreGridView1.Selectable = false;
            this.coreGridView1.SelectedIndex = -1;
            this.coreGridView1.Size = new System.Drawing.Size(152, 50);
            this.coreGridView1.TabIndex = 23;
            this.coreGridView1.Text = "coreGridView1";
            // 
            // pnlComments
            // 
            this.pnlComments.Location = new System.Drawing.Point(474, 216);
            this.pnlComments.Name = "pnlComments";
            this.pnlComments.Size = new System.Drawing.Size(102, 62);
            this.pnlComments.TabIndex = 4;
            // 
            // corePageView1
            // 
            this.corePageView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.corePageView1.DisplayMode = Modio.Core.Controls.CorePageView.DisplayModes.Bottom;
            this.corePageView1.Location = new System.Drawing.Point(3, 108);
            this.corePageView1.Name = "corePageView1";
            this.corePageView1.SelectedIndex = -1;
            this.corePageView1.Size = new System.Drawing.Size(583, 253);
            this.corePageView1.TabIndex = 7;
            this.corePageView1.Text = "corePageView1";
            // 
            // corePanel1
            // 
            this.corePanel1.Banner = null;
            this.corePanel1.Controls.Add(this.lblDownVotes);
            this.corePanel1.Controls.Add(this.lblUpVotes);
            this.corePanel1.Controls.Add(this.coreUpvoter2);
            this.corePanel1.Controls.Add(this.lblGameName);
            this.corePanel1.Controls.Add(this.lblUploader);
            this.corePanel1.Controls.Add(this.lblSaveName);
            this.corePanel1.Controls.Add(this.pictureBox1);
            this.corePanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.corePanel1.Location = new System.Drawing.Point(0, 0);
            this.corePanel1.Name = "corePanel1";
            this.corePanel1.Size = new System.Drawing.Size(589, 105);
            this.corePanel1.TabIndex = 5;
            // 
            // lblDownVotes
            // 
            this.lblDownVotes.BackColor = System.Drawing.Color.Transparent;
            this.lblDownVotes.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Small;
            this.lblDownVotes.GrayMode = false;
            this.lblDownVotes.Location = new System.Drawing.Point(474, 41);
            this.lblDownVotes.Name = "lblDownVotes";
            this.lblDownVotes.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.lblDownVotes.OverrideGlobalFontColor = true;
            this.lblDownVotes.Size = new System.Drawing.Size(82, 18);
            this.lblDownVotes.TabIndex = 21;
            this.lblDownVotes.Text = "123456789";
            this.lblDownVotes.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblUpVotes
            // 
            this.lblUpVotes.BackColor = System.Drawing.Color.Transparent;
            this.lblUpVotes.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Small;
            this.lblUpVotes.GrayMode = false;
            this.lblUpVotes.Location = new System.Drawing.Point(474, 20);
            this.lblUpVotes.Name = "lblUpVotes";
            this.lblUpVotes.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.lblUpVotes.OverrideGlobalFontColor = true;
            this.lblUpVotes.Size = new System.Drawing.Size(82, 18);
            this.lblUpVotes.TabIndex = 20;
            this.lblUpVotes.Text = "123456789";
            this.lblUpVotes.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // coreUpvoter2
            // 
            this.coreUpvoter2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.coreUpvoter2.Location = new System.Drawing.Point(557, 20);
            this.coreUpvoter2.Name = "coreUpvoter2";
            this.coreUpvoter2.Size = new System.Drawing.Size(20, 40);
            this.coreUpvoter2.State = Modio.Core.Controls.CoreUpvoter.States.None;
            this.coreUpvoter2.TabIndex = 11;
            this.coreUpvoter2.Text = "coreUpvoter2";
            // 
            // lblGameName
            // 
            this.lblGameName.BackColor = System.Drawing.Color.Transparent;
            this.lblGameName.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.lblGameName.GrayMode = false;
            this.lblGameName.Location = new System.Drawing.Point(81, 45);
            this.lblGameName.Name = "lblGameName";
            this.lblGameName.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.lblGameName.OverrideGlobalFontColor = false;
            this.lblGameName.Size = new System.Drawing.Size(145, 21);
            this.lblGameName.TabIndex = 18;
            this.lblGameName.Text = "Game Name";
            this.lblGameName.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblUploader
            // 
            this.lblUploader.BackColor = System.Drawing.Color.Transparent;
            this.lblUploader.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.lblUploader.GrayMode = false;
            this.lblUploader.Location = new System.Drawing.Point(81, 63);
            this.lblUploader.Name = "lblUploader";
            this.lblUploader.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.lblUploader.OverrideGlobalFontColor = false;
            this.lblUploader.Size = new System.Drawing.Size(122, 21);
            this.lblUploader.TabIndex = 17;
            this.lblUploader.Text = "Uploader";
            this.lblUploader.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblSaveName
            // 
            this.lblSaveName.BackColor = System.Drawing.Color.Transparent;
            this.lblSaveName.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.SuperBig;
            this.lblSaveName.GrayMode = false;
            this.lblSaveName.Location = new System.Drawing.Point(81, 20);
            this.lblSaveName.Name = "lblSaveName";
            this.lblSaveName.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.lblSaveName.OverrideGlobalFontColor = false;
            this.lblSaveName.Size = new System.Drawing.Size(350, 28);
            this.lblSaveName.TabIndex = 16;
            this.lblSaveName.Text = "Save Name";
            this.lblSaveName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(72, 99);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 15;
            this.pictureBox1.TabStop = false;
            // 
            // btnDownload
            // 
            this.btnDownload.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownload.BackColor = System.Drawing.Color.Transparent;
            this.btnDownload.Icon = null;
            this.btnDownload.Location = new System.Drawing.Point(6, 84);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(129, 26);
            this.btnDownload.TabIndex = 19;
            this.btnDownload.Text = "Download";
            // 
            // GamesavesViewerNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlComments);
            this.Controls.Add(this.pnlReviews);
            this.Controls.Add(this.pnlInformation);
            this.Controls.Add(this.corePageView1);
            this.Controls.Add(this.corePanel1);
            this.Name = "GamesavesViewerNew";
            this.Size = new System.Drawing.Size(589, 364);
            this.pnlInformation.ResumeLayout(false);
            this.coreGroupBox2.ResumeLayout(false);
            this.coreGroupBox1.ResumeLayout(false);
            this.pnlReviews.ResumeLayout(false);
            this.pnlReviews.PerformLayout();
            this.corePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Modio.Core.Controls.CorePanel corePanel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Core.Controls.CoreLabel lblGameName;
        private Core.Controls.CoreLabel lblUploader;
        private Core.Controls.CoreLabel lblSaveName;
        private System.Windows.Forms.Panel pnlInformation;
        private Core.Controls.CorePageView corePageView1;
        private System.Windows.Forms.Panel pnlReviews;
        private System.Windows.Forms.Panel pnlComments;
        private Core.Controls.CoreGroupBox coreGroupBox2;
        private Core.Controls.CoreButton btnDownload;
        private Core.Controls.CoreLabel lblDownVotes;
        private Core.Controls.CoreLabel lblUpVotes;
        private Core.Controls.CoreGroupBox coreGroupBox1;
        private Core.Controls.CoreUpvoter coreUpvoter2;
        private System.Windows.Forms.RichTextBox txtDetails;
        private System.Windows.Forms.RichTextBox txtInfo;
        private Core.Controls.CoreButton coreButton1;
        private Core.Controls.CoreTextBox reviewTextbox;
        private Core.Controls.CoreGridView coreGridView1;

    }
}
