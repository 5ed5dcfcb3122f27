/*
 * Edits three player values stored uncompressed at a fixed offset, then recomputes a 32-bit
 * checksum over the file body and stores it in both the first and last four bytes. AfterOpen reads
 * the values into the text boxes; BeforeSave parses them back, writes them into the same stream
 * and rehashes, so the checksum always covers the new values.
 */
using System.Drawing;
using System.Windows.Forms;
using Modio;
using Modio.Core;
using Modio.Core.Controls;
using Modio.Core.IO;

namespace Modio.Tools.Gamesave
{
	public class DeadRising2 : Tool
	{
		/// <summary>
		/// Wraps the open FileIo directly, so Write changes the stream the tool later saves.
		/// </summary>
		private DeadRising2Save save;
		
		private System.ComponentModel.IContainer components;
		private CoreIndentedBox coreIndentedBox1;
		private CoreLabel coreLabel1;
		private CoreTextBox txtMoney;
		private CoreTextBox txtPP;
		private CoreLabel coreLabel2;
		private CoreTextBox txtLevel;
		private CoreLabel coreLabel3;
		
		public DeadRising2()
			: base("434307EC", "Dead Rising 2", true)
		{
			InitializeComponent();
		}
		
		public override void AfterOpen()
		{
			save = new DeadRising2Save(FileIo);
			
			txtLevel.Text = save.Level.ToString();
			txtPP.Text = save.PP.ToString();
			txtMoney.Text = save.Money.ToString();
		}
		
