/*
 * Reads and writes two 32-bit totals, money and chaos, in a save opened through the Tool base
 * class. JustCause2Save finds a second copy of each value by searching for a byte pattern built
 * from the header ints at offsets 8 and 12. Save then writes each value to both places. AfterOpen
 * must run before BeforeSave, because it creates the save object that BeforeSave fills from the
 * text boxes.
 */
using System;
using Modio.Core.IO;

namespace Modio.Tools.Gamesave
{
	public partial class JustCause2 : Tool
	{
		JustCause2Save save;

		public class JustCause2Save
		{
			int money;
			int chaos;

			public int Money
			{
				get {
					return money;
				}
				set {
					money = value;
				}
			}

			public int Chaos
			{
				get {
					return chaos;
				}
				set {
					chaos = value;
				}
			}

			long moneySecondaryPos = -1;
			long chaosSecondaryPos = -1;

			public JustCause2Save(CoreIO io)
			{
				Read(io);
			}

			private void Read(CoreIO io)
			{
				io.Position = 8;
				byte[] unkBytes1 = io.Reader.ReadBytes(4);
				byte[] unkBytes2 = io.Reader.ReadBytes(4);

				io.Position = 236032;

				// The pattern embeds the two header ints in swapped order, each after a fixed
				// 6-byte block, so it matches the place where those values appear again.
				byte[] pattern = new byte[] { 0x00, 0x03, 0x00, 0x00, 0x00, 0x04 }.Append(unkBytes2)
					.Append(new byte[] { 0x00, 0x04, 0x00, 0x00, 0x00, 0x04 }).Append(unkBytes1);

				long[] location = io.Reader.Find(pattern, EndianReader.FindOrigin.Current, 1);

				if (location.Length != 1)
					throw new Exception("Unable to read player data.");

				// With the match at p, money is at p+6 and chaos is at p+16, past money's 4 bytes
				// and the second 6-byte block.
				moneySecondaryPos = location[0] + 6L;
				chaosSecondaryPos = moneySecondaryPos + 10;

				io.Position = moneySecondaryPos;
				money = io.Reader.ReadInt32();

				io.Position = chaosSecondaryPos;
				chaos = io.Reader.ReadInt32();
			}

			public void Save(CoreIO io)
			{
				io.Position = 8;
				io.Writer.Write(chaos);
				io.Writer.Write(money);

				io.Position = chaosSecondaryPos;
				io.Writer.Write(chaos);

				io.Position = moneySecondaryPos;
				io.Writer.Write(money);
			}
		}

		public JustCause2() : base("534307E7", "Just Cause 2", false)
		{
			InitializeComponent();
		}

		public override void AfterOpen()
		{
			base.AfterOpen();
			save = new JustCause2Save(FileIo);

			money.Text = save.Money.ToString();
			chaos.Text = save.Chaos.ToString();
		}

		public override void BeforeSave()
		{
			base.BeforeSave();
			save.Money = int.Parse(money.Text);
			save.Chaos = int.Parse(chaos.Text);
			save.Save(FileIo);
		}

		private void JustCause2_Load(object sender, EventArgs e)
		{
		}

		private void moneyMaxBtn_Click(object sender, EventArgs e)
		{
			money.Text = money.CustomMax.ToString();
		}

		private void chaosMaxBtn_Click(object sender, EventArgs e)
		{
			chaos.Text = chaos.CustomMax.ToString();
		}
    }
}
