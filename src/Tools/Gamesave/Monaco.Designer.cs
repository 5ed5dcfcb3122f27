namespace Modio.Tools.Gamesave
{
	partial class Monaco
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

		private void InitializeComponent()
		{
			this.btnLockAllLevels = new System.Windows.Forms.Button();
			this.btnUnlockAllLevels = new System.Windows.Forms.Button();
			this.levels = new System.Windows.Forms.CheckedListBox();
			this.SuspendLayout();
			// 
			// btnLockAllLevels
			// 
			this.btnLockAllLevels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnLockAllLevels.Location = new System.Drawing.Point(190, 328);
			this.btnLockAllLevels.Name = "btnLockAllLevels";
			this.btnLockAllLevels.Size = new System.Drawing.Size(177, 37);
			this.btnLockAllLevels.TabIndex = 2;
			this.btnLockAllLevels.Text = "Lock All Levels";
			this.btnLockAllLevels.UseVisualStyleBackColor = true;
			this.btnLockAllLevels.Click += new System.EventHandler(this.btnLockAllLevels_Click);
			// 
			// btnUnlockAllLevels
			// 
			this.btnUnlockAllLevels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnUnlockAllLevels.Location = new System.Drawing.Point(3, 328);
			this.btnUnlockAllLevels.Name = "btnUnlockAllLevels";
			this.btnUnlockAllLevels.Size = new System.Drawing.Size(177, 37);
			this.btnUnlockAllLevels.TabIndex = 1;
			this.btnUnlockAllLevels.Text = "Unlock All Levels";
			this.btnUnlockAllLevels.UseVisualStyleBackColor = true;
			this.btnUnlockAllLevels.Click += new System.EventHandler(this.btnUnlockAllLevels_Click);
			// 
			// levels
			// 
			this.levels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.levels.FormattingEnabled = true;
			this.levels.Location = new System.Drawing.Point(3, 3);
			this.levels.Name = "levels";
			this.levels.Size = new System.Drawing.Size(364, 319);
			this.levels.TabIndex = 0;
			// 
			// Monaco
			// 
			this.Controls.Add(this.btnLockAllLevels);
			this.Controls.Add(this.btnUnlockAllLevels);
			this.Controls.Add(this.levels);
			this.Name = "Monaco";
			this.Size = new System.Drawing.Size(373, 374);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.CheckedListBox levels;
		private System.Windows.Forms.Button btnUnlockAllLevels;
		private System.Windows.Forms.Button btnLockAllLevels;
	}
}
