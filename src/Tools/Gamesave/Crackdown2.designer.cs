using System;
using System.ComponentModel;
using System.Windows.Forms;

using Modio.Core.Controls;

namespace Modio.Tools.Gamesave
{
    partial class Crackdown2
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(Boolean disposing)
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
            this.explosivesLbl = new Modio.Core.Controls.CoreIndentedBox();
            this.firearmsMaxBtn = new Modio.Core.Controls.CoreButton();
            this.firearms = new Modio.Core.Controls.CoreTextBox();
            this.firearmsLbl = new Modio.Core.Controls.CoreLabel();
            this.strengthMaxBtn = new Modio.Core.Controls.CoreButton();
            this.strength = new Modio.Core.Controls.CoreTextBox();
            this.strengthLbl = new Modio.Core.Controls.CoreLabel();
            this.explosiveMaxBtn = new Modio.Core.Controls.CoreButton();
            this.explosive = new Modio.Core.Controls.CoreTextBox();
            this.explosiveLbl = new Modio.Core.Controls.CoreLabel();
            this.drivingMaxBtn = new Modio.Core.Controls.CoreButton();
            this.driving = new Modio.Core.Controls.CoreTextBox();
            this.drivingLbl = new Modio.Core.Controls.CoreLabel();
            this.agilityMaxBtn = new Modio.Core.Controls.CoreButton();
            this.agility = new Modio.Core.Controls.CoreTextBox();
            this.agilityLbl = new Modio.Core.Controls.CoreLabel();
            this.explosivesLbl.SuspendLayout();
            this.SuspendLayout();
            // 
            // explosivesLbl
            // 
            this.explosivesLbl.AutoScroll = true;
            this.explosivesLbl.Controls.Add(this.firearmsMaxBtn);
            this.explosivesLbl.Controls.Add(this.firearms);
            this.explosivesLbl.Controls.Add(this.firearmsLbl);
            this.explosivesLbl.Controls.Add(this.strengthMaxBtn);
            this.explosivesLbl.Controls.Add(this.strength);
            this.explosivesLbl.Controls.Add(this.strengthLbl);
            this.explosivesLbl.Controls.Add(this.explosiveMaxBtn);
            this.explosivesLbl.Controls.Add(this.explosive);
            this.explosivesLbl.Controls.Add(this.explosiveLbl);
            this.explosivesLbl.Controls.Add(this.drivingMaxBtn);
            this.explosivesLbl.Controls.Add(this.driving);
            this.explosivesLbl.Controls.Add(this.drivingLbl);
            this.explosivesLbl.Controls.Add(this.agilityMaxBtn);
            this.explosivesLbl.Controls.Add(this.agility);
            this.explosivesLbl.Controls.Add(this.agilityLbl);
            this.explosivesLbl.Location = new System.Drawing.Point(3, 3);
            this.explosivesLbl.Name = "explosivesLbl";
            this.explosivesLbl.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.explosivesLbl.ShowText = true;
            this.explosivesLbl.Size = new System.Drawing.Size(222, 185);
            this.explosivesLbl.TabIndex = 1;
            this.explosivesLbl.Title = "Skills";
            // 
            // firearmsMaxBtn
            // 
            this.firearmsMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.firearmsMaxBtn.Icon = null;
            this.firearmsMaxBtn.Location = new System.Drawing.Point(149, 149);
            this.firearmsMaxBtn.Name = "firearmsMaxBtn";
            this.firearmsMaxBtn.Size = new System.Drawing.Size(64, 26);
            this.firearmsMaxBtn.TabIndex = 10;
            this.firearmsMaxBtn.Text = "Max";
            this.firearmsMaxBtn.Click += new System.EventHandler(this.firearmsMaxBtn_Click);
            // 
            // firearms
            // 
            this.firearms.BackColor = System.Drawing.Color.White;
            this.firearms.CustomMax = ((long)(5));
            this.firearms.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.firearms.ForeColor = System.Drawing.Color.Gray;
            this.firearms.Location = new System.Drawing.Point(107, 149);
            this.firearms.MinNumber = 0;
            this.firearms.Name = "firearms";
            this.firearms.Placeholder = "";
            this.firearms.Size = new System.Drawing.Size(36, 23);
            this.firearms.TabIndex = 9;
            this.firearms.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // firearmsLbl
            // 
            this.firearmsLbl.BackColor = System.Drawing.Color.Transparent;
            this.firearmsLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.firearmsLbl.GrayMode = false;
            this.firearmsLbl.Location = new System.Drawing.Point(26, 149);
            this.firearmsLbl.Name = "firearmsLbl";
            this.firearmsLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.firearmsLbl.Size = new System.Drawing.Size(75, 23);
            this.firearmsLbl.TabIndex = 11;
            this.firearmsLbl.Text = "Firearms:";
            this.firearmsLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // strengthMaxBtn
            // 
            this.strengthMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.strengthMaxBtn.Icon = null;
            this.strengthMaxBtn.Location = new System.Drawing.Point(149, 120);
            this.strengthMaxBtn.Name = "strengthMaxBtn";
            this.strengthMaxBtn.Size = new System.Drawing.Size(64, 26);
            this.strengthMaxBtn.TabIndex = 8;
            this.strengthMaxBtn.Text = "Max";
            this.strengthMaxBtn.Click += new System.EventHandler(this.strengthMaxBtn_Click);
            // 
            // strength
            // 
            this.strength.BackColor = System.Drawing.Color.White;
            this.strength.CustomMax = ((long)(5));
            this.strength.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.strength.ForeColor = System.Drawing.Color.Gray;
            this.strength.Location = new System.Drawing.Point(107, 120);
            this.strength.MinNumber = 0;
            this.strength.Name = "strength";
            this.strength.Placeholder = "";
            this.strength.Size = new System.Drawing.Size(36, 23);
            this.strength.TabIndex = 7;
            this.strength.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // strengthLbl
            // 
            this.strengthLbl.BackColor = System.Drawing.Color.Transparent;
            this.strengthLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.strengthLbl.GrayMode = false;
            this.strengthLbl.Location = new System.Drawing.Point(26, 120);
            this.strengthLbl.Name = "strengthLbl";
            this.strengthLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.strengthLbl.Size = new System.Drawing.Size(75, 23);
            this.strengthLbl.TabIndex = 8;
            this.strengthLbl.Text = "Strength:";
            this.strengthLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // explosiveMaxBtn
            // 
            this.explosiveMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.explosiveMaxBtn.Icon = null;
            this.explosiveMaxBtn.Location = new System.Drawing.Point(149, 91);
            this.explosiveMaxBtn.Name = "explosiveMaxBtn";
            this.explosiveMaxBtn.Size = new System.Drawing.Size(64, 26);
            this.explosiveMaxBtn.TabIndex = 6;
            this.explosiveMaxBtn.Text = "Max";
            this.explosiveMaxBtn.Click += new System.EventHandler(this.explosiveMaxBtn_Click);
            // 
            // explosive
            // 
            this.explosive.BackColor = System.Drawing.Color.White;
            this.explosive.CustomMax = ((long)(5));
            this.explosive.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.explosive.ForeColor = System.Drawing.Color.Gray;
            this.explosive.Location = new System.Drawing.Point(107, 91);
            this.explosive.MinNumber = 0;
            this.explosive.Name = "explosive";
            this.explosive.Placeholder = "";
            this.explosive.Size = new System.Drawing.Size(36, 23);
            this.explosive.TabIndex = 5;
            this.explosive.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // explosiveLbl
            // 
            this.explosiveLbl.BackColor = System.Drawing.Color.Transparent;
            this.explosiveLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.explosiveLbl.GrayMode = false;
            this.explosiveLbl.Location = new System.Drawing.Point(26, 91);
            this.explosiveLbl.Name = "explosiveLbl";
            this.explosiveLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.explosiveLbl.Size = new System.Drawing.Size(75, 23);
            this.explosiveLbl.TabIndex = 5;
            this.explosiveLbl.Text = "Explosives:";
            this.explosiveLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // drivingMaxBtn
            // 
            this.drivingMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.drivingMaxBtn.Icon = null;
            this.drivingMaxBtn.Location = new System.Drawing.Point(149, 62);
            this.drivingMaxBtn.Name = "drivingMaxBtn";
            this.drivingMaxBtn.Size = new System.Drawing.Size(64, 26);
            this.drivingMaxBtn.TabIndex = 4;
            this.drivingMaxBtn.Text = "Max";
            this.drivingMaxBtn.Click += new System.EventHandler(this.drivingMaxBtn_Click);
            // 
            // driving
            // 
            this.driving.BackColor = System.Drawing.Color.White;
            this.driving.CustomMax = ((long)(5));
            this.driving.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.driving.ForeColor = System.Drawing.Color.Gray;
            this.driving.Location = new System.Drawing.Point(107, 62);
            this.driving.MinNumber = 0;
            this.driving.Name = "driving";
            this.driving.Placeholder = "";
            this.driving.Size = new System.Drawing.Size(36, 23);
            this.driving.TabIndex = 3;
            this.driving.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // drivingLbl
            // 
            this.drivingLbl.BackColor = System.Drawing.Color.Transparent;
            this.drivingLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.drivingLbl.GrayMode = false;
            this.drivingLbl.Location = new System.Drawing.Point(26, 62);
            this.drivingLbl.Name = "drivingLbl";
            this.drivingLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.drivingLbl.Size = new System.Drawing.Size(75, 23);
            this.drivingLbl.TabIndex = 2;
            this.drivingLbl.Text = "Driving:";
            this.drivingLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // agilityMaxBtn
            // 
            this.agilityMaxBtn.BackColor = System.Drawing.Color.Transparent;
            this.agilityMaxBtn.Icon = null;
            this.agilityMaxBtn.Location = new System.Drawing.Point(149, 33);
            this.agilityMaxBtn.Name = "agilityMaxBtn";
            this.agilityMaxBtn.Size = new System.Drawing.Size(64, 26);
            this.agilityMaxBtn.TabIndex = 2;
            this.agilityMaxBtn.Text = "Max";
            this.agilityMaxBtn.Click += new System.EventHandler(this.agilityMaxBtn_Click);
            // 
            // agility
            // 
            this.agility.BackColor = System.Drawing.Color.White;
            this.agility.CustomMax = ((long)(5));
            this.agility.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.agility.ForeColor = System.Drawing.Color.Gray;
            this.agility.Location = new System.Drawing.Point(107, 33);
            this.agility.MinNumber = 0;
            this.agility.Name = "agility";
            this.agility.Placeholder = "";
            this.agility.Size = new System.Drawing.Size(36, 23);
            this.agility.TabIndex = 1;
            this.agility.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;
            // 
            // agilityLbl
            // 
            this.agilityLbl.BackColor = System.Drawing.Color.Transparent;
            this.agilityLbl.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.agilityLbl.GrayMode = false;
            this.agilityLbl.Location = new System.Drawing.Point(26, 33);
            this.agilityLbl.Name = "agilityLbl";
            this.agilityLbl.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.agilityLbl.Size = new System.Drawing.Size(75, 23);
            this.agilityLbl.TabIndex = 1;
            this.agilityLbl.Text = "Agility:";
            this.agilityLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // Crackdown2
            // 
            this.Controls.Add(this.explosivesLbl);
            this.Name = "Crackdown2";
            this.Size = new System.Drawing.Size(229, 197);
            this.explosivesLbl.ResumeLayout(false);
            this.explosivesLbl.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private CoreIndentedBox explosivesLbl;
        private CoreButton firearmsMaxBtn;
        private CoreTextBox firearms;
        private CoreLabel firearmsLbl;
        private CoreButton strengthMaxBtn;
        private CoreTextBox strength;
        private CoreLabel strengthLbl;
        private CoreButton explosiveMaxBtn;
        private CoreTextBox explosive;
        private CoreLabel explosiveLbl;
        private CoreButton drivingMaxBtn;
        private CoreTextBox driving;
        private CoreLabel drivingLbl;
        private CoreButton agilityMaxBtn;
        private CoreTextBox agility;
        private CoreLabel agilityLbl;
    }
}
