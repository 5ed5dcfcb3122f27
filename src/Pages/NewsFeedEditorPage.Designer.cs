namespace Modio.Pages
{
    partial class NewsFeedEditorPage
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
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.grdRssItems = new Modio.Core.Controls.CoreGridView();
            this.pupEdit = new Modio.Core.Controls.CorePopupPanel();
            this.coreButton2 = new Modio.Core.Controls.CoreButton();
            this.cobSize = new System.Windows.Forms.ComboBox();
            this.txtImageUrl = new Modio.Core.Controls.CoreTextBox();
            this.txtLink = new Modio.Core.Controls.CoreTextBox();
            this.txtTitle = new Modio.Core.Controls.CoreTextBox();
            this.coreLabel6 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel5 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel4 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel2 = new Modio.Core.Controls.CoreLabel();
            this.coreButton1 = new Modio.Core.Controls.CoreButton();
            this.coreLabel3 = new Modio.Core.Controls.CoreLabel();
            this.coreButton3 = new Modio.Core.Controls.CoreButton();
            this.grdRssItems.SuspendLayout();
            this.pupEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.SuperBig;
            this.coreLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(0, 0);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.OverrideGlobalFontColor = false;
            this.coreLabel1.Size = new System.Drawing.Size(594, 38);
            this.coreLabel1.TabIndex = 10;
            this.coreLabel1.Text = "News Feed Editor";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // grdRssItems
            // 
            this.grdRssItems.AccentText = "";
            this.grdRssItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdRssItems.AutoScroll = true;
            this.grdRssItems.BottomButtonMode = Modio.Core.Controls.CoreGridView.CoreGridViewCanvas.BottomButtonModes.Hidden;
            this.grdRssItems.BottomButtonModeText = "Load More";
            this.grdRssItems.Controls.Add(this.pupEdit);
            this.grdRssItems.LeftToolbarMode = false;
            this.grdRssItems.Location = new System.Drawing.Point(3, 44);
            this.grdRssItems.Name = "grdRssItems";
            this.grdRssItems.Selectable = false;
            this.grdRssItems.SelectedIndex = -1;
            this.grdRssItems.Size = new System.Drawing.Size(588, 316);
            this.grdRssItems.TabIndex = 11;
            this.grdRssItems.ItemChosen += new Modio.Core.Controls.CoreGridView.OnItemChosenEvent(this.grdRssItems_ItemChosen);
            // 
            // pupEdit
            // 
            this.pupEdit.ArrowPosition = Modio.Core.Controls.CorePopupPanel.ArrowPositions.Center;
            this.pupEdit.Controls.Add(this.coreButton2);
            this.pupEdit.Controls.Add(this.cobSize);
            this.pupEdit.Controls.Add(this.txtImageUrl);
            this.pupEdit.Controls.Add(this.txtLink);
            this.pupEdit.Controls.Add(this.txtTitle);
            this.pupEdit.Controls.Add(this.coreLabel6);
            this.pupEdit.Controls.Add(this.coreLabel5);
            this.pupEdit.Controls.Add(this.coreLabel4);
            this.pupEdit.Controls.Add(this.coreLabel2);
            this.pupEdit.Controls.Add(this.coreButton1);
            this.pupEdit.Location = new System.Drawing.Point(39, 58);
            this.pupEdit.Name = "pupEdit";
            this.pupEdit.Size = new System.Drawing.Size(277, 148);
            this.pupEdit.TabIndex = 2;
            // 
            // coreButton2
            // 
            this.coreButton2.BackColor = System.Drawing.Color.Transparent;
            this.coreButton2.Icon = null;
            this.coreButton2.Location = new System.Drawing.Point(90, 119);
            this.coreButton2.Name = "coreButton2";
            this.coreButton2.Size = new System.Drawing.Size(89, 26);
            this.coreButton2.TabIndex = 10;
            this.coreButton2.Text = "Delete";
            this.coreButton2.Click += new System.EventHandler(this.coreButton2_Click);
            // 
            // cobSize
            // 
            this.cobSize.FormattingEnabled = true;
            this.cobSize.Location = new System.Drawing.Point(84, 92);
            this.cobSize.Name = "cobSize";
            this.cobSize.Size = new System.Drawing.Size(190, 21);
            this.cobSize.TabIndex = 9;
            // 
            // txtImageUrl
            // 
            this.txtImageUrl.BackColor = System.Drawing.Color.White;
            this.txtImageUrl.CustomMax = ((long)(9223372036854775807));
            this.txtImageUrl.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtImageUrl.ForeColor = System.Drawing.Color.Gray;
            this.txtImageUrl.Location = new System.Drawing.Point(84, 61);
            this.txtImageUrl.MinNumber = ((long)(0));
            this.txtImageUrl.Name = "txtImageUrl";
            this.txtImageUrl.Placeholder = "";
            this.txtImageUrl.Size = new System.Drawing.Size(190, 23);
            this.txtImageUrl.TabIndex = 8;
            this.txtImageUrl.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            // 
            // txtLink
            // 
            this.txtLink.BackColor = System.Drawing.Color.White;
            this.txtLink.CustomMax = ((long)(9223372036854775807));
            this.txtLink.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtLink.ForeColor = System.Drawing.Color.Gray;
            this.txtLink.Location = new System.Drawing.Point(84, 32);
            this.txtLink.MinNumber = ((long)(0));
            this.txtLink.Name = "txtLink";
            this.txtLink.Placeholder = "";
            this.txtLink.Size = new System.Drawing.Size(190, 23);
            this.txtLink.TabIndex = 7;
            this.txtLink.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            // 
            // txtTitle
            // 
            this.txtTitle.BackColor = System.Drawing.Color.White;
            this.txtTitle.CustomMax = ((long)(9223372036854775807));
            this.txtTitle.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtTitle.ForeColor = System.Drawing.Color.Gray;
            this.txtTitle.Location = new System.Drawing.Point(84, 3);
            this.txtTitle.MinNumber = ((long)(0));
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Placeholder = "";
            this.txtTitle.Size = new System.Drawing.Size(190, 23);
            this.txtTitle.TabIndex = 6;
            this.txtTitle.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            // 
            // coreLabel6
            // 
            this.coreLabel6.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel6.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel6.GrayMode = false;
            this.coreLabel6.Location = new System.Drawing.Point(3, 90);
            this.coreLabel6.Name = "coreLabel6";
            this.coreLabel6.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel6.OverrideGlobalFontColor = false;
            this.coreLabel6.Size = new System.Drawing.Size(75, 23);
            this.coreLabel6.TabIndex = 5;
            this.coreLabel6.Text = "Size :";
            this.coreLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // coreLabel5
            // 
            this.coreLabel5.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel5.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel5.GrayMode = false;
            this.coreLabel5.Location = new System.Drawing.Point(3, 61);
            this.coreLabel5.Name = "coreLabel5";
            this.coreLabel5.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel5.OverrideGlobalFontColor = false;
            this.coreLabel5.Size = new System.Drawing.Size(75, 23);
            this.coreLabel5.TabIndex = 4;
            this.coreLabel5.Text = "Image Url :";
            this.coreLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // coreLabel4
            // 
            this.coreLabel4.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel4.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel4.GrayMode = false;
            this.coreLabel4.Location = new System.Drawing.Point(3, 32);
            this.coreLabel4.Name = "coreLabel4";
            this.coreLabel4.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel4.OverrideGlobalFontColor = false;
            this.coreLabel4.Size = new System.Drawing.Size(75, 23);
            this.coreLabel4.TabIndex = 3;
            this.coreLabel4.Text = "Link :";
            this.coreLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new System.Drawing.Point(3, 3);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.OverrideGlobalFontColor = false;
            this.coreLabel2.Size = new System.Drawing.Size(75, 23);
            this.coreLabel2.TabIndex = 1;
            this.coreLabel2.Text = "Title :";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // coreButton1
            // 
            this.coreButton1.BackColor = System.Drawing.Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new System.Drawing.Point(185, 119);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new System.Drawing.Size(89, 26);
            this.coreButton1.TabIndex = 0;
            this.coreButton1.Text = "Save";
            this.coreButton1.Click += new System.EventHandler(this.coreButton1_Click);
            // 
            // coreLabel3
            // 
            this.coreLabel3.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel3.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel3.GrayMode = false;
            this.coreLabel3.Location = new System.Drawing.Point(165, 10);
            this.coreLabel3.Name = "coreLabel3";
            this.coreLabel3.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel3.OverrideGlobalFontColor = false;
            this.coreLabel3.Size = new System.Drawing.Size(75, 23);
            this.coreLabel3.TabIndex = 12;
            this.coreLabel3.Text = "Live Preview";
            this.coreLabel3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreButton3
            // 
            this.coreButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.coreButton3.BackColor = System.Drawing.Color.Transparent;
            this.coreButton3.Icon = null;
            this.coreButton3.Location = new System.Drawing.Point(431, 8);
            this.coreButton3.Name = "coreButton3";
            this.coreButton3.Size = new System.Drawing.Size(156, 26);
            this.coreButton3.TabIndex = 11;
            this.coreButton3.Text = "Update Live News Feed";
            this.coreButton3.Click += new System.EventHandler(this.coreButton3_Click);
            // 
            // NewsFeedEditorPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreButton3);
            this.Controls.Add(this.coreLabel3);
            this.Controls.Add(this.grdRssItems);
            this.Controls.Add(this.coreLabel1);
            this.Name = "NewsFeedEditorPage";
            this.Size = new System.Drawing.Size(594, 363);
            this.grdRssItems.ResumeLayout(false);
            this.pupEdit.ResumeLayout(false);
            this.pupEdit.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Core.Controls.CoreLabel coreLabel1;
        private Core.Controls.CoreGridView grdRssItems;
        private Core.Controls.CorePopupPanel pupEdit;
        private Core.Controls.CoreLabel coreLabel2;
        private Core.Controls.CoreButton coreButton1;
        private Core.Controls.CoreLabel coreLabel5;
        private Core.Controls.CoreLabel coreLabel4;
        private Core.Controls.CoreTextBox txtImageUrl;
        private Core.Controls.CoreTextBox txtLink;
        private Core.Controls.CoreTextBox txtTitle;
        private Core.Controls.CoreLabel coreLabel6;
        private System.Windows.Forms.ComboBox cobSize;
        private Core.Controls.CoreButton coreButton2;
        private Core.Controls.CoreLabel coreLabel3;
        private Core.Controls.CoreButton coreButton3;
    }
}
