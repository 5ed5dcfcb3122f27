namespace Modio.Tools.Gamesave
{
	partial class JustCause2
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
			this.coreIndentedBox1 = new Modio.Core.Controls.CoreIndentedBox();
			this.moneyLbl = new Modio.Core.Controls.CoreLabel();
			this.money = new Modio.Core.Controls.CoreTextBox();
			this.moneyMaxBtn = new Modio.Core.Controls.CoreButton();
			this.chaos = new Modio.Core.Controls.CoreTextBox();
			this.chaosMaxBtn = new Modio.Core.Controls.CoreButton();
			this.chaosLbl = new Modio.Core.Controls.CoreLabel();
			this.coreIndentedBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// coreIndentedBox1
			// 
			this.coreIndentedBox1.AutoScroll = true;
			this.coreIndentedBox1.Controls.Add(this.moneyLbl);
			this.coreIndentedBox1.Controls.Add(this.money);
			this.coreIndentedBox1.Controls.Add(this.moneyMaxBtn);
			this.coreIndentedBox1.Controls.Add(this.chaos);
			this.coreIndentedBox1.Controls.Add(this.chaosMaxBtn);
			this.coreIndentedBox1.Controls.Add(this.chaosLbl);
			this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
			this.coreIndentedBox1.Name = "coreIndentedBox1";
			this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
			this.coreIndentedBox1.ShowText = true;
			this.coreIndentedBox1.Size = new System.Drawing.Size(295, 96);
			this.coreIndentedBox1.TabIndex = 16;
			this.coreIndentedBox1.Title = "Player";
			// 
			// moneyLbl
			// 
			this.moneyLbl.BackColor = System.Drawing.Color.Transparent;
			this.moneyLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
			this.moneyLbl.GrayMode = false;
			this.moneyLbl.Location = new System.Drawing.Point(26, 33);
			this.moneyLbl.Name = "moneyLbl";
			this.moneyLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			this.moneyLbl.Size = new System.Drawing.Size(52, 23);
			this.moneyLbl.TabIndex = 7;
			this.moneyLbl.Text = "Money :";
			this.moneyLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// money
			// 
			this.money.BackColor = System.Drawing.Color.White;
			this.money.CustomMax = 16777215L;
			this.money.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.money.ForeColor = System.Drawing.Color.Gray;
			this.money.Location = new System.Drawing.Point(84, 33);
			this.money.MinNumber = 0;
			this.money.Name = "money";
			this.money.Placeholder = "";
			this.money.Size = new System.Drawing.Size(120, 23);
			this.money.TabIndex = 6;
			this.money.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
			// 
			// moneyMaxBtn
			// 
			this.moneyMaxBtn.BackColor = System.Drawing.Color.Transparent;
			this.moneyMaxBtn.Icon = null;
			this.moneyMaxBtn.Location = new System.Drawing.Point(210, 33);
			this.moneyMaxBtn.Name = "moneyMaxBtn";
			this.moneyMaxBtn.Size = new System.Drawing.Size(77, 26);
			this.moneyMaxBtn.TabIndex = 8;
			this.moneyMaxBtn.Text = "Max";
			this.moneyMaxBtn.Click += new System.EventHandler(this.moneyMaxBtn_Click);
			// 
			// chaos
			// 
			this.chaos.BackColor = System.Drawing.Color.White;
			this.chaos.CustomMax = 16777215L;
			this.chaos.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.chaos.ForeColor = System.Drawing.Color.Gray;
			this.chaos.Location = new System.Drawing.Point(84, 62);
			this.chaos.MinNumber = 0;
			this.chaos.Name = "chaos";
			this.chaos.Placeholder = "";
			this.chaos.Size = new System.Drawing.Size(120, 23);
			this.chaos.TabIndex = 9;
			this.chaos.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
			// 
			// chaosMaxBtn
			// 
			this.chaosMaxBtn.BackColor = System.Drawing.Color.Transparent;
			this.chaosMaxBtn.Icon = null;
			this.chaosMaxBtn.Location = new System.Drawing.Point(210, 62);
			this.chaosMaxBtn.Name = "chaosMaxBtn";
			this.chaosMaxBtn.Size = new System.Drawing.Size(77, 26);
			this.chaosMaxBtn.TabIndex = 11;
			this.chaosMaxBtn.Text = "Max";
			this.chaosMaxBtn.Click += new System.EventHandler(this.chaosMaxBtn_Click);
			// 
			// chaosLbl
			// 
			this.chaosLbl.BackColor = System.Drawing.Color.Transparent;
			this.chaosLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
			this.chaosLbl.GrayMode = false;
			this.chaosLbl.Location = new System.Drawing.Point(26, 62);
			this.chaosLbl.Name = "chaosLbl";
			this.chaosLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			this.chaosLbl.Size = new System.Drawing.Size(52, 23);
			this.chaosLbl.TabIndex = 10;
			this.chaosLbl.Text = "Chaos :";
			this.chaosLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// JustCause2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.coreIndentedBox1);
			this.Name = "JustCause2";
			this.Size = new System.Drawing.Size(302, 104);
			this.Load += new System.EventHandler(this.JustCause2_Load);
			this.coreIndentedBox1.ResumeLayout(false);
			this.coreIndentedBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		private Modio.Core.Controls.CoreIndentedBox coreIndentedBox1;
		private Modio.Core.Controls.CoreLabel moneyLbl;
		private Modio.Core.Controls.CoreTextBox money;
		private Modio.Core.Controls.CoreButton moneyMaxBtn;
		private Modio.Core.Controls.CoreTextBox chaos;
		private Modio.Core.Controls.CoreButton chaosMaxBtn;
		private Modio.Core.Controls.CoreLabel chaosLbl;
	}
}
