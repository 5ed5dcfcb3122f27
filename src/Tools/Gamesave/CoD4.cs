/*
 * Lets the user view and edit dvar name/value pairs stored in a game save. After a file opens, the
 * nested CoD4Save parser reads the dvar records into a dictionary and the list view shows them.
 * Picking a row fills the edit boxes, and the button stores the edited pair and refreshes the
 * list. Before saving, a few dvars are dropped, then the records are written back at the same
 * offset and a CRC32 is stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Modio.Core.Controls;
using Modio.Core.IO;

namespace Modio.Tools.Gamesave
{
	public partial class CoD4 : Tool
	{
		CoD4Save save;

		public CoD4() : base("415607E6", "Modern Warfare", false, "savegame.svg")
		{
			InitializeComponent();
		}

		public override void AfterOpen()
		{
			// The save is parsed once per open; every later edit and save works on this parsed
			// dictionary.
			save = new CoD4Save(FileIo);

			PopulateDvarListView();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			corePageView1.AddTab(dvarPanel, "Dvars");
		}

		void PopulateDvarListView()
		{
			dvarView.Items.Clear();

			ListViewItem item;

			foreach (string key in save.Dvars.Keys)
			{
				item = new ListViewItem(key);
				item.SubItems.Add(save.Dvars[key]);

				dvarView.Items.Add(item);
			}
		}

		#region Save Writing

		public override void BeforeSave()
		{
			// These dvars are taken out of the dictionary, so WriteSave does not write them back.
			save.RemoveDvar("bg_bobAmplitudeStanding");
			save.RemoveDvar("phys_gravityChangeWakeupRadius");
			save.RemoveDvar("vehHudTargetScreenEdgeClampBufferTop");
			save.RemoveDvar("vehHudTargetScreenEdgeClampBufferBottom");
			save.RemoveDvar("vehHudTargetScreenEdgeClampBufferRight");
			save.RemoveDvar("vehHudTargetScreenEdgeClampBufferLeft");

			save.WriteSave();
		}

		#endregion

		#region Dvar Editting

		private void setDvarBtn_Click(object sender, EventArgs e)
		{
			// An empty value is still stored, but WriteSave skips empty values, so that dvar is
			// dropped on save.
			if (dvarName.Text.Length == 0)
				return;

			save.SetDvar(dvarName.Text, dvarValue.Text);

			PopulateDvarListView();
		}

		private void dvarView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only a single selection fills the boxes; with multiple or no rows selected, the
			// boxes keep their text.
			if (dvarView.SelectedItems.Count == 1)
			{
				dvarName.Text = dvarView.SelectedItems[0].Text;
				dvarValue.Text = save.Dvars[dvarName.Text];
			}
		}

		#endregion

		#region Classes

		class CoD4Save
		{
			CoreIO io;

			public Dictionary<string, string> Dvars;

			int dvarOffset;

			public CoD4Save(CoreIO io)
			{
				this.io = io;

				// The int at 0x45A is a header length; the dvar search starts just past that
				// header.
				io.Reader.Seek(0x45A);

				int headerSize = io.Reader.ReadInt32();

				io.Stream.Position += headerSize;

				// The first match of this byte pattern from the current position is taken as the
				// start of the dvar records.
				dvarOffset = (int)io.Reader.Find(new byte[] { 0x12, 0x13, 0x61, 0x69, 0x5F, 0x65, 0x76, 0x65 }, EndianReader.FindOrigin.Current, 1)[0];

				io.Reader.Seek(dvarOffset);

				Dvars = new Dictionary<string, string>();

				byte nextByte = io.Reader.ReadByte();

				// Each record begins with one byte that is read and discarded; a 0xFF byte there
				// ends the list.
				while (nextByte != 0xFF)
				{
					int dvarNameLength = io.Reader.ReadByte();

					StringBuilder dvarName = new StringBuilder(dvarNameLength);
					// Name "god" is stored as 2, 3, 'g', 'o', 'B', 'd': length-1, length, all but
					// the last char, 'B', then the last char.
					dvarName.Append(io.Reader.ReadChars(dvarNameLength - 1)); //Byte before last is always B
					io.Position += 1;
					dvarName.Append(io.Reader.ReadChar());
					// Skips the value's leading byte (length-1, 0xC2 or 0x82 as written by
					// WriteSave).
					io.Position += 0x01;

					int dvarValueLength = io.Reader.ReadByte();

					StringBuilder dvarValue = new StringBuilder(dvarValueLength);

					if (dvarValueLength > 2)
					{
						dvarValue.Append(io.Reader.ReadChars(dvarValueLength - 1)); //Byte before last is always B
						io.Position += 1;
						dvarValue.Append(io.Reader.ReadChar());
					}
					else
					{
						// Values of one or two chars have no 'B' before their last char.
						dvarValue.Append(io.Reader.ReadChars(dvarValueLength));
					}

					// A repeated name keeps the value of its last record.
					if (Dvars.ContainsKey(dvarName.ToString()))
						Dvars[dvarName.ToString()] = dvarValue.ToString();
					else
						Dvars.Add(dvarName.ToString(), dvarValue.ToString());

					nextByte = io.Reader.ReadByte();
				}
			}

			public void WriteSave()
			{
				// Records are rewritten at the offset found when parsing, in dictionary order.
				io.Stream.Position = dvarOffset;

				foreach (string Dvar in Dvars.Keys)
				{
					if (Dvars[Dvar].Length == 0)
						continue;
					io.Writer.Write((byte)(Dvar.Length - 1));
					io.Writer.Write((byte)Dvar.Length);
					io.Writer.Write(Dvar.Substring(0, Dvar.Length - 1).ToAsciiBytes());
					io.Writer.Write('B');
					io.Writer.Write(Dvar.Substring(Dvar.Length - 1, 1).ToAsciiBytes());

					if (Dvars[Dvar].Length > 2)
					{
						io.Writer.Write((byte)(Dvars[Dvar].Length - 1));
						io.Writer.Write((byte)Dvars[Dvar].Length);
						io.Writer.Write(Dvars[Dvar].Substring(0, Dvars[Dvar].Length - 1).ToAsciiBytes());
						io.Writer.Write('B');
						io.Writer.Write(Dvars[Dvar].Substring(Dvars[Dvar].Length - 1, 1).ToAsciiBytes());
					}
					else if (Dvars[Dvar].Length == 2)
					{
						io.Writer.Write((byte)0xC2);
						io.Writer.Write((byte)Dvars[Dvar].Length);
						io.Writer.Write(Dvars[Dvar].ToAsciiBytes());
					}
					else if (Dvars[Dvar].Length == 1)
					{
						io.Writer.Write((byte)0x82);
						io.Writer.Write((byte)Dvars[Dvar].Length);
						io.Writer.Write(Dvars[Dvar].ToAsciiBytes());
					}
				}

				//fill remaining dvar file space
				for (int i = 0; i < 64; i++)
					io.Writer.Write(0xFFFFFFFF);

				// The int at 0x450 gives how many following bytes are checksummed; the CRC32 goes
				// at 0x08.
				io.Reader.Seek(0x450);
				int filesize = io.Reader.ReadInt32();
				byte[] crc = io.Reader.ReadBytes(filesize).CRC32();
				io.Writer.Seek(0x08);
				io.Writer.Write(crc);
			}

			public void RemoveDvar(string dvar)
			{
				if (Dvars.ContainsKey(dvar))
					Dvars.Remove(dvar);
			}

			public void SetDvar(string dvar, string value)
			{
				if (Dvars.ContainsKey(dvar))
					Dvars[dvar] = value;
				else
					Dvars.Add(dvar, value);
			}
		}

		#endregion
	}
}
