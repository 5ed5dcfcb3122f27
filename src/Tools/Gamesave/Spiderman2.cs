/*
 * Shows one Int32 from a save file for editing. Spiderman2Save checks a constant at offset 8 and
 * reads the value at 22460. On save it writes the value back there and refreshes a CRC32 stored in
 * the file's first four bytes.
 */
using Modio;
using Modio.Core.Controls;
using System;
using System.Windows.Forms;

namespace Modio.Tools.Gamesave
{
	public class Spiderman2 : Tool
	{
		public Spiderman2() : base("41560905", "The Amazing Spider-Man 2", false, "Data.bsg")
		{
			InitializeComponent();
		}

		public override void AfterOpen()
		{
			save = new Spiderman2Save(FileIo);
			upgradePoints.Text = save.upgradePoints.ToString();
		}

		public override void BeforeSave()
		{
			save.upgradePoints = int.Parse(upgradePoints.Text);
			save.Save();
		}

		Spiderman2Save save;

		private System.ComponentModel.IContainer components;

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
			this.upgradePointsLbl = new Core.Controls.CoreLabel();
			this.upgradePoints = new Core.Controls.CoreTextBox();
			this.SuspendLayout();

			this.upgradePointsLbl.BackColor = System.Drawing.Color.Transparent;
			this.upgradePointsLbl.DisplayType = Core.Controls.CoreLabel.DisplayTypes.Normal;
			this.upgradePointsLbl.GrayMode = false;
			this.upgradePointsLbl.Location = new System.Drawing.Point(12, 12);
			this.upgradePointsLbl.Name = "upgradePointsLbl";
			this.upgradePointsLbl.OverflowMode = Modio.GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			this.upgradePointsLbl.OverrideGlobalFontColor = false;
			this.upgradePointsLbl.Size = new System.Drawing.Size(97, 23);
			this.upgradePointsLbl.TabIndex = 0;
			this.upgradePointsLbl.Text = "Upgrade Points:";
			this.upgradePointsLbl.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.upgradePoints.BackColor = System.Drawing.Color.White;
			this.upgradePoints.CustomMax = 2147483647L;
			this.upgradePoints.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.upgradePoints.ForeColor = System.Drawing.Color.Gray;
			this.upgradePoints.Location = new System.Drawing.Point(115, 12);
			this.upgradePoints.MinNumber = 0;
			this.upgradePoints.Name = "upgradePoints";
			this.upgradePoints.Placeholder = "";
			this.upgradePoints.Size = new System.Drawing.Size(122, 23);
			this.upgradePoints.TabIndex = 1;
			this.upgradePoints.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.NumberCustomMax;

			this.Controls.Add(this.upgradePoints);
			this.Controls.Add(this.upgradePointsLbl);
			this.Name = "Spiderman2";
			this.Size = new System.Drawing.Size(317, 131);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private Core.Controls.CoreLabel upgradePointsLbl;

		private CoreTextBox upgradePoints;


		public class Spiderman2Save
		{
			private Core.IO.CoreIO io;
			public int upgradePoints;
			public Spiderman2Save(Core.IO.CoreIO io)
			{
				this.io = io;
				io.Position  = 8;
				if (io.Reader.ReadInt32() != 151200)
				{
					throw new Exception("Not a valid save");
				}
				this.io.Position = 22460;
				this.upgradePoints = this.io.Reader.ReadInt32();
			}

			public void Save()
			{
				io.Position = 22460;
				io.Writer.Write(upgradePoints);

				fixChecksum();
			}

			/// <summary>
			/// Hashes everything after the first four bytes, so the stored checksum never covers
			/// itself. For example, a 30000-byte file hashes 29996 bytes, offsets 4 through 29999,
			/// and the result is written at offset 0.
			/// </summary>
			void fixChecksum()
			{
				io.Position = 4;
				byte[] crc = io.Reader.ReadBytes((int)io.Length-4).CRC32();
				io.Position = 0;
				io.Writer.Write(crc);
			}
		}
	}
}
