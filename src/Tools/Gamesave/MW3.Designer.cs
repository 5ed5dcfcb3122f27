namespace Modio.Tools.Gamesave
{
    partial class MW3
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
            this.dvarPanel = new System.Windows.Forms.Panel();
            this.setDvarBtn = new Modio.Core.Controls.CoreButton();
            this.dvarValue = new Modio.Core.Controls.CoreTextBox();
            this.dvarName = new Modio.Core.Controls.CoreTextBox();
            this.dvarView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.corePageView1 = new Modio.Core.Controls.CorePageView();
            this.easyPanel = new System.Windows.Forms.Panel();
            this.infiniteSprint = new Modio.Core.Controls.CoreCheckBox();
            this.laserSight = new Modio.Core.Controls.CoreCheckBox();
            this.infiniteAmmo = new Modio.Core.Controls.CoreCheckBox();
            this.invincible = new Modio.Core.Controls.CoreCheckBox();
            this.superSpeed = new Modio.Core.Controls.CoreCheckBox();
            this.superJump = new Modio.Core.Controls.CoreCheckBox();
            this.dvarPanel.SuspendLayout();
            this.easyPanel.SuspendLayout();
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
            this.dvarValue.CustomMax = 9223372036854775807L;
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
            this.dvarName.CustomMax = 9223372036854775807L;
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
            // easyPanel
            // 
            this.easyPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.easyPanel.Controls.Add(this.infiniteSprint);
            this.easyPanel.Controls.Add(this.laserSight);
            this.easyPanel.Controls.Add(this.infiniteAmmo);
            this.easyPanel.Controls.Add(this.invincible);
            this.easyPanel.Controls.Add(this.superSpeed);
            this.easyPanel.Controls.Add(this.superJump);
            this.easyPanel.Location = new System.Drawing.Point(23, 51);
            this.easyPanel.Name = "easyPanel";
            this.easyPanel.Size = new System.Drawing.Size(293, 140);
            this.easyPanel.TabIndex = 2;
            // 
            // infiniteSprint
            // 
            this.infiniteSprint.BackColor = System.Drawing.Color.Transparent;
            this.infiniteSprint.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.infiniteSprint.Checked = false;
            this.infiniteSprint.Location = new System.Drawing.Point(245, 32);
            this.infiniteSprint.Name = "infiniteSprint";
            this.infiniteSprint.Size = new System.Drawing.Size(115, 23);
            this.infiniteSprint.TabIndex = 5;
            this.infiniteSprint.Text = "Infinite Sprint";
            // 
            // laserSight
            // 
            this.laserSight.BackColor = System.Drawing.Color.Transparent;
            this.laserSight.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.laserSight.Checked = false;
            this.laserSight.Location = new System.Drawing.Point(124, 32);
            this.laserSight.Name = "laserSight";
            this.laserSight.Size = new System.Drawing.Size(115, 23);
            this.laserSight.TabIndex = 4;
            this.laserSight.Text = "Laser Sight";
            // 
            // infiniteAmmo
            // 
            this.infiniteAmmo.BackColor = System.Drawing.Color.Transparent;
            this.infiniteAmmo.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.infiniteAmmo.Checked = false;
            this.infiniteAmmo.Location = new System.Drawing.Point(3, 32);
            this.infiniteAmmo.Name = "infiniteAmmo";
            this.infiniteAmmo.Size = new System.Drawing.Size(115, 23);
            this.infiniteAmmo.TabIndex = 3;
            this.infiniteAmmo.Text = "Infinite Ammo";
            // 
            // invincible
            // 
            this.invincible.BackColor = System.Drawing.Color.Transparent;
            this.invincible.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.invincible.Checked = false;
            this.invincible.Location = new System.Drawing.Point(245, 3);
            this.invincible.Name = "invincible";
            this.invincible.Size = new System.Drawing.Size(115, 23);
            this.invincible.TabIndex = 2;
            this.invincible.Text = "Invincible";
            // 
            // superSpeed
            // 
            this.superSpeed.BackColor = System.Drawing.Color.Transparent;
            this.superSpeed.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.superSpeed.Checked = false;
            this.superSpeed.Location = new System.Drawing.Point(124, 3);
            this.superSpeed.Name = "superSpeed";
            this.superSpeed.Size = new System.Drawing.Size(115, 23);
            this.superSpeed.TabIndex = 1;
            this.superSpeed.Text = "Super Speed";
            // 
            // superJump
            // 
            this.superJump.BackColor = System.Drawing.Color.Transparent;
            this.superJump.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Checkbox;
            this.superJump.Checked = false;
            this.superJump.Location = new System.Drawing.Point(3, 3);
            this.superJump.Name = "superJump";
            this.superJump.Size = new System.Drawing.Size(115, 23);
            this.superJump.TabIndex = 0;
            this.superJump.Text = "Super Jump";
            // 
            // MW3
            // 
            this.Controls.Add(this.easyPanel);
            this.Controls.Add(this.dvarPanel);
            this.Controls.Add(this.corePageView1);
            this.Name = "MW2";
            this.Size = new System.Drawing.Size(394, 293);
            this.dvarPanel.ResumeLayout(false);
            this.dvarPanel.PerformLayout();
            this.easyPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Core.Controls.CorePageView corePageView1;
        private System.Windows.Forms.Panel dvarPanel;
        private System.Windows.Forms.ListView dvarView;
        private Core.Controls.CoreTextBox dvarValue;
        private Core.Controls.CoreTextBox dvarName;
        private Core.Controls.CoreButton setDvarBtn;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Panel easyPanel;
        private Core.Controls.CoreCheckBox superJump;
        private Core.Controls.CoreCheckBox invincible;
        private Core.Controls.CoreCheckBox superSpeed;
        private Core.Controls.CoreCheckBox infiniteAmmo;
        private Core.Controls.CoreCheckBox laserSight;
        private Core.Controls.CoreCheckBox infiniteSprint;
    }
}
