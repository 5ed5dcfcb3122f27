/*
 * Loads a save file into a tree of typed entries, shows four numeric values from it in text boxes,
 * and writes edited values back. AfterOpen parses the file bytes into a Payday2Save, which finds
 * four entries by key path and keeps references to them. BeforeSave copies the text boxes into
 * those entries, runs the optional unlocks, and then replaces the file with bytes rebuilt by
 * GetData. AfterOpen must run before BeforeSave, since only AfterOpen creates the save object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Modio.Core;
using Modio.Core.Controls;
using Modio.Core.IO;
using Modio.Core.IO.Filesystems;

namespace Modio.Tools.Gamesave
{
	public class Payday2 : Tool
	{
		/// <summary>
		/// Created in AfterOpen and null until then; BeforeSave dereferences it without a check.
		/// </summary>
		Payday2Save save;
		
		private System.ComponentModel.IContainer components;
		private CoreIndentedBox coreIndentedBox1;
		private CoreTextBox txtCash;
		private CoreLabel lblSkillPoints;
		private CoreTextBox txtPoints;
		private CoreLabel coreLabel1;
		private CoreTextBox txtLevel;
		private CoreLabel coreLabel2;
		private CoreTextBox txtOffshore;
		private CoreLabel coreLabel3;
		private CoreCheckBox coreCheckBox2;
		private CoreCheckBox coreCheckBox1;
		private CoreIndentedBox coreIndentedBox2;
		
		public Payday2() : base("464F0800","Payday 2",true,"INFO.BIN")
		{
			InitializeComponent();
		}
		
		public override void AfterOpen()
		{
			base.AfterOpen();
			// The whole file is parsed at once, and an unknown entry type throws from the
			// Payday2Entry constructor, so opening fails without filling the boxes.
			save = new Payday2Save(FileIo.ToArray());
			
			// Player
			txtCash.Text = ((uint)save.Cash).ToString();
			txtPoints.Text = save.Points.ToString();
			txtLevel.Text = save.Level.ToString();
			txtOffshore.Text = save.OffshoreMoney.ToString();
		}
		
		public override void BeforeSave()
		{
			base.BeforeSave();

			// Setters
			save.Cash = uint.Parse(txtCash.Text);
			// uint.Parse throws on empty or non-numeric text or on values above uint.MaxValue; the
			// throw happens before the stream is truncated, so the file stays unchanged.
			save.Points = uint.Parse(txtPoints.Text);
			save.Level = uint.Parse(txtLevel.Text);
			save.OffshoreMoney = uint.Parse(txtOffshore.Text);
			
			// Unlock all weapons
			if(coreCheckBox1.Checked)
				save.UnlockAllWeapons();
			
			// Unlock all armors
			if(coreCheckBox2.Checked)
				save.UnlockAllArmors();

			// Get save data
			FileIo.Stream.SetLength(0);
			// The stream is emptied first so that a shorter rebuilt save leaves no trailing bytes
			// from the old file.
			FileIo.Writer.Write(save.GetData());

		}
		
		#region "Storage"
		
		/// <summary>
		/// Handles a "Payday 2" save file.
		/// The file starts with a 4 byte magic followed by the root collection,
		/// which contains Payday2Pair items of Payday2Entry keys and values.
		/// 
		/// The "GetEntryDataFromPath" function finds an entry by the path of its keys,
		/// It returns a Payday2Entry where you can edit the Data.
		/// </summary>
		public class Payday2Save
		{
			/// <summary>
			/// Reads its key entry and then its value entry from the same reader, so the two are
			/// consecutive in the file; either may be a collection and recurse.
			/// </summary>
			public class Payday2Pair
			{
				public Payday2Entry Key;
				public Payday2Entry Value;
				
				public Payday2Pair(CoreIO io)
				{
					this.Key = new Payday2Entry(io);
					this.Value = new Payday2Entry(io);
				}
				
			}
			
			public class Payday2Entry
			{
				/// <summary>
				/// The numeric value is the single type byte that starts every entry and picks how
				/// many payload bytes follow.
				/// </summary>
				public enum EntryTypes : byte
				{
					String 		= 1,  // [type][null terminated string] data
					Float 		= 2,  // [type][4 byte float] data
					Empty 		= 3,  // [type]
					Byte 		= 4,  // [type][1 byte data] data
					UShort 		= 5,  // [type][2 byte data] data
					Bool 		= 6,  // [type][1 byte boolean] data
					Collection 	= 7,  // [type][4 byte collection length][pairs] data
				}
				
				/// <summary>
				/// Type must match the runtime type of Data, because Write casts Data by Type and
				/// throws InvalidCastException on a mismatch; the property setters and
				/// UnlockEverything change both together.
				/// </summary>
				public EntryTypes Type;
				
				object data;
				public object Data
				{
					get { return data; }
					set { data = value; }
				}
				
				/// <summary>
				/// Reads the type byte, then its payload; for a collection it reads a 4-byte count
				/// and that many pairs, recursing through Payday2Pair until the nested tree is
				/// consumed.
				/// </summary>
				public Payday2Entry(CoreIO io)
				{
					this.Type = (EntryTypes)io.Reader.ReadByte();
					
					switch(this.Type)
					{
						case EntryTypes.String:
							data = io.Reader.ReadAsciiCString();
							break;
						case EntryTypes.Float:
							data = io.Reader.ReadSingle();
							break;
						case EntryTypes.Empty:
							// Empty has no payload, so 0 stands in and lets the numeric getters
							// parse it as 0.
							data = 0;
							break;
						case EntryTypes.Byte:
							data = io.Reader.ReadByte();
							break;
						case EntryTypes.UShort:
							data = io.Reader.ReadUInt16();
							break;
						case EntryTypes.Bool:
							data = io.Reader.ReadBoolean();
							break;
						case EntryTypes.Collection:
							List<Payday2Pair> pairs = new List<Payday2Pair>();
							
							uint count = io.Reader.ReadUInt32();
							for(int i = 0; i < count; i++)
								pairs.Add(new Payday2Pair(io));
							
							data = pairs;
							break;
							
						default:
							throw new Exception("Invalid entry type.");
					}
				}
				
				/// <summary>
				/// Mirrors the constructor byte for byte; types without a case, such as Empty, emit
				/// only the type byte.
				/// </summary>
				public void Write(CoreIO io)
				{
					io.Writer.Write((byte)this.Type);
					
					switch(this.Type)
					{
						case EntryTypes.String:
							io.Writer.WriteAsciiCString((string)this.Data);
							break;
						case EntryTypes.Float:
							io.Writer.Write((float)this.Data);
							break;
						case EntryTypes.Byte:
							io.Writer.Write((byte)this.Data);
							break;
						case EntryTypes.UShort:
							io.Writer.Write((ushort)this.Data);
							break;
						case EntryTypes.Bool:
							io.Writer.Write((bool)this.Data);
							break;
						case EntryTypes.Collection:
							List<Payday2Pair> pairs = (List<Payday2Pair>)this.Data;
							io.Writer.Write(pairs.Count);
							for(int i = 0; i < pairs.Count; i++)
							{
								pairs[i].Key.Write(io); 
								pairs[i].Value.Write(io); 
							}
							break;
					}
				}
			}
			
			/// <summary>
			/// Wraps the loaded bytes; it is read once during construction and not used for
			/// writing.
			/// </summary>
			CoreIO io;
			Payday2Entry rootCollection;
			/// <summary>
			/// Kept so GetData can write back the same first four bytes that were read.
			/// </summary>
			byte[] magic;

			/// <summary>
			/// These hold references into rootCollection, so the property setters edit the tree in
			/// place and GetData picks up the change; a path that is missing leaves the field null,
			/// and the matching property then throws NullReferenceException.
			/// </summary>
			Payday2Entry cashEntry;
			Payday2Entry pointsEntry;
			Payday2Entry levelEntry;
			Payday2Entry offshoreEntry;			
			
			public Payday2Save(byte[] data)
			{
				// Read data
				io = new CoreIO(data, EndianStyle.LittleEndian);
				
				magic = io.Reader.ReadBytes(4);
				rootCollection = new Payday2Entry(io);
				
				GetEntryDataFromPath("weapons");
				
				// Entries
				cashEntry 		= GetEntryDataFromPath("moneymanager\\total");
				pointsEntry 	= GetEntryDataFromPath("skilltreemanager\\points");
				levelEntry 		= GetEntryDataFromPath("experiencemanager\\level");
				offshoreEntry 	= GetEntryDataFromPath("moneymanager\\offshore");
			}
			

			#region "Setter & Getter"
			
			/// <summary>
			/// Converts Data, so Byte, UShort, Float and Empty values all work; results above
			/// uint.MaxValue are capped.
			/// </summary>
			public float Cash
			{
				get 
				{
					float cash = Convert.ToSingle(cashEntry.Data);
					if(cash > uint.MaxValue)
						cash = uint.MaxValue;
					
					return cash;
				}
				set
				{
					// Forcing Float makes Write emit a 4-byte single whatever the original type
					// was; a float keeps only 24 bits of precision, so 16777217 is stored as
					// 16777216.
					cashEntry.Type = Payday2Entry.EntryTypes.Float;
					cashEntry.Data = value;
				}
			}
			
			public float Points
			{
				get 
				{
					float points = float.Parse(pointsEntry.Data.ToString());
					if(points > uint.MaxValue)
						points = uint.MaxValue;
					
					return points;
				}
				set
				{
					pointsEntry.Type = Payday2Entry.EntryTypes.Float;
					pointsEntry.Data = value;
				}
			}
			
			/// <summary>
			/// Both getter and setter cap at 100, so setting 150 stores 100.
			/// </summary>
			public float Level
			{
				get 
				{
					float level = float.Parse(levelEntry.Data.ToString());
					if(level > 100)
						level = 100;
					
					return level;
				}
				set
				{
					if(value > 100)
						value = 100;
					
					levelEntry.Type = Payday2Entry.EntryTypes.Float;
					levelEntry.Data = value;
				}
			}
			
			public float OffshoreMoney
			{
				get 
				{
					float offshore = float.Parse(offshoreEntry.Data.ToString());
					if(offshore > uint.MaxValue)
						offshore = uint.MaxValue;
					
					return offshore;
				}
				set 
				{
					offshoreEntry.Type = Payday2Entry.EntryTypes.Float;
					offshoreEntry.Data = value;
				}
			}
			#endregion
			
			#region "Functions"
			
			/// <summary>
			/// Returns an entry's data by it's path.
			/// </summary>
			/// <param name="path">The path of the value</param>
			/// <param name="currentDirectory">The directory we have scanned</param>
			/// <param name="currentCollection">The collection we are scanning</param>
			/// <returns></returns>
			Payday2Entry GetEntryDataFromPath(string path, string currentDirectory = "", Payday2Entry currentCollection = null)
			{
				path = CoreFilesystem.FixPath(path);
				currentDirectory = CoreFilesystem.FixPath(currentDirectory);
				
				if(currentCollection == null)
					currentCollection = rootCollection;		
				
				// The cast requires currentCollection to be a Collection entry, which holds for
				// the root and for every recursive call.
				List<Payday2Pair> pairs = (List<Payday2Pair>)currentCollection.Data;
				for(int i = 0; i < pairs.Count; i++)
				{
					if(pairs[i].Key.Type == Payday2Entry.EntryTypes.String)
					{
						string key = (string)pairs[i].Key.Data;
						// Builds the key path; under currentDirectory "moneymanager", key "total"
						// gives "moneymanager\total", which matches the request for the cash
						// entry.
						string fullPath = currentDirectory + (currentDirectory == "" ? "" : "\\") + key;
						
						// The comparison ignores case, and only string keys are considered.
						if(fullPath.ToLower() == path.ToLower())
							return pairs[i].Value;
						else if(pairs[i].Value.Type == Payday2Entry.EntryTypes.Collection)
						{
							// Depth-first search: the first match wins, and a subtree without a
							// match returns null, so the scan moves on to the next pair.
							Payday2Entry entry = GetEntryDataFromPath(path, fullPath, pairs[i].Value);
							if(entry != null)
								return entry;
						}
					}
				}
				
				return null;
			}
			
			/// <summary>
			/// Unlocks every weapon.
			/// </summary>
			public void UnlockAllWeapons() 
            { 
                // Only the blackmarket\weapons subtree is changed.
                UnlockEverything(GetEntryDataFromPath("blackmarket\\weapons")); 
            }
			
			/// <summary>
			/// Unlocks every armor.
			/// </summary>
			public void UnlockAllArmors() 
            { 
                UnlockEverything(GetEntryDataFromPath("blackmarket\\armors")); 
            }
			
			/// <summary>
			/// Sets every "unlocked" or "owned" value to Bool true anywhere below the given
			/// collection; a pair that matches is not descended into, and any other collection
			/// value is walked recursively.
			/// </summary>
			private void UnlockEverything(Payday2Entry currentCollection = null)
			{
                // If no collection is set, we will find the unlockables ourself.
				if(currentCollection == null)
					currentCollection = GetEntryDataFromPath("blackmarket");
				
                // Not a collection, return.
				if(currentCollection.Type != Payday2Entry.EntryTypes.Collection)
					return;
				
                // We have a list of pairs
				List<Payday2Pair> pairs = (List<Payday2Pair>)currentCollection.Data;
				for(int i = 0; i < pairs.Count; i++)
				{
					// Key's type as a string, Key data is equal to "unlocked" and value is a boolean, or Key data is equal to "owned".
					if((pairs[i].Key.Type == Payday2Entry.EntryTypes.String
						&& pairs[i].Key.Data.ToString() == "unlocked" && pairs[i].Value.Type == Payday2Entry.EntryTypes.Bool)
						|| 
						(pairs[i].Key.Data.ToString() == "owned")
						)
					{	
                        if(pairs[i].Key.Data.ToString() == "unlocked")
                        {
                            // The type is set together with the data so that Write casts Data to
                            // bool correctly.
                            pairs[i].Value.Type = Payday2Entry.EntryTypes.Bool;
							pairs[i].Value.Data = true;
                        }
                            else if(pairs[i].Key.Data.ToString() == "owned")
                        {
                            pairs[i].Value.Type = Payday2Entry.EntryTypes.Bool;
							pairs[i].Value.Data = true;						
                        }
					}
					else if(pairs[i].Value.Type == Payday2Entry.EntryTypes.Collection)
						UnlockEverything(pairs[i].Value);
				}
			}
			
			/// <summary>
			/// Output layout: the saved magic, then the serialized tree, then the checksum bytes;
			/// the constructor stops after the tree, so the trailing checksum is not read back on
			/// load.
			/// </summary>
			public byte[] GetData()
			{
                // Create a new IO instance.
				CoreIO io = new CoreIO(EndianStyle.LittleEndian);
				
                // Write the magic read from the original file.
				io.Writer.Write(magic);
				
                // Write the root collection, collections within it are written recursively.
				rootCollection.Write(io);
				
                // Create MD5 checksum
				io.Position = 4;
				// Covers everything after the 4-byte magic, so the checksum excludes the magic
				// and, because it is computed before being appended, excludes itself.
				byte[] data = io.Reader.ReadBytes((int)io.Length - 4);
				byte[] md5 = data.MD5();
				
				// The position is moved back to the end so the checksum is appended after the tree
				// rather than overwriting it.
				io.Position = io.Length;
				io.Writer.Write(md5);
                
                // Copy the data and close IO
				byte[] fullData = io.ToArray();
				io.Close();
				
				return fullData;
			}
			#endregion
		}
		
		#endregion
		
		/// <summary>
		/// Releases the designer component container before the base control's own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Builds the two groups of controls; the level box's custom maximum of 100 matches the cap
		/// in the Level property.
		/// </summary>
		private void InitializeComponent()
		{
			this.coreIndentedBox1 = new CoreIndentedBox();
			this.coreCheckBox2 = new CoreCheckBox();
			this.coreCheckBox1 = new CoreCheckBox();
			this.txtOffshore = new CoreTextBox();
			this.coreLabel3 = new CoreLabel();
			this.txtLevel = new CoreTextBox();
			this.coreLabel2 = new CoreLabel();
			this.txtPoints = new CoreTextBox();
			this.coreLabel1 = new CoreLabel();
			this.txtCash = new CoreTextBox();
			this.lblSkillPoints = new CoreLabel();
			this.coreIndentedBox2 = new CoreIndentedBox();
			this.coreIndentedBox1.SuspendLayout();
			this.coreIndentedBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// coreIndentedBox1
			// 
			this.coreIndentedBox1.AutoScroll = true;
			this.coreIndentedBox1.Controls.Add(this.txtOffshore);
			this.coreIndentedBox1.Controls.Add(this.coreLabel3);
			this.coreIndentedBox1.Controls.Add(this.txtLevel);
			this.coreIndentedBox1.Controls.Add(this.coreLabel2);
			this.coreIndentedBox1.Controls.Add(this.txtPoints);
			this.coreIndentedBox1.Controls.Add(this.coreLabel1);
			this.coreIndentedBox1.Controls.Add(this.txtCash);
			this.coreIndentedBox1.Controls.Add(this.lblSkillPoints);
			this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
			this.coreIndentedBox1.Name = "coreIndentedBox1";
			this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
			this.coreIndentedBox1.ShowText = true;
			this.coreIndentedBox1.Size = new System.Drawing.Size(248, 151);
			this.coreIndentedBox1.TabIndex = 1;
			this.coreIndentedBox1.Title = "General";
			// 
			// coreCheckBox2
			// 
			this.coreCheckBox2.BackColor = System.Drawing.Color.Transparent;
			this.coreCheckBox2.BoxType = CoreCheckBox.BoxDisplayType.Checkbox;
			this.coreCheckBox2.Checked = false;
			this.coreCheckBox2.Location = new System.Drawing.Point(26, 61);
			this.coreCheckBox2.Name = "coreCheckBox2";
			this.coreCheckBox2.Size = new System.Drawing.Size(135, 23);
			this.coreCheckBox2.TabIndex = 8;
			this.coreCheckBox2.Text = "Unlock all armors";
			// 
			// coreCheckBox1
			// 
			this.coreCheckBox1.BackColor = System.Drawing.Color.Transparent;
			this.coreCheckBox1.BoxType = CoreCheckBox.BoxDisplayType.Checkbox;
			this.coreCheckBox1.Checked = false;
			this.coreCheckBox1.Location = new System.Drawing.Point(26, 33);
			this.coreCheckBox1.Name = "coreCheckBox1";
			this.coreCheckBox1.Size = new System.Drawing.Size(135, 23);
			this.coreCheckBox1.TabIndex = 7;
			this.coreCheckBox1.Text = "Unlock all weapons";
			// 
			// txtOffshore
			// 
			this.txtOffshore.BackColor = System.Drawing.Color.White;
			this.txtOffshore.CustomMax = 2147483647L;
			this.txtOffshore.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtOffshore.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
			this.txtOffshore.Location = new System.Drawing.Point(121, 62);
			this.txtOffshore.MinNumber = 0;
			this.txtOffshore.Name = "txtOffshore";
			this.txtOffshore.Placeholder = "";
			this.txtOffshore.Size = new System.Drawing.Size(121, 23);
			this.txtOffshore.TabIndex = 5;
			this.txtOffshore.Text = "0";
			this.txtOffshore.TextInput = CoreTextBox.TextInputStyle.UInt32;
			// 
			// coreLabel3
			// 
			this.coreLabel3.BackColor = System.Drawing.Color.Transparent;
			this.coreLabel3.DisplayType = CoreLabel.DisplayTypes.Normal;
			this.coreLabel3.GrayMode = false;
			this.coreLabel3.Location = new System.Drawing.Point(26, 62);
			this.coreLabel3.Name = "coreLabel3";
			this.coreLabel3.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			this.coreLabel3.Size = new System.Drawing.Size(89, 23);
			this.coreLabel3.TabIndex = 6;
			this.coreLabel3.Text = "Offshore Cash :";
			this.coreLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtLevel
			// 
			this.txtLevel.BackColor = System.Drawing.Color.White;
			this.txtLevel.CustomMax = 100L;
			this.txtLevel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtLevel.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
			this.txtLevel.Location = new System.Drawing.Point(121, 120);
			this.txtLevel.MinNumber = 0;
			this.txtLevel.Name = "txtLevel";
			this.txtLevel.Placeholder = "";
			this.txtLevel.Size = new System.Drawing.Size(121, 23);
			this.txtLevel.TabIndex = 3;
			this.txtLevel.Text = "0";
			this.txtLevel.TextInput = CoreTextBox.TextInputStyle.NumberCustomMax;
			// 
			// coreLabel2
			// 
			this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
			this.coreLabel2.DisplayType = CoreLabel.DisplayTypes.Normal;
			this.coreLabel2.GrayMode = false;
			this.coreLabel2.Location = new System.Drawing.Point(26, 120);
			this.coreLabel2.Name = "coreLabel2";
			this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			this.coreLabel2.Size = new System.Drawing.Size(89, 23);
			this.coreLabel2.TabIndex = 4;
			this.coreLabel2.Text = "Level :";
			this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtPoints
			// 
			this.txtPoints.BackColor = System.Drawing.Color.White;
			this.txtPoints.CustomMax = 2147483647L;
			this.txtPoints.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtPoints.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
			this.txtPoints.Location = new System.Drawing.Point(121, 91);
			this.txtPoints.MinNumber = 0;
			this.txtPoints.Name = "txtPoints";
			this.txtPoints.Placeholder = "";
			this.txtPoints.Size = new System.Drawing.Size(121, 23);
			this.txtPoints.TabIndex = 1;
			this.txtPoints.Text = "0";
			this.txtPoints.TextInput = CoreTextBox.TextInputStyle.UInt32;
			// 
			// coreLabel1
			// 
			this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
			this.coreLabel1.DisplayType = CoreLabel.DisplayTypes.Normal;
			this.coreLabel1.GrayMode = false;
			this.coreLabel1.Location = new System.Drawing.Point(26, 91);
			this.coreLabel1.Name = "coreLabel1";
			this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			this.coreLabel1.Size = new System.Drawing.Size(89, 23);
			this.coreLabel1.TabIndex = 2;
			this.coreLabel1.Text = "Skill Points :";
			this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtCash
			// 
			this.txtCash.BackColor = System.Drawing.Color.White;
			this.txtCash.CustomMax = 2147483647L;
			this.txtCash.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtCash.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
			this.txtCash.Location = new System.Drawing.Point(121, 33);
			this.txtCash.MinNumber = 0;
			this.txtCash.Name = "txtCash";
			this.txtCash.Placeholder = "";
			this.txtCash.Size = new System.Drawing.Size(121, 23);
			this.txtCash.TabIndex = 0;
			this.txtCash.Text = "0";
			this.txtCash.TextInput = CoreTextBox.TextInputStyle.UInt32;
			// 
			// lblSkillPoints
			// 
			this.lblSkillPoints.BackColor = System.Drawing.Color.Transparent;
			this.lblSkillPoints.DisplayType = CoreLabel.DisplayTypes.Normal;
			this.lblSkillPoints.GrayMode = false;
			this.lblSkillPoints.Location = new System.Drawing.Point(26, 33);
			this.lblSkillPoints.Name = "lblSkillPoints";
			this.lblSkillPoints.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			this.lblSkillPoints.Size = new System.Drawing.Size(89, 23);
			this.lblSkillPoints.TabIndex = 0;
			this.lblSkillPoints.Text = "Cash :";
			this.lblSkillPoints.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// coreIndentedBox2
			// 
			this.coreIndentedBox2.AutoScroll = true;
			this.coreIndentedBox2.Controls.Add(this.coreCheckBox2);
			this.coreIndentedBox2.Controls.Add(this.coreCheckBox1);
			this.coreIndentedBox2.Location = new System.Drawing.Point(5, 160);
			this.coreIndentedBox2.Name = "coreIndentedBox2";
			this.coreIndentedBox2.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
			this.coreIndentedBox2.ShowText = true;
			this.coreIndentedBox2.Size = new System.Drawing.Size(248, 87);
			this.coreIndentedBox2.TabIndex = 2;
			this.coreIndentedBox2.Title = "Unlocks";
			// 
			// Payday2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.coreIndentedBox2);
			this.Controls.Add(this.coreIndentedBox1);
			this.Name = "Payday2";
			this.Size = new System.Drawing.Size(256, 251);
			this.coreIndentedBox1.ResumeLayout(false);
			this.coreIndentedBox1.PerformLayout();
			this.coreIndentedBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