		public override void BeforeSave()
		{
			// int.Parse throws on empty or non-numeric text, so a bad entry stops the save before
			// anything is written.
			save.Level = int.Parse(txtLevel.Text);
			save.PP = int.Parse(txtPP.Text);
			save.Money = int.Parse(txtMoney.Text);
			
			save.Write();
		}
		
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.coreIndentedBox1 = new CoreIndentedBox();
			this.txtMoney = new CoreTextBox();
			this.txtPP = new CoreTextBox();
			this.coreLabel2 = new CoreLabel();
			this.coreLabel1 = new CoreLabel();
			this.txtLevel = new CoreTextBox();
			this.coreLabel3 = new CoreLabel();
			this.coreIndentedBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// coreIndentedBox1
			// 
			this.coreIndentedBox1.AutoScroll = true;
			this.coreIndentedBox1.Controls.Add(this.txtLevel);
			this.coreIndentedBox1.Controls.Add(this.coreLabel3);
			this.coreIndentedBox1.Controls.Add(this.txtMoney);
			this.coreIndentedBox1.Controls.Add(this.txtPP);
			this.coreIndentedBox1.Controls.Add(this.coreLabel2);
			this.coreIndentedBox1.Controls.Add(this.coreLabel1);
			this.coreIndentedBox1.Location = new Point(3, 3);
			this.coreIndentedBox1.Name = "coreIndentedBox1";
			this.coreIndentedBox1.Padding = new Padding(23, 30, 3, 3);
			this.coreIndentedBox1.ShowText = true;
			this.coreIndentedBox1.Size = new Size(215, 121);
			this.coreIndentedBox1.TabIndex = 0;
			this.coreIndentedBox1.Title = "General";
			// 
			// txtMoney
			// 
			this.txtMoney.BackColor = Color.White;
			this.txtMoney.CustomMax = long.MaxValue;
			this.txtMoney.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.txtMoney.ForeColor = Color.Gray;
			this.txtMoney.Location = new Point(107, 91);
			this.txtMoney.MinNumber = 0;
			this.txtMoney.Name = "txtMoney";
			this.txtMoney.Placeholder = "";
			this.txtMoney.Size = new Size(100, 23);
			this.txtMoney.TabIndex = 2;
			this.txtMoney.TextInput = CoreTextBox.TextInputStyle.Normal;
			// 
			// txtPP
			// 
			this.txtPP.BackColor = Color.White;
			this.txtPP.CustomMax = long.MaxValue;
			this.txtPP.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.txtPP.ForeColor = Color.Gray;
			this.txtPP.Location = new Point(107, 62);
			this.txtPP.MinNumber = 0;
			this.txtPP.Name = "txtPP";
			this.txtPP.Placeholder = "";
			this.txtPP.Size = new Size(100, 23);
			this.txtPP.TabIndex = 1;
			this.txtPP.TextInput = CoreTextBox.TextInputStyle.Normal;
			// 
			// coreLabel2
			// 
			this.coreLabel2.BackColor = Color.Transparent;
			this.coreLabel2.DisplayType = CoreLabel.DisplayTypes.Normal;
			this.coreLabel2.GrayMode = false;
			this.coreLabel2.Location = new Point(26, 91);
			this.coreLabel2.Name = "coreLabel2";
			this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			this.coreLabel2.OverrideGlobalFontColor = false;
			this.coreLabel2.Size = new Size(75, 23);
			this.coreLabel2.TabIndex = 1;
			this.coreLabel2.Text = "Money :";
			this.coreLabel2.TextAlign = ContentAlignment.TopLeft;
			// 
			// coreLabel1
			// 
			this.coreLabel1.BackColor = Color.Transparent;
			this.coreLabel1.DisplayType = CoreLabel.DisplayTypes.Normal;
			this.coreLabel1.GrayMode = false;
			this.coreLabel1.Location = new Point(26, 62);
			this.coreLabel1.Name = "coreLabel1";
			this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			this.coreLabel1.OverrideGlobalFontColor = false;
			this.coreLabel1.Size = new Size(75, 23);
			this.coreLabel1.TabIndex = 0;
			this.coreLabel1.Text = "PP :";
			this.coreLabel1.TextAlign = ContentAlignment.TopLeft;
			// 
			// txtLevel
			// 
			this.txtLevel.BackColor = Color.White;
			this.txtLevel.CustomMax = long.MaxValue;
			this.txtLevel.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.txtLevel.ForeColor = Color.Gray;
			this.txtLevel.Location = new Point(107, 33);
			this.txtLevel.MinNumber = 0;
			this.txtLevel.Name = "txtLevel";
			this.txtLevel.Placeholder = "";
			this.txtLevel.Size = new Size(100, 23);
			this.txtLevel.TabIndex = 4;
			this.txtLevel.TextInput = CoreTextBox.TextInputStyle.Normal;
			// 
			// coreLabel3
			// 
			this.coreLabel3.BackColor = Color.Transparent;
			this.coreLabel3.DisplayType = CoreLabel.DisplayTypes.Normal;
			this.coreLabel3.GrayMode = false;
			this.coreLabel3.Location = new Point(26, 33);
			this.coreLabel3.Name = "coreLabel3";
			this.coreLabel3.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			this.coreLabel3.OverrideGlobalFontColor = false;
			this.coreLabel3.Size = new Size(75, 23);
			this.coreLabel3.TabIndex = 3;
			this.coreLabel3.Text = "Level :";
			this.coreLabel3.TextAlign = ContentAlignment.TopLeft;
			// 
			// DeadRising2
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.coreIndentedBox1);
			this.Name = "DeadRising2";
			this.Size = new Size(224, 129);
			this.coreIndentedBox1.ResumeLayout(false);
			this.coreIndentedBox1.PerformLayout();
			this.ResumeLayout(false);
		}
		
		
		public class DeadRising2Save
		{
			private CoreIO io;
			private int level, pp, money;
			
			public int Level {
				get { return this.level; }
				set { this.level = value; }
			}
			
			public int PP {
				get { return this.pp; }
				set { this.pp = value; }
			}
			
			public int Money {
				get { return this.money; }
				set { this.money = value; }
			}
			
			public DeadRising2Save(CoreIO io)
			{
				this.io = io;
				this.load();
			}
			
			private void load()
			{
				// Level, PP and money are three consecutive int32s starting at 0xBC0, read and
				// written in that order.
				this.io.Position = 0xBC0;
				this.level = io.Reader.ReadInt32();
				this.pp = io.Reader.ReadInt32();
				this.money = io.Reader.ReadInt32();
			}
			
			public void Write()
			{
				this.io.Position = 0xBC0;
				this.io.Writer.Write(this.level);
				this.io.Writer.Write(this.pp);
				this.io.Writer.Write(this.money);
				// The checksum must be computed after the fields are written, or it would cover
				// the old values.
				this.checksum();
			}
			
			private void checksum()
			{
				io.Position = 0x4; //second dword in file
				// DR2 reads from the current position, so the position set just above decides
				// where hashing starts.
				uint hash = DR2((uint)io.Length - 8); //length - 8 (ignore both hashes)
				io.Position = 0;
				io.Writer.Write(hash);
				io.Position = io.Length - 4;
				io.Writer.Write(hash);
			}
			
			/// <summary>
			/// Reads the data as little-endian dwords and feeds each one in bit by bit, lowest bit
			/// first. The register's top bit is XORed with the data bit, the register shifts left,
			/// and the constant is XORed in when that result bit was 1.
			/// </summary>
			public uint DR2(uint length)
			{
				uint result = 0;
				uint tempNumber1 = 0;
				uint tempNumber2 = 0;
				// transform(x, 2) rotates right by 2, which divides by 4 when length is a multiple
				// of 4. For a 0x1000-byte file, length 0xFF8 gives 0x3FE dwords.
				uint counter = transform(length, 2);
				for (int i = 0; i < counter; i++)
				{
					tempNumber2 = io.Reader.ReadUInt32(EndianStyle.LittleEndian);
					for (int c = 0; c < 32; c++)
					{
						// Rotating right by 31 equals rotating left by 1, so bit 0 here holds the
						// register's top bit.
						tempNumber1 = transform(result, 31);
						tempNumber1 ^= tempNumber2;
						result <<= 1;
						if ((tempNumber1 & 0x00000001) != 0)
						{
							result ^= 0xEDB88320;
						}
						tempNumber2 = transform(tempNumber2, 1);
					}
				}
				return result;
			}
			
			/// <summary>
			/// Builds a 64-bit mask with bits first through last set, counting position 0 as the
			/// most significant bit; for example, compute(34, 63) sets the low 30 bits.
			/// Out-of-range arguments give 0, first one past last gives all ones, and a larger first
			/// wraps the mask around both ends.
			/// </summary>
			private ulong compute(int first, int last)
			{
				const int length = 63;
				if (first < 0 | last < 0 | first > length | last > length)
				{
					return 0;
				}
				ulong result = 0;
				if (first < last + 1)
				{
					for (int i = first; i <= last; i++)
					{
						result |= (1UL << (length - i));
					}
					return result;
				}
				else if (first == last + 1)
				{
					return ulong.MaxValue;
				}
				else if (first > last + 1)
				{
					ulong zNum2 = compute(0, last);
					ulong zNum3 = compute(first, length);
					result = (zNum2 | zNum3);
				}
				return result;
			}
			
			private uint transform(uint value, int shift)
			{
				uint rotated = trans(value, 32 - shift);
				int mask = (int)compute(shift + 32, 63);
				// ORing rotated masked by mask with rotated masked by its complement always gives rotated,
				// so the result is value rotated right by shift.
				return (uint)((rotated & (ulong)mask) | (rotated & ~(ulong)mask));
			}
			
			/// <summary>
			/// Rotates value left by shift bits.
			/// </summary>
			public static uint trans(uint value, int shift)
			{
				return value << shift | value >> 32 - shift;
			}
		}
	}
}
