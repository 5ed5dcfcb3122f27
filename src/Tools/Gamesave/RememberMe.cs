/*
 * Edits two values in a save whose body is a sequence of named, typed properties: a health value
 * inside the FightState struct and a PMP value inside the PlayerProgress struct. AfterOpen builds
 * a RememberMeSave, which walks the property stream of FileIo. It skips each property by its size
 * fields and remembers the byte offsets of the two integers it is looking for, and their values
 * fill the text boxes. BeforeSave parses the boxes back, and WriteSave overwrites only those two
 * 4-byte slots in place, so AfterOpen must have run first. The Setting and property classes model
 * the same layout, reading each property type and turning it back into bytes.
 */
namespace Modio.Tools.Gamesave
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    using Modio.Core.IO;

    public partial class RememberMe : Tool
    {
        /// <summary>
        /// Created by AfterOpen and written through by BeforeSave; it is null until AfterOpen runs.
        /// </summary>
        private RememberMeSave save;

        /// <summary>
        ///   Initializes a new instance of the <see cref="RememberMe" /> class.
        /// </summary>
        public RememberMe()
            : base("4343082F", "Remember Me", false, "Checkpoint")
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// After opening the tool, load all data for GUI
        /// </summary>
        public override void AfterOpen()
        {
            // The constructor walks the whole property stream, so any exception from parsing, such
            // as an unrecognized nested property type, comes out of AfterOpen before the boxes are
            // filled.
            save = new RememberMeSave(this.FileIo);

            health.Text = save.Health.ToString();
            pmp.Text = save.PMP.ToString();
        }

        /// <summary>
        /// Before saving / injecting hax etc.
        /// </summary>
        public override void BeforeSave()
        {
            // int.Parse throws a FormatException or OverflowException for text that is not a whole
            // number within Int32 range; WriteSave is then never reached, so nothing is written.
            save.Health = int.Parse(health.Text);
            save.PMP = int.Parse(pmp.Text);
            // Both fields are assigned before this call because WriteSave writes whatever Health
            // and PMP hold at that moment.
            save.WriteSave();
        }

        private void coreButton1_Click(object sender, System.EventArgs e)
        {
            // Sets only the health box; the value is below Int32.MaxValue, so int.Parse in
            // BeforeSave accepts it.
            health.Text = "2047483647";
        }

        private void coreButton2_Click(object sender, System.EventArgs e)
        {
            // Same value for the PMP box, which the designer limits to a custom maximum of
            // 2147483647.
            pmp.Text = "2047483647";
        }

        #region save Stractur

        /// <summary>
        /// Reads one name/type/value entry starting at the current position and leaves the stream
        /// just past it; a name of "None" consumes only the length-prefixed name and leaves
        /// Property null.
        /// </summary>
        public class Setting
        {
            public string Name;
            private IProperty Property;
            public Setting(CoreIO io)
            {
                // Every name and type string is stored as a 4-byte length followed by that many
                // bytes, which ReadAsciiString reads.
                int length = io.Reader.ReadInt32();
                Name = io.Reader.ReadAsciiString(length);
                if (Name != "None")
                {
                    int PropertyTypeLength = io.Reader.ReadInt32();
                    string PropertyType = io.Reader.ReadAsciiString(PropertyTypeLength);
                    // Only these six type names are known; any other leaves Property null, so the
                    // Read call below throws a NullReferenceException.
                    switch (PropertyType)
                    {
                        case "BoolProperty":
                            Property = new BoolProperty();
                            break;
                        case "ArrayProperty":
                            Property = new ArrayProperty();
                            break;
                        case "IntProperty":
                            Property = new IntProperty();
                            break;
                        case "StructProperty":
                            Property = new StructProperty();
                            break;
                        case "StrProperty":
                            Property = new StrProperty();
                            break;
                        case "NameProperty":
                        Property = new NameProperty();
                            break;
                    }
                    // Read continues from just after the type string, so each property class must
                    // consume exactly its own payload for the next entry to start at the right
                    // byte.
                    Property.Read(io);
                }
            }
        }
        /// <summary>
        /// To be extened in future for editor
        /// </summary>
        public class IntProperty : IProperty
        {
            private int value;
            private int unk1;
            /// <summary>
            /// Consumes a fixed 12 bytes: a size field, unk1 and the value. This is why
            /// RememberMeSave skips 12 bytes for an IntProperty and finds the value 8 bytes in.
            /// </summary>
            public void Read(CoreIO io)
            {
                io.Reader.ReadInt32();//always 4
                this.unk1 = io.Reader.ReadInt32();
                value = io.Reader.ReadInt32();
            }

            public byte[] ToByteArray()
            {
                // Builds the same 12 bytes by hand, each int high byte first; for example, a value
                // of 1000 (0x3E8) ends the array with 00 00 03 E8.
                return new byte[]{
                    0, 0, 0, 4,
                    (byte)((this.unk1 & 0xFF000000) >> 24),
                    (byte)((this.unk1 & 0xFF0000) >> 16),
                    (byte)((this.unk1 & 0xFF00) >> 8),
                    (byte)(this.unk1 & 0xFF),
                    (byte)((this.value & 0xFF000000) >> 24),
                    (byte)((this.value & 0xFF0000) >> 16),
                    (byte)((this.value & 0xFF00) >> 8),
                    (byte)(this.value & 0xFF)
                };
            }
        }

        public class BoolProperty : IProperty
        {
            private int unk1;
            private bool value;
            /// <summary>
            /// Consumes 9 bytes, two 4-byte ints and a one-byte flag, matching the 9-byte skip in
            /// RememberMeSave.
            /// </summary>
            public void Read(CoreIO io)
            {
                io.Reader.ReadInt32();//always 0
                unk1 = io.Reader.ReadInt32();
                value = io.Reader.ReadBoolean();
            }

            public byte[] ToByteArray()
            {
                // Returns 9 bytes to mirror that layout; only the last byte is set, to 1 for true
                // and 0 for false.
                byte[] data = new byte[9];
                if (value == true)
                {
                    data[8] = 0x1;
                }
                else
                {
                    data[8] = 0x0;
                }

                return data;
            }
        }

        public class ArrayProperty : IProperty
        {
            private byte[] data;
            private int unk1;
            /// <summary>
            /// The first int is the payload length in bytes. The property therefore spans that
            /// length plus the 8 bytes of the two ints, which matches the skip code reading the
            /// length and then advancing 4 + length.
            /// </summary>
            public void Read(CoreIO io)
            {
                int length = io.Reader.ReadInt32();
                unk1 = io.Reader.ReadInt32();
                data = io.Reader.ReadBytes(length);
            }

            public byte[] ToByteArray()
            {
                // The MemoryStream wraps a fixed array sized for two ints plus the payload, so it
                // cannot grow and ToArray returns exactly that many bytes; a 10-byte payload gives
                // 18.
                byte[] outp = new byte[0x8 + data.Length];

                System.IO.MemoryStream outm = new System.IO.MemoryStream(outp);
                EndianWriter outw = new EndianWriter(outm, EndianStyle.BigEndian);
                outw.Write(data.Length);
                outw.Write(unk1);
                outw.Write(data);
                outp = outm.ToArray();
                outw.Close();
                return outp;
            }
        }

        public class StructProperty : IProperty
        {
            private string name;
            private int unk1;
            private List<Setting> settings;
            private byte[] data;
            /// <summary>
            /// Reads the header (body size, unk1 and a length-prefixed type name) and copies the
            /// body into data. It then rewinds to the start of the body so the same bytes can also
            /// be parsed as a list of Settings.
            /// </summary>
            public void Read(CoreIO io)
            {
                int totalSize = io.Reader.ReadInt32();
                unk1 = io.Reader.ReadInt32();
                int typeNameLength = io.Reader.ReadInt32();
                name = io.Reader.ReadAsciiString(typeNameLength);
                data = io.Reader.ReadBytes(totalSize);
                // Rewinding by totalSize puts the stream back at the first body byte, because
                // ReadBytes has just advanced by that amount.
                io.Reader.BaseStream.Position -= totalSize;
                // A Vector body is not parsed as Settings; it is skipped whole, and settings stays
                // null.
                if (name != "Vector")
                {
                    settings = new List<Setting>();
                    // end is the first byte after the body, and Settings are read until the
                    // position reaches or passes it.
                    int end = ((int)io.Position) + totalSize;
                    while (io.Position < end)
                    {
                        Setting set = new Setting(io);
                        settings.Add(set);
                    }
                }
                else
                {
                    // Skips the body after the rewind so that the stream ends just past this
                    // property, as it does in the other branch.
                    io.Position += totalSize;
                }
            }

            public byte[] ToByteArray()
            {
                byte[] outp = new byte[0xD + name.Length + data.Length];

                System.IO.MemoryStream outm = new System.IO.MemoryStream(outp);
                EndianWriter outw = new EndianWriter(outm, EndianStyle.BigEndian);
                // Header ints are written in the order Read consumes them, with the name length
                // written as name.Length + 1.
                outw.Write(data.Length);
                outw.Write(unk1);
                outw.Write(name.Length + 1);
                outw.Write(data);
                outp = outm.ToArray();
                outw.Close();
                return outp;
            }
        }

        public class StrProperty : IProperty
        {
            private string value;
            private int totalSize;
            private int unk1;
            /// <summary>
            /// Reads the total size, unk1 and a length-prefixed string. The total size covers the
            /// string's length field and bytes, which is why the skip code reads it and then
            /// advances 4 + size.
            /// </summary>
            public void Read(CoreIO io)
            {
                totalSize = io.Reader.ReadInt32();
                unk1 = io.Reader.ReadInt32();
                int length = io.Reader.ReadInt32();
                value = io.Reader.ReadAsciiString(length);
            }
            public byte[] ToByteArray()
            {
                // Sized for three 4-byte ints plus value.Length + 1 bytes; for "abc" that is 16.
                // Because the MemoryStream cannot grow past this array, ToArray returns all of it.
                byte[] outp = new byte[13 + value.Length];

                System.IO.MemoryStream outm = new System.IO.MemoryStream(outp);
                EndianWriter outw = new EndianWriter(outm, EndianStyle.BigEndian);
                // The size field counts the 4-byte length field plus the string and one extra
                // byte, which gives 8 for "abc".
                outw.Write(value.Length + 5);
                outw.Write(unk1);
                // The stored string length is one more than the character count, 4 for "abc".
                outw.Write(value.Length + 1);
                outw.Write(value);
                outp = outm.ToArray();
                outw.Close();
                return outp;
            }
        }

        /// <summary>
        /// Same layout and serialization as StrProperty; only the type name in the stream differs.
        /// </summary>
        public class NameProperty : IProperty
        {
            private string value;
            private int totalSize;
            private int unk1;
            public void Read(CoreIO io)
            {
                totalSize = io.Reader.ReadInt32();
                unk1 = io.Reader.ReadInt32();
                int length = io.Reader.ReadInt32();
                value = io.Reader.ReadAsciiString(length);
            }
            public byte[] ToByteArray()
            {
                byte[] outp = new byte[13 + value.Length];

                System.IO.MemoryStream outm = new System.IO.MemoryStream(outp);
                EndianWriter outw = new EndianWriter(outm, EndianStyle.BigEndian);
                outw.Write(value.Length + 5);
                outw.Write(unk1);
                outw.Write(value.Length + 1);
                outw.Write(value);
                outp = outm.ToArray();
                outw.Close();
                return outp;
            }
        }
        /// <summary>
        /// Each property type reads its payload from just after its type string and turns it back
        /// into bytes in the same field order.
        /// </summary>
        public interface IProperty
        {
            void Read(CoreIO io);
            byte[] ToByteArray();
        }
        /// <summary>
        /// Finds and rewrites two integers in the save without modelling the rest of it; every
        /// other property is passed over using its size fields.
        /// </summary>
        public class RememberMeSave
        {
            private CoreIO io;
            public List<Setting> Settings;
            /// <summary>
            /// Stream positions of the two 4-byte values. They are set only when the constructor
            /// meets CurNilinHealth or CurrentPMP as an IntProperty; otherwise they keep the
            /// default of 0, and WriteSave leaves that value unwritten.
            /// </summary>
            private int healthOffset;
            public int Health;
            private int pmpOffset;
            public int PMP;
            /// <summary>
            /// Walks the top-level properties from just past the header until the position equals
            /// the stream length, looking inside only the FightState and PlayerProgress structs.
            /// </summary>
            public RememberMeSave(CoreIO io)
            {
                this.io = io;
                Settings = new List<Setting>();
                this.io.Position = 0x14;
                int save_count = this.io.Reader.ReadInt32();
                // The int at 0x14 gives the length of a block that is skipped together with 20
                // more bytes; with a value of 24 the walk starts at 0x14 + 4 + 24 + 20 = 68.
                this.io.Position += save_count + 20; //save time + unknown ints
                // The loop exits only when the position lands exactly on the end, so every skip
                // must advance by the exact size of its property.
                while (this.io.Position != this.io.Length)
                {
                    int nameNumLength = this.io.Reader.ReadInt32();
                    string name = this.io.Reader.ReadAsciiString(nameNumLength);
                    // A "None" name has no type or payload, so only its name is consumed.
                    if (name != "None")
                    {
                        int propertyTypeLength = this.io.Reader.ReadInt32();
                        string propertyType = this.io.Reader.ReadAsciiString(propertyTypeLength);

                        switch (propertyType)
                        {
                            case "BoolProperty":
                                this.io.Position += 9;
                                break;
                            case "ArrayProperty":
                                int arrayLength = this.io.Reader.ReadInt32();
                                this.io.Position += 4 + arrayLength;
                                break;
                            case "IntProperty":
                                this.io.Position += 12;
                                break;
                            case "StructProperty":
                                // Only these two struct names are searched; any other struct is
                                // skipped whole in the last branch.
                                if (name == "FightState")
                                {
                                    // The struct header holds the body size, unk1 and the
                                    // type-name length. The type name is skipped so that
                                    // fighterEnd is counted from the first body byte.
                                    int fighterSizeBytes = this.io.Reader.ReadInt32();
                                    this.io.Position += 4;
                                    int t = this.io.Reader.ReadInt32();
                                    this.io.Position += t;
                                    int fighterEnd = (int)this.io.Position + fighterSizeBytes;
                                    while (this.io.Position < fighterEnd)
                                    {
                                        int nameSize = this.io.Reader.ReadInt32();
                                        string key = this.io.Reader.ReadAsciiString(nameSize);
                                        if (key != "None")
                                        {
                                            int valueSize = this.io.Reader.ReadInt32();
                                            string save_time = this.io.Reader.ReadAsciiString(valueSize);
                                            // save_time holds the property's type name here; the
                                            // value is taken only when both the key and the type
                                            // match.
                                            if (key == "CurNilinHealth" && save_time == "IntProperty")
                                            {
                                                // Skips the size field and unk1, so the recorded
                                                // offset points straight at the 4-byte value that
                                                // WriteSave later overwrites.
                                                this.io.Position += 8;
                                                this.healthOffset = (int)this.io.Position;
                                                this.Health = this.io.Reader.ReadInt32();
                                            }
                                            else
                                            {
                                                // Every other nested property is skipped with the
                                                // same size rules as at the top level; a
                                                // StructProperty is skipped as body size plus
                                                // type-name length, without looking inside.
                                                switch (save_time)
                                                {
                                                    case "BoolProperty":
                                                        this.io.Position += 9;
                                                        break;
                                                    case "ArrayProperty":
                                                        int innerArrayLength = this.io.Reader.ReadInt32();
                                                        this.io.Position += 4 + innerArrayLength;
                                                        break;
                                                    case "IntProperty":
                                                        this.io.Position += 12;
                                                        break;
                                                    case "NameProperty":
                                                        int strLength = this.io.Reader.ReadInt32();
                                                        this.io.Position += 4 + strLength;
                                                        break;
                                                    case "StrProperty":
                                                        int strLength2 = this.io.Reader.ReadInt32();
                                                        this.io.Position += 4 + strLength2;
                                                        break;
                                                    case "StructProperty":
                                                        int x = this.io.Reader.ReadInt32();
                                                        this.io.Position += 4;
                                                        int x2 = this.io.Reader.ReadInt32();
                                                        this.io.Position += x + x2;
                                                        break;
                                                    default:
                                                        // An unknown nested type throws here, which aborts
                                                        // the constructor and therefore AfterOpen.
                                                        throw new System.Exception("Unrecognized property type!");
                                                }
                                            }
                                        }
                                    }

                                }
                                else if (name == "PlayerProgress")
                                {
                                    // Handles the header the same way as the FightState branch,
                                    // with t2 as the body size; the walk looks for CurrentPMP.
                                    int t2 = this.io.Reader.ReadInt32();
                                    this.io.Position += 4;
                                    int t = this.io.Reader.ReadInt32();
                                    this.io.Position += t;
                                    int playerProgressEnd = (int)this.io.Position + t2;
                                    while (this.io.Position < playerProgressEnd)
                                    {
                                        int nameSize = this.io.Reader.ReadInt32();
                                        string key = this.io.Reader.ReadAsciiString(nameSize);
                                        if (key != "None")
                                        {
                                            int valueSize = this.io.Reader.ReadInt32();
                                            string save_time = this.io.Reader.ReadAsciiString(valueSize);
                                            if (key == "CurrentPMP" && save_time == "IntProperty")
                                            {
                                                this.io.Position += 8;
                                                this.pmpOffset = (int)this.io.Position;
                                                // If CurrentPMP appears more than once, the last
                                                // match wins, because each match overwrites both
                                                // pmpOffset and PMP.
                                                this.PMP = this.io.Reader.ReadInt32();
                                            }
                                            else
                                            {
                                                switch (save_time)
                                                {
                                                    case "BoolProperty":
                                                        this.io.Position += 9;
                                                        break;
                                                    case "ArrayProperty":
                                                        int innerArrayLength = this.io.Reader.ReadInt32();
                                                        this.io.Position += 4 + innerArrayLength;
                                                        break;
                                                    case "IntProperty":
                                                        this.io.Position += 12;
                                                        break;
                                                    case "NameProperty":
                                                        int strLength = this.io.Reader.ReadInt32();
                                                        this.io.Position += 4 + strLength;
                                                        break;
                                                    case "StrProperty":
                                                        int strLength2 = this.io.Reader.ReadInt32();
                                                        this.io.Position += 4 + strLength2;
                                                        break;
                                                    case "StructProperty":
                                                        int x = this.io.Reader.ReadInt32();
                                                        this.io.Position += 4;
                                                        int x2 = this.io.Reader.ReadInt32();
                                                        this.io.Position += x + x2;
                                                        break;
                                                    default:
                                                        throw new System.Exception("Unrecognized property type!");
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Any other struct is skipped after its 4-byte unk1 by body
                                    // size t plus type-name length t2.
                                    int t = this.io.Reader.ReadInt32();
                                    this.io.Position += 4;
                                    int t2 = this.io.Reader.ReadInt32();
                                    this.io.Position += t + t2;
                                }
                                break;
                            case "StrProperty":
                                // Str and Name properties are skipped as unk1 plus the total size
                                // read first.
                                int strPropertyLength = this.io.Reader.ReadInt32();
                                this.io.Position += 4 + strPropertyLength;
                                break;
                            case "NameProperty":
                                int strLength3 = this.io.Reader.ReadInt32();
                                this.io.Position += 4 + strLength3;
                                break;
                        }


                    }

                }


            }

            /// <summary>
            /// Overwrites only the two recorded 4-byte slots in place, leaving the file length and
            /// all other bytes unchanged; a slot whose offset the constructor never set is skipped.
            /// </summary>
            public void WriteSave()
            {
                if (healthOffset != 0)
                {
                    this.io.Position = healthOffset;
                    this.io.Writer.Write(this.Health);
                }
                if (pmpOffset != 0)
                {
                    this.io.Position = pmpOffset;
                    this.io.Writer.Write(this.PMP);
                }
            }
        }
        #endregion
    }
}
