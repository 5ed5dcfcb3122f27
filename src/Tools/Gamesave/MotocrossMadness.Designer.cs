namespace Modio.Tools.Gamesave
{
    partial class MotocrossMadness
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
            this.xpMaxBtn = new Modio.Core.Controls.CoreButton();
            this.xpLbl = new Modio.Core.Controls.CoreLabel();
            this.xp = new Modio.Core.Controls.CoreTextBox();
            this.moneyMaxBtn = new Modio.Core.Controls.CoreButton();
            this.moneyLbl = new Modio.Core.Controls.CoreLabel();
            this.money = new Modio.Core.Controls.CoreTextBox();
            this.skillMaxBtn = new Modio.Core.Controls.CoreButton();
            this.skillLbl = new Modio.Core.Controls.CoreLabel();
            this.skill = new Modio.Core.Controls.CoreTextBox();
            this.coreIndentedBox1 = new Modio.Core.Controls.CoreIndentedBox();
            this.coreIndentedBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // xpMaxBtn
            // 
            this.xpMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.xpMaxBtn.Icon = null;
            this.xpMaxBtn.Location = new System.Drawing.Point(210, 62);
            this.xpMaxBtn.Name = "xpMaxBtn";
            this.xpMaxBtn.Size = new System.Drawing.Size(77, 26);
            this.xpMaxBtn.TabIndex = 11;
            this.xpMaxBtn.Text = "Max";
            this.xpMaxBtn.Click += new System.EventHandler(this.xpMaxBtn_Click);
            // 
            // xpLbl
            // 
            this.xpLbl.BackColor = System.Drawing.Color.Transparent;
            this.xpLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.xpLbl.GrayMode = false;
            this.xpLbl.Location = new System.Drawing.Point(26, 62);
            this.xpLbl.Name = "xpLbl";
            this.xpLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.xpLbl.Size = new System.Drawing.Size(52, 23);
            this.xpLbl.TabIndex = 10;
            this.xpLbl.Text = "XP :";
            this.xpLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // xp
            // 
            this.xp.BackColor = System.Drawing.Color.White;
            this.xp.CustomMax = 2147483647L;
            this.xp.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.xp.ForeColor = System.Drawing.Color.Gray;
            this.xp.Location = new System.Drawing.Point(84, 62);
            this.xp.MinNumber = 0;
            this.xp.Name = "xp";
            this.xp.Placeholder = "";
            this.xp.Size = new System.Drawing.Size(120, 23);
            this.xp.TabIndex = 9;
            this.xp.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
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
            this.money.CustomMax = 2147483647L;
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
            // skillMaxBtn
            // 
            this.skillMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.skillMaxBtn.Icon = null;
            this.skillMaxBtn.Location = new System.Drawing.Point(210, 91);
            this.skillMaxBtn.Name = "skillMaxBtn";
            this.skillMaxBtn.Size = new System.Drawing.Size(77, 26);
            this.skillMaxBtn.TabIndex = 14;
            this.skillMaxBtn.Text = "Max";
            this.skillMaxBtn.Click += new System.EventHandler(this.skillMaxBtn_Click);
            // 
            // skillLbl
            // 
            this.skillLbl.BackColor = System.Drawing.Color.Transparent;
            this.skillLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.skillLbl.GrayMode = false;
            this.skillLbl.Location = new System.Drawing.Point(26, 91);
            this.skillLbl.Name = "skillLbl";
            this.skillLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.skillLbl.Size = new System.Drawing.Size(52, 23);
            this.skillLbl.TabIndex = 13;
            this.skillLbl.Text = "Skill :";
            this.skillLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // skill
            // 
            this.skill.BackColor = System.Drawing.Color.White;
            this.skill.CustomMax = 2147483647L;
            this.skill.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.skill.ForeColor = System.Drawing.Color.Gray;
            this.skill.Location = new System.Drawing.Point(84, 91);
            this.skill.MinNumber = 0;
            this.skill.Name = "skill";
            this.skill.Placeholder = "";
            this.skill.Size = new System.Drawing.Size(120, 23);
            this.skill.TabIndex = 12;
            this.skill.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.moneyLbl);
            this.coreIndentedBox1.Controls.Add(this.skillMaxBtn);
            this.coreIndentedBox1.Controls.Add(this.money);
            this.coreIndentedBox1.Controls.Add(this.skillLbl);
            this.coreIndentedBox1.Controls.Add(this.moneyMaxBtn);
            this.coreIndentedBox1.Controls.Add(this.skill);
            this.coreIndentedBox1.Controls.Add(this.xp);
            this.coreIndentedBox1.Controls.Add(this.xpMaxBtn);
            this.coreIndentedBox1.Controls.Add(this.xpLbl);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(292, 123);
            this.coreIndentedBox1.TabIndex = 15;
            this.coreIndentedBox1.Title = "Player";
            // 
            // MotocrossMadness
            // 
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "MotocrossMadness";
            this.Size = new System.Drawing.Size(300, 131);
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Core.Controls.CoreButton xpMaxBtn;
        private Core.Controls.CoreLabel xpLbl;
        private Core.Controls.CoreTextBox xp;
        private Core.Controls.CoreButton moneyMaxBtn;
        private Core.Controls.CoreLabel moneyLbl;
        private Core.Controls.CoreTextBox money;
        private Core.Controls.CoreButton skillMaxBtn;
        private Core.Controls.CoreLabel skillLbl;
        private Core.Controls.CoreTextBox skill;
        private Core.Controls.CoreIndentedBox coreIndentedBox1;

    }
}
