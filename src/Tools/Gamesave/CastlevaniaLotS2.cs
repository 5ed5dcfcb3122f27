/*
 * Edits a Castlevania save that holds two fixed-size tables of named variables, each stored as a
 * type byte, a name and an ASCII text value. CastlevaniaSave checks an 8-character tag at offset
 * 50 and parses a 524230-byte table from offset 58 and another from 524346. AfterOpen shows the
 * experience value. BeforeSave stores the edited value,
 * serializes the first table back at offset 58 and recomputes a checksum over all but the file's
 * last 4 bytes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Modio;
using Modio.Core.Controls;
using Modio.FileSystem;
using System.IO;
using Modio.Core.IO;


namespace Modio.Tools.Gamesave
{
	public partial class CastlevaniaLotS2 : Tool
	{
		private CastlevaniaSave save;

		public CastlevaniaLotS2()
            : base("4B4E084D", "Castlevania: Lord of Shadow 2", false, "data.dat")
		{
			InitializeComponent();
		}
		/// <summary>
		/// The getters accept Type values 'N', 'B' and 'S'; Data holds the value as ASCII text.
		/// </summary>
		public struct SaveVar
		{
			public byte Type;
			public byte[] Data;
		}

		public class SaveVars
		{
			private MemoryStream stream;
			private Dictionary<string, SaveVar> vars;

			/// <summary>
			/// Layout: a little-endian int count, then per entry a type byte, an int name length,
			/// the ASCII name, an int data size and the data. A type byte of 0 stops parsing early,
			/// and a repeated name makes Dictionary.Add throw.
			/// </summary>
			public SaveVars(byte[] buffer)
			{
				// Save writes into this same fixed-size buffer, so the serialized table must fit
				// in the original buffer length.
				stream = new MemoryStream(buffer);
				EndianReader reader = new EndianReader(stream, EndianStyle.LittleEndian);
				int count = reader.ReadInt32();
				vars = new Dictionary<string, SaveVar>(count);
				for (int i = 0; i < count; i++)
				{
					SaveVar var = new SaveVar();
					var.Type = reader.ReadByte();
					if (var.Type == 0)
						break;
					int len = reader.ReadInt32();
					string name = reader.ReadAsciiString(len);
					int size = reader.ReadInt32();
					var.Data = reader.ReadBytes(size);
					vars.Add(name, var);
				}
			}

			public void LogFile(string filePath)
			{
				StreamWriter output = new StreamWriter(filePath);
				output.WriteLine("Castlevania Modio Output");
				output.WriteLine("-----------------------------------------------------");
				foreach (string var in vars.Keys)
				{
					if (vars[var].Type != 'S')
						output.WriteLine(var + " - " + Encoding.ASCII.GetString(vars[var].Data));
				}
				output.Close();
			}

			/// <summary>
			/// Writes from offset 0 in dictionary enumeration order; bytes past the new end keep
			/// their old contents, and name.Length serves as the byte count because ASCII is one
			/// byte per character.
			/// </summary>
			public void Save()
			{
				EndianWriter writer = new EndianWriter(stream, EndianStyle.LittleEndian);
				writer.BaseStream.Position = 0;
				writer.Write(vars.Count);
				foreach (string name in vars.Keys)
				{
					writer.Write(vars[name].Type);
					writer.Write(name.Length);
					writer.WriteAsciiString(name);
					writer.Write(vars[name].Data.Length);
					writer.Write(vars[name].Data);
				}
				writer.Flush();
			}

			/// <summary>
			/// Returns the whole fixed buffer, including any bytes past the last entry written.
			/// </summary>
			public byte[] ToArray()
			{
				return stream.ToArray();
			}

			public float GetFloatVar(string var)
			{
				if (!vars.ContainsKey(var))
					throw new Exception("No such variable " + var);
				SaveVar sVar = vars[var];
				if (sVar.Type != 'N')
					throw new Exception("Type mismatch for variable " + var);
				// The text has a dot whatever the culture, as SetFloatVar writes it.
				return float.Parse(Encoding.ASCII.GetString(sVar.Data), CultureInfo.InvariantCulture);
			}

			public bool GetBoolVar(string var)
			{
				if (!vars.ContainsKey(var))
					throw new Exception("No such variable " + var);
				SaveVar sVar = vars[var];
				if (sVar.Type != 'B')
					throw new Exception("Type mismatch for variable " + var);
				return bool.Parse(Encoding.ASCII.GetString(sVar.Data));
			}

			public string GetStringVar(string var)
			{
				if (!vars.ContainsKey(var))
					throw new Exception("No such variable " + var);
				SaveVar sVar = vars[var];
				if (sVar.Type != 'S')
					throw new Exception("Type mismatch for variable " + var);
				return Encoding.ASCII.GetString(sVar.Data);
			}

			public void SetFloatVar(string var, float value)
			{
				// For example, 1234.5 is stored as the text "1234.500000".
				string sValue = value.ToString("0.000000", CultureInfo.InvariantCulture);
				SaveVar sVar = new SaveVar();
				sVar.Type = (byte)'N';
				sVar.Data = Encoding.ASCII.GetBytes(sValue);
				// Both adding and replacing set the type as well as the data.
				if (!vars.ContainsKey(var))
					vars.Add(var, sVar);
				else
					vars[var] = sVar;
			}

			public void SetBoolVar(string var, bool value)
			{
				string sValue = value.ToString();
				SaveVar sVar = new SaveVar();
				sVar.Type = (byte)'B';
				sVar.Data = Encoding.ASCII.GetBytes(sValue);
				if (!vars.ContainsKey(var))
					vars.Add(var, sVar);
				else
					vars[var] = sVar;
			}

			public void SetStringVar(string var, string value)
			{
				SaveVar sVar = new SaveVar();
				sVar.Type = (byte)'S';
				sVar.Data = Encoding.ASCII.GetBytes(value);
				if (!vars.ContainsKey(var))
					vars.Add(var, sVar);
				else
					vars[var] = sVar;
			}
		}

		public class CastlevaniaSave
		{
			public SaveVars Vars;
			public SaveVars Vars2;
			private CoreIO io;

			public CastlevaniaSave(CoreIO io)
			{
				this.io = io;
				io.Position = 50;
				if (io.Reader.ReadAsciiString(8) != "AutoSave")
					throw new Exception("Invalid save file!");

				Vars = new SaveVars(io.Reader.ReadBytes(524230));
				// The second table starts 58 bytes after the first ends (58 + 524230 = 524288).
				io.Position = 524346;
				Vars2 = new SaveVars(io.Reader.ReadBytes(524230));
			}

			/// <summary>
			/// Adds each byte XORed with the low 8 bits of its own index, two bytes at a time, so
			/// an odd final byte is skipped. For example, {0x05, 0x03} gives (5^0) + (3^1) = 5 + 2
			/// = 7.
			/// </summary>
			private uint Checksum(byte[] data, int length)
			{
				uint word0 = 0, word1 = 0;
				int i;
				for (i = 0; i < length - 1; i += 2)
				{
					byte byte0 = (byte)(data[i + 1] ^ ((i + 1) & 0xff));
					byte byte1 = (byte)(data[i] ^ (i & 0xff));
					word0 += byte0;
					word1 += byte1;
				}

				return word0 + word1;
			}

			public void Save()
			{
				Vars.Save();
				io.Position = 58;
				byte[] newBuf = Vars.ToArray();
				io.Writer.Write(newBuf);
				io.Position = 0;
				// Reading all but the last 4 bytes leaves the position at length - 4, so the
				// checksum is written over the file's final 4 bytes.
				byte[] fileData = io.Reader.ReadBytes((int)io.Length - 4);
				uint checksum = Checksum(fileData, fileData.Length);
				io.Writer.Write(checksum, EndianStyle.LittleEndian);
			}
		}

        public override void AfterOpen()
        {
            save = new CastlevaniaSave(FileIo);
            // The experience value is stored as a float and shown with its default text form.
            experience.Text = save.Vars.GetFloatVar("Player@$ExperiencePoints").ToString();
        }
        public override void BeforeSave()
        {
            // float.Parse throws if the box holds non-numeric text, because this box uses the
            // Normal input style.
            save.Vars.SetFloatVar("Player@$ExperiencePoints", float.Parse(experience.Text));
            save.Save();
        }
	}
}
