/*
 * Lets the user edit seven Int32 values in a save file in place. AfterOpen builds a
 * SleepingDogsSave, which checks two header words and reads the values from fixed offsets, then
 * copies them into the text boxes. BeforeSave parses the boxes, writes the values back at the same
 * offsets and recomputes the checksum. AfterOpen must run first, because the save object it
 * creates holds the stream that saving writes to.
 */
using Modio;
using Modio.Core.Controls;
using System;
using System.Windows.Forms;
using System.IO;

namespace Modio.Tools.Gamesave
{
	public class SleepingDogs : Tool
	{
		SleepingDogsSave save;
		private System.ComponentModel.IContainer components;
		public SleepingDogs() : base("53510811", "Sleeping Dogs", false)
		{
			InitializeComponent();
		}

		public override void AfterOpen()
		{
			// The constructor throws on a header mismatch, so the boxes are left unfilled for a
			// wrong file.
			save = new SleepingDogsSave(FileIo);
			nudMoney.Text = save.money.ToString();
			nudCopUpgradePoints.Text = save.copUpgradePoints.ToString();
			nudTriadUpgradePoints.Text = save.triadUpgradePoints.ToString();
			nudMeleeTrainingPoints.Text = save.meleeTrainingPoints.ToString();
			nudCopPoints.Text = save.copPoints.ToString();
			nudTriadPoints.Text = save.triadPoints.ToString();
			nudFacePoints.Text = save.facePoints.ToString();
		}

