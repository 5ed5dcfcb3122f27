/*
 * Builds saves and profile packages byte by byte with CoreIO writers, wraps them in packages,
 * opens the matching tool through the ToolDriver helpers, reads its controls, edits them, saves,
 * and then checks the stored bytes, checksums and a reopened tool's text. GPD files are assembled
 * from records by Gpd: a header, a table of allocated sections, one free section, then the record
 * bodies. Profile tools keep their data in three title-specific setting records of a title GPD.
 * TitleProfile writes those records and TitleSpecific reads each one back. The final test runs a
 * local server, points the client at it through environment variables, and restores them in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Modio.Core;
using Modio.Core.Classes;
using Modio.Core.Controls;
using Modio.Core.IO;
using Modio.Core.Xbox;
using Modio.Core.Xbox.STFSBackend;
using Modio.Stubs;
using Modio.Tools;
using Xunit;
using static Modio.Tests.ToolDriver;

namespace Modio.Tests
{
    /// <summary>
    /// Game tools N to Z and the profile tools on saves and profiles built from each tool's own
    /// reading code. A package is opened as FilePage opens it (ToolList.GetTools, a ToolShell,
    /// then the page closes the package), the tab shows the save's values, an edit is saved with the
    /// shell's Save button (a VIP-only tool is refused by the shell and driven as the shell drives
    /// it), and the file is checked and reopened.
    /// </summary>
    public class GameToolsNZTests
    {
        /// <summary>
        /// Shorthand for the little-endian buffers below; other buffers use the big-endian default
        /// of Blank and At.
        /// </summary>
        const EndianStyle LE = EndianStyle.LittleEndian;

        #region Host

        /// <summary>
        /// Wraps the named files into a profile package under title id 0xFFFE07D1 and returns its
        /// path, which callers pass to Open and Data. The dashboard GPD is named "FFFE07D1.gpd" to
        /// match that id.
        /// </summary>
        static string Profile(Dictionary<string, byte[]> gpds)
        {
            return TestPackages.Create(0xFFFE07D1, ContentTypes.Profile, gpds);
        }

        /// <summary>
        /// Sets Checked directly on the named CoreCheckBox, so the tool sees the change without a
        /// click being simulated.
        /// </summary>
        static void Check(Tool tool, string field)
        {
            Get<CoreCheckBox>(tool, field).Checked = true;
        }

        /// <summary>
        /// Big-endian by default, so values written through Blank's big-endian writer read back
        /// unchanged.
        /// </summary>
        static EndianReader At(byte[] data, long position, EndianStyle style = EndianStyle.BigEndian)
        {
            CoreIO io = new CoreIO(data, style);
            io.Position = position;
            return io.Reader;
        }

        /// <summary>
        /// Moves the shared stream and returns its writer. Later io.Writer.Write calls continue
        /// straight after the value written here, and several tests use that to place neighbouring
        /// fields.
        /// </summary>
        static EndianWriter At(CoreIO io, long position)
        {
            io.Position = position;
            return io.Writer;
        }

        /// <summary>
        /// The zero-filled prefix of a save. Some tests set Position to this size and keep writing,
        /// which appends after the prefix.
        /// </summary>
        static CoreIO Blank(int size, EndianStyle style = EndianStyle.BigEndian)
        {
            return new CoreIO(new byte[size], style);
        }

        #endregion

        #region Profiles

        /// <summary>
        /// Serialises one record on its own so its length is known before Gpd lays out the offsets.
        /// </summary>
        static byte[] Record(ISection record)
        {
            CoreIO io = new CoreIO();
            record.Save(io.Writer);
            return io.ToArray();
        }

        /// <summary>
        /// Writes six header ints, with the record count as the third and fourth and 1 as the last
        /// two. Next come one AllocatedSection per record, a single FreeSection, and the bodies in
        /// the same order as the table.
        /// </summary>
        static byte[] Gpd(params (Namespace ns, long id, ISection record)[] sections)
        {
            CoreIO io = new CoreIO();
            byte[][] data = sections.Select(s => Record(s.record)).ToArray();
            foreach (int value in new[] { 0x58444246, 0x10000, data.Length, data.Length, 1, 1 })
                io.Writer.Write(value);
            // Offsets are relative to the start of the body area. Bodies of 20 and 12 bytes get
            // offsets 0 and 20, and the free section then starts at 32.
            int offset = 0;
            for (int i = 0; i < data.Length; i++)
            {
                new AllocatedSection() { Namespace = sections[i].ns, Id = sections[i].id, Offset = offset, Size = data[i].Length }.Save(io.Writer);
                offset += data[i].Length;
            }
            // The free section covers everything from the used length up to 0xFFFFFFFF. With
            // offset 32 its size is 0xFFFFFFDF.
            new FreeSection() { Offset = offset, Size = 0xFFFFFFFF - (uint)offset }.Save(io.Writer);
            foreach (byte[] d in data)
                io.Writer.Write(d);
            return io.ToArray();
        }

        /// <summary>
        /// Lists the given ids under one namespace, each with SyncId 1.
        /// </summary>
        static IndexRecord Index(Namespace ns, params long[] ids)
        {
            IndexRecord index = new IndexRecord(ns);
            foreach (long id in ids)
                index.Records.Add(new IndexRecord.Record() { Id = id, SyncId = 1 });
            return index;
        }

        /// <summary>
        /// NextSync 2 is one past LastSync 1, and the server sync time is the earliest file time.
        /// </summary>
        static SyncRecord Sync(Namespace ns)
        {
            return new SyncRecord(ns) { NextSync = 2, LastSync = 1, ServerSyncTime = DateTime.FromFileTimeUtc(0) };
        }

        /// <summary>
        /// The id is narrowed to int for SettingId. Every id passed here fits in 32 bits.
        /// </summary>
        static SettingRecord Setting(long id, SettingRecord.DataTypes type, object value)
        {
            SettingRecord setting = new SettingRecord() { SettingId = (int)id, SettingType = type };
            setting.SetValue(value);
            return setting;
        }

        /// <summary>
        /// The sections of the three title-specific settings of a title GPD.
        /// </summary>
        static List<(Namespace, long, ISection)> TitleSpecificSections(params byte[][] parts)
        {
            // Sorted in descending order, so parts[0] goes to the largest setting id.
            // TitleSpecific asks for slot n as 0x63E84000 - n, so slot 1 reads back parts[0]
            // whenever the enum holds those three ids, which the round trips below rely on.
            long[] ids = Enum.GetValues(typeof(ProfilePackageExtender.Settings)).Cast<int>().Select(i => (long)i).OrderByDescending(i => i).ToArray();
            // Each part becomes a Binary setting. parts needs at least one entry per enum value,
            // or parts[i] goes out of range.
            var sections = ids.Select((id, i) => (Namespace.Setting, id, (ISection)Setting(id, SettingRecord.DataTypes.Binary, parts[i]))).ToList();
            // The same index and sync pair that every GPD built here carries, at ids above the
            // 32-bit range.
            sections.Add((Namespace.Setting, 0x100000000, Index(Namespace.Setting, ids)));
            sections.Add((Namespace.Setting, 0x200000000, Sync(Namespace.Setting)));
            return sections;
        }

        /// <summary>
        /// A profile whose title GPD holds the three title-specific settings.
        /// </summary>
        static string TitleProfile(string titleId, params byte[][] parts)
        {
            // The title GPD, named after the title id, is the only file in this profile.
            return Profile(new Dictionary<string, byte[]> { { titleId + ".gpd", Gpd(TitleSpecificSections(parts).ToArray()) } });
        }

        static byte[] TitleSpecific(string file, string titleId, int slot)
        {
            Package package = new Package(file);
            // Slot 1, 2 or 3 selects the setting 0x63E84000 minus the slot.
            byte[] data = new ProfilePackageExtender(package).GetTitleSavedData(titleId, (ProfilePackageExtender.Settings)(0x63E84000 - slot));
            package.Close();
            return data;
        }

        #endregion

        #region Game saves

        /// <summary>
        /// Shared by two tests that differ only in offsets. The skill value is stored as an Int64
        /// of 400 and shown as "100". An edit to 250 is stored as 1000, so the tool divides by four
        /// when reading and multiplies by four when writing.
        /// </summary>
        static void SkillAndFans(string titleId, int skillOffset, int fansOffset)
        {
            // Sized so that the fans int is the last four bytes. In both callers the fans offset
            // lies past the skill offset.
            CoreIO io = Blank(fansOffset + 4);
            At(io, skillOffset).Write(400L);
            At(io, fansOffset).Write(7);
            // The hex title id string is parsed to the uint that SavedGame takes.
            string file = SavedGame(Convert.ToUInt32(titleId, 16), "save", io.ToArray());

            Tool tool = Open<Tool>(file);
            Assert.Equal("100", Text(tool, "txtSkillPoints"));
            Assert.Equal("7", Text(tool, "txtFans"));
            Set(tool, "txtSkillPoints", "250");
            Set(tool, "txtFans", "9");
            Save(tool);

            byte[] data = Data(file, "save");
            Assert.Equal(1000L, At(data, skillOffset).ReadInt64());
            Assert.Equal(9, At(data, fansOffset).ReadInt32());
            // The CRC32 with seed 0 covers everything after the first four bytes and is stored
            // big-endian at offset 0.
            Assert.Equal(data.Skip(4).ToArray().CRC32(0u), At(data, 0).ReadUInt32());
            // Reopening reads the stored 1000 and shows it as 250 again.
            Assert.Equal("250", Text(Open<Tool>(file), "txtSkillPoints"));
        }

        [Fact]
        public void NBA2K13EditsSkillPointsAndFansAndRedoesTheCrc()
        {
            SkillAndFans("545408A2", 0x684358, 0x68835C);
        }

        [Fact]
        public void NBA2K14EditsSkillPointsAndFansAndRedoesTheCrc()
        {
            SkillAndFans("545408B0", 0x7004FF, 0x70455F);
        }

        [Fact]
        public void NarutoStorm3EditsRyoHeroLegendAndUnlocksCharacters()
        {
            // Ryo sits at 0x130. Hero is at 0x19E94 with legend straight after it at 0x19E98. The
            // buffer ends at 0x1BEB0, so its last 16 bytes start at 0x1BEA0.
            CoreIO io = Blank(0x1BEB0);
            At(io, 0x130).Write(500);
            At(io, 0x19E94).Write(3);
            io.Writer.Write(4);
            string file = SavedGame(0x4E4D085C, "STORM3.S", io.ToArray());

            // vip: true makes the driver open this VIP-only tool the way the shell drives it.
            Tool tool = Open<Tools.Gamesave.NarutoStorm3>(file, vip: true);
            Assert.Equal(new[] { "500", "3", "4" }, new[] { "ryo", "hero", "legend" }.Select(f => Text(tool, f)));
            Set(tool, "ryo", "900");
            Check(tool, "unlockCharsChkBx");
            Save(tool);

            byte[] data = Data(file, "STORM3.S");
            Assert.Equal(900, At(data, 0x130).ReadInt32());
            // Unlocking characters fills the last 16 bytes of the save with 0xFF.
            Assert.All(data.Skip(0x1BEA0).Take(16), b => Assert.Equal(0xFF, b));
            Assert.Equal("900", Text(Open<Tools.Gamesave.NarutoStorm3>(file, vip: true), "ryo"));
        }

        [Fact]
        public void NeedForSpeedRivalsShowsTheCreditsOfItsEncryptedStats()
        {
            // Two stat containers, one for racer credits and one for cop credits, each holding a
            // value string.
            string json = "{\"T_USERSTATCONTAINERS\":[{\"C\":\"RacerCredits\",\"S\":[{\"V\":\"1500\"}]},{\"C\":\"CopCredits\",\"S\":[{\"V\":\"700\"}]}]}";
            byte[] plain = Encoding.ASCII.GetBytes(json + "1234");
            // The payload is the CRC32 of the plain text, then the Blowfish-encrypted plain text,
            // then ten zero bytes.
            byte[] payload = plain.CRC32().Append(plain.BlowfishEncrypt("2391F201B36C85E81B1272D690FFA545".HexStringToBytes())).Append(new byte[10]);
            CoreIO io = new CoreIO();
            // Seven header ints make 28 bytes, so the second int is the total file length and the
            // fourth the payload length.
            foreach (int value in new[] { 0x4D433032, 28 + payload.Length, 0, payload.Length, 0, 0, 0 })
                io.Writer.Write(value);
            io.Writer.Write(payload);
            string file = SavedGame(0x454109C6, "save", io.ToArray());
            Desktop();

            Tool tool = null;
            // Opening shows a message whose text is "True". The tool captured in the lambda still
            // fills both credit boxes.
            Assert.Equal("True", MessageShown(() => tool = Open<Tools.Gamesave.NeedForSpeedRivals>(file)));
            Assert.Equal("1500", Text(tool, "txtRacerCredits"));
            Assert.Equal("700", Text(tool, "txtCopCredits"));
        }

        [Fact]
        public void NinjaGaidenRazorsEdgeEditsKarmaHealthAndMana()
        {
            // Karma is at 0x11F8, Ryu at 0x121C and Ayane straight after at 0x1220, where the
            // buffer ends. Mana is a float at 0xDA8 and health follows at 0xDAC.
            CoreIO io = Blank(0x1224);
            At(io, 0x11F8).Write(10);
            At(io, 0x121C).Write(20);
            io.Writer.Write(30);
            At(io, 0xDA8).Write(50f);
            io.Writer.Write(100f);
            string file = SavedGame(0x4B5607E4, "save", io.ToArray());

            Tool tool = Open<Tools.Gamesave.NinjaGaidenRazorsEdge>(file);
            Assert.Equal(new[] { "10", "30", "20", "100", "50" }, new[] { "txtKarma", "txtAyane", "txtRyu", "txtHealth", "txtMana" }.Select(f => Text(tool, f)));
            Set(tool, "txtAyane", "31");
            Set(tool, "txtHealth", "200");
            Save(tool);

            byte[] data = Data(file, "save");
            Assert.Equal(31, At(data, 0x1220).ReadInt32());
            Assert.Equal(200f, At(data, 0xDAC).ReadSingle());
            Assert.Equal("200", Text(Open<Tools.Gamesave.NinjaGaidenRazorsEdge>(file), "txtHealth"));
        }

        [Fact]
        public void PainKillerEditsAmmoHealthAndShieldsInPlace()
        {
            // Skipped sections of length 0, then one weapon whose name length counts its zero byte.
            CoreIO io = Blank(143);
            // At 143 sits a weapon count of 1, then the length-prefixed name, then the ammo int.
            // The assertion puts ammo at 157, so the count and the name take 14 bytes.
            io.Position = 143;
            io.Writer.Write(1);
            Str(io, "W_Gun\0");
            io.Writer.Write(30);
            // Ten plus 191 zero bytes lead from 161 to health at 362. Shields follow at 366, and
            // another int of 7 sits at 370.
            io.Writer.Write(new byte[10 + 191]);
            foreach (int value in new[] { 80, 40, 7 })
                io.Writer.Write(value);
            string file = SavedGame(0x354807D1, "PKCheckpoint0.sav", io.ToArray());

            Tool tool = Open<Tools.Gamesave.PainKiller>(file);
            // The stored name "W_Gun\0" is listed as "Gun".
            Assert.Equal("Gun", Get<ComboBox>(tool, "wpnCmb").Items[0]);
            Assert.Equal(new[] { "30", "80", "40" }, new[] { "ammo", "health", "sheilds" }.Select(f => Text(tool, f)));
            Set(tool, "ammo", "99");
            Set(tool, "health", "120");
            Save(tool);

            byte[] data = Data(file, "PKCheckpoint0.sav");
            // The edit is written in place: the length is unchanged, and the int of 7 after the
            // shields keeps its value.
            Assert.Equal(io.Length, data.Length);
            Assert.Equal(99, At(data, 157).ReadInt32());
            Assert.Equal(120, At(data, 362).ReadInt32());
            Assert.Equal(7, At(data, 370).ReadInt32());
            Assert.Equal("120", Text(Open<Tools.Gamesave.PainKiller>(file), "health"));
        }

        /// <summary>
        /// Writes a marker byte of 1, the key as an ASCII C string, and a type byte. As written
        /// here, type 7 is followed by an int entry count, 2 by a float, 5 by a ushort, 4 by a byte
        /// and 6 by a bool.
        /// </summary>
        static void Key(CoreIO io, string key, byte type)
        {
            io.Writer.Write((byte)1);
            io.Writer.WriteAsciiCString(key);
            io.Writer.Write(type);
        }

        [Fact]
        public void Payday2EditsCashUnlocksWeaponsAndRedoesTheMd5()
        {
            CoreIO io = new CoreIO(LE);
            io.Writer.Write(new byte[] { 0xA, 0, 0, 0, 7 });
            // Four top-level entries: money, skill tree, experience and the black market chain.
            io.Writer.Write(4);
            Key(io, "moneymanager", 7);
            io.Writer.Write(2);
            Key(io, "total", 2);
            // 12345678 is below 2^24, so the float holds it exactly and the box shows "12345678".
            io.Writer.Write(12345678f);
            Key(io, "offshore", 5);
            io.Writer.Write((ushort)300);
            Key(io, "skilltreemanager", 7);
            io.Writer.Write(1);
            Key(io, "points", 4);
            io.Writer.Write((byte)12);
            Key(io, "experiencemanager", 7);
            io.Writer.Write(1);
            Key(io, "level", 4);
            io.Writer.Write((byte)50);
            // Each of these three keys opens a table of one entry, so "unlocked" is nested three
            // levels deep.
            foreach (string key in new[] { "blackmarket", "weapons", "amcar" })
            {
                Key(io, key, 7);
                io.Writer.Write(1);
            }
            Key(io, "unlocked", 6);
            io.Writer.Write(false);
            // Room for the trailing 16-byte MD5.
            io.Writer.Write(new byte[16]);
            string file = SavedGame(0x464F0800, "INFO.BIN", io.ToArray());

            Tool tool = Open<Tools.Gamesave.Payday2>(file, vip: true);
            Assert.Equal(new[] { "12345678", "12", "50", "300" }, new[] { "txtCash", "txtPoints", "txtLevel", "txtOffshore" }.Select(f => Text(tool, f)));
            Set(tool, "txtCash", "2500");
            Check(tool, "coreCheckBox1");
            Save(tool);

            byte[] data = Data(file, "INFO.BIN");
            // The MD5 covers the bytes from offset 4 up to the last 16, so length minus 20 bytes,
            // and is stored in the last 16.
            Assert.Equal(data.Skip(4).Take(data.Length - 20).ToArray().MD5(), data.Skip(data.Length - 16).ToArray());
            // Ticking the unlock box turned the nested "unlocked" bool from 0 to 1.
            Assert.EndsWith("unlocked\0\x06\x01", Encoding.ASCII.GetString(data, 0, data.Length - 16));
            Assert.Equal("2500", Text(Open<Tools.Gamesave.Payday2>(file, vip: true), "txtCash"));
        }

        [Fact]
        public void PortalStillAliveEditsTheControllerBinds()
        {
            // CRLF line endings. B has no bind, and the sensitivity line is a setting rather than
            // a bind.
            string cfg = "unbindall\r\nbind \"A_BUTTON\" \"upgrade_portalgun\"\r\nbind \"Y_BUTTON\" \"give weapon_portalgun\"\r\nsensitivity \"3\"\r\n";
            string file = SavedGame(0x58410960, "portal_config.cfg", Encoding.ASCII.GetBytes(cfg));

            Tool tool = Open<Tools.Gamesave.PortalStillAlive>(file);
            // An unbound button shows "None".
            Assert.Equal(new[] { "upgrade_portalgun", "None", "give weapon_portalgun" }, new[] { "cmbA_BUTTON", "cmbB_BUTTON", "cmbY_BUTTON" }.Select(f => Text(tool, f)));
            ListView list = Get<ListView>(tool, "listView1");
            Assert.Equal(3, list.Items.Count);
            // Per the final assertions, index 0 of B's list is "fire_rocket_projectile" and index
            // 1 of Y's is the turret toggle command.
            Get<ComboBox>(tool, "cmbB_BUTTON").SelectedIndex = 0;
            Get<ComboBox>(tool, "cmbY_BUTTON").SelectedIndex = 1;
            // The sensitivity row, a setting rather than a bind, clicked in place of the first row
            // and edited on the Advanced tab (a list view takes a selection once its window exists).
            list.Handle.ToString();
            list.Items[0].Selected = false;
            list.Items[2].Selected = true;
            Set(tool, "txtValue", "5");
            // Invoked through reflection so the value in txtValue is committed as leaving the box
            // would commit it. All comes from ToolDriver.
            typeof(Control).GetMethod("OnLeave", All).Invoke(Get<Control>(tool, "txtValue"), new object[] { EventArgs.Empty });
            Save(tool);

            // Y's command is replaced in its line, the new B bind goes after the existing binds
            // just before the sensitivity line, sensitivity becomes 5, and the rest of the file is
            // unchanged.
            Assert.Equal(cfg.Replace("give weapon_portalgun", "ent_fire npc_portal_turret_floor toggle").Replace("sensitivity \"3", "bind \"B_BUTTON\" \"fire_rocket_projectile\"\r\nsensitivity \"5"), Encoding.ASCII.GetString(Data(file, "portal_config.cfg")));
            tool = Open<Tools.Gamesave.PortalStillAlive>(file);
            Assert.Equal(new[] { "fire_rocket_projectile", "ent_fire npc_portal_turret_floor toggle" }, new[] { "cmbB_BUTTON", "cmbY_BUTTON" }.Select(f => Text(tool, f)));
        }

        [Fact]
        public void RememberMeEditsHealthAndPmpInTheirStructs()
        {
            // A zero prefix of 0x2C bytes, then two struct properties, each wrapping one
            // IntProperty. The value is the last int of each, so PMP is the last four bytes of the
            // file.
            CoreIO io = Blank(0x2C);
            io.Position = 0x2C;
            foreach (var s in new[] { ("FightState", "CurNilinHealth", 250), ("PlayerProgress", "CurrentPMP", 1200) })
            {
                Str(io, s.Item1, "StructProperty");
                // The struct's size field is derived from the property name's length. For
                // "CurrentPMP" it is 4 + 10 + 4 + 11 + 12 = 41.
                io.Writer.Write(4 + s.Item2.Length + 4 + 11 + 12);
                io.Writer.Write(0);
                Str(io, "", s.Item2, "IntProperty");
                foreach (int value in new[] { 4, 0, s.Item3 })
                    io.Writer.Write(value);
            }
            string file = SavedGame(0x4343082F, "Checkpoint", io.ToArray());

            Tool tool = Open<Tools.Gamesave.RememberMe>(file);
            Assert.Equal("250", Text(tool, "health"));
            Assert.Equal("1200", Text(tool, "pmp"));
            Set(tool, "pmp", "5000");
            Save(tool);

            Assert.Equal(5000, At(Data(file, "Checkpoint"), io.Length - 4).ReadInt32());
            Assert.Equal("5000", Text(Open<Tools.Gamesave.RememberMe>(file), "pmp"));

            // A save whose FightState lacks the health integer keeps its first bytes.
            byte[] noHealth = io.ToArray();
            // Changes the first byte and the first letter of "CurNilinHealth". The name no longer
            // matches, so the box shows "0", and saving still has to reproduce every byte, the
            // changed first byte included.
            noHealth[0] = 1;
            noHealth[Encoding.ASCII.GetString(noHealth).IndexOf("CurNilinHealth")] = (byte)'M';
            file = SavedGame(0x4343082F, "Checkpoint", noHealth);
            tool = Open<Tools.Gamesave.RememberMe>(file);
            Assert.Equal("0", Text(tool, "health"));
            Save(tool);
            Assert.Equal(noHealth, Data(file, "Checkpoint"));
        }

        [Fact]
        public void ResidentEvilRevelationsEditsBpAndXp()
        {
            // BP at 0xDD42 and XP straight after at 0xDD46, where the buffer ends.
            CoreIO io = Blank(0xDD4A);
            At(io, 0xDD42).Write(11);
            io.Writer.Write(22);
            string file = SavedGame(0x43430833, "save", io.ToArray());

            Tool tool = Open<Tools.Gamesave.ResidentEvilRevelations>(file);
            Assert.Equal("11", Text(tool, "txtBP"));
            Assert.Equal("22", Text(tool, "txtXP"));
            Set(tool, "txtXP", "33");
            Save(tool);

            Assert.Equal(33, At(Data(file, "save"), 0xDD46).ReadInt32());
            Assert.Equal("33", Text(Open<Tools.Gamesave.ResidentEvilRevelations>(file), "txtXP"));
        }

        [Fact]
        public void ResidentEvilOrcShowsTheSaveTimeOfItsRecord()
        {
            // Four block entries; entry 3 holds one 12-byte record right after the table.
            CoreIO io = Blank(0xC + 80 + 12);
            // The entry count of 4 is at offset 8. The table starts at 0xC with 20-byte entries,
            // so entry 3 begins at 0xC + 60.
            At(io, 8).Write(4);
            At(io, 0xC + 60).Write(3);
            foreach (int value in new[] { 1, 0x5C, 12 })
                io.Writer.Write(value);
            // The record starts at 0x5C, which is 0xC + 80, just past the table. The value 3600 is
            // eight bytes into it and is the text of the message shown on opening.
            At(io, 0x5C).Write(0xB8485450);
            At(io, 0x64).Write(3600);
            string file = SavedGame(0x4343081D, "save", io.ToArray());

            Assert.Equal("3600", MessageShown(() => Open<Tools.Gamesave.ResientEvilORC>(file)));
        }

        [Fact]
        public void SplinterCellBlacklistEditsBothMoneyRecords()
        {
            CoreIO io = Blank(16);
            io.Position = 16;
            // Each record is a size, a value when the size is non-zero, and an id; a size of 0
            // with id 0 ends the list. The two money values land at 20 and 32.
            foreach (uint id in new uint[] { 4213833391, 1529301092, 0 })
            {
                io.Writer.Write(id == 0 ? 0 : 4);
                if (id != 0)
                    io.Writer.Write(7000);
                io.Writer.Write(id);
            }
            string file = SavedGame(0x555308B6, "save", io.ToArray());

            Tool tool = Open<Tools.Gamesave.SCBlacklist>(file);
            Assert.Equal("7000", Text(tool, "txtMoney1"));
            Set(tool, "txtMoney1", "123456");
            Save(tool);

            byte[] data = Data(file, "save");
            // Editing the first money box rewrote both records.
            Assert.Equal(123456, At(data, 20).ReadInt32());
            Assert.Equal(123456, At(data, 32).ReadInt32());
            Assert.Equal("123456", Text(Open<Tools.Gamesave.SCBlacklist>(file), "txtMoney1"));
        }

        [Fact]
        public void SaintsRow4EditsXpLevelAndPowersAndRedoesTheChecksum()
        {
            CoreIO io = Blank(99888);
            // XP is written at both 34728 and 52816. The level stored at 52824 is 4 and shown as
            // "5", so it is stored one lower. The bool at 99880 is read as telekinesis.
            At(io, 34728).Write(500);
            At(io, 52816).Write(500);
            At(io, 52824).Write(4);
            At(io, 54568).Write(1000);
            At(io, 99880).Write(true);
            string file = SavedGame(0x4B4D07F6, "save", io.ToArray());

            Tool tool = Open<Tools.Gamesave.SaintRow4>(file, vip: true);
            Assert.Equal(new[] { "5", "500", "1000" }, new[] { "level", "xp", "cache" }.Select(f => Text(tool, f)));
            Assert.True(Get<CoreCheckBox>(tool, "telekinesis").Checked);
            Set(tool, "xp", "800");
            Set(tool, "level", "10");
            Check(tool, "stomp");
            Save(tool);

            byte[] data = Data(file, "save");
            // Both XP copies get 800, and level 10 is stored as 9.
            Assert.Equal(new[] { 800, 800, 9 }, new[] { 34728, 52816, 52824 }.Select(o => At(data, o).ReadInt32()));
            // Ticking stomp set the byte after telekinesis.
            Assert.Equal(1, data[99881]);
            // The CRC32 with seed 0 over everything after the first four bytes is stored at offset
            // 0.
            Assert.Equal(data.Skip(4).ToArray().CRC32(0u), At(data, 0).ReadUInt32());
            Assert.Equal("10", Text(Open<Tools.Gamesave.SaintRow4>(file, vip: true), "level"));
        }

        [Fact]
        public void SkyrimShowsTheMoneyOfThePlayerChangeForm()
        {
            // Signature, an all-zero header (no screenshot), form version, no plugins, the
            // location table, then two change forms, the second the player's (RefID 40 00 14).
            // The money follows the body's RefID, six position floats (the second 1.5) and eight
            // more bytes.
            CoreIO body = Blank(40, LE);
            // The RefID takes bytes 0 to 2, so the position floats start at 3 and the second one
            // is at 7. Money sits at 35, which is 3 + 24 + 8.
            At(body, 7).Write(1.5f);
            At(body, 35).Write(777);
            byte[] packed = body.ToArray().ZLIBCompress();
            // The change forms start at 169: 13 signature bytes, 56 header bytes, ten ints and 60
            // more bytes. This sum is the end of the file, after two 11-byte form headers and the
            // packed body.
            int forms = 169 + 11 + 11 + packed.Length;
            CoreIO io = new CoreIO(LE);
            io.Writer.WriteAsciiString("TESV_SAVEGAME");
            io.Writer.Write(new byte[50]);
            io.Writer.Write((byte)74);
            io.Writer.Write(new byte[5]);
            foreach (int value in new[] { 0, 0, 169, 169, 169, forms, 0, 0, 0, 2 })
                io.Writer.Write(value);
            io.Writer.Write(new byte[60 + 11]);
            // Six zero bytes follow the player RefID, then the packed length and the unpacked
            // length of 40. The packed length must fit in one byte for this cast.
            io.Writer.Write(new byte[] { 0x40, 0, 0x14, 0, 0, 0, 0, 0, 0, (byte)packed.Length, 40 });
            io.Writer.Write(packed);
            string file = SavedGame(0x425307E6, "save", io.ToArray());

            Assert.Equal("777", MessageShown(() => Open<Tools.Gamesave.Skyrim>(file)));
        }

        [Fact]
        public void SleepingDogsEditsMoneyAndPointsAndRedoesTheCrc()
        {
            CoreIO io = Blank(9784);
            // The two header ints. The training points are written at 9604, 9608 and 9612, and
            // money at 9776.
            io.Writer.Write(1413689393);
            io.Writer.Write(262146);
            At(io, 9604).Write(1);
            io.Writer.Write(2);
            io.Writer.Write(3);
            At(io, 9776).Write(5000);
            string file = SavedGame(0x53510811, "save", io.ToArray());

            Tool tool = Open<Tools.Gamesave.SleepingDogs>(file);
            Assert.Equal(new[] { "5000", "1", "2", "3" }, new[] { "nudMoney", "nudMeleeTrainingPoints", "nudTriadUpgradePoints", "nudCopUpgradePoints" }.Select(f => Text(tool, f)));
            Set(tool, "nudMoney", "9000");
            Save(tool);

            byte[] data = Data(file, "save");
            Assert.Equal(9000, At(data, 9776).ReadInt32());
            // The CRC32 with seed 0 covers bytes 52 up to the last four, that is length minus 56
            // bytes, and is stored in the last four bytes.
            Assert.Equal(data.Skip(52).Take(data.Length - 56).ToArray().CRC32(0u), At(data, data.Length - 4).ReadUInt32());
            Assert.Equal("9000", Text(Open<Tools.Gamesave.SleepingDogs>(file), "nudMoney"));
        }

        [Fact]
        public void TheWalkingDeadListsTheInventory()
        {
            CoreIO io = Blank(0x1C38);
            // An item count of 1 goes at 0x1AEC and the quantity 3 at 0x1AF4, followed by the item
            // name.
            io.Writer.Write(0x18);
            At(io, 0x1AEC).Write(1);
            At(io, 0x1AF4).Write(3);
            io.Writer.WriteAsciiString("Crossbow");
            string file = SavedGame(0x415608E1, "CAREER", io.ToArray());

            ListViewItem item = Get<ListView>(Open<Tools.Gamesave.TheWalkingDead>(file, vip: true), "listView1").Items.Cast<ListViewItem>().Single();
            Assert.Equal("Crossbow", item.Text);
            Assert.Equal("3", item.SubItems[1].Text);
        }

        [Fact]
        public void ThiefOpensTheSavesBlocksAndSavesItUnchanged()
        {
            byte[] packed = Ionic.Zlib.ZlibStream.CompressBuffer(new byte[16]);
            CoreIO io = Blank(40 + packed.Length);
            // Ten header ints, 40 bytes, precede the compressed block of 16 zero bytes. Saving
            // without edits has to give back the file byte for byte, so the block must recompress
            // to the same bytes.
            foreach (int field in new[] { 1, 0, 1, 0, 0, 16, 16, 0, packed.Length, 0 })
                io.Writer.Write(field);
            io.Writer.Write(packed);
            string file = SavedGame(0x53510803, "R.sav", io.ToArray());

            Save(Open<Tools.Gamesave.Thief>(file));
            Assert.Equal(io.ToArray(), Data(file, "R.sav"));
        }

        [Fact]
        public void TombRaiderEditsSkillPointsAndWeaponsInThePlayerBlock()
        {
            // One block of flags 7 at 8524, inside a 0x140000-byte file that ends in 0xDEADBEEF.
            CoreIO io = Blank(0x140000);
            At(io, 0x13FFFC).Write(0xDEADBEEF);
            // The block size sits at 8520. The next int holds the size shifted left by six with
            // the flags 7 in the low bits, and the block data starts at 8528.
            At(io, 8520).Write(31968);
            io.Writer.Write(31968 << 6 | 7);
            // All offsets are inside the block. 2288237209 is above int.MaxValue, and unchecked
            // keeps its 32 bits. Arrows are 20 << 16 and shown as "20", and skill points 5 are at
            // 0x73C.
            foreach (var v in new[] { (912, 1), (916, 67), (920, 67), (0x528, 1), (0x52C, unchecked((int)2288237209)), (0x530, 20 << 16), (0x73C, 5), (0x79C, 2) })
                At(io, 8528 + v.Item1).Write(v.Item2);
            string file = SavedGame(0x53510802, "save", io.ToArray());

            Tool tool = Open<Tools.Gamesave.TombRaider>(file, vip: true);
            Assert.Equal("5", Text(tool, "txtSkillPoints"));
            Assert.Equal("20", Text(tool, "txtArrows"));
            Assert.Equal(new[] { 2, 1, 0 }, new[] { "cmbOutfit", "cmbPistol", "cmbBow" }.Select(f => Get<ComboBox>(tool, f).SelectedIndex));
            Set(tool, "txtSkillPoints", "9");
            Get<ComboBox>(tool, "cmbBow").SelectedIndex = 3;
            Save(tool);

            byte[] data = Data(file, "save");
            // Choosing bow index 3 rewrote the ints at 912 and 924 of the block, 1 to 2 and 0 to
            // 276, while 916 and 920 stayed at 67.
            Assert.Equal(new[] { 2, 67, 67, 276 }, new[] { 912, 916, 920, 924 }.Select(o => At(data, 8528 + o).ReadInt32()));
            Assert.Equal(9, At(data, 8528 + 0x73C).ReadInt32());
            Assert.Equal(3, Get<ComboBox>(Open<Tools.Gamesave.TombRaider>(file, vip: true), "cmbBow").SelectedIndex);
        }

        [Fact]
        public void YuGiOhUnlocksAllCardsAndRedoesTheCrc()
        {
            CoreIO io = Blank(0x5DE0);
            io.Writer.Write(1480657411);
            io.Writer.Write(6246673);
            string file = SavedGame(0x58410A03, "savegame.dat", io.ToArray());

            Tool tool = Open<Tools.Gamesave.YuGiOh>(file);
            Check(tool, "unlockAllCards");
            Save(tool);

            byte[] data = Data(file, "savegame.dat");
            // Unlocking writes 0x0E020000 at 0x20F0 and in the last four bytes at 0x5DDC.
            Assert.Equal(0x0E020000, At(data, 0x20F0).ReadInt32());
            Assert.Equal(0x0E020000, At(data, 0x5DDC).ReadInt32());
            uint crc = At(data, 0xC).ReadUInt32();
            // The CRC32 at 0xC, seed 0, covers the whole file with its own four bytes zeroed.
            Array.Clear(data, 0xC, 4);
            Assert.Equal(data.CRC32(0u), crc);
            // Reopening the saved file must not throw.
            Open<Tools.Gamesave.YuGiOh>(file);
        }

        [Fact]
        public void YuGiOhMillenniumDuelsCountsAndUnlocksCards()
        {
            CoreIO io = Blank(0x39C6);
            io.Writer.Write(0x58411442);
            io.Writer.Write(54329879);
            // Three of the four card bytes 1, 0, 2, 3 are non-zero, which matches the label's
            // count of 3.
            At(io, 0x2200).Write(new byte[] { 1, 0, 2, 3 });
            string file = SavedGame(0x58411442, "save", io.ToArray());

            Tool tool = Open<Tools.Gamesave.YuGiOhMD>(file, vip: true);
            Assert.Equal("Currently 3 cards unlocked.", Text(tool, "lblDeckInfo"));
            Check(tool, "unlockAllCards");
            Save(tool);

            byte[] data = Data(file, "save");
            uint crc = At(data, 0xC).ReadUInt32();
            Array.Clear(data, 0xC, 4);
            Assert.Equal(data.CRC32(0u), crc);
            Assert.Equal("Currently 6086 cards unlocked.", Text(Open<Tools.Gamesave.YuGiOhMD>(file, vip: true), "lblDeckInfo"));
        }

        #endregion

        #region Profile tools

        [Fact]
        public void BlackOps2ProfileWritesItsDecryptedPartsToTheDesktop()
        {
            // Each part: 32 skipped bytes, a 32-byte IV whose first 16 bytes are the counter, and
            // one block encrypted in counter mode under the zeroed key.
            byte[] plain = Encoding.ASCII.GetBytes("sixteen bytes ok");
            // The first 16 IV bytes form the counter block. Encrypting them in ECB without padding
            // gives the keystream that is XORed into the single 16-byte block.
            byte[] iv = Enumerable.Range(1, 32).Select(i => (byte)i).ToArray();
            Aes aes = Aes.Create();
            aes.Key = new byte[32];
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.None;
            byte[] stream = aes.CreateEncryptor().TransformFinalBlock(iv, 0, 16);
            byte[] part = new byte[32].Append(iv).Append(plain.Select((b, i) => (byte)(b ^ stream[i])).ToArray());
            // The same part goes into all three slots, and each one must decrypt to the same 16
            // bytes.
            string file = TitleProfile("415608C3", part, part, part);
            string desktop = Desktop();

            Open<Tools.Profile.BlackOps2>(file);
            foreach (string name in new[] { "ts1.dat", "ts2.dat", "ts3.dat" })
                Assert.Equal(plain, File.ReadAllBytes(Path.Combine(desktop, name)));
        }

        [Fact]
        public void DeadpoolEditsDpAndTacosInItsCompressedSettings()
        {
            // Four bytes, then a Float record 0x45 and an Int record 0x80, LZO-compressed behind
            // the decompressed size and cut over the three parts.
            CoreIO io = Blank(4);
            io.Position = 4;
            // Float record: four zero bytes, 0x45, 5, then the float at offset 4 + 6 = 10. The Int
            // record that follows puts its int at 21.
            io.Writer.Write(new byte[] { 0, 0, 0, 0, 0x45, 5 });
            io.Writer.Write(12f);
            io.Writer.Write(new byte[] { 0, 0, 0, 0, 0, 0x80, 1 });
            io.Writer.Write(34);
            io.Writer.Write((byte)0);
            // BitConverter's bytes are reversed so the size reads back through the big-endian
            // reader at offset 0. The LZO output follows the size.
            byte[] packed = BitConverter.GetBytes((int)io.Length).Reverse().ToArray().Append(io.ToArray().LZOCompress());
            // The cuts at 8 and 12 split the size and the compressed data across the three parts,
            // so the tool has to join them before it decompresses.
            string file = TitleProfile("415608EC", packed.Get(0, 8), packed.Get(8, 4), packed.Get(12, packed.Length - 12));

            Tool tool = Open<Tools.Profile.Deadpool>(file);
            Assert.Equal("12", Text(tool, "txtDP"));
            Assert.Equal("34", Text(tool, "txtTacos"));
            Set(tool, "txtDP", "99");
            Set(tool, "txtTacos", "77");
            Save(tool);

            byte[] joined = TitleSpecific(file, "415608EC", 1).Append(TitleSpecific(file, "415608EC", 2)).Append(TitleSpecific(file, "415608EC", 3));
            // The first four bytes of the joined parts hold the decompressed size.
            byte[] data = joined.Get(4, joined.Length - 4).LZODecompress(At(joined, 0).ReadInt32());
            Assert.Equal(99f, At(data, 10).ReadSingle());
            Assert.Equal(77, At(data, 21).ReadInt32());
            Assert.Equal("77", Text(Open<Tools.Profile.Deadpool>(file), "txtTacos"));
        }

        [Fact]
        public void GamerpictureChangerSetsTheChosenPictureOnTheProfile()
        {
            const long key = 0x4064000F;
            byte[] dash = Gpd((Namespace.Setting, key, Setting(key, SettingRecord.DataTypes.UnicodeString, "fffe07d1000200010001001")),
                (Namespace.Setting, 0x100000000, Index(Namespace.Setting, key)), (Namespace.Setting, 0x200000000, Sync(Namespace.Setting)));
            string file = Profile(new Dictionary<string, byte[]> { { "FFFE07D1.gpd", dash }, { "tile_64.png", new byte[1] }, { "tile_32.png", new byte[1] } });
            Package package = new Package(file);
            package.Image = new Bitmap(48, 48);
            package.Save();
            package.Close();

            // The search runs against the stand-in, which knows the game from a shared save of it.
            using (ModioServer server = new ModioServer())
            {
                server.Start();
                // Points the client at the local server. Both variables are cleared in the finally
                // block.
                Environment.SetEnvironmentVariable("MODIO_SERVER", server.BaseUrl);
                Environment.SetEnvironmentVariable("MODIO_IMAGES", server.ImagesUrl);
                // Kept so the finally block can put it back after ThisThread is installed.
                SynchronizationContext context = SynchronizationContext.Current;
                try
                {
                    Globals.Initialize();
                    Assert.True(Globals.UserManager.LogIn("alice", "alice123"));
                    // The uploaded save gives the search a game to find.
                    Globals.GamesaveManager.UploadGamesave(ServerTests.MakeSave(), "For its name", "", false);

                    Tool tool = Open<Tools.Profile.GamerpictureChanger>(file);
                    Assert.Equal(new Size(48, 48), Get<PictureBox>(tool, "pictureBox1").Image.Size);
                    SynchronizationContext.SetSynchronizationContext(new ThisThread());
                    Set(tool, "coreTextBox1", "server test");
                    Click(tool, "coreButton1");
                    // The button reads "Search" again once the search is over.
                    ServerTests.WaitFor(() => Text(tool, "coreButton1") == "Search");
                    Assert.Equal("Server Test Game", Text(tool, "coreTextBox1"));
                    CoreGridView grid = Get<CoreGridView>(tool, "coreGridView1");
                    Assert.True(grid.Items.Count > 1);
                    // Chooses the first result through the grid's handler, invoked by reflection.
                    tool.GetType().GetMethod("coreGridView1_ItemChosen", All).Invoke(tool, new object[] { 0 });
                    Save(tool);
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(context);
                    Globals.UserManager.LogOut();
                    Environment.SetEnvironmentVariable("MODIO_SERVER", null);
                    Environment.SetEnvironmentVariable("MODIO_IMAGES", null);
                }
            }

            GPD gpd = new GPD(new CoreIO(Data(file, "FFFE07D1.gpd"), EndianStyle.BigEndian), "FFFE07D1");
            // The chosen picture replaces the gamerpicture setting's string. The tiles are written
            // as 64 and 32 pixel images, and the package image as 64.
            Assert.Equal("535256540002000000010000", gpd.SettingRecords[key].GetValue());
            Assert.Equal(new Size(64, 64), new Bitmap(new MemoryStream(Data(file, "tile_64.png"))).Size);
            Assert.Equal(new Size(32, 32), new Bitmap(new MemoryStream(Data(file, "tile_32.png"))).Size);
            Assert.Equal(new Size(64, 64), new Package(file).Image.Size);
        }

        [Fact]
        public void GearsOfWarJudgementProfileOpensItsCompressedParts()
        {
            // 300 bytes generated from seed 1, compressed and cut at 4 and 8. Opening and saving
            // must leave the GPD unchanged.
            byte[] packed = TestPackages.RandomBytes(300, 1).LZO2ACompress();
            string file = TitleProfile("4D530A26", packed.Get(0, 4), packed.Get(4, 4), packed.Get(8, packed.Length - 8));
            byte[] before = Data(file, "4D530A26.gpd");

            Save(Open<Tools.Profile.GearsOfWarJudgement>(file, vip: true));
            Assert.Equal(before, Data(file, "4D530A26.gpd"));
        }

        [Fact]
        public void HaloReachAddsCreditsAndRedoesTheHashOverTheParts()
        {
            byte[] ts1 = new byte[1000], ts2 = new byte[1000], ts3 = new byte[1000];
            // Bytes 418 and 419 make the big-endian int at 416 equal 0x1388, which is 5000. The
            // int at 420 is 2.
            ts1[418] = 0x13;
            ts1[419] = 0x88;
            ts1[423] = 2;
            string file = TitleProfile("4D53085B", ts1, ts2, ts3);

            Tool tool = Open<Tools.Profile.HaloReach>(file);
            Assert.Equal("5000", Text(tool, "txtCredits"));
            Set(tool, "txtCredits", "6000");
            Save(tool);

            byte[] part1 = TitleSpecific(file, "4D53085B", 1), part3 = TitleSpecific(file, "4D53085B", 3);
            Assert.Equal(6000, At(part1, 416).ReadInt32());
            // Saving the credits also raised the int at 420 from 2 to 3.
            Assert.Equal(3, At(part1, 420).ReadInt32());
            byte[] hash = part3.Get(600, 20);
            // The 20-byte SHA1 at offset 600 of part 3 is computed with its own bytes set to 0x99,
            // over parts 1, 2 and 3 joined.
            for (int i = 0; i < 20; i++)
                part3[600 + i] = 0x99;
            Assert.Equal(part1.Append(ts2).Append(part3).SHA1(), hash);
            Assert.Equal("6000", Text(Open<Tools.Profile.HaloReach>(file), "txtCredits"));
        }

        [Fact]
        public void ScaredCitadelEditsACharactersGold()
        {
            CoreIO io = Blank(1000);
            // XP at 0xEA, the level byte right after it at 0xEE, and gold at 0x23F.
            At(io, 0xEA).Write(1234);
            io.Writer.Write((byte)7);
            At(io, 0x23F).Write(300);
            string file = TitleProfile("58411236", io.ToArray(), new byte[1000], new byte[1000]);

            Tool tool = Open<Tools.Profile.ScaredCitadel>(file);
            Assert.Equal(new[] { "1234", "7", "300" }, new[] { "txtXP", "txtLevel", "txtGold" }.Select(f => Text(tool, f)));
            // This button sets gold to int.MaxValue.
            Click(tool, "coreButton3");
            Save(tool);

            Assert.Equal(int.MaxValue, At(TitleSpecific(file, "58411236", 1), 0x23F).ReadInt32());
            Assert.Equal("2147483647", Text(Open<Tools.Profile.ScaredCitadel>(file), "txtGold"));
        }

        [Fact]
        public void TrialsFusionEditsXpAndBothMoneyCopies()
        {
            CoreIO io = Blank(1000);
            At(io, 0xC2).Write(40);
            // Money is kept twice, at 0xD2 and 0xDA, and both copies are written.
            At(io, 0xD2).Write(900);
            At(io, 0xDA).Write(900);
            string file = TitleProfile("58411401", io.ToArray(), new byte[1000], new byte[1000]);

            Tool tool = Open<Tools.Profile.TrialsFusion>(file);
            Assert.Equal("40", Text(tool, "txtXP"));
            Assert.Equal("900", Text(tool, "txtMoney"));
            Set(tool, "txtMoney", "1500");
            Save(tool);

            byte[] part = TitleSpecific(file, "58411401", 1);
            Assert.Equal(1500, At(part, 0xD2).ReadInt32());
            Assert.Equal(1500, At(part, 0xDA).ReadInt32());
            Assert.Equal("1500", Text(Open<Tools.Profile.TrialsFusion>(file), "txtMoney"));
        }

        [Fact]
        public void AchievementUnlockerUnlocksAnAchievementAndAnAwardAndCountsThem()
        {
            const long game = 0x4D53085B, unreadable = 0x4D530877;
            // The dashboard lists two titles. The second has a GPD of 16 zero bytes, which cannot
            // be parsed.
            PlayedTitleRecord played = new PlayedTitleRecord() { TitleId = (int)game, TitleName = "Reach", AchievementsPossible = 1, CreditPossible = 10, LastPlayed = DateTime.FromFileTimeUtc(0) };
            PlayedTitleRecord other = new PlayedTitleRecord() { TitleId = (int)unreadable, TitleName = "Other", LastPlayed = DateTime.FromFileTimeUtc(0) };
            byte[] dash = Gpd((Namespace.Title, game, played), (Namespace.Title, unreadable, other), (Namespace.Title, 0x100000000, Index(Namespace.Title, game, unreadable)), (Namespace.Title, 0x200000000, Sync(Namespace.Title)));
            AchievementRecord achievement = new AchievementRecord() { Id = 1, Credit = 10, Title = "First", AchievedDescription = "", UnachievedDescription = "", AchievedDate = DateTime.FromFileTimeUtc(0) };
            AvatarAwardRecord award = new AvatarAwardRecord() { AssetId = new byte[16], Title = "Shirt", AchievedDescription = "", UnachievedDescription = "", AchievedDate = DateTime.FromFileTimeUtc(0) };
            var sections = TitleSpecificSections(new byte[1000], new byte[1000], new byte[1000]);
            // The game GPD adds one achievement worth 10 credits, one avatar award at id 3 and a
            // string record.
            sections.AddRange(new (Namespace, long, ISection)[] { (Namespace.Achievement, 1, achievement), (Namespace.AvatarAward, 3, award), (Namespace.String, 0x8000, new StringRecord(12) { Value = "Reach" }) });
            string file = Profile(new Dictionary<string, byte[]> { { "FFFE07D1.gpd", dash }, { "4D53085B.gpd", Gpd(sections.ToArray()) }, { "4D530877.gpd", new byte[16] } });

            // Both tabs of the profile share its package.
            Package package = new Package(file);
            // One Package object backs both tools, so each save sees the other's changes.
            Tool tool = Open<Tools.Profile.AchievementUnlocker>(file, package: package);
            Tool reach = Open<Tools.Profile.HaloReach>(file, package: package);
            Assert.Equal("Reach", Text(tool, "gameComboBox"));
            CheckedListBox list = Get<CheckedListBox>(tool, "recordsListBox");
            Assert.Equal(new[] { "First (10)", "Avatar award: Shirt" }, list.Items.Cast<string>());
            Assert.Empty(list.CheckedIndices.Cast<int>());
            // A game whose GPD can't be read is not switched to, and the reason is shown.
            Assert.Contains("Not a valid XDBF file.", MessageShown(() => Get<ComboBox>(tool, "gameComboBox").SelectedIndex = 1));
            Assert.Equal("Reach", Text(tool, "gameComboBox"));
            Assert.Equal(new[] { "First (10)", "Avatar award: Shirt" }, list.Items.Cast<string>());
            list.SetItemChecked(0, true);
            list.SetItemChecked(1, true);
            // Saved meanwhile: Reach's credits by its own tab, and another game's record on the dashboard.
            Set(reach, "txtCredits", "6000");
            Save(reach);
            // The dashboard is changed directly in the shared package before the unlocker saves,
            // and the assertions show this 7 survives.
            GPD changed = new GPD(new CoreIO(package.Filesystem.GetFileData("FFFE07D1.gpd"), EndianStyle.BigEndian), "FFFE07D1");
            changed.TitleRecords[unreadable].AchievementsEarned = 7;
            changed.Save();
            package.Filesystem.SetFileData("FFFE07D1.gpd", changed.IO.ToArray());
            Save(tool);

            GPD gameGpd = new GPD(new CoreIO(Data(file, "4D53085B.gpd"), EndianStyle.BigEndian), "4D53085B");
            Assert.True(gameGpd.AchievementRecords[1].Achieved);
            Assert.True(gameGpd.AvatarAwardRecords[3].Achieved);
            Assert.Equal(6000, At(TitleSpecific(file, "4D53085B", 1), 416).ReadInt32());
            GPD dashboard = new GPD(new CoreIO(Data(file, "FFFE07D1.gpd"), EndianStyle.BigEndian), "FFFE07D1");
            // The unlocker counts one achievement and 10 credits for its game and keeps the other
            // title's 7.
            Assert.Equal(new[] { 1, 10, 7 }, new[] { dashboard.TitleRecords[game].AchievementsEarned, dashboard.TitleRecords[game].CreditEarned, dashboard.TitleRecords[unreadable].AchievementsEarned });
            // On reopening, both records show as checked.
            Assert.Equal(2, Get<CheckedListBox>(Open<Tools.Profile.AchievementUnlocker>(file), "recordsListBox").CheckedIndices.Count);
        }

        #endregion
    }
}
