/*
 * Edits a gzip-compressed save. Opening decompresses the whole file into a big-endian buffer and
 * walks it to find where level, experience and money are stored, and the panel fills its text
 * boxes from those values. On save, the panel parses the boxes back into the same
 * DeadIslandRiptideSave, which patches the values at the remembered offsets. It can also rewrite
 * every inventory entry in place, then recompresses the buffer over the original file. AfterOpen
 * must run before BeforeSave, because Save relies on the offsets and entries found by Read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ionic.Zlib;
using Modio;
using Modio.Core;
using Modio.Core.Controls;
using Modio.Core.IO;

namespace Modio.Tools.Gamesave
{
	public class DeadIslandRiptide : Tool
	{
		/// <summary>
		/// Created in AfterOpen and reused by BeforeSave, so a save always writes into the buffer
		/// that was decompressed at open time.
		/// </summary>
		private DeadIslandRiptideSave save;
		
		private System.ComponentModel.IContainer components;
		private CoreIndentedBox coreIndentedBox1;
		private CoreTextBox txtMoney;
		private CoreLabel coreLabel1;
		private CoreCheckBox coreCheckBox1;
		private CoreCheckBox coreCheckBox2;
		private CoreTextBox txtXP;
		private CoreLabel coreLabel3;
		private CoreTextBox txtLevel;
		private CoreLabel coreLabel2;
		private CoreIndentedBox coreIndentedBox2;
		
		public DeadIslandRiptide() : base("4b4d07f2", "Dead Island Riptide", false)
		{
			InitializeComponent();
		}
		
		public override void AfterOpen()
		{
			base.AfterOpen();
			
			save = new DeadIslandRiptideSave(this.FileIo);			
			
			this.txtMoney.Text = save.Money.ToString();
			this.txtLevel.Text = save.Level.ToString();
			this.txtXP.Text = save.XP.ToString();
		}
		
		// -------------------------------------------------------
		public override void BeforeSave()
		{
			base.BeforeSave();
			
			// int.Parse and short.Parse throw on empty or non-numeric text, and short.Parse also
			// throws above 32767, so a bad entry stops the save before anything is written.
			save.Money = int.Parse(this.txtMoney.Text);
			save.XP = int.Parse(this.txtXP.Text);
			save.Level = short.Parse(this.txtLevel.Text);
			
			// The first checkbox repairs damaged items and the second maxes out item amounts.
			save.Save(this.FileIo, this.coreCheckBox1.Checked, this.coreCheckBox2.Checked);
		}
		
		public class DeadIslandRiptideSave
		{
			public CoreIO decompresedIo;
			public List<InventoryEntry> entries = new List<InventoryEntry>();
			long moneyPos = -1, levelPos = -1;
			int money = -1;
			short level = -1;
			int xp = -1;
			
			public DeadIslandRiptideSave(CoreIO io)
			{				
				// GZipStream.UncompressBuffer inflates the whole file at once; all later reads and
				// writes work on this copy, and only Save pushes it back into io.
				this.decompresedIo = new CoreIO(GZipStream.UncompressBuffer(io.ToArray()), EndianStyle.BigEndian);
				this.Read();
			}
			
			private void Read()
			{
				// A save must begin with four 0xFF bytes; anything else is rejected before any
				// offset is trusted.
				uint empty = decompresedIo.Reader.ReadUInt32();
				if(empty != 0xFFFFFFFF) {
					throw new Exception("Invalid save");
				}
				
				decompresedIo.Position += 0x28;
				
				// A count of length-prefixed ASCII strings follows; they are read only to step
				// past them.
				int count1 = decompresedIo.Reader.ReadInt32();
				
				for(int f = 0; f < count1; f++) {
					// String lengths are little-endian even though the buffer's default order is
					// big-endian.
					ushort len = decompresedIo.Reader.ReadUInt16(EndianStyle.LittleEndian);
					string str = decompresedIo.Reader.ReadBytes(len).ToASCIIString();
				}
				
				decompresedIo.Position += 0x4;
				
				for(int f = 0; f < 2; f++) {
					// Two more length-prefixed blobs, each followed by 12 bytes, are skipped the
					// same way.
					byte[] unk = decompresedIo.Reader.ReadBytes(decompresedIo.Reader.ReadUInt16(EndianStyle.LittleEndian));
					decompresedIo.Position += 0xC;
				}
				
				// Inventory data starts 0x47 bytes past the end of the second blob.
				long temp = decompresedIo.Position + 0x47;				
				decompresedIo.Position += 0x15;
				decompresedIo.Position = temp;
				
				
				this.entries = new List<InventoryEntry>();
				InventoryEntry entry;				
				
				long prevPosition = -1;
				
				// There are four inventory blocks, each led by an ignored int32 and an entry
				// count. The block index is passed to each entry because block 3 entries are laid
				// out differently.
				for(int i = 0; i < 4; i++)
				{
					decompresedIo.Reader.ReadInt32();
					int count = decompresedIo.Reader.ReadInt32();
					
					for(int j = 0; j < count; j++)
					{
						prevPosition = decompresedIo.Position;
						entry = new InventoryEntry(decompresedIo, i);
						
						// An empty name ends the block early, and the position is rewound so the
						// next block header is read from where that entry began.
						if(entry.name == "")
						{
							decompresedIo.Position = prevPosition;
							break;
						}
						
						this.entries.Add(entry);
					}
				}
				
				byte collectionEmpty = 0;
				
				do
				{
					// Steps over a run of bytes equal to 1 and then back one, leaving the position
					// on the first byte that is not 1.
					collectionEmpty = decompresedIo.Reader.ReadByte();
				}
				while(collectionEmpty == 1);
				decompresedIo.Position -= 1;
				
				
				decompresedIo.Position += 404;
				
				
				// A marker of 3 must come right before the level; otherwise the player data is not
				// recognized and opening fails.
				int levelMagic = decompresedIo.Reader.ReadInt16();
				
				if(levelMagic == 0x03)
				{
					levelPos = decompresedIo.Position;				
					level = decompresedIo.Reader.ReadInt16();
					xp = decompresedIo.Reader.ReadInt32();
				}
				else
				{
					throw new Exception("Could not parse player data. Error 1.");
				}
				
				// Money is found by searching forward for a marker string: "RespawnFlag" first,
				// then "checkpoint_", then "bs_". Only the first hit is used.
				long[] availablePositions = decompresedIo.Reader.Find("RespawnFlag".ToAsciiBytes(), EndianReader.FindOrigin.Current, 1);
				
				if(availablePositions.Length == 0)
				{
					availablePositions = decompresedIo.Reader.Find("checkpoint_".ToAsciiBytes(), EndianReader.FindOrigin.Current);
					
					if(availablePositions.Length == 0)
					{
						availablePositions = decompresedIo.Reader.Find("bs_".ToAsciiBytes(), EndianReader.FindOrigin.Current);
						
						if(availablePositions.Length == 0)
						{
							throw new Exception("Could not find player data.");
						}
					}
				}
				
				// Backing up 2 bytes lands on the string's little-endian length prefix, so
				// skipping that length puts the position just past the string, and money is 12
				// bytes further. Example: a "RespawnFlag" hit at 0x500 reads length 11 at 0x4FE,
				// the string ends at 0x50B, and money is read at 0x517.
				decompresedIo.Position = availablePositions[0] - 2;
				
				ushort len2 = decompresedIo.Reader.ReadUInt16(EndianStyle.LittleEndian);
				decompresedIo.Position += len2;
				
				moneyPos = decompresedIo.Position + 12;
				decompresedIo.Position = moneyPos;
				
				money = decompresedIo.Reader.ReadInt32();
			}
			
			public int Money {
				get { return this.money; }
				set { this.money = value; }
			}
			
			public short Level {
				get { return this.level; }
				set { this.level = value; }
			}
			
			public int XP {
				get { return this.xp; }
				set { this.xp = value; }
			}
			
			public void Save(CoreIO io, bool fixAll, bool maxAll)
			{				
				// levelPos points just after the marker, so level (short) and XP (int) are written
				// back next to each other, as they were read.
				decompresedIo.Position = levelPos;
				
				decompresedIo.Writer.Write(this.level);
				decompresedIo.Writer.Write(this.xp);
				
				decompresedIo.Position = moneyPos;
				decompresedIo.Writer.Write(this.money);
				
				if(fixAll || maxAll)
				{
					for(int f = 0; f < this.entries.Count; f++)
					{
						// Only entries whose condition is above -1 are repaired; a condition of -1
						// or lower is left as is.
						if(fixAll && entries[f].condition > -1)
						{
							entries[f].condition = float.MaxValue;
						}
						
						if(maxAll)
						{
							entries[f].amount = 9999;
						}
						
						// Every entry is rewritten when either option is on. Names and addons are
						// written back unchanged, so each entry keeps its length and no following
						// data shifts.
						entries[f].Save(decompresedIo);
					}
				}
				
				// The whole buffer is recompressed, and the original stream is truncated to zero
				// before the compressed bytes are written, so no tail of an older, longer file
				// remains.
				byte[] compressed = GZipStream.CompressBuffer(decompresedIo.ToArray());
				
				io.Writer.BaseStream.SetLength(0);
				io.Writer.Write(compressed);
			}
			
			public class InventoryEntry
			{
				/// <summary>
				/// The offset where the entry began, including any block-3 prefix; Save returns
				/// here to overwrite it.
				/// </summary>
				private long address;
				private int block = -1;
				
				public readonly string name;
				public readonly string friendlyName;
				public readonly string addon;
				public uint unk1;
				public int amount;
				public float condition;
				public uint unk4;
				
				public InventoryEntry(CoreIO io, int block)
				{
					this.block = block;
					address = io.Position;
					
					if(this.block == 3)
					{
						byte test = 0;
						
						// Block 3 entries carry a prefix that runs up to and including a zero
						// byte, which is skipped before the name.
						do
						{
							test = io.Reader.ReadByte();
						}
						while(test != 0);
					}
					
					int nameLen = io.Reader.ReadInt16(EndianStyle.LittleEndian);
					name = io.Reader.ReadBytes(nameLen).ToASCIIString();
					
					int addonLen = io.Reader.ReadInt16(EndianStyle.LittleEndian);
					addon = io.Reader.ReadBytes(addonLen).ToASCIIString();
					
					this.unk1 = io.Reader.ReadUInt32();
					this.amount = io.Reader.ReadInt32();
					this.condition = io.Reader.ReadSingle();
					this.unk4 = io.Reader.ReadUInt32();
					
					// friendlyName comes from the last underscore-separated piece of the name. For
					// example, "a_b_Knife" passes "Knife" to Misc.SplitCamelCase, while an empty
					// name or one made only of underscores is used as is.
					string[] split = this.name.Split("_".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
					
					if(split.Length == 0)
					{
						friendlyName = this.name;
					}
					else
					{
						friendlyName = Misc.SplitCamelCase(split[split.Length - 1]);
					}
				}
				
				public void Save(CoreIO io)
				{
					// The caller's position is restored at the end, so Save can be called inside a
					// loop over a shared stream.
					long backup = io.Position;
					io.Position = address;
					
					// For block 3 the write starts just past the prefix's zero byte.
					if(block == 3) while(io.Reader.ReadByte() != 0) { }
					
					io.Writer.Write((short)name.Length, EndianStyle.LittleEndian);
					io.Writer.Write(name.ToAsciiBytes());
					
					io.Writer.Write((short)addon.Length, EndianStyle.LittleEndian);
					io.Writer.Write(addon.ToAsciiBytes());
					
					io.Writer.Write(unk1);
					io.Writer.Write(amount);
					io.Writer.Write(condition);
					io.Writer.Write(unk4);
					io.Position = backup;
				}
			}
		}
		
		// -------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.coreIndentedBox1 = new CoreIndentedBox();
			this.txtXP = new CoreTextBox();
			this.coreLabel3 = new CoreLabel();
			this.txtLevel = new CoreTextBox();
			this.coreLabel2 = new CoreLabel();
			this.txtMoney = new CoreTextBox();
			this.coreLabel1 = new CoreLabel();
			this.coreCheckBox2 = new CoreCheckBox();
			this.coreCheckBox1 = new CoreCheckBox();
			this.coreIndentedBox2 = new CoreIndentedBox();
			this.coreIndentedBox1.SuspendLayout();
			this.coreIndentedBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// coreIndentedBox1
			// 
			this.coreIndentedBox1.AutoScroll = true;
			this.coreIndentedBox1.Controls.Add(this.txtXP);
			this.coreIndentedBox1.Controls.Add(this.coreLabel3);
			this.coreIndentedBox1.Controls.Add(this.txtLevel);
			this.coreIndentedBox1.Controls.Add(this.coreLabel2);
			this.coreIndentedBox1.Controls.Add(this.txtMoney);
			this.coreIndentedBox1.Controls.Add(this.coreLabel1);
			this.coreIndentedBox1.Location = new Point(3, 3);
			this.coreIndentedBox1.Name = "coreIndentedBox1";
			this.coreIndentedBox1.Padding = new Padding(23, 30, 3, 3);
			this.coreIndentedBox1.ShowText = true;
			this.coreIndentedBox1.Size = new Size(216, 127);
			this.coreIndentedBox1.TabIndex = 0;
			this.coreIndentedBox1.Title = "Player";
			// 
			// txtXP
			// 
			this.txtXP.BackColor = Color.White;
			this.txtXP.CustomMax = 99999L;
			this.txtXP.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.txtXP.ForeColor = Color.Gray;
			this.txtXP.Location = new Point(91, 91);
			this.txtXP.MinNumber = 0;
			this.txtXP.Name = "txtXP";
			this.txtXP.Placeholder = "";
			this.txtXP.Size = new Size(97, 23);
			this.txtXP.TabIndex = 2;
			this.txtXP.TextInput = CoreTextBox.TextInputStyle.Int32;
			// 
			// coreLabel3
			// 
			this.coreLabel3.BackColor = Color.Transparent;
			this.coreLabel3.DisplayType = CoreLabel.DisplayTypes.Normal;
			this.coreLabel3.GrayMode = false;
			this.coreLabel3.Location = new Point(26, 91);
			this.coreLabel3.Name = "coreLabel3";
			this.coreLabel3.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			this.coreLabel3.Size = new Size(59, 23);
			this.coreLabel3.TabIndex = 11;
			this.coreLabel3.Text = "XP :";
			this.coreLabel3.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtLevel
			// 
			this.txtLevel.BackColor = Color.White;
			this.txtLevel.CustomMax = 70L;
			this.txtLevel.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.txtLevel.ForeColor = Color.Gray;
			this.txtLevel.Location = new Point(91, 62);
			this.txtLevel.MinNumber = 0;
			this.txtLevel.Name = "txtLevel";
			this.txtLevel.Placeholder = "";
			this.txtLevel.Size = new Size(97, 23);
			this.txtLevel.TabIndex = 1;
			this.txtLevel.TextInput = CoreTextBox.TextInputStyle.NumberCustomMax;
			// 
			// coreLabel2
			// 
			this.coreLabel2.BackColor = Color.Transparent;
			this.coreLabel2.DisplayType = CoreLabel.DisplayTypes.Normal;
			this.coreLabel2.GrayMode = false;
			this.coreLabel2.Location = new Point(26, 62);
			this.coreLabel2.Name = "coreLabel2";
			this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			this.coreLabel2.Size = new Size(59, 23);
			this.coreLabel2.TabIndex = 9;
			this.coreLabel2.Text = "Level :";
			this.coreLabel2.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtMoney
			// 
			this.txtMoney.BackColor = Color.White;
			this.txtMoney.CustomMax = 99999L;
			this.txtMoney.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.txtMoney.ForeColor = Color.Gray;
			this.txtMoney.Location = new Point(91, 33);
			this.txtMoney.MinNumber = 0;
			this.txtMoney.Name = "txtMoney";
			this.txtMoney.Placeholder = "";
			this.txtMoney.Size = new Size(97, 23);
			this.txtMoney.TabIndex = 0;
			this.txtMoney.TextInput = CoreTextBox.TextInputStyle.Int32;
			// 
			// coreLabel1
			// 
			this.coreLabel1.BackColor = Color.Transparent;
			this.coreLabel1.DisplayType = CoreLabel.DisplayTypes.Normal;
			this.coreLabel1.GrayMode = false;
			this.coreLabel1.Location = new Point(26, 33);
			this.coreLabel1.Name = "coreLabel1";
			this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			this.coreLabel1.Size = new Size(59, 23);
			this.coreLabel1.TabIndex = 5;
			this.coreLabel1.Text = "Money :";
			this.coreLabel1.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// coreCheckBox2
			// 
			this.coreCheckBox2.BackColor = Color.Transparent;
			this.coreCheckBox2.BoxType = CoreCheckBox.BoxDisplayType.Checkbox;
			this.coreCheckBox2.Checked = false;
			this.coreCheckBox2.Location = new Point(26, 60);
			this.coreCheckBox2.Name = "coreCheckBox2";
			this.coreCheckBox2.Size = new Size(162, 23);
			this.coreCheckBox2.TabIndex = 4;
			this.coreCheckBox2.Text = "Max out item amounts";
			// 
			// coreCheckBox1
			// 
			this.coreCheckBox1.BackColor = Color.Transparent;
			this.coreCheckBox1.BoxType = CoreCheckBox.BoxDisplayType.Checkbox;
			this.coreCheckBox1.Checked = false;
			this.coreCheckBox1.Location = new Point(26, 31);
			this.coreCheckBox1.Name = "coreCheckBox1";
			this.coreCheckBox1.Size = new Size(162, 23);
			this.coreCheckBox1.TabIndex = 3;
			this.coreCheckBox1.Text = "Fix damaged items";
			// 
			// coreIndentedBox2
			// 
			this.coreIndentedBox2.AutoScroll = true;
			this.coreIndentedBox2.Controls.Add(this.coreCheckBox1);
			this.coreIndentedBox2.Controls.Add(this.coreCheckBox2);
			this.coreIndentedBox2.Location = new Point(3, 136);
			this.coreIndentedBox2.Name = "coreIndentedBox2";
			this.coreIndentedBox2.Padding = new Padding(23, 30, 3, 3);
			this.coreIndentedBox2.ShowText = true;
			this.coreIndentedBox2.Size = new Size(216, 87);
			this.coreIndentedBox2.TabIndex = 8;
			this.coreIndentedBox2.Title = "Items";
			// 
			// DeadIslandRiptide
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.coreIndentedBox2);
			this.Controls.Add(this.coreIndentedBox1);
			this.Name = "DeadIslandRiptide";
			this.Size = new Size(224, 227);
			this.coreIndentedBox1.ResumeLayout(false);
			this.coreIndentedBox1.PerformLayout();
			this.coreIndentedBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