		public override void BeforeSave()
		{
			// int.Parse throws on empty or non-numeric text or on values outside Int32, which
			// stops the save before any byte is written.
			save.money = int.Parse(nudMoney.Text);
			save.copUpgradePoints = int.Parse(nudCopUpgradePoints.Text);
			save.triadUpgradePoints = int.Parse(nudTriadUpgradePoints.Text);
			save.meleeTrainingPoints = int.Parse(nudMeleeTrainingPoints.Text);
			save.copPoints = int.Parse(nudCopPoints.Text);
			save.triadPoints = int.Parse(nudTriadPoints.Text);
			save.facePoints = int.Parse(nudFacePoints.Text);
			save.SaveFile();
		}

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
			this.lblMeleeTrainingPoints = new Modio.Core.Controls.CoreLabel();
			this.lblTriadUpgradePoints = new Modio.Core.Controls.CoreLabel();
			this.lblCopUpgradePoints = new Modio.Core.Controls.CoreLabel();
			this.lblMoney = new Modio.Core.Controls.CoreLabel();
			this.lblCopPoints = new Modio.Core.Controls.CoreLabel();
			this.lblTriadPoints = new Modio.Core.Controls.CoreLabel();
			this.lblFacePoints = new Modio.Core.Controls.CoreLabel();
			this.nudMoney = new Modio.Core.Controls.CoreTextBox();
			this.nudCopUpgradePoints = new Modio.Core.Controls.CoreTextBox();
			this.nudTriadUpgradePoints = new Modio.Core.Controls.CoreTextBox();
			this.nudMeleeTrainingPoints = new Modio.Core.Controls.CoreTextBox();
			this.nudCopPoints = new Modio.Core.Controls.CoreTextBox();
			this.nudTriadPoints = new Modio.Core.Controls.CoreTextBox();
			this.nudFacePoints = new Modio.Core.Controls.CoreTextBox();
			this.coreIndentedBox1 = new Modio.Core.Controls.CoreIndentedBox();
			this.coreIndentedBox1.SuspendLayout();
			this.SuspendLayout();
			this.lblMeleeTrainingPoints.BackColor = System.Drawing.Color.Transparent;
			this.lblMeleeTrainingPoints.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
			this.lblMeleeTrainingPoints.GrayMode = false;
			this.lblMeleeTrainingPoints.Location = new System.Drawing.Point(26, 120);
			this.lblMeleeTrainingPoints.Name = "lblMeleeTrainingPoints";
			this.lblMeleeTrainingPoints.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			this.lblMeleeTrainingPoints.Size = new System.Drawing.Size(142, 23);
			this.lblMeleeTrainingPoints.TabIndex = 7;
			this.lblMeleeTrainingPoints.Text = "Melee Training Points :";
			this.lblMeleeTrainingPoints.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTriadUpgradePoints.BackColor = System.Drawing.Color.Transparent;
			this.lblTriadUpgradePoints.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
			this.lblTriadUpgradePoints.GrayMode = false;
			this.lblTriadUpgradePoints.Location = new System.Drawing.Point(26, 91);
			this.lblTriadUpgradePoints.Name = "lblTriadUpgradePoints";
			this.lblTriadUpgradePoints.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			this.lblTriadUpgradePoints.Size = new System.Drawing.Size(142, 23);
			this.lblTriadUpgradePoints.TabIndex = 6;
			this.lblTriadUpgradePoints.Text = "Triad Upgrade Points :";
			this.lblTriadUpgradePoints.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCopUpgradePoints.BackColor = System.Drawing.Color.Transparent;
			this.lblCopUpgradePoints.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
			this.lblCopUpgradePoints.GrayMode = false;
			this.lblCopUpgradePoints.Location = new System.Drawing.Point(26, 62);
			this.lblCopUpgradePoints.Name = "lblCopUpgradePoints";
			this.lblCopUpgradePoints.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			this.lblCopUpgradePoints.Size = new System.Drawing.Size(142, 23);
			this.lblCopUpgradePoints.TabIndex = 5;
			this.lblCopUpgradePoints.Text = "Cop Upgrade Points :";
			this.lblCopUpgradePoints.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblMoney.BackColor = System.Drawing.Color.Transparent;
			this.lblMoney.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
			this.lblMoney.GrayMode = false;
			this.lblMoney.Location = new System.Drawing.Point(26, 33);
			this.lblMoney.Name = "lblMoney";
			this.lblMoney.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			this.lblMoney.Size = new System.Drawing.Size(142, 23);
			this.lblMoney.TabIndex = 4;
			this.lblMoney.Text = "Money :";
			this.lblMoney.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCopPoints.BackColor = System.Drawing.Color.Transparent;
			this.lblCopPoints.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
			this.lblCopPoints.GrayMode = false;
			this.lblCopPoints.Location = new System.Drawing.Point(26, 149);
			this.lblCopPoints.Name = "lblCopPoints";
			this.lblCopPoints.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			this.lblCopPoints.Size = new System.Drawing.Size(142, 23);
			this.lblCopPoints.TabIndex = 13;
			this.lblCopPoints.Text = "Cop Points :";
			this.lblCopPoints.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTriadPoints.BackColor = System.Drawing.Color.Transparent;
			this.lblTriadPoints.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
			this.lblTriadPoints.GrayMode = false;
			this.lblTriadPoints.Location = new System.Drawing.Point(26, 178);
			this.lblTriadPoints.Name = "lblTriadPoints";
			this.lblTriadPoints.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			this.lblTriadPoints.Size = new System.Drawing.Size(142, 23);
			this.lblTriadPoints.TabIndex = 16;
			this.lblTriadPoints.Text = "Triad Points :";
			this.lblTriadPoints.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblFacePoints.BackColor = System.Drawing.Color.Transparent;
			this.lblFacePoints.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
			this.lblFacePoints.GrayMode = false;
			this.lblFacePoints.Location = new System.Drawing.Point(26, 207);
			this.lblFacePoints.Name = "lblFacePoints";
			this.lblFacePoints.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			this.lblFacePoints.Size = new System.Drawing.Size(142, 23);
			this.lblFacePoints.TabIndex = 19;
			this.lblFacePoints.Text = "Face Points :";
			this.lblFacePoints.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.nudMoney.BackColor = System.Drawing.Color.White;
			this.nudMoney.CustomMax = long.MaxValue;
			this.nudMoney.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.nudMoney.ForeColor = System.Drawing.Color.Gray;
			this.nudMoney.Location = new System.Drawing.Point(174, 33);
			this.nudMoney.MinNumber = 0;
			this.nudMoney.Name = "nudMoney";
			this.nudMoney.Placeholder = "";
			this.nudMoney.Size = new System.Drawing.Size(88, 23);
			this.nudMoney.TabIndex = 0;
			this.nudMoney.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
			this.nudCopUpgradePoints.BackColor = System.Drawing.Color.White;
			this.nudCopUpgradePoints.CustomMax = long.MaxValue;
			this.nudCopUpgradePoints.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.nudCopUpgradePoints.ForeColor = System.Drawing.Color.Gray;
			this.nudCopUpgradePoints.Location = new System.Drawing.Point(174, 62);
			this.nudCopUpgradePoints.MinNumber = 0;
			this.nudCopUpgradePoints.Name = "nudCopUpgradePoints";
			this.nudCopUpgradePoints.Placeholder = "";
			this.nudCopUpgradePoints.Size = new System.Drawing.Size(88, 23);
			this.nudCopUpgradePoints.TabIndex = 1;
			this.nudCopUpgradePoints.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
			this.nudTriadUpgradePoints.BackColor = System.Drawing.Color.White;
			this.nudTriadUpgradePoints.CustomMax = long.MaxValue;
			this.nudTriadUpgradePoints.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.nudTriadUpgradePoints.ForeColor = System.Drawing.Color.Gray;
			this.nudTriadUpgradePoints.Location = new System.Drawing.Point(174, 91);
			this.nudTriadUpgradePoints.MinNumber = 0;
			this.nudTriadUpgradePoints.Name = "nudTriadUpgradePoints";
			this.nudTriadUpgradePoints.Placeholder = "";
			this.nudTriadUpgradePoints.Size = new System.Drawing.Size(88, 23);
			this.nudTriadUpgradePoints.TabIndex = 2;
			this.nudTriadUpgradePoints.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
			this.nudMeleeTrainingPoints.BackColor = System.Drawing.Color.White;
			this.nudMeleeTrainingPoints.CustomMax = long.MaxValue;
			this.nudMeleeTrainingPoints.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.nudMeleeTrainingPoints.ForeColor = System.Drawing.Color.Gray;
			this.nudMeleeTrainingPoints.Location = new System.Drawing.Point(174, 120);
			this.nudMeleeTrainingPoints.MinNumber = 0;
			this.nudMeleeTrainingPoints.Name = "nudMeleeTrainingPoints";
			this.nudMeleeTrainingPoints.Placeholder = "";
			this.nudMeleeTrainingPoints.Size = new System.Drawing.Size(88, 23);
			this.nudMeleeTrainingPoints.TabIndex = 3;
			this.nudMeleeTrainingPoints.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
			this.nudCopPoints.BackColor = System.Drawing.Color.White;
			this.nudCopPoints.CustomMax = long.MaxValue;
			this.nudCopPoints.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.nudCopPoints.ForeColor = System.Drawing.Color.Gray;
			this.nudCopPoints.Location = new System.Drawing.Point(174, 149);
			this.nudCopPoints.MinNumber = 0;
			this.nudCopPoints.Name = "nudCopPoints";
			this.nudCopPoints.Placeholder = "";
			this.nudCopPoints.Size = new System.Drawing.Size(88, 23);
			this.nudCopPoints.TabIndex = 4;
			this.nudCopPoints.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
			this.nudTriadPoints.BackColor = System.Drawing.Color.White;
			this.nudTriadPoints.CustomMax = long.MaxValue;
			this.nudTriadPoints.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.nudTriadPoints.ForeColor = System.Drawing.Color.Gray;
			this.nudTriadPoints.Location = new System.Drawing.Point(174, 178);
			this.nudTriadPoints.MinNumber = 0;
			this.nudTriadPoints.Name = "nudTriadPoints";
			this.nudTriadPoints.Placeholder = "";
			this.nudTriadPoints.Size = new System.Drawing.Size(88, 23);
			this.nudTriadPoints.TabIndex = 5;
			this.nudTriadPoints.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
			this.nudFacePoints.BackColor = System.Drawing.Color.White;
			this.nudFacePoints.CustomMax = long.MaxValue;
			this.nudFacePoints.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.nudFacePoints.ForeColor = System.Drawing.Color.Gray;
			this.nudFacePoints.Location = new System.Drawing.Point(174, 207);
			this.nudFacePoints.MinNumber = 0;
			this.nudFacePoints.Name = "nudFacePoints";
			this.nudFacePoints.Placeholder = "";
			this.nudFacePoints.Size = new System.Drawing.Size(88, 23);
			this.nudFacePoints.TabIndex = 6;
			this.nudFacePoints.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
			this.coreIndentedBox1.AutoScroll = true;
			this.coreIndentedBox1.Controls.Add(this.lblMoney);
			this.coreIndentedBox1.Controls.Add(this.nudFacePoints);
			this.coreIndentedBox1.Controls.Add(this.lblCopUpgradePoints);
			this.coreIndentedBox1.Controls.Add(this.nudTriadPoints);
			this.coreIndentedBox1.Controls.Add(this.lblTriadUpgradePoints);
			this.coreIndentedBox1.Controls.Add(this.nudCopPoints);
			this.coreIndentedBox1.Controls.Add(this.lblMeleeTrainingPoints);
			this.coreIndentedBox1.Controls.Add(this.nudMeleeTrainingPoints);
			this.coreIndentedBox1.Controls.Add(this.lblCopPoints);
			this.coreIndentedBox1.Controls.Add(this.nudTriadUpgradePoints);
			this.coreIndentedBox1.Controls.Add(this.lblTriadPoints);
			this.coreIndentedBox1.Controls.Add(this.nudCopUpgradePoints);
			this.coreIndentedBox1.Controls.Add(this.lblFacePoints);
			this.coreIndentedBox1.Controls.Add(this.nudMoney);
			this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
			this.coreIndentedBox1.Name = "coreIndentedBox1";
			this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
			this.coreIndentedBox1.ShowText = true;
			this.coreIndentedBox1.Size = new System.Drawing.Size(270, 239);
			this.coreIndentedBox1.TabIndex = 28;
			this.coreIndentedBox1.Title = "General";
			base.Controls.Add(this.coreIndentedBox1);
			base.Name = "SleepingDogs";
			base.Size = new System.Drawing.Size(277, 247);
			this.coreIndentedBox1.ResumeLayout(false);
			this.coreIndentedBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		private Core.Controls.CoreLabel lblMoney;

