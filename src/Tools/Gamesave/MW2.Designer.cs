namespace Modio.Tools.Gamesave
{
    partial class MW2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.dvarPanel = new System.Windows.Forms.Panel();
            this.setDvarBtn = new Modio.Core.Controls.CoreButton();
            this.dvarValue = new Modio.Core.Controls.CoreTextBox();
            this.dvarName = new Modio.Core.Controls.CoreTextBox();
            this.dvarView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.corePageView1 = new Modio.Core.Controls.CorePageView();
            this.dvarPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // dvarPanel
            // 
            this.dvarPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dvarPanel.Controls.Add(this.setDvarBtn);
            this.dvarPanel.Controls.Add(this.dvarValue);
            this.dvarPanel.Controls.Add(this.dvarName);
            this.dvarPanel.Controls.Add(this.dvarView);
            this.dvarPanel.Location = new System.Drawing.Point(118, 3);
            this.dvarPanel.Name = "dvarPanel";
            this.dvarPanel.Size = new System.Drawing.Size(273, 124);
            this.dvarPanel.TabIndex = 1;
            // 
            // setDvarBtn
            // 
            this.setDvarBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.setDvarBtn.BackColor = System.Drawing.Color.Transparent;
            this.setDvarBtn.Icon = null;
            this.setDvarBtn.Location = new System.Drawing.Point(189, 94);
            this.setDvarBtn.Name = "setDvarBtn";
            this.setDvarBtn.Size = new System.Drawing.Size(81, 26);
            this.setDvarBtn.TabIndex = 3;
            this.setDvarBtn.Text = "Set Dvar";
            this.setDvarBtn.Click += new System.EventHandler(this.setDvarBtn_Click);
            // 
            // dvarValue
            // 
            this.dvarValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dvarValue.BackColor = System.Drawing.Color.White;
            this.dvarValue.CustomMax = ((long)(9223372036854775807));
            this.dvarValue.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dvarValue.ForeColor = System.Drawing.Color.Gray;
            this.dvarValue.Location = new System.Drawing.Point(98, 94);
            this.dvarValue.MinNumber = 0;
            this.dvarValue.Name = "dvarValue";
            this.dvarValue.Placeholder = "";
            this.dvarValue.Size = new System.Drawing.Size(85, 23);
            this.dvarValue.TabIndex = 2;
            this.dvarValue.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            // 
            // dvarName
            // 
            this.dvarName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dvarName.BackColor = System.Drawing.Color.White;
            this.dvarName.CustomMax = ((long)(9223372036854775807));
            this.dvarName.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dvarName.ForeColor = System.Drawing.Color.Gray;
            this.dvarName.Location = new System.Drawing.Point(3, 94);
            this.dvarName.MinNumber = 0;
            this.dvarName.Name = "dvarName";
            this.dvarName.Placeholder = "";
            this.dvarName.Size = new System.Drawing.Size(89, 23);
            this.dvarName.TabIndex = 1;
            this.dvarName.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            // 
            // dvarView
            // 
            this.dvarView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dvarView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.dvarView.Location = new System.Drawing.Point(3, 3);
            this.dvarView.Name = "dvarView";
            this.dvarView.Size = new System.Drawing.Size(267, 85);
            this.dvarView.TabIndex = 0;
            this.dvarView.UseCompatibleStateImageBehavior = false;
            this.dvarView.View = System.Windows.Forms.View.Details;
            this.dvarView.SelectedIndexChanged += new System.EventHandler(this.dvarView_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Dvar";
            this.columnHeader1.Width = 216;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Value";
            this.columnHeader2.Width = 88;
            // 
            // corePageView1
            // 
            this.corePageView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.corePageView1.DisplayMode = Modio.Core.Controls.CorePageView.DisplayModes.Top;
            this.corePageView1.Location = new System.Drawing.Point(0, 3);
            this.corePageView1.Name = "corePageView1";
            this.corePageView1.SelectedIndex = -1;
            this.corePageView1.Size = new System.Drawing.Size(388, 287);
            this.corePageView1.TabIndex = 0;
            this.corePageView1.Text = "corePageView1";
            // 
            // MW2
            // 
            this.Controls.Add(this.dvarPanel);
            this.Controls.Add(this.corePageView1);
            this.Name = "MW2";
            this.Size = new System.Drawing.Size(394, 293);
            this.dvarPanel.ResumeLayout(false);
            this.dvarPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Modio.Core.Controls.CorePageView corePageView1;
        private System.Windows.Forms.Panel dvarPanel;
        private Modio.Core.Controls.CoreTextBox dvarValue;
        private Modio.Core.Controls.CoreTextBox dvarName;
        private System.Windows.Forms.ListView dvarView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private Modio.Core.Controls.CoreButton setDvarBtn;
    }
}
