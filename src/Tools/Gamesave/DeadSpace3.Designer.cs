using Modio.Core.Controls;

namespace Modio.Tools.Gamesave
{
    partial class DeadSpace3
    {
        private System.ComponentModel.IContainer components = null;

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
            this.coreIndentedBox1 = new CoreIndentedBox();
            this.coreButton3 = new CoreButton();
            this.coreButton1 = new CoreButton();
            this.txtInventoryItemQuantity = new CoreTextBox();
            this.coreLabel1 = new CoreLabel();
            this.coreListView1 = new CoreListView();
            this.coreIndentedBox2 = new CoreIndentedBox();
            this.coreButton2 = new CoreButton();
            this.txtRation = new CoreTextBox();
            this.txtTrans = new CoreTextBox();
            this.txtSomatic = new CoreTextBox();
            this.txtScrap = new CoreTextBox();
            this.txtSemi = new CoreTextBox();
            this.txtTung = new CoreTextBox();
            this.coreLabel6 = new CoreLabel();
            this.coreLabel7 = new CoreLabel();
            this.coreLabel5 = new CoreLabel();
            this.coreLabel4 = new CoreLabel();
            this.coreLabel3 = new CoreLabel();
            this.coreLabel2 = new CoreLabel();
            this.coreIndentedBox1.SuspendLayout();
            this.coreIndentedBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.coreButton3);
            this.coreIndentedBox1.Controls.Add(this.coreButton1);
            this.coreIndentedBox1.Controls.Add(this.txtInventoryItemQuantity);
            this.coreIndentedBox1.Controls.Add(this.coreLabel1);
            this.coreIndentedBox1.Controls.Add(this.coreListView1);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 251);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(234, 198);
            this.coreIndentedBox1.TabIndex = 3;
            this.coreIndentedBox1.Title = "Inventory";
            // 
            // coreButton3
            // 
            this.coreButton3.BackColor = System.Drawing.Color.Transparent;
            this.coreButton3.Icon = null;
            this.coreButton3.Location = new System.Drawing.Point(193, 164);
            this.coreButton3.Name = "coreButton3";
            this.coreButton3.Size = new System.Drawing.Size(31, 26);
            this.coreButton3.TabIndex = 9;
            this.coreButton3.Text = "?";
            this.coreButton3.Click += new System.EventHandler(this.coreButton3_Click);
            // 
            // coreButton1
            // 
            this.coreButton1.BackColor = System.Drawing.Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new System.Drawing.Point(26, 164);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new System.Drawing.Size(161, 26);
            this.coreButton1.TabIndex = 8;
            this.coreButton1.Text = "Safe Max";
            this.coreButton1.Click += new System.EventHandler(this.coreButton1_Click);
            // 
            // txtInventoryItemQuantity
            // 
            this.txtInventoryItemQuantity.BackColor = System.Drawing.Color.White;
            this.txtInventoryItemQuantity.CustomMax = long.MaxValue;
            this.txtInventoryItemQuantity.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtInventoryItemQuantity.ForeColor = System.Drawing.Color.Gray;
            this.txtInventoryItemQuantity.Location = new System.Drawing.Point(124, 135);
            this.txtInventoryItemQuantity.MinNumber = 0;
            this.txtInventoryItemQuantity.Name = "txtInventoryItemQuantity";
            this.txtInventoryItemQuantity.Placeholder = "";
            this.txtInventoryItemQuantity.Size = new System.Drawing.Size(100, 23);
            this.txtInventoryItemQuantity.TabIndex = 7;
            this.txtInventoryItemQuantity.TextInput = CoreTextBox.TextInputStyle.Normal;
            this.txtInventoryItemQuantity.Leave += new System.EventHandler(this.coreTextBox1_Leave);
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(26, 135);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.Size = new System.Drawing.Size(92, 23);
            this.coreLabel1.TabIndex = 3;
            this.coreLabel1.Text = "Quantity";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreListView1
            // 
            this.coreListView1.AutoScroll = true;
            this.coreListView1.Display = CoreListView.CoreListViewCanvas.CoreListViewDisplayStyle.Rows;
            this.coreListView1.ExpandTiles = true;
            this.coreListView1.Location = new System.Drawing.Point(26, 28);
            this.coreListView1.Name = "coreListView1";
            this.coreListView1.SelectedIndex = -1;
            this.coreListView1.Size = new System.Drawing.Size(198, 101);
            this.coreListView1.TabIndex = 2;
            this.coreListView1.TabStop = true;
            this.coreListView1.SelectedIndexChanged += new CoreListView.OnItemChosenEvent(this.coreListView1_SelectedIndexChanged);
            // 
            // coreIndentedBox2
            // 
            this.coreIndentedBox2.AutoScroll = true;
            this.coreIndentedBox2.Controls.Add(this.coreButton2);
            this.coreIndentedBox2.Controls.Add(this.txtRation);
            this.coreIndentedBox2.Controls.Add(this.txtTrans);
            this.coreIndentedBox2.Controls.Add(this.txtSomatic);
            this.coreIndentedBox2.Controls.Add(this.txtScrap);
            this.coreIndentedBox2.Controls.Add(this.txtSemi);
            this.coreIndentedBox2.Controls.Add(this.txtTung);
            this.coreIndentedBox2.Controls.Add(this.coreLabel6);
            this.coreIndentedBox2.Controls.Add(this.coreLabel7);
            this.coreIndentedBox2.Controls.Add(this.coreLabel5);
            this.coreIndentedBox2.Controls.Add(this.coreLabel4);
            this.coreIndentedBox2.Controls.Add(this.coreLabel3);
            this.coreIndentedBox2.Controls.Add(this.coreLabel2);
            this.coreIndentedBox2.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox2.Name = "coreIndentedBox2";
            this.coreIndentedBox2.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox2.ShowText = true;
            this.coreIndentedBox2.Size = new System.Drawing.Size(234, 242);
            this.coreIndentedBox2.TabIndex = 1;
            this.coreIndentedBox2.Title = "Resources";
            // 
            // coreButton2
            // 
            this.coreButton2.BackColor = System.Drawing.Color.Transparent;
            this.coreButton2.Icon = null;
            this.coreButton2.Location = new System.Drawing.Point(124, 207);
            this.coreButton2.Name = "coreButton2";
            this.coreButton2.Size = new System.Drawing.Size(100, 26);
            this.coreButton2.TabIndex = 6;
            this.coreButton2.Text = "Max All";
            this.coreButton2.Click += new System.EventHandler(this.coreButton2_Click);
            // 
            // txtRation
            // 
            this.txtRation.BackColor = System.Drawing.Color.White;
            this.txtRation.CustomMax = long.MaxValue;
            this.txtRation.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtRation.ForeColor = System.Drawing.Color.Gray;
            this.txtRation.Location = new System.Drawing.Point(124, 178);
            this.txtRation.MinNumber = 0;
            this.txtRation.Name = "txtRation";
            this.txtRation.Placeholder = "";
            this.txtRation.Size = new System.Drawing.Size(100, 23);
            this.txtRation.TabIndex = 11;
            this.txtRation.TextInput = CoreTextBox.TextInputStyle.Int32;
            // 
            // txtTrans
            // 
            this.txtTrans.BackColor = System.Drawing.Color.White;
            this.txtTrans.CustomMax = long.MaxValue;
            this.txtTrans.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtTrans.ForeColor = System.Drawing.Color.Gray;
            this.txtTrans.Location = new System.Drawing.Point(124, 149);
            this.txtTrans.MinNumber = 0;
            this.txtTrans.Name = "txtTrans";
            this.txtTrans.Placeholder = "";
            this.txtTrans.Size = new System.Drawing.Size(100, 23);
            this.txtTrans.TabIndex = 5;
            this.txtTrans.TextInput = CoreTextBox.TextInputStyle.Int32;
            // 
            // txtSomatic
            // 
            this.txtSomatic.BackColor = System.Drawing.Color.White;
            this.txtSomatic.CustomMax = long.MaxValue;
            this.txtSomatic.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtSomatic.ForeColor = System.Drawing.Color.Gray;
            this.txtSomatic.Location = new System.Drawing.Point(124, 120);
            this.txtSomatic.MinNumber = 0;
            this.txtSomatic.Name = "txtSomatic";
            this.txtSomatic.Placeholder = "";
            this.txtSomatic.Size = new System.Drawing.Size(100, 23);
            this.txtSomatic.TabIndex = 3;
            this.txtSomatic.TextInput = CoreTextBox.TextInputStyle.Int32;
            // 
            // txtScrap
            // 
            this.txtScrap.BackColor = System.Drawing.Color.White;
            this.txtScrap.CustomMax = long.MaxValue;
            this.txtScrap.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtScrap.ForeColor = System.Drawing.Color.Gray;
            this.txtScrap.Location = new System.Drawing.Point(124, 91);
            this.txtScrap.MinNumber = 0;
            this.txtScrap.Name = "txtScrap";
            this.txtScrap.Placeholder = "";
            this.txtScrap.Size = new System.Drawing.Size(100, 23);
            this.txtScrap.TabIndex = 2;
            this.txtScrap.TextInput = CoreTextBox.TextInputStyle.Int32;
            // 
            // txtSemi
            // 
            this.txtSemi.BackColor = System.Drawing.Color.White;
            this.txtSemi.CustomMax = long.MaxValue;
            this.txtSemi.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtSemi.ForeColor = System.Drawing.Color.Gray;
            this.txtSemi.Location = new System.Drawing.Point(124, 62);
            this.txtSemi.MinNumber = 0;
            this.txtSemi.Name = "txtSemi";
            this.txtSemi.Placeholder = "";
            this.txtSemi.Size = new System.Drawing.Size(100, 23);
            this.txtSemi.TabIndex = 1;
            this.txtSemi.TextInput = CoreTextBox.TextInputStyle.Int32;
            // 
            // txtTung
            // 
            this.txtTung.BackColor = System.Drawing.Color.White;
            this.txtTung.CustomMax = long.MaxValue;
            this.txtTung.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtTung.ForeColor = System.Drawing.Color.Gray;
            this.txtTung.Location = new System.Drawing.Point(124, 33);
            this.txtTung.MinNumber = 0;
            this.txtTung.Name = "txtTung";
            this.txtTung.Placeholder = "";
            this.txtTung.Size = new System.Drawing.Size(100, 23);
            this.txtTung.TabIndex = 0;
            this.txtTung.TextInput = CoreTextBox.TextInputStyle.Int32;
            // 
            // coreLabel6
            // 
            this.coreLabel6.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel6.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel6.GrayMode = false;
            this.coreLabel6.Location = new System.Drawing.Point(26, 178);
            this.coreLabel6.Name = "coreLabel6";
            this.coreLabel6.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel6.Size = new System.Drawing.Size(92, 23);
            this.coreLabel6.TabIndex = 5;
            this.coreLabel6.Text = "Ration Seals";
            this.coreLabel6.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel7
            // 
            this.coreLabel7.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel7.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel7.GrayMode = false;
            this.coreLabel7.Location = new System.Drawing.Point(26, 149);
            this.coreLabel7.Name = "coreLabel7";
            this.coreLabel7.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel7.Size = new System.Drawing.Size(92, 23);
            this.coreLabel7.TabIndex = 4;
            this.coreLabel7.Text = "Transducer";
            this.coreLabel7.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel5
            // 
            this.coreLabel5.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel5.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel5.GrayMode = false;
            this.coreLabel5.Location = new System.Drawing.Point(26, 120);
            this.coreLabel5.Name = "coreLabel5";
            this.coreLabel5.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel5.Size = new System.Drawing.Size(92, 23);
            this.coreLabel5.TabIndex = 3;
            this.coreLabel5.Text = "Somatic Gel";
            this.coreLabel5.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel4
            // 
            this.coreLabel4.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel4.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel4.GrayMode = false;
            this.coreLabel4.Location = new System.Drawing.Point(26, 91);
            this.coreLabel4.Name = "coreLabel4";
            this.coreLabel4.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel4.Size = new System.Drawing.Size(92, 23);
            this.coreLabel4.TabIndex = 2;
            this.coreLabel4.Text = "Scrap Metal";
            this.coreLabel4.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel3
            // 
            this.coreLabel3.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel3.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel3.GrayMode = false;
            this.coreLabel3.Location = new System.Drawing.Point(26, 62);
            this.coreLabel3.Name = "coreLabel3";
            this.coreLabel3.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel3.Size = new System.Drawing.Size(92, 23);
            this.coreLabel3.TabIndex = 1;
            this.coreLabel3.Text = "Semiconductor";
            this.coreLabel3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new System.Drawing.Point(26, 33);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.Size = new System.Drawing.Size(92, 23);
            this.coreLabel2.TabIndex = 0;
            this.coreLabel2.Text = "Tungsten";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // DeadSpace3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreIndentedBox1);
            this.Controls.Add(this.coreIndentedBox2);
            this.Name = "DeadSpace3";
            this.Size = new System.Drawing.Size(243, 458);
            this.Load += new System.EventHandler(this.DeadSpace3_Load);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.coreIndentedBox2.ResumeLayout(false);
            this.coreIndentedBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private CoreIndentedBox coreIndentedBox2;
        private CoreTextBox txtRation;
        private CoreTextBox txtTrans;
        private CoreTextBox txtSomatic;
        private CoreTextBox txtScrap;
        private CoreTextBox txtSemi;
        private CoreTextBox txtTung;
        private CoreLabel coreLabel6;
        private CoreLabel coreLabel7;
        private CoreLabel coreLabel5;
        private CoreLabel coreLabel4;
        private CoreLabel coreLabel3;
        private CoreLabel coreLabel2;
        private CoreListView coreListView1;
        private CoreIndentedBox coreIndentedBox1;
        private CoreTextBox txtInventoryItemQuantity;
        private CoreLabel coreLabel1;
        private CoreButton coreButton1;
        private CoreButton coreButton2;
        private CoreButton coreButton3;
    }
}