		private Core.Controls.CoreLabel lblCopUpgradePoints;

		private Core.Controls.CoreLabel lblTriadUpgradePoints;

		private Core.Controls.CoreLabel lblMeleeTrainingPoints;

		private Core.Controls.CoreLabel lblCopPoints;

		private Core.Controls.CoreLabel lblTriadPoints;

		private Core.Controls.CoreLabel lblFacePoints;

		private Core.Controls.CoreTextBox nudMoney;

		private Core.Controls.CoreTextBox nudCopUpgradePoints;

		private Core.Controls.CoreTextBox nudTriadUpgradePoints;

		private Core.Controls.CoreTextBox nudMeleeTrainingPoints;

		private Core.Controls.CoreTextBox nudCopPoints;

		private Core.Controls.CoreTextBox nudTriadPoints;

		private Core.Controls.CoreTextBox nudFacePoints;

		private Core.Controls.CoreIndentedBox coreIndentedBox1;
		private class SleepingDogsSave
		{
			private Core.IO.CoreIO io;
			public int money;
			public int meleeTrainingPoints;
			public int triadUpgradePoints;
			public int copUpgradePoints;
			public int facePoints;
			public int copPoints;
			public int triadPoints;
			public SleepingDogsSave(Core.IO.CoreIO io)
			{
				this.io = io;
				// Both header words are read back to back from the current position without a
				// seek. The field offsets below must stay in step with SaveFile.
				if (this.io.Reader.ReadUInt32() != 1413689393)
				{
					throw new Exception("Invalid magic!");
				}
				if (this.io.Reader.ReadUInt32() != 262146)
				{
					throw new Exception("Invalid version number!");
				}
				// These are three consecutive Int32 values: melee training at 9604, triad upgrade
				// at 9608 and cop upgrade at 9612. The group at 9644 follows the same pattern up
				// to 9652.
				this.io.Reader.Seek(9604L);
				this.meleeTrainingPoints = this.io.Reader.ReadInt32();
				this.triadUpgradePoints = this.io.Reader.ReadInt32();
				this.copUpgradePoints = this.io.Reader.ReadInt32();
				this.io.Reader.Seek(9644L);
				this.facePoints = this.io.Reader.ReadInt32();
				this.copPoints = this.io.Reader.ReadInt32();
				this.triadPoints = this.io.Reader.ReadInt32();
				this.io.Reader.Seek(9776L);
				this.money = this.io.Reader.ReadInt32();
			}
			/// <summary>
			/// Hashes from offset 52 up to four bytes before the end, then writes the result with
			/// no seek, so the write position depends on where the read left off. For example, a
			/// 10000-byte file hashes 9944 bytes, offsets 52 through 9995.
			/// </summary>
			private void FixCRC()
			{

				io.Reader.Seek(52);
				byte[] data = io.Reader.ReadBytes((int)io.Stream.Length-56);
				io.Writer.Write(data.SleepyCRC());

				
			}
			public void SaveFile()
			{
				this.io.Writer.Seek(9604L);
				this.io.Writer.Write(this.meleeTrainingPoints);
				this.io.Writer.Write(this.triadUpgradePoints);
				this.io.Writer.Write(this.copUpgradePoints);
				this.io.Writer.Seek(9644L);
				this.io.Writer.Write(this.facePoints);
				this.io.Writer.Write(this.copPoints);
				this.io.Writer.Write(this.triadPoints);
				this.io.Writer.Seek(9776L);
				this.io.Writer.Write(this.money);
				// This call runs last so that the checksum covers the values just written. Writing
				// any field after it would leave the checksum stale.
				FixCRC();


			}
		}
	}
}
