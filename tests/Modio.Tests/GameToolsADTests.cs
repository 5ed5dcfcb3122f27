/*
 * Builds save files in memory with the W writer and the small builders beside each test, packs
 * them through ToolDriver's SavedGame under a title id, then opens, edits, saves and reopens them
 * with the statically imported Open, Text, Set, Click, Get, Save and Data. Each test first checks
 * the values the tool reads from the hand-laid bytes, then the value that survived a save. Many
 * tests also recompute the format's checksum or hash from the saved bytes (CRC32, Adler32, MD5,
 * SHA-1, an XOR, a byte sum or a multiply-add) and compare it with the stored field. Helpers that
 * take a title id, file name or offset run one test body for two tools that share a format.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Modio.Core.Controls;
using Modio.Core.IO;
using Modio.Tools;
using Modio.Tools.Gamesave;
using Xunit;
using static Modio.Tests.ToolDriver;

namespace Modio.Tests
{
    /// <summary>
    /// Game tools A to D on saves built from each tool's own reading code. The package is opened
    /// as FilePage opens it (ToolList.GetTools, then a ToolShell, then the package closed), the
    /// tab shows the save's values, an edit is saved with the shell's Save button (a VIP-only tool
    /// is refused by the shell and driven as the shell drives it), and reopening shows the edit.
    /// </summary>
    public class GameToolsADTests
    {
        /// <summary>
        /// Big-endian (or little-endian) writer for building saves.
        /// </summary>
        class W
        {
            /// <summary>
            /// The buffer every write appends to; A copies it out with ToArray, so later writes
            /// never change an array already taken.
            /// </summary>
            readonly MemoryStream m = new MemoryStream();
            /// <summary>
            /// Byte order for the numeric writes that follow; E switches it mid-stream, as AcSave
            /// does between its header and its length fields.
            /// </summary>
            bool le;
            public W(bool le = false) { this.le = le; }
            public W E(bool le) { this.le = le; return this; }
            /// <summary>
            /// Raw bytes are written exactly as given and never reordered; every writer returns
            /// this so calls chain.
            /// </summary>
            public W B(params byte[] b) { m.Write(b, 0, b.Length); return this; }
            /// <summary>
            /// BitConverter gives host order, which on a little-endian host is little-endian, so
            /// reversing gives big-endian: I(1) writes 00 00 00 01 big-endian and 01 00 00 00
            /// little-endian.
            /// </summary>
            W N(byte[] b) { if (!le) Array.Reverse(b); return B(b); }
            /// <summary>
            /// Writes each value as 4 bytes, in argument order.
            /// </summary>
            public W I(params int[] v) { foreach (int x in v) N(BitConverter.GetBytes(x)); return this; }
            public W U(uint v) { return N(BitConverter.GetBytes(v)); }
            public W H(short v) { return N(BitConverter.GetBytes(v)); }
            public W F(float v) { return N(BitConverter.GetBytes(v)); }
            public W S(string s) { return B(Encoding.ASCII.GetBytes(s)); }
            /// <summary>
            /// Pads with zeros up to an absolute offset, not a count: after 4 bytes, To(12) adds 8
            /// zeros. An offset below the current length makes a negative array size and throws.
            /// </summary>
            public W To(int position) { return B(new byte[position - m.Length]); }
            public byte[] A { get { return m.ToArray(); } }
        }

        /// <summary>
        /// The texts of a CoreListView's rows.
        /// </summary>
        static string[] Rows(Control list)
        {
            // Items is read by reflection, so any control with an enumerable Items property works.
            IEnumerable<object> items = ((System.Collections.IEnumerable)list.GetType().GetProperty("Items").GetValue(list)).Cast<object>();
            // DeclaredOnly limits the Text lookup to a property declared on the item's own class,
            // not one it inherits.
            return items.Select(i => (string)i.GetType().GetProperty("Text", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).GetValue(i)).ToArray();
        }

        #region Assassin's Creed

        /// <summary>
        /// An entry of the nested settings tree: its id, a word at 8 that puts the children at
        /// 0x27, then each child with its length, then a zero length.
        /// </summary>
        static byte[] Node(uint id, params byte[][] children)
        {
            // Little-endian: id, a 0 at 4 and the 1 at 8, then zeros up to 0x27. A Node holding
            // one 17-byte Leaf is 39 + 4 + 17 + 4 = 64 bytes.
            W w = new W(true).U(id).I(0, 1).To(0x27);
            foreach (byte[] child in children)
                w.I(child.Length).B(child);
            return w.I(0).A;
        }

        static byte[] Leaf(uint id, int value)
        {
            // 17 bytes: id, two zero words (the word at 8 is 0 where a Node has 1), one zero byte,
            // then the value at offset 13.
            return new W(true).U(id).I(0, 0).B(0).I(value).A;
        }

        static byte[] Character(int money)
        {
            // The money leaf sits two levels down in each character, the path these tests expect
            // the tools to walk.
            return Node(0x642A8C18, Node(0x303EB186, Leaf(0xF77B9912, money)));
        }

        /// <summary>
        /// Two records, the second holding the first entry and the tree, LZO-compressed in one
        /// segment behind the format's header. With a chunk id, the last 16 bytes go in an extra
        /// chunk that carries it.
        /// </summary>
        static byte[] AcSave(int magic, byte[] tree, int chunkId = 0)
        {
            // Magic 0x16 selects the shorter layout: 8 leading bytes instead of 17 in the second
            // record, no 8-byte gap in the header, and 1 in place of 3.
            bool arcade = magic == 0x16;
            // The second record carries the tree behind its own length and ends with a zero word.
            byte[] second = new W(true).B(new byte[arcade ? 8 : 17]).I(tree.Length).B(tree).I(0).A;
            // Two records: a 39-byte zero block, then the fields before the second record,
            // including its length.
            byte[] data = new W(true).B(new byte[30]).To(39).I(0).B(0).I(1, 0, second.Length, 0).B(second).A;
            // With a chunk id the last 16 bytes are split off; 500 bytes of data would pack as 484
            // in the first segment and 16 in the extra chunk.
            int first = chunkId == 0 ? data.Length : data.Length - 16;
            // Each part is compressed on its own, so the tool has to unpack both segments and join
            // them.
            byte[] packed = data.Take(first).ToArray().LZOCompress();
            byte[] extra = data.Skip(first).ToArray().LZOCompress();
            // The leading header words are big-endian; E(true) then switches to little-endian for
            // the unpacked total, the segment's packed length, its unpacked length and the packed
            // bytes.
            W w = new W().I(magic, 0xFEDBAC).B(new byte[arcade ? 0 : 8]).I(0, 1, arcade ? 1 : 3, 0xCAFE00)
                .E(true).I(data.Length).B(new byte[10]).B(1).I(0).B(0).I(packed.Length, first, 0).B(packed);
            // The extra chunk is a 1 byte, its packed length, its unpacked size 16 and the chunk
            // id, which the test later finds in the saved file.
            return chunkId == 0 ? w.A : w.B(1).I(extra.Length, 16, chunkId).B(extra).A;
        }

        [Fact]
        public void AssassinsCreedIIIEditsBothCharactersMoney()
        {
            // Fourteen characters with money 0, 100, ..., 1300; the expected values show one box
            // reading the 14th character (1300) and the other the 9th (800).
            byte[][] characters = Enumerable.Range(0, 14).Select(i => Character(i * 100)).ToArray();
            // SavedGame takes a title id followed by file name and content pairs, and returns the
            // path Open reads and reopens.
            string path = SavedGame(0x555308AE, "save", AcSave(0x21, Node(0xF486014E, Node(0xC332E2BF, characters))));
            Tool tool = Open(path);
            Assert.Equal("1300", Text(tool, "txtHaythamMoney"));
            Assert.Equal("800", Text(tool, "txtConorMoney"));

            Set(tool, "txtHaythamMoney", "777");
            Save(tool);
            // Saved again from the same open tool.
            Save(tool);

            tool = Open(path);
            // After reopening, the edited character holds 777 while the other still shows 800, so
            // the save touched only one leaf.
            Assert.Equal("777", Text(tool, "txtHaythamMoney"));
            Assert.Equal("800", Text(tool, "txtConorMoney"));

            // An extra chunk keeps its id (7) after its 16-byte size.
            path = SavedGame(0x555308AE, "save", AcSave(0x21, Node(0xF486014E, Node(0xC332E2BF, characters)), 7));
            // Opening and saving with no edit must still write the extra chunk back.
            Save(Open(path));
            // BitConverter.ToString joins hex bytes with dashes, so this finds 16 then 7 as
            // little-endian words, the chunk's size followed by its id.
            Assert.Contains("10-00-00-00-07-00-00-00", BitConverter.ToString(Data(path, "save")));
        }

        [Fact]
        public void AssassinsCreedLiberationsEditsMoney()
        {
            // All four characters hold 300, so the expected value does not depend on which one the
            // tool reads.
            byte[][] characters = Enumerable.Range(0, 4).Select(i => Character(300)).ToArray();
            string path = SavedGame(0x584113FC, "save", AcSave(0x21, Node(0xF486014E, Node(0xC332E2BF, characters))));
            Tool tool = Open(path);
            Assert.Equal("300", Text(tool, "txtMoney"));

            Set(tool, "txtMoney", "450");
            Save(tool);

            Assert.Equal("450", Text(Open(path), "txtMoney"));
        }

        [Fact]
        public void AssassinsCreedRevelationsShowsTheBlockTree()
        {
            // A bare leaf as the whole tree, in the shorter 0x16 layout.
            string path = SavedGame(0x55530879, "save", AcSave(0x16, Leaf(0x10, 500)));
            TreeView tree = Get<TreeView>(Open(path), "treeView1");
            // The expected 0x11 equals the 17 bytes a Leaf occupies, and 500 is its value.
            Assert.Equal("0x10 - 0x11 = 500", tree.Nodes[1].Text);
        }

        [Fact]
        public void AssassinsCreed4EditsInventory()
        {
            // Leaves valued 1 to 41, so each box shows its slot's position plus one: the box
            // expected at 1 reads slot 0, the one expected at 40 reads slot 39 and the one
            // expected at 38 reads slot 37.
            byte[] inventory = Node(0x303EB186, Enumerable.Range(1, 41).Select(i => Leaf(0xF77B9912, i)).ToArray());
            // Ten identical characters share one inventory array, so every character gives the
            // same readings.
            byte[][] characters = Enumerable.Range(0, 10).Select(i => Node(0x642A8C18, inventory)).ToArray();
            string path = SavedGame(0x555308C2, "save", AcSave(0x23, Node(0xF486014E, Node(0xC332E2BF, characters))));
            Tool tool = Open(path);
            Assert.Equal("1", Text(tool, "txtReels"));
            Assert.Equal("40", Text(tool, "txtSugar"));

            Set(tool, "txtWood", "2000");
            Save(tool);

            tool = Open(path);
            Assert.Equal("2000", Text(tool, "txtWood"));
            // The neighbouring slot keeps 38, so writing one slot leaves the others in place.
            Assert.Equal("38", Text(tool, "txtMetal"));
        }

        [Fact]
        public void AssassinsCreedBrotherhoodEditsMoney()
        {
            // This tool finds the money through a different chain of ids, and the value is a full
            // ten-digit int.
            byte[] tree = Node(0xF486014E, Node(1151111507, Node(717136828, Node(0x303EB186, Leaf(0xF77B9912, 1234567890)))));
            string path = SavedGame(0x5553085D, "save", AcSave(0x16, tree));
            Tool tool = Open(path);
            Assert.Equal("1234567890", Text(tool, "txtMoney"));

            // Zero packs shorter than the old value, so the saved file is shorter than before.
            Set(tool, "txtMoney", "0");
            Save(tool);

            Assert.Equal("0", Text(Open(path), "txtMoney"));
        }

        #endregion

        [Fact]
        public void BioShock2EditsMoneyAndAdamInTheInflatedBlock()
        {
            // The name is written one ASCII byte at a time with NULs between, then money 120 and,
            // at 30, the second value 40; padding to 32768 matches the unpacked size given in the
            // header.
            byte[] player = new W().S("D\0e\0f\0a\0u\0l\0t").B(0x22, 3, 0, 0, 0, 0, 0x22).I(120).To(29).B(0x22).I(40).To(32768).A;
            byte[] packed = Ionic.Zlib.ZlibStream.CompressBuffer(player);
            // Big-endian header: a fixed word, zeros to 12, the packed length and the unpacked
            // size 32768, then the zlib block.
            byte[] save = new W().U(2653586369).To(12).I(packed.Length, 32768).B(packed).A;
            // A second file, Saves\Header, goes in the same package beside the save.
            string path = SavedGame(0x54540861, "Saves\\Header", new byte[4], "Saves\\Save", save);
            Tool tool = Open(path);
            Assert.Equal("120", Text(tool, "txtMoney"));
            Assert.Equal("40", Text(tool, "txtAdam"));

            Set(tool, "txtAdam", "1234");
            Save(tool);

            Assert.Equal("1234", Text(Open(path), "txtAdam"));
        }

        [Fact]
        public void BioshockInfiniteEditsMoneyBehindTheVipGate()
        {
            // Money 500 follows the four marker bytes at 58, and 7 is at 90; the block ends at 94
            // bytes.
            byte[] player = new W().I(90).To(58).B(0xC1, 0x25, 0x81, 0xB2).I(500).To(90).I(7).A;
            MemoryStream packed = new MemoryStream();
            // Disposing the zlib stream flushes its last compressed bytes; ToArray still works on
            // the MemoryStream after it is closed.
            using (Ionic.Zlib.ZlibStream zlib = new Ionic.Zlib.ZlibStream(packed, Ionic.Zlib.CompressionMode.Compress, Ionic.Zlib.CompressionLevel.BestCompression))
                zlib.Write(player, 0, player.Length);
            byte[] block = packed.ToArray();
            // The 94 written twice equals player.Length (the final int at 90 ends at 94); the
            // packed length precedes each, and block.Length + 24 sits beside 1000 at 16.
            byte[] save = new W().U(3259523290).To(16).I(1000, block.Length + 24).To(32).I(block.Length, 94, block.Length, 94).B(block).A;
            string path = SavedGame(0x5454085D, "save", save);
            // vip: true lets Open drive a tool the shell refuses, as the class summary describes.
            Tool tool = Open(path, vip: true);
            Assert.Equal("500", Text(tool, "txtMoney"));
            Assert.Equal("7", Text(tool, "txtLockpicks"));

            Set(tool, "txtMoney", "99999");
            Save(tool);

            Assert.Equal("99999", Text(Open(path, vip: true), "txtMoney"));
        }

        [Fact]
        public void BlackOps2ShowsTheDvarsOfTheDecryptedSave()
        {
            // A 0x1000-byte block with 5 at 0xF50, then one entry as length-prefixed name and
            // value ("g_fov", "80") ended by -1, compressed with LZO.
            byte[] block = new W().To(0xEE3).B(29).To(0xF50).I(5).S("g_fov").I(2).S("80").I(-1).To(0x1000).A.LZOCompress();
            // Seven zero words, then the compressed length ahead of the block.
            byte[] data = new W().I(0, 0, 0, 0, 0, 0, 0, block.Length).B(block).A;
            // Pads to a whole number of 16-byte blocks; the outer % 16 makes the pad 0 when
            // already aligned, and 37 bytes would get 11.
            data = data.Concat(new byte[(16 - data.Length % 16) % 16]).ToArray();
            // 32 bytes valued 1 to 32; only the first 16 feed the cipher as the counter, and all
            // 32 enter the hash.
            byte[] iv = Enumerable.Range(1, 32).Select(i => (byte)i).ToArray();
            // CTR over 16-byte blocks: the counter is the IV's first 16 bytes, and the IV counts
            // up from its first byte.
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.None;
                aes.Key = new byte[32];
                byte[] counter = (byte[])iv.Clone();
                ICryptoTransform ecb = aes.CreateEncryptor();
                for (int i = 0; i < data.Length; i += 16)
                {
                    byte[] stream = ecb.TransformFinalBlock(counter, 0, 16);
                    for (int j = 0; j < 16; j++)
                        data[i + j] ^= stream[j];
                    // Carry: a byte that wraps to 0 carries into the next, so a counter byte 0xFF
                    // becomes 0x00 and the byte after it goes up by one.
                    for (int j = 0; j < 0x1F && ++counter[j] == 0; j++) ;
                }
            }
            // SHA-256 over 16 zero bytes, the IV and the ciphertext, stored just ahead of the IV
            // for the tool's check.
            byte[] hash = SHA256.Create().ComputeHash(new byte[16].Concat(iv).Concat(data).ToArray());
            // The file name at 0x3E0, the data length at 0x450, hash then IV from 0x458, and the
            // ciphertext at 0x580.
            byte[] save = new W().To(0x3E0).S("savegame.svg").To(0x450).I(data.Length).To(0x458).B(hash).B(iv).To(0x580).B(data).A;
            // The tool shows its hash check in a message box as it opens.
            Tool tool = null;
            // MessageShown wraps the open so the message box raised during it is dealt with and
            // the test can go on.
            MessageShown(() => tool = Open(SavedGame(0x415608C3, "savegame.svg", save)));
            ListViewItem dvar = Get<ListView>(tool, "listView1").Items[0];
            // The row text is the name and SubItems[1] the value.
            Assert.Equal("g_fov 80", dvar.Text + " " + dvar.SubItems[1].Text);
            Assert.Equal("Block: 5", Text(tool, "coreLabel1"));
        }

        [Fact]
        public void BorderlandsEditsThePlayerStats()
        {
            // Big-endian: a tag, a 3 followed by three bytes, then 12, 3400, 5, 0, 800 and 0, then
            // a count of 1 and one setting named by a 4-byte length and "key1".
            byte[] save = new W().S("WSG").I(0).U(0x504C5952).I(0, 3).B(1, 2, 3).I(12, 3400, 5, 0, 800, 0).I(1, 4).S("key1").I(7, 0, 0).A;
            string path = SavedGame(0x545407E7, "save", save);
            Tool tool = Open(path);
            Assert.Equal("12 3400 5 800", string.Join(" ", new[] { "txtLevel", "txtXP", "txtSkill", "txtMoney" }.Select(n => Text(tool, n))));
            Assert.Equal("key1", Get<ListView>(tool, "lstSettings").Items[0].Text);

            Set(tool, "txtMoney", "123456");
            Save(tool);

            Assert.Equal("123456", Text(Open(path), "txtMoney"));
        }

        [Fact]
        public void CastlevaniaEditsExperienceAndRedoesTheChecksum()
        {
            // Little-endian: "AutoSave" at 50, then a length-prefixed 24-character key and an
            // 11-character value "1500.000000", padded to 1 MiB.
            byte[] save = new W(true).To(50).S("AutoSave").I(1).B((byte)'N').I(24).S("Player@$ExperiencePoints").I(11).S("1500.000000")
                .To(1048576).A;
            string path = SavedGame(0x4B4E084D, "data.dat", save);
            Tool tool = Open(path);
            Assert.Equal("1500", Text(tool, "experience"));

            Set(tool, "experience", "2500");
            Save(tool);

            Assert.Equal("2500", Text(Open(path), "experience"));
            byte[] d = Data(path, "data.dat");
            // The checksum adds each byte XORed with the low byte of its index, wrapping as uint,
            // over all but the last 4 bytes: a 5 at index 1 adds 4.
            Assert.Equal(Enumerable.Range(0, d.Length - 4).Aggregate(0u, (sum, i) => sum + (uint)(d[i] ^ (i & 0xFF))), BitConverter.ToUInt32(d, d.Length - 4));

            // Under a comma-decimal culture the box shows and takes the value in that culture's
            // form, and the file keeps the dot.
            CultureInfo culture = CultureInfo.CurrentCulture;
            // German culture uses a comma as the decimal separator; the finally block restores the
            // old culture so other tests are not affected.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                tool = Open(path);
                Assert.Equal("2500", Text(tool, "experience"));
                Set(tool, "experience", "2500,5");
                Save(tool);
                // The file keeps six decimals with a dot whatever the culture.
                Assert.Contains("2500.500000", Encoding.ASCII.GetString(Data(path, "data.dat")));
                Assert.Equal("2500,5", Text(Open(path), "experience"));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void CharlieMurderEditsCashAndFollowers()
        {
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);
            // BinaryWriter writes little-endian, and its string writes carry a length prefix
            // before the characters.
            w.Write(5143132);
            w.Write("Gamer");
            w.Write(0UL);
            // 101 empty loot slots, then the stats: tattoos, slots, magic, stats, clothes, relics.
            w.Write(new byte[404 + 7 + 4 * (6 + 9 + 6 + 4) + 4 + 500]);
            // A float 1 before the length-prefixed name that opens the stats part.
            w.Write(1f);
            w.Write("sanestats");
            w.Write(new byte[32 + 4 + 4 + 4 + 4]);
            // The followers count as an int, then cash as a float at the file's end.
            w.Write(12);
            w.Write(100f);
            string path = SavedGame(0x58410B83, "game.sav", m.ToArray());
            Tool tool = Open(path);
            Assert.Equal("100", Text(tool, "cash"));
            Assert.Equal("12", Text(tool, "followers"));

            Set(tool, "followers", "15");
            Save(tool);

            Assert.Equal("15", Text(Open(path), "followers"));
            // The box takes numbers past the int range; they are saved as its top.
            tool = Open(path);
            Set(tool, "followers", "3000000000");
            Save(tool);
            // 2147483647 is int.MaxValue.
            Assert.Equal("2147483647", Text(Open(path), "followers"));
        }

        [Fact]
        public void ChildOfLightEditsTheSelectedCharacter()
        {
            // The level sits at 0x160 + 0x224 + 96 + 0x534 + 96 + 0x5D4 = 3916 (0xF4C), in a file
            // padded to 0x3000, and the combo's default selection reads it.
            int aurora = 0x160 + 0x224 + 96 + 0x534 + 96 + 0x5D4;
            string path = SavedGame(0x5841140D, "Savegame.sav", new W().To(aurora).I(7).To(0x3000).A);
            Tool tool = Open(path);
            Assert.Equal("Aurora", Get<ComboBox>(tool, "coreComboBox1").SelectedItem);
            Assert.Equal("7", Text(tool, "level"));

            Set(tool, "level", "9");
            // A stat box cleared before its new value is typed.
            Set(tool, "stat1", "");
            Set(tool, "stat1", "250");
            Save(tool);

            // Each check reopens the file, so both edits were written by the one save.
            Assert.Equal("9", Text(Open(path), "level"));
            Assert.Equal("250", Text(Open(path), "stat1"));
        }

        [Fact]
        public void Crysis2WritesTheDecipheredFilesToTheDesktop()
        {
            // The cipher's state table is the zeroed placeholder, under which it changes nothing.
            string path = SavedGame(0x454108E3, "save", Encoding.ASCII.GetBytes("CRYeXB1<Save/>"),
                "profile.xml", Encoding.ASCII.GetBytes("CRYeXB1<Profile/>"), "Nomad.CSF", Encoding.ASCII.GetBytes("CRYeXB1nomad"));
            // Desktop names the folder the tool writes its unpacked files into.
            string desktop = Desktop();
            Open(path);
            // Each output holds its input with the 7-character prefix dropped: save goes to dec,
            // profile.xml to profile and Nomad.CSF to nomac.
            Assert.Equal("<Save/> <Profile/> nomad", string.Join(" ", new[] { "dec", "profile", "nomac" }.Select(n => File.ReadAllText(Path.Combine(desktop, "crysis 2 " + n)))));
        }

        #region Call of Duty

        /// <summary>
        /// A dvar as both tools store it: lengths, then name and value with a 'B' before their
        /// last character.
        /// </summary>
        static byte[] Dvar(string name, string value)
        {
            // Example: "g_speed" gives 6, 7, then "g_speeBd", the same bytes written by hand later
            // in the growing case.
            return new W().B((byte)(name.Length - 1), (byte)name.Length).S(name.Insert(name.Length - 1, "B"))
                .B((byte)(value.Length - 1), (byte)value.Length).S(value.Insert(value.Length - 1, "B")).A;
        }

        static string DvarValue(Tool tool, string name)
        {
            // Single throws when the name is missing or appears twice, so each call also checks
            // that the name occurs exactly once.
            return Get<ListView>(tool, "dvarView").Items.Cast<ListViewItem>().Single(i => i.Text == name).SubItems[1].Text;
        }

        [Fact]
        public void CoD4SetsADvarAndRedoesTheCrc()
        {
            // 0x200 at 0x450 is the size of the checked region, a zero word at 0x45A, then the
            // dvars ended by 0xFF, padded to 0x700.
            byte[] save = new W().To(0x450).I(0x200).To(0x45A).I(0).B(Dvar("ai_eve0123456789abc", "100")).B(Dvar("g_speed", "190")).B(0xFF).To(0x700).A;
            string path = SavedGame(0x415607E6, "savegame.svg", save);
            Tool tool = Open(path);
            Assert.Equal("190", DvarValue(tool, "g_speed"));

            Set(tool, "dvarName", "g_speed");
            Set(tool, "dvarValue", "400");
            // The button applies the typed name and value to the list before Save writes it out.
            Click(tool, "setDvarBtn");
            Save(tool);

            Assert.Equal("400", DvarValue(Open(path), "g_speed"));
            byte[] d = Data(path, "savegame.svg");
            // CRC32 over the 0x200 bytes from 0x454, stored at offset 8.
            Assert.Equal(d.Skip(0x454).Take(0x200).ToArray().CRC32(), d.Skip(8).Take(4).ToArray());

            // A dvar set to nothing is left out, and the rest still reads.
            tool = Open(path);
            Set(tool, "dvarName", "g_speed");
            Set(tool, "dvarValue", "");
            Click(tool, "setDvarBtn");
            Save(tool);
            tool = Open(path);
            Assert.Equal("100", DvarValue(tool, "ai_eve0123456789abc"));
            // Only the other dvar is left, so dropping g_speed did not break reading of what
            // followed it.
            Assert.Single(Get<ListView>(tool, "dvarView").Items);
        }

        [Fact]
        public void CoDGhostsAppliesSuperSpeedAndRedoesTheAdler32()
        {
            // The last entry is written raw, already in stored form with lengths 26, 27 and 6, 3,
            // followed by the 0xFF 0 0 end.
            byte[] dvars = new W().B(Dvar("player_abcdefghi", "100")).B(Dvar("g_speed", "190"))
                .B(26, 27).S("ai_busyEventDistGrenadePinBg").B(6, 3).S("256").B(0xFF, 0, 0).A;
            // Eight sections from 0x500, each a length, an index byte and data; the length counts
            // its own 4 bytes and the index byte, so an empty section is 5 and only section 2
            // holds the dvars.
            W w = new W().To(0x500);
            for (int i = 0; i < 8; i++)
                w.I(i == 2 ? dvars.Length + 5 : 5).B((byte)i).B(i == 2 ? dvars : new byte[0]);
            string path = SavedGame(0x415608FC, "save", w.B(new byte[0x70]).A);
            Tool tool = Open(path, vip: true);
            Assert.Equal("190", DvarValue(tool, "g_speed"));
            // A dvar renamed to nothing has no stored form and is left out.
            ListView list = Get<ListView>(tool, "dvarView");
            // Reading Handle creates the list's window, so the selection set next is made on a
            // live control and raises its events.
            list.Handle.ToString();
            list.Items[0].Selected = true;
            Set(tool, "dvarName", "");
            Click(tool, "setDvarBtn");

            // The tick makes Save write g_speed as 400, which the reopen checks.
            Get<CoreCheckBox>(tool, "superSpeed").Checked = true;
            Save(tool);

            Assert.Equal("400", DvarValue(Open(path, vip: true), "g_speed"));
            byte[] d = Data(path, "save");
            // Adler-32 over the region from 0x500 whose length is stored at 0x484, compared with
            // the 4 bytes at 8.
            Assert.Equal(d.Skip(0x500).Take(Int(d, 0x484)).ToArray().Adler32(), d.Skip(8).Take(4).ToArray());

            // g_speed "50" grows by 2, which drops the 46-byte vehHud... entry; the list is padded
            // back to its size, so its last bytes ('6' of "256", then 0xFF 0 0) stay in place.
            dvars = new W().B(Dvar("player_abcdefghi", "100")).B(6, 7).S("g_speeBd").B(0xC2, 2).S("50")
                .B(Dvar("vehHudTargetScreenEdgeClampBufferTop", "0.05")).B(Dvar("r_lightGridIntensity", "1.5"))
                .B(26, 27).S("ai_busyEventDistGrenadePinBg").B(6, 3).S("256").B(0xFF, 0, 0).A;
            w = new W().To(0x500);
            for (int i = 0; i < 8; i++)
                w.I(i == 2 ? dvars.Length + 5 : 5).B((byte)i).B(i == 2 ? dvars : new byte[0]);
            path = SavedGame(0x415608FC, "save", w.B(new byte[0x70]).A);
            tool = Open(path, vip: true);
            // A dvar set to nothing is left out as well.
            list = Get<ListView>(tool, "dvarView");
            list.Handle.ToString();
            list.Items.Cast<ListViewItem>().Single(i => i.Text == "r_lightGridIntensity").Selected = true;
            Set(tool, "dvarValue", "");
            Click(tool, "setDvarBtn");
            Get<CoreCheckBox>(tool, "superSpeed").Checked = true;
            Save(tool);
            // Sections 0 and 1 take 5 bytes each and section 2's header 5 more, so the list starts
            // at 0x50F and its last 4 bytes must land where they were.
            Assert.Equal(dvars.Skip(dvars.Length - 4), Data(path, "save").Skip(0x50F + dvars.Length - 4).Take(4));
            Assert.DoesNotContain(Get<ListView>(Open(path, vip: true), "dvarView").Items.Cast<ListViewItem>(), i => i.Text == "r_lightGridIntensity");
        }

        #endregion

        [Fact]
        public void CoJGunslingerEditsAmmoAndXp()
        {
            // Big-endian: an entry count of 1, then two weapons, each a name behind 8, 0 and an
            // ammo count (30, then 12) between floats; the labels show the names without "wpn_".
            W w = new W().U(0xFFFFFFFF).To(0x70).I(1).B(8, 0).S("wpn_colt").B(0, 0).F(0).I(30).F(0).I(0).B(8, 0).S("wpn_rifl").B(0, 0).F(0).I(12).F(0);
            // XP 1500 is the last int, after zero fields; the whole stream is gzipped.
            byte[] save = Ionic.Zlib.GZipStream.CompressBuffer(w.I(0).B(0, 0, 0, 0).I(0, 0, 0, 0).B(0, 0, 0, 0).I(0, 0, 0).B(new byte[44]).I(1500).A);
            string path = SavedGame(0x584112B0, "autosave", save);
            Tool tool = Open(path);
            Assert.Equal("colt 30 rifl 12 1500", string.Join(" ", new[] { "weapon1Lbl", "weapon1Ammo", "weapon2Lbl", "weapon2Ammo", "xp" }.Select(n => Text(tool, n))));

            Set(tool, "weapon2Ammo", "99");
            Save(tool);

            Assert.Equal("99", Text(Open(path), "weapon2Ammo"));
        }

        /// <summary>
        /// One block of skills (level byte twice, two floats each, from offset 1) with the given
        /// id; the block's checksum is the XOR of its bytes.
        /// </summary>
        static void CrackdownEditsSkills(uint titleId, string file, int blockId)
        {
            // 51 bytes: 0x5A, then 10-byte skills from offset 1, so the level pairs at 1 and 41
            // are the first and fifth skills, and the second reads 0.
            byte[] skills = new byte[51];
            skills[0] = 0x5A;
            skills[1] = skills[2] = 2;
            skills[41] = skills[42] = 4;
            // Five header words: 1, 1, the block id, a checksum slot that starts at 0, and the
            // length 51; the block starts at 20.
            string path = SavedGame(titleId, file, new W().I(1, 1, blockId, 0, 51).B(skills).A);
            Tool tool = Open(path);
            Assert.Equal("2 0 4", Text(tool, "agility") + " " + Text(tool, "strength") + " " + Text(tool, "firearms"));

            Set(tool, "strength", "5");
            Save(tool);

            Assert.Equal("5", Text(Open(path), "strength"));
            byte[] d = Data(path, file);
            // XOR of every byte from 20 on, stored at offset 12.
            Assert.Equal(d.Skip(20).Aggregate(0, (x, b) => x ^ b), Int(d, 12));
        }

        [Fact]
        public void CrackdownEditsSkillsAndRedoesTheChecksum()
        {
            CrackdownEditsSkills(0x4D5307DC, "Crackdown.sav", 3);
        }

        [Fact]
        public void Crackdown2EditsSkillsAndRedoesTheChecksum()
        {
            CrackdownEditsSkills(0x4D5308BC, "save", 1);
        }

        [Fact]
        public void DarkSouls2EditsSoulsAndRedoesTheMd5()
        {
            // Values at 8, 0x20 (two shorts 10 and 11), 0x3C (5000) and 0x48 (400), padded to
            // 111308 bytes.
            byte[] character = new W().To(8).I(860).To(0x20).H(10).H(11).To(0x3C).I(5000).To(0x48).I(400).To(111308).A;
            // A file too short to be a character, such as USER_DATA010, is passed over.
            string path = SavedGame(0x465307E4, "USER_DATA", new byte[0x400], "USER_DATA001", character, "USER_DATA010", new byte[0x40]);
            Tool tool = Open(path, vip: true);
            Assert.Equal("10 11 5000 400", string.Join(" ", new[] { "vgrTxt", "endTxt", "soulsTxt", "hpTxt" }.Select(n => Text(tool, n))));

            Set(tool, "soulsTxt", "9999");
            Save(tool);

            Assert.Equal("9999", Text(Open(path, vip: true), "soulsTxt"));
            byte[] d = Data(path, "USER_DATA001");
            // The last 16 bytes (111308 - 111292) are the MD5 of all that come before them.
            Assert.Equal(d.Take(111292).ToArray().MD5(), d.Skip(111292).ToArray());
        }

        [Fact]
        public void DeadIslandRiptideEditsMoney()
        {
            // Level 12 and XP 3400 sit at 0x24D after a short 3, money 777 at 0x26C; gzipped.
            byte[] player = new W().U(0xFFFFFFFF).To(0x24B).H(3).H(12).I(3400).B(11, 0).S("RespawnFlag").To(0x26C).I(777).A;
            string path = SavedGame(0x4B4D07F2, "save", Ionic.Zlib.GZipStream.CompressBuffer(player));
            Tool tool = Open(path);
            Assert.Equal("777 12 3400", Text(tool, "txtMoney") + " " + Text(tool, "txtLevel") + " " + Text(tool, "txtXP"));

            Set(tool, "txtMoney", "999");
            Save(tool);

            Assert.Equal("999", Text(Open(path), "txtMoney"));
        }

        [Fact]
        public void DeadRising2EditsMoneyAndRedoesTheChecksum()
        {
            // Level, PP and money as three big-endian words from 0xBC0, padded to 0xC00.
            string path = SavedGame(0x434307EC, "save", new W().To(0xBC0).I(5, 1000, 250).To(0xC00).A);
            Tool tool = Open(path, vip: true);
            Assert.Equal("5 1000 250", Text(tool, "txtLevel") + " " + Text(tool, "txtPP") + " " + Text(tool, "txtMoney"));

            Set(tool, "txtMoney", "3000");
            Save(tool);

            Assert.Equal("3000", Text(Open(path, vip: true), "txtMoney"));
            byte[] d = Data(path, "save");
            CoreIO io = new CoreIO(d, EndianStyle.BigEndian);
            // The check uses the tool's own DR2 routine rather than an independent sum.
            DeadRising2.DeadRising2Save save = new DeadRising2.DeadRising2Save(io);
            io.Position = 4;
            // The sum runs over d.Length - 8 bytes from offset 4, the region between the leading
            // and trailing checksum words, and both words must match it.
            Assert.Equal((int)save.DR2((uint)d.Length - 8), Int(d, 0));
            Assert.Equal(Int(d, 0), Int(d, d.Length - 4));
        }

        [Fact]
        public void DeadSpace3EditsResourcesAndRedoesTheChecksum()
        {
            // Scrap is the third of the ints 1 to 6; after 0x11 come a 16-byte item id and
            // quantity 45.
            byte[] inventory = new W().To(20).I(1, 2, 3, 4, 5, 6, 0x11).B("48CD288BFE6159934D314E4F4B554F42".HexStringToBytes()).I(45, 0, 0).A;
            // The inventory length minus 16 goes ahead of the inventory, and a zero word after it.
            byte[] data1 = new W().U(3156310493).I(inventory.Length - 16).B(inventory).I(0).A;
            // The header gives 128 for the first data region and data1's length, repeated at 40;
            // data1 starts at 156.
            byte[] save = new W().U(0x4D433032).I(0, 128, data1.Length, 0, 0, 0).To(40).I(data1.Length).To(156).B(data1).A;
            string path = SavedGame(0x4541099D, "save", save);
            Tool tool = Open(path, vip: true);
            Assert.Equal("3", Text(tool, "txtScrap"));
            Assert.Equal("Ammunition", Rows(Get<Control>(tool, "coreListView1"))[0]);
            Assert.Equal("45", Text(tool, "txtInventoryItemQuantity"));

            Set(tool, "txtScrap", "500");
            Save(tool);

            Assert.Equal("500", Text(Open(path, vip: true), "txtScrap"));
            byte[] d = Data(path, "save");
            byte[] data0 = d.Skip(28).Take(128).ToArray();
            int stored = Int(data0, 8);
            data0[8] = data0[9] = data0[10] = data0[11] = 0;
            Func<long, byte, long> step = (seed, b) => (long)(uint)seed * 65599L + b;
            // Multiply-add over the 128 header bytes from 28 with the stored field zeroed, then on
            // through data1; the seed is cut to 32 bits each step, so seed 0 then bytes 3, 1 give
            // 3, then 3 × 65599 + 1 = 196798.
            Assert.Equal(stored, (int)d.Skip(156).Take(Int(data0, 12)).Aggregate(data0.Aggregate(0L, step), step));
        }

        #region DiRT

        static void DirtEditsXp(uint titleId, int xpOffset)
        {
            // The file names are stored in the engine's encoded form, so the package is built and
            // read under those names.
            string secuInfo = "SECUINFO".EGOEngineStringEncode(), raceHistory = "RACEHISTORY".EGOEngineStringEncode();
            // SECUINFO holds 0, 1, a fixed word, 0x200 (the race history's size) and a zero; XP
            // 250 goes at the tool's offset.
            string path = SavedGame(titleId, secuInfo, new W().I(0, 1).U(0x5BC50A32).I(0x200, 0).A, raceHistory, new W().To(xpOffset).I(250).To(0x200).A);
            Tool tool = Open(path, vip: true);
            Assert.Equal("250", Text(tool, "txtXP"));

            // The button sets XP to int.MaxValue, the value checked after reopening.
            Click(tool, "coreButton1");
            Save(tool);

            Assert.Equal("2147483647", Text(Open(path, vip: true), "txtXP"));
            byte[] secu = Data(path, secuInfo);
            Assert.Equal(Data(path, raceHistory).CRC32(0x4A090E98), (uint)Int(secu, 16));
            // The word at 0 is a CRC of everything from 4, including the word at 16, so the
            // race-history CRC has to be written first.
            Assert.Equal(secu.Skip(4).ToArray().CRC32(0x4A090E98), (uint)Int(secu, 0));
        }

        [Fact]
        public void DiRT3EditsXpAndRedoesTheSecurityChecksums()
        {
            DirtEditsXp(0x434D083D, 0x14C);
        }

        [Fact]
        public void DiRTShowdownEditsXpAndRedoesTheSecurityChecksums()
        {
            DirtEditsXp(0x434D0845, 0x19C);
        }

        #endregion

        [Fact]
        public void Diablo3ShowsTheDecryptedHero()
        {
            // A 0x0A tag, ints 0, 0x1234, 0, 0, 15 zeros and 0xABCD; 0x1234 and 0xABCD are the
            // values the lists show.
            byte[] item = new W().B(0x0A).I(0, 0x1234, 0, 0).B(new byte[15]).I(0xABCD).A;
            byte[] hero = new W().To(32).B(4).S("Hero").To(50).B(14, 0x0A, 5, 0x0D, 0, 0, 0x12, 0x34, 0x0A, 5, 0x0D, 0, 0, 0xAB, 0xCD)
                .To(120).B(0, 1, 9, 0).To(133).B(0x0A, 1, 9, 0).To(208).B(0x52, 1, 9, 0).To(241).B(0x0A, (byte)item.Length).B(item).A;
            ulong key = 0x305F92D82EC9A01B;
            for (int i = 0; i < hero.Length; i++)
            {
                byte plain = hero[i];
                hero[i] ^= (byte)key;
                // Each byte is XORed with the key's low byte, then the key shifts right 8 and
                // takes that cipher byte as its top: the first plain 0 gives 0x1B, and the key
                // becomes 0x1B305F92D82EC9A0.
                key = ((key ^ plain) << 56) | (key >> 8);
            }
            // The account file is 8 zero bytes beside the encrypted hero.
            Tool tool = Open(SavedGame(0x394F07D1, "account", new byte[8], "heroes\\hero", hero), vip: true);
            Assert.Equal("Dial (2) Table 1 (1) Table 2 (1) Table 3 (1) Main Hand (1)",
                string.Join(" ", new[] { "cibDial", "cibTable1", "cibTable2", "cibTable3", "cibMainHand" }.Select(n => Get<CoreIndentedBox>(tool, n).Title)));
            // The dial list shows both values in hex; the main hand joins them in one row with the
            // second in brackets.
            Assert.Equal("1234 ABCD", string.Join(" ", Rows(Get<Control>(tool, "clvDial"))));
            Assert.Equal("1234 (ABCD)", Rows(Get<Control>(tool, "clvMainHand"))[0]);
        }

        [Fact]
        public void DmC5EditsMoneyAndMissionsAndRedoesTheSha1()
        {
            // A count of 5, then entries each holding a length with the terminating NUL, the name
            // and NUL, 0x14 and a value of 1 only for the name ending in EASY.
            W items = new W().I(5);
            foreach (string name in new[] { "GENERAL_TOTALGAMETIME", "MISSION_MISSIONSCOMPLETED_ALL", "MISSION_MISSIONSCOMPLETED_EASY", "MISSION_MISSIONSCOMPLETED_MEDIUM", "MISSION_MISSIONSCOMPLETED_HARD" })
                items.I(name.Length + 1).S(name + "\0").B(0x14).I(name.EndsWith("EASY") ? 1 : 0);
            // An 8-byte block before the money moves the money and the table 8 bytes on, and the
            // 8 bytes before the table hold other data.
            int length = 0x15FB + items.A.Length - 28;
            // The length at 24, the block size 8 at 0x152A, money 1234 at 0x153A, eight 0xFF bytes
            // at 0x15F3, then the table.
            byte[] profile = new W().To(24).I(length).To(0x152A).I(8).To(0x153A).I(1234).To(0x15F3).I(-1).I(-1).B(items.A).A;
            // Encrypted as a whole with the same key the check decrypts with later.
            string path = SavedGame(0x43430824, "PROFILE", profile.BlowfishEncrypt(new byte[20]));
            Tool tool = Open(path, vip: true);
            Assert.Equal("1234", Text(tool, "txtMoney"));
            Assert.True(Get<CoreCheckBox>(tool, "chkEasy").Checked);
            Assert.False(Get<CoreCheckBox>(tool, "chkHard").Checked);

            Set(tool, "txtMoney", "4321");
            Set(tool, "txtAdvanced", "77");
            Get<CoreCheckBox>(tool, "chkHard").Checked = true;
            Save(tool);
            // Still open after the save, a setting shows its value as before, and a second save
            // keeps the edits.
            Get<ComboBox>(tool, "ccbAdvancedSettings").SelectedIndex = 2;
            // Picking another setting while the tool stays open after a save must still show the
            // value it had when opened.
            Assert.Equal("1", Text(tool, "txtAdvanced"));
            Save(tool);

            tool = Open(path, vip: true);
            Assert.Equal("4321", Text(tool, "txtMoney"));
            Assert.Equal("77", Text(tool, "txtAdvanced"));
            Assert.True(Get<CoreCheckBox>(tool, "chkHard").Checked);
            byte[] d = Data(path, "PROFILE").BlowfishDecrypt(new byte[20]);
            // SHA-1 over length bytes from 28, stored in the 20 bytes at 4.
            Assert.Equal(d.Skip(28).Take(length).ToArray().SHA1(), d.Skip(4).Take(20).ToArray());
            // The eight 0xFF bytes at 0x15F3 come through the save unchanged.
            Assert.Equal(Enumerable.Repeat((byte)0xFF, 8), d.Skip(0x15F3).Take(8));
        }
    }
}
