/*
 * Builds each save byte by byte in the layout its tool reads, packs it with SavedGame or
 * TestPackages.Create, then drives the tool with the ToolDriver helpers: Open, read and set
 * controls by name, Click, Save and reopen. The small static writers at the top fix byte order and
 * field widths. AssertSigned, AssertDvarChecksum and the integrity asserts inside the tests
 * recompute each file's checksum, CRC or keyed hash without calling the tool. Every test runs in
 * the same order: assert the values read, make the edit, save, then reopen and assert both the
 * edit and the redone check value. Several tests start their check slots at zero, so a passing
 * assert means the save wrote them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Modio.Core.Controls;
using Modio.Core.IO;
using Modio.Core.Xbox.STFSBackend;
using Modio.Tools;
using Xunit;
using static Modio.Tests.ToolDriver;

namespace Modio.Tests
{
    /// <summary>
    /// Game tools F to M on saves built from each tool's own reading code. The package is opened
    /// as FilePage opens it (ToolList.GetTools, then a ToolShell), the tool shows the save's
    /// values, an edit is saved with the shell's Save button (a VIP-only tool is refused by the
    /// shell and driven as the shell drives it), and reopening shows the edit with the file's own
    /// checksum redone.
    /// </summary>
    public class GameToolsFMTests
    {
        /// <summary>
        /// Big-endian is the default because most saves here store their fields that way. Tests for
        /// little-endian saves pass the style in.
        /// </summary>
        static CoreIO Writer(EndianStyle style = EndianStyle.BigEndian)
        {
            return new CoreIO(style);
        }

        /// <summary>
        /// The character count is written as a 16-bit value in the writer's byte order, so it
        /// equals the byte count only for ASCII text. "Gold" gives a count of 4 followed by its
        /// four characters.
        /// </summary>
        static void Str16(CoreIO io, string text)
        {
            io.Writer.Write((short)text.Length);
            io.Writer.WriteAsciiString(text);
        }

        /// <summary>
        /// Values go out in argument order, four bytes each, so Ints(io, 10, 20) takes eight bytes.
        /// </summary>
        static void Ints(CoreIO io, params uint[] values)
        {
            foreach (uint value in values)
                io.Writer.Write(value);
        }

        /// <summary>
        /// Stores the low size bytes of value most significant first, whatever the save's own byte
        /// order. Put(d, 0, 1000) writes 00 00 03 E8, and with size 2 the value 30 writes 00 1E.
        /// Bytes above size are dropped, and offset + size must fit inside data.
        /// </summary>
        static void Put(byte[] data, int offset, long value, int size = 4)
        {
            for (int i = 0; i < size; i++)
                data[offset + i] = (byte)(value >> (8 * (size - 1 - i)));
        }

        /// <summary>
        /// The keyed SHA-1 (zeroed key of keyLength bytes) of the first length bytes, taken with
        /// the 20-byte slot zeroed, matches the slot.
        /// </summary>
        static void AssertSigned(byte[] data, int slot, int keyLength, int length)
        {
            // Only the signed prefix of length bytes is hashed. A copy is taken so the slot can be
            // cleared without touching the bytes it is compared against.
            byte[] copy = data.Take(length).ToArray();
            // The signature is computed with its own slot zeroed, so the same 20 bytes are cleared
            // before hashing.
            Array.Clear(copy, slot, 20);
            // An HMAC-SHA1 result is 20 bytes, the width of the slot it is compared to.
            Assert.Equal(new HMACSHA1(new byte[keyLength]).ComputeHash(copy), data.Skip(slot).Take(20).ToArray());
        }

        [Fact]
        public void FEAR2EditsASettingAndRecompressesItsBlock()
        {
            // The uncompressed settings block: a short-prefixed string, 518 zero bytes, a true
            // flag, the "Gold" and "100" pair the list shows as its first row, and three trailing
            // bytes.
            CoreIO block = Writer();
            Str16(block, "hd");
            block.Writer.Write(new byte[518]);
            block.Writer.Write(true);
            Str16(block, "Gold");
            Str16(block, "100");
            block.Writer.Write(new byte[3]);
            // The block is stored zlib-compressed, after its compressed length.
            byte[] packed = block.ToArray().ZLIBCompress();
            // The 0x89C word, "map" with its count (5 bytes), the short 2, "Me" in UTF-16 (4
            // bytes) and 13 zero bytes make 28 bytes. So the checksum word sits at 28, the length
            // at 32 and the block at 36, followed by a four-byte zero, which is why the reread
            // below takes Length - 40 bytes from 36.
            CoreIO save = Writer();
            save.Writer.Write(0x89C);
            Str16(save, "map");
            save.Writer.Write((short)2);
            save.Writer.Write(Encoding.BigEndianUnicode.GetBytes("Me"));
            save.Writer.Write(new byte[13]);
            save.Writer.Write(0x12345678);
            save.Writer.Write(packed.Length);
            save.Writer.Write(packed);
            save.Writer.Write(0);
            string file = SavedGame(0x575207D3, "save", save.ToArray());

            Tool tool = Open(file);
            ListView list = Get<ListView>(tool, "lsvSettings");
            Assert.Equal(new[] { "Gold", "100" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            // A list view takes a selection once its window exists, as it does on screen.
            list.Handle.ToString();
            list.Items[0].Selected = true;
            // The new value goes through the text box and the set button, which update the
            // selected row; Save then writes the block back.
            Set(tool, "txtSettingValue", "25");
            Click(tool, "btnSetValue");
            Save(tool);

            // Reopening reads the edit from the rewritten package rather than from the open tool.
            Assert.Equal("25", Get<ListView>(Open(file), "lsvSettings").Items[0].SubItems[1].Text);
            // The header, with the save name and the checksum word before the block, is kept.
            byte[] data = Data(file, "save");
            Assert.Equal(save.ToArray().Take(32), data.Take(32));
            // The shorter value leaves the block one byte shorter, with nothing after its end.
            Assert.Equal(block.Length - 1, data.Skip(36).Take(data.Length - 40).ToArray().ZLIBDecompress().Length);
        }

        [Fact]
        public void FalloutNVEditsTheSpecialAndSkillTables()
        {
            // The header is 4 + 65 + 15 + 8 + 1 = 93 zero bytes, the level 7 as an int and 8 more
            // zeros, 105 bytes in all.
            CoreIO header = Writer(EndianStyle.LittleEndian);
            // Version, then 13 fields each after a skipped byte: padding, width, height, number,
            // empty name and karma, level 7, empty location and time.
            header.Writer.Write(new byte[4 + 65 + 15 + 8 + 1]);
            header.Writer.Write(7);
            header.Writer.Write(new byte[8]);
            // The save opens with the 11-character signature and the header length, so the header
            // ends at 11 + 4 + 105 = 120, and the seven zero bytes bring the position to 127.
            CoreIO save = Writer(EndianStyle.LittleEndian);
            save.Writer.WriteAsciiString("FO3SAVEGAME");
            save.Writer.Write((int)header.Length);
            save.Writer.Write(header.ToArray());
            save.Writer.Write(new byte[7]);
            // With the position at 127, blocks is 237 and the four ints hold 0, 0, 237 and 334.
            // Offset 334 is where the eleven 1 bytes start: the ints end at 142, and 182 zero
            // bytes plus the 9 bytes below reach exactly there.
            int blocks = (int)save.Position + 110;
            Ints(save, 0, 0, (uint)blocks, (uint)blocks + 97);
            save.Writer.Write(new byte[94 + 11 * 8]);
            // The last block's byte is the separator the attribute table is rewritten from.
            save.Writer.Write(new byte[] { 0, 0, 0, 0, 1, 0, 0, 0, 0x7C });
            // Eleven 1 bytes, the run right after the separator.
            save.Writer.Write(Enumerable.Repeat((byte)1, 11).ToArray());
            // A seven-byte run after a zero run but before a one-byte run is passed over, and the
            // attribute run that follows lies across the first two 60-run batches.
            save.Writer.Write(new byte[] { 0x7C, 0, 0x7C, 2, 2, 2, 2, 2, 2, 2, 0x7C, 1 });
            for (int i = 0; i < 53; i++)
                save.Writer.Write(new byte[] { 0x7C, 1 });
            // The seven 5 bytes are the attribute run the tool shows, so Strength and Luck both
            // read 5. The runs of 3, 0 and 9 9 9 follow it.
            save.Writer.Write(new byte[] { 0x7C, 0, 0x7C, 5, 5, 5, 5, 5, 5, 5, 0x7C, 3, 0, 0x7C, 9, 9, 9, 0x7C });
            // Fifty-five 1-and-separator pairs lead up to the float table.
            for (int i = 0; i < 55; i++)
                save.Writer.Write(new byte[] { 1, 0x7C });
            // 215 floats, each followed by a separator. Only entry 118 is 25, which the tool shows
            // as Guns; the rest are 1.
            for (int i = 0; i < 215; i++)
            {
                save.Writer.Write(i == 118 ? 25f : 1f);
                save.Writer.Write((byte)0x7C);
            }
            // 112 zero bytes, then a last separator and four more bytes, close the file.
            save.Writer.Write(new byte[112]);
            save.Writer.Write(new byte[] { 0x7C, 0xF4, 0x0F, 0x49, 0x40 });
            string file = SavedGame(0x425307E0, "save", save.ToArray());

            Tool tool = Open(file);
            // Level comes from the header int, Strength from the run of 5s and Guns from float
            // 118.
            Assert.Equal(new[] { "7", "5", "25" }, new[] { "txtLevel", "txtStrength", "txtGuns" }.Select(f => Text(tool, f)));
            Set(tool, "txtStrength", "9");
            // After this button, reopening shows Guns and Sneak at 100 while Luck keeps its 5 and
            // Strength the 9 typed before it.
            Click(tool, "coreButton2");
            Save(tool);

            tool = Open(file);
            Assert.Equal(new[] { "9", "5", "100", "100" }, new[] { "txtStrength", "txtLuck", "txtGuns", "txtSneak" }.Select(f => Text(tool, f)));
        }

        [Fact]
        public void FarCry3BloodDragonBrowsesTheDecompressedBlocks()
        {
            // A zero byte, a four-byte tag, then bytes holding two records: 07 00 00 00 with a
            // count of 3 and AA BB CC, and 08 00 00 00 with a count of 1 and DD. The tree lists
            // them as "7 3" and "8 1".
            CoreIO inner = Writer(EndianStyle.LittleEndian);
            inner.Writer.Write((byte)0);
            inner.Writer.Write(0x4643626E);
            inner.Writer.Write(new byte[] { 0, 1, 0, 0, 0, 2, 7, 0, 0, 0, 3, 0xAA, 0xBB, 0xCC, 8, 0, 0, 0, 1, 0xDD });
            // The block is stored LZO-compressed, and the outer save gives its compressed length.
            byte[] packed = inner.ToArray().LZO2ACompress();
            // The int 15, 80 zero bytes, the payload flag 1 at offset 84, the compressed length, a
            // zero int, then the compressed block.
            CoreIO save = Writer();
            save.Writer.Write(15);
            save.Writer.Write(new byte[16 + 64]);
            save.Writer.Write((byte)1);
            save.Writer.Write(packed.Length);
            save.Writer.Write(0);
            save.Writer.Write(packed);
            string file = SavedGame(0x584113BF, "save", save.ToArray());

            Tool tool = Open(file);
            TreeView tree = Get<TreeView>(tool, "treeView1");
            Assert.Equal(new[] { "7 3", "8 1" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            // A tree view raises AfterSelect once its window exists, as it does on screen.
            tree.Handle.ToString();
            // Selecting a child and then the root must leave the children as they were, with none
            // added or lost on the second selection.
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            tree.SelectedNode = tree.Nodes[0];
            Assert.Equal(new[] { "7 3", "8 1" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Save(tool);

            // No edit was made, so the saved bytes must match the original exactly, compressed
            // block included.
            Assert.Equal(save.ToArray(), Data(file, "save"));

            // A save whose payload flag is 0 has no blocks to show.
            save = Writer();
            save.Writer.Write(15);
            save.Writer.Write(new byte[16 + 64 + 1]);
            Assert.Empty(Get<TreeView>(Open(SavedGame(0x584113BF, "save", save.ToArray())), "treeView1").Nodes[0].Nodes);
        }

        /// <summary>
        /// The tool has no fields: it reads and decrypts the profile and saves it unchanged.
        /// </summary>
        [Fact]
        public void Forza3OpensItsProfileAndSavesItUnchanged()
        {
            // TransformFinalBlock reads exactly 32 bytes of this, a whole number of 16-byte
            // blocks, since the cipher runs with no padding. The 11 zero bytes fill the plaintext
            // out.
            CoreIO plain = Writer();
            Str(plain, "Cash");
            plain.Writer.Write(0L);
            plain.Writer.Write((byte)3);
            plain.Writer.Write(500);
            plain.Writer.Write(new byte[11]);
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.None;
            byte[] encrypted = aes.CreateEncryptor(new byte[16], new byte[16]).TransformFinalBlock(plain.ToArray(), 0, 32);
            CoreIO save = Writer();
            // A tag int, 24 zero bytes, the ciphertext length 32, 16 zero bytes, then the
            // ciphertext.
            save.Writer.Write(1668117363);
            save.Writer.Write(new byte[24]);
            save.Writer.Write(32);
            save.Writer.Write(new byte[16]);
            save.Writer.Write(encrypted);
            string file = SavedGame(0x4D53084D, "ForzaProfile", save.ToArray());

            Save(Open(file));

            // Decrypting and re-encrypting the unchanged plaintext gives the same ciphertext, so
            // the whole entry must come back byte for byte.
            Assert.Equal(save.ToArray(), Data(file, "ForzaProfile"));
        }

        [Fact]
        public void GRID2EditsFansAndRedoesItsSecurityInfo()
        {
            // 20900 zero bytes with the fan count 1234 at 20890, stored deflate-compressed.
            byte[] progress = new byte[20900];
            Put(progress, 20890, 1234);
            byte[] packed = progress.DeflateCompress();
            CoreIO secuinfo = Writer();
            // Five ints: a checksum slot at 0, the value 1, a fixed word, the compressed length at
            // 12 and a second checksum slot at 16. Both slots start at 0, so the final asserts
            // pass only if the save wrote them.
            Ints(secuinfo, 0, 1, 0x6D92B101, (uint)packed.Length, 0);
            // The entry names are stored encoded, and the same encoded names are used to write the
            // entries and to read them back.
            string secuinfoName = "SECUINFO".EGOEngineStringEncode(), progressName = "PROGRESS.DAT".EGOEngineStringEncode();
            string file = SavedGame(0x434D0844, secuinfoName, secuinfo.ToArray(), progressName, packed);

            Tool tool = Open(file);
            Assert.Equal("1234", Text(tool, "txtFans"));
            Set(tool, "txtFans", "99999");
            Save(tool);

            Assert.Equal("99999", Text(Open(file), "txtFans"));
            byte[] info = Data(file, secuinfoName);
            // The int at 0 is the seeded CRC-32 of every byte after it.
            Assert.Equal((uint)Int(info, 0), info.Skip(4).ToArray().CRC32(0x4A090E98));
            // The int at 16 is the same seeded CRC-32 over the first n bytes of the progress
            // entry, where n is the length at 12.
            Assert.Equal((uint)Int(info, 16), Data(file, progressName).Take(Int(info, 12)).ToArray().CRC32(0x4A090E98));
        }

        [Fact]
        public void GTAIVEditsMoneyAndRedoesItsByteSum()
        {
            // 400 bytes: money 1000 at 234, the weapon index 9 at 326 that picks the combo's item,
            // and a two-byte 30 at 362.
            byte[] save = new byte[400];
            Put(save, 234, 1000);
            Put(save, 326, 9);
            Put(save, 362, 30, 2);
            string file = SavedGame(0x545407F2, "save", save);

            Tool tool = Open(file);
            Assert.Equal("Desert Eagle", Get<ComboBox>(tool, "coreComboBox3").SelectedItem);
            Assert.Equal(new[] { "1000", "30" }, new[] { "moneyBox", "coreTextBox3" }.Select(f => Text(tool, f)));
            Set(tool, "moneyBox", "5000");
            Save(tool);

            Assert.Equal("5000", Text(Open(file), "moneyBox"));
            byte[] after = Data(file, "save");
            // The check is a plain sum of bytes 0 to 391, stored as an int at 392. That slot
            // started at 0, so the save must have written it.
            Assert.Equal(after.Take(392).Sum(b => b), Int(after, 392));
        }

        [Fact]
        public void GTAVEditsCashBehindTheVipGateAndReEncryptsWithItsChecksum()
        {
            CoreIO psin = Writer();
            // Twelve ints: the same marker word before and after three id/value pairs, whose
            // values 1000, 2000 and 3000 fill the three money boxes.
            Ints(psin, 0, 0x70707070, 0x00085058, 0, 0x0324C31D, 1000, 0x44BD6982, 2000, 0x8D75047D, 3000, 0x70707070, 0);
            CoreIO plain = Writer();
            // Each block is its tag, its length counting its 8 header bytes, then its body. That
            // gives 56 + 8 + 8 + 8 + 16 = 96 bytes, with the 8-byte checksum body last, at 88.
            foreach (KeyValuePair<uint, byte[]> block in new Dictionary<uint, byte[]> { { 0x5053494E, psin.ToArray() }, { 0x504D4150, new byte[0] }, { 0x50534348, new byte[0] }, { 0x50534947, new byte[0] }, { 0x43484B53, new byte[8] } })
            {
                plain.Writer.Write(block.Key);
                plain.Writer.Write(block.Value.Length + 8);
                plain.Writer.Write(block.Value);
            }
            Aes aes = Aes.Create();
            // ECB with no padding keeps the ciphertext at 96 bytes, six 16-byte blocks, so the
            // entry length never changes.
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.None;
            aes.Key = new byte[32];
            string file = SavedGame(0x545408A7, "save", aes.CreateEncryptor().TransformFinalBlock(plain.ToArray(), 0, 96));

            // vip is set because the tool sits behind the VIP gate.
            Tool tool = Open(file, vip: true);
            Assert.Equal(new[] { "1000", "2000", "3000" }, new[] { "michaelMoneyBox", "franklinMoneyBox", "trevorMoneyBox" }.Select(f => Text(tool, f)));
            Set(tool, "trevorMoneyBox", "123456");
            Save(tool);

            Assert.Equal("123456", Text(Open(file, vip: true), "trevorMoneyBox"));
            // Decrypting the saved entry gives back the 96-byte block layout.
            byte[] after = aes.CreateDecryptor().TransformFinalBlock(Data(file, "save"), 0, 96);
            // The checksum body's first int is the total length, 96.
            Assert.Equal(96, Int(after, 88));
            // The one-at-a-time hash from the tool's seed, over the blocks with both slots zeroed.
            uint hash = 0x3FAC7125;
            // The 88 bytes before the checksum body, then 8 zero bytes standing in for the length
            // and hash slots.
            foreach (byte b in after.Take(88).Concat(new byte[8]))
            {
                // Each byte is sign-extended before it is added, so a byte of 0x80 or more adds a
                // negative amount that wraps the unsigned sum.
                hash += (uint)(sbyte)b;
                hash += hash << 10;
                hash ^= hash >> 6;
            }
            // The three final mixing steps run once, after the last byte.
            hash += hash << 3;
            hash ^= hash >> 11;
            hash += hash << 15;
            // The hash is cast to int to match what Int returns for the stored slot.
            Assert.Equal((int)hash, Int(after, 92));
        }

        /// <summary>
        /// The tool reads the checkpoint header and has no fields or save code of its own.
        /// </summary>
        [Fact]
        public void GearsOfWar2OpensACheckpointAndSavesItUnchanged()
        {
            // A version int, the map name, 30 zero bytes, a zero int, the checkpoint name and 6
            // zero bytes. Nothing is edited, so the save must return these bytes unchanged.
            CoreIO save = Writer();
            save.Writer.Write(1);
            Str(save, "Map1");
            save.Writer.Write(new byte[30]);
            save.Writer.Write(0);
            Str(save, "cp1");
            save.Writer.Write(new byte[6]);
            string file = SavedGame(0x4D53082D, "save", save.ToArray());

            Save(Open(file));

            Assert.Equal(save.ToArray(), Data(file, "save"));
        }

        [Fact]
        public void GearsOfWar3EditsAmmoAndPositionOfACharacter()
        {
            // Header: a zero int, the path string, 53 zero bytes and the character count 2.
            CoreIO save = Writer();
            save.Writer.Write(0);
            Str(save, "path");
            save.Writer.Write(new byte[49 + 4]);
            save.Writer.Write(2);
            // Two characters: the first's gun is selected, the second has no selected gun.
            foreach (bool selected in new[] { true, false })
            {
                // Each character's data: a flag byte, 27 zeros, the pawn class name, 28 zeros,
                // three floats of which the first (1.5) is shown as X, 30 zeros, the int 1, the
                // gun class with 100 ammo, 5 zeros, the selected flag and 4 zeros.
                CoreIO data = Writer();
                data.Writer.Write((byte)1);
                data.Writer.Write(new byte[15 + 4 + 8]);
                Str(data, "GearGameContent.GearPawn_COGDom\0");
                data.Writer.Write(new byte[28]);
                data.Writer.Write(1.5f);
                data.Writer.Write(2.5f);
                data.Writer.Write(3.5f);
                data.Writer.Write(new byte[18 + 4 + 8]);
                data.Writer.Write(1);
                Str(data, "GearGame.GearWeap_AssaultRifle\0");
                data.Writer.Write(100);
                data.Writer.Write(new byte[5]);
                data.Writer.Write(selected);
                data.Writer.Write(new byte[4]);
                // In the save each character record is two names, the data's byte length, then the
                // data.
                Str(save, "GearGame_P.Dom");
                Str(save, "Gear.PC");
                save.Writer.Write((int)data.Length);
                save.Writer.Write(data.ToArray());
            }
            save.Writer.WriteAsciiString("TAIL");
            string file = SavedGame(0x4D5308AB, "GearsCheckpoint0.sav", save.ToArray());

            Tool tool = Open(file);
            // The first character's class, gun and ammo are what the tool shows.
            Assert.Equal(new[] { "Dom", "Lancer", "100" }, new[] { "combCharacter", "combGun1", "gun1Ammo" }.Select(f => Text(tool, f)));
            Assert.Equal(1.5m, Get<NumericUpDown>(tool, "nudX").Value);
            Set(tool, "gun1Ammo", "500");
            // X moves from 1.5 to 12.
            Get<NumericUpDown>(tool, "nudX").Value = 12;
            // Marcus's stored name is 4 bytes shorter than Dom's.
            Get<ComboBox>(tool, "combCharacter").SelectedItem = "Marcus";
            Save(tool);

            tool = Open(file);
            Assert.Equal(new[] { "Marcus", "Lancer", "500" }, new[] { "combCharacter", "combGun1", "gun1Ammo" }.Select(f => Text(tool, f)));
            Assert.Equal(12m, Get<NumericUpDown>(tool, "nudX").Value);
            byte[] saved = Data(file, "GearsCheckpoint0.sav");
            // Only the first character's stored name changes, so the file shrinks by exactly those
            // 4 bytes.
            Assert.Equal((int)save.Length - 4, saved.Length);
            Assert.Equal("TAIL", Encoding.ASCII.GetString(saved, saved.Length - 4, 4));
            // Nine bytes from the end is the second character's selected flag, just before its 4
            // zeros and TAIL, and it stays 0.
            Assert.Equal(0, saved[saved.Length - 9]);
        }

        [Fact]
        public void GearsOfWarJudgementEditsAPlayersScoreBehindTheVipGate()
        {
            CoreIO save = Writer();
            // Header: 7, the checkpoint name, 61 zero bytes and a block count of 2.
            save.Writer.Write(7);
            Str(save, "GearsCheckpoint");
            save.Writer.Write(new byte[53 + 8]);
            save.Writer.Write(2);
            // The first block: two names, 28 zeros, health 0.75 (shown as 75), the player name, 70
            // zeros and the count 2 ahead of its two guns.
            Str(save, "GearGame_P.TheWorld:PersistentLevel.GearPC_0");
            Str(save, "GearGame.GearPC_0");
            save.Writer.Write(new byte[20 + 4 + 4]);
            save.Writer.Write(0.75f);
            Str(save, "Marcus\0");
            save.Writer.Write(new byte[28 + 12 + 18 + 4 + 8]);
            save.Writer.Write(2);
            // Two guns, the first selected.
            foreach (bool selected in new[] { true, false })
            {
                Str(save, "GearGame.GearWeap_AssaultRifle\0");
                save.Writer.Write(100);
                save.Writer.Write(new byte[5]);
                save.Writer.Write(selected);
            }
            // 79 zero bytes, then five ints, of which 10 is the score and 3 the kills read back
            // later. Four item strings and a final name follow before TAIL.
            save.Writer.Write(new byte[4 + 4 + 5 + 4 + 22 + 9 * 4 + 4]);
            Ints(save, 10, 20, 3, 4, 5);
            save.Writer.Write(new byte[20]);
            for (int i = 0; i < 4; i++)
                Str(save, "GearGame.ItemSpawnable\0");
            Str(save, "GearGame_X");
            save.Writer.WriteAsciiString("TAIL");
            string file = SavedGame(0x4D530A26, "GearsCheckpoint0.sav", save.ToArray());

            Tool tool = Open(file, vip: true);
            Assert.Equal("Marcus", Get<ComboBox>(tool, "ccbPlayers").Items[0]);
            Assert.Equal(new[] { "Assault Rifle", "100", "75", "10" }, new[] { "combGun1", "gun1Ammo", "txtHealth", "txtScore" }.Select(f => Text(tool, f)));
            Set(tool, "txtScore", "5000");
            int cleared = 0;
            // Counts every change of the first gun's box; only the clear caused by checking rbGun2
            // should fire it.
            Get<CoreCheckBox>(tool, "rbGun1").CheckedChanged += (sender, e) => cleared++;
            Get<CoreCheckBox>(tool, "rbGun2").Checked = true;
            // The radio it clears says so, and clearing another radio leaves the chosen one.
            Get<CoreCheckBox>(tool, "rbGun3").Checked = false;
            Assert.Equal(1, cleared);
            Assert.True(Get<CoreCheckBox>(tool, "rbGun2").Checked);
            Save(tool);

            tool = Open(file, vip: true);
            Assert.Equal("Marcus", Get<ComboBox>(tool, "ccbPlayers").Items[0]);
            Assert.Equal(new[] { "5000", "3" }, new[] { "txtScore", "txtKills" }.Select(f => Text(tool, f)));
            Assert.Equal(new[] { false, true }, new[] { "rbGun1", "rbGun2" }.Select(f => Get<CoreCheckBox>(tool, f).Checked));
            // Score and gun flags change in place, so the entry keeps its length.
            Assert.Equal((int)save.Length, Data(file, "GearsCheckpoint0.sav").Length);

            // The same save with its block count (at 84) 1, so that every block is a character,
            // and its first gun (flag at 318) not selected.
            byte[] allCharacters = save.ToArray();
            // The last byte of the big-endian count at 84 to 87.
            allCharacters[87] = 1;
            allCharacters[318] = 0;
            file = SavedGame(0x4D530A26, "GearsCheckpoint0.sav", allCharacters);
            // With every block read as a character and no gun selected, opening and saving with no
            // edit must give back identical bytes.
            Save(Open(file, vip: true));
            Assert.Equal(allCharacters, Data(file, "GearsCheckpoint0.sav"));
        }

        /// <summary>
        /// Writes a pool object's 16-byte header (size, id, next, previous) at offset.
        /// </summary>
        static void PoolObject(byte[] data, int offset, int size, uint id, int next)
        {
            // The previous field at offset + 12 stays as the array left it.
            Put(data, offset, size);
            Put(data, offset + 4, id);
            Put(data, offset + 8, next);
        }

        [Fact]
        public void Halo3ODSTEditsGrenadesAndAmmoAndReSignsTheSave()
        {
            // The player's header starts 0x44 past the pool marker, and each weapon follows the
            // object before it. So every next field holds the next object's distance from the
            // marker: 0x44 + 0x29A0 for the first weapon, and that plus 0x250 for the second.
            const int pool = 0x47E54C, player = pool + 0x44, weapon = player + 0x29A0;
            byte[] save = new byte[weapon + 0x500];
            Encoding.ASCII.GetBytes("poolobjects").CopyTo(save, pool);
            PoolObject(save, player, 0x29A0, 0xE0010001, 0x44 + 0x29A0);
            PoolObject(save, weapon, 0x250, 0xE0020002, 0x44 + 0x29A0 + 0x250);
            // The second weapon's next of 0 ends the chain.
            PoolObject(save, weapon + 0x250, 0x250, 0xE0030003, 0);
            // After the 16-byte header, the player's fields at 0x270 and 0x274 hold the two weapon
            // ids, and the byte at 0x29C holds the frag grenades, 3.
            Put(save, player + 16 + 0x270, 0xE0020002);
            Put(save, player + 16 + 0x274, 0xE0030003);
            save[player + 16 + 0x29C] = 3;
            // Only the first weapon has ammo, 120 as a two-byte value, so the second shows 0.
            Put(save, weapon + 16 + 0x23A, 120, 2);
            string file = SavedGame(0x4D530877, "mmiof.bmf", save);

            Tool tool = Open(file);
            Assert.Equal(new[] { "3", "120", "0" }, new[] { "fragGrenades", "weapon1Ammo", "weapon2Ammo" }.Select(f => Text(tool, f)));
            Set(tool, "fragGrenades", "7");
            Set(tool, "weapon1Ammo", "999");
            Save(tool);

            tool = Open(file);
            Assert.Equal(new[] { "7", "999" }, new[] { "fragGrenades", "weapon1Ammo" }.Select(f => Text(tool, f)));
            // The signature slot is at 0xF138 with a 0x22-byte key, and it covers the whole entry.
            AssertSigned(Data(file, "mmiof.bmf"), 0xF138, 0x22, save.Length);
        }

        [Fact]
        public void Halo4CampaignEditsGrenadesAndAmmoBehindTheVipGateAndReSignsTheSave()
        {
            // Here the player sits 0x54 past the marker, and the word written at 0x0403FC equals
            // the player's id.
            const int pool = 0x70F5FC, player = 0x70F650, weapon = player + 0x690;
            byte[] save = new byte[weapon + 2 * 0x5C0];
            Encoding.ASCII.GetBytes("pool").CopyTo(save, pool);
            Put(save, 0x0403FC, 0xE0010001);
            PoolObject(save, player, 0x690, 0xE0010001, 0x54 + 0x690);
            PoolObject(save, weapon, 0x5C0, 0xE0020002, 0x54 + 0x690 + 0x5C0);
            PoolObject(save, weapon + 0x5C0, 0x5C0, 0xE0030003, 0);
            Put(save, player + 16 + 0x638, 0xE0020002);
            Put(save, player + 16 + 0x63C, 0xE0030003);
            // Grenades 2 at 0x66E of the player's fields; the bytes at 0x106 and 0x140 are set to
            // 1 as well.
            save[player + 16 + 0x66E] = 2;
            save[player + 16 + 0x106] = 1;
            save[player + 16 + 0x140] = 1;
            // The first weapon's ammo, 200, at 0x5A6 past its header.
            Put(save, weapon + 16 + 0x5A6, 200, 2);
            string file = SavedGame(0x4D530919, "mmiof.bmf", save);

            Tool tool = Open(file, vip: true);
            Assert.Equal(new[] { "2", "200" }, new[] { "fragGrenades", "weapon1Ammo" }.Select(f => Text(tool, f)));
            Set(tool, "fragGrenades", "9");
            Set(tool, "weapon1Ammo", "777");
            Save(tool);

            tool = Open(file, vip: true);
            Assert.Equal(new[] { "9", "777" }, new[] { "fragGrenades", "weapon1Ammo" }.Select(f => Text(tool, f)));
            // The same signature check, with the slot at 0x2D25C and the whole entry as input.
            AssertSigned(Data(file, "mmiof.bmf"), 0x2D25C, 34, save.Length);
        }

        [Fact]
        public void HaloAnniversaryEditsAmmoAndGrenadesAndRedoesItsCrc()
        {
            // Memory addresses are file offsets plus 450540; the start offset is 24.
            const int memory = 450540, first = 371000, span = 832;
            // Three 832-byte records start at file offset 371000, and the file ends right after
            // the third.
            byte[] save = new byte[first + 3 * span];
            // Offsets written with 24 + are relative to the start offset. The player id goes at
            // 9506, and the first and last record addresses go at 370958 and 370962.
            Put(save, 24 + 9506, 0x11110000);
            Put(save, 24 + 370958, memory + first);
            Put(save, 24 + 370962, memory + first + 2 * span);
            uint[] ids = { 0x11110000, 0x22220000, 0x33330000 };
            for (int i = 0; i < 3; i++)
            {
                // Each record stores its size less 8, the memory addresses of its own +28 and of
                // the next record, its id at +20, and at +28 the address of its own +32.
                int at = first + i * span;
                Put(save, at + 4, span - 8);
                Put(save, at + 8, memory + at + 28);
                Put(save, at + 12, memory + at + span);
                Put(save, at + 20, ids[i]);
                Put(save, at + 28, memory + at + 32);
            }
            // The player's data begins 36 bytes into the first record: offset 212 is set to 1, 794
            // holds 4 grenades, and 756 and 760 hold the two weapon ids.
            int playerData = first + 36;
            save[playerData + 212] = 1;
            save[playerData + 794] = 4;
            Put(save, playerData + 756, 0x22220000);
            Put(save, playerData + 760, 0x33330000);
            // Only the first weapon, in the second record, has ammo: 60 at offset 690 of its data.
            Put(save, first + span + 36 + 690, 60, 2);
            string file = SavedGame(0x4D5309B1, "saves.cfg", save);

            Tool tool = Open(file);
            Assert.Equal(new[] { "4", "60", "0" }, new[] { "fragGrenades", "weapon1Ammo", "weapon2Ammo" }.Select(f => Text(tool, f)));
            Set(tool, "fragGrenades", "9");
            Set(tool, "weapon1Ammo", "321");
            Save(tool);

            tool = Open(file);
            Assert.Equal(new[] { "9", "321" }, new[] { "fragGrenades", "weapon1Ammo" }.Select(f => Text(tool, f)));
            byte[] after = Data(file, "saves.cfg");
            // The CRC-32 of every byte from offset 28 on is stored in the four bytes at 24.
            Assert.Equal(after.Skip(28).ToArray().CRC32(), after.Skip(24).Take(4));

            // The chain's last record, the second weapon's, has a next offset of 0.
            Put(save, first + 2 * span + 12, 0);
            // The second weapon now has 45 ammo, which is shown and edited on its own.
            Put(save, first + 2 * span + 36 + 690, 45, 2);
            file = SavedGame(0x4D5309B1, "saves.cfg", save);
            tool = Open(file);
            Assert.Equal("45", Text(tool, "weapon2Ammo"));
            Set(tool, "weapon2Ammo", "70");
            Save(tool);
            Assert.Equal("70", Text(Open(file), "weapon2Ammo"));
        }

        [Fact]
        public void HaloReachEditsGrenadesAndAmmoAndReSignsTheSave()
        {
            // The player is 0x64 past the marker, and the first weapon follows its 0x390 bytes.
            // Here field offsets count from the object's start, not from past its header.
            const int pool = 0x76844C, player = pool + 0x64, weapon = player + 0x390;
            byte[] save = new byte[weapon + 2 * 0x2E0];
            Encoding.ASCII.GetBytes("pool").CopyTo(save, pool);
            // The player's id is written again at 0x4F3B4.
            Put(save, 0x4F3B4, 0xE0010001);
            // The player must not be the first object: the save writes each object where its
            // predecessor points.
            Put(save, pool + 0x54, 12);
            // A 12-byte object at marker + 0x54, whose next field at marker + 0x5C holds 0x64, the
            // player's distance from the marker.
            Put(save, pool + 0x5C, 0x64);
            Put(save, player, 0x390);
            Put(save, player + 4, 0xE0010001);
            Put(save, player + 8, 0x64 + 0x390);
            Put(save, weapon, 0x2E0);
            Put(save, weapon + 4, 0xE0020002);
            Put(save, weapon + 8, 0x64 + 0x390 + 0x2E0);
            // The second weapon has no next field written, so it stays 0 and ends the chain.
            Put(save, weapon + 0x2E0, 0x2E0);
            Put(save, weapon + 0x2E4, 0xE0030003);
            Put(save, player + 0x24, 0xFFFFFFFF);
            Put(save, player + 0x120, 0x3F800000);
            Put(save, player + 0x358, 0xE0020002);
            Put(save, player + 0x35C, 0xE0030003);
            // Weapon ids at 0x358 and 0x35C, frag grenades 2 at 0x388.
            save[player + 0x388] = 2;
            // Only the second weapon has ammo, 64, so weapon1Ammo reads 0.
            Put(save, weapon + 0x2E0 + 0x2DA, 64, 2);
            string file = SavedGame(0x4D53085B, "mmiof.bmf", save);

            Tool tool = Open(file);
            Assert.Equal(new[] { "2", "0", "64" }, new[] { "fragGrenades", "weapon1Ammo", "weapon2Ammo" }.Select(f => Text(tool, f)));
            Set(tool, "fragGrenades", "6");
            Set(tool, "weapon2Ammo", "500");
            Save(tool);

            tool = Open(file);
            Assert.Equal(new[] { "6", "500" }, new[] { "fragGrenades", "weapon2Ammo" }.Select(f => Text(tool, f)));
            // Slot at 0x1E708, 34-byte key, whole entry signed.
            AssertSigned(Data(file, "mmiof.bmf"), 0x1E708, 34, save.Length);
        }

        [Fact]
        public void HowToSurviveEditsTheThreeCharacterFiles()
        {
            Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
            foreach (string name in new[] { "Abby", "Jack", "Kenji" })
            {
                // Each file holds 100 experience per letter of its folder name at 0xC and the name
                // length as the level at 0x13. So four-letter names get 400 and level 4, and the
                // five-letter one gets 500 and level 5.
                byte[] character = new byte[32];
                Put(character, 0xC, name.Length * 100);
                character[0x13] = (byte)name.Length;
                files.Add(name + "\\Character.dat", character);
            }
            // All three files go into one package under their folder paths.
            string file = TestPackages.Create(0x584113E8, ContentTypes.SavedGame, files);

            Tool tool = Open(file);
            Assert.Equal(new[] { "400", "5", "500" }, new[] { "txtJackExp", "txtKenjiLevel", "txtKenjiExp" }.Select(f => Text(tool, f)));
            Set(tool, "txtJackExp", "99999");
            // The skill-tree box sets byte 0x14 of that character's file to 1, as checked below.
            Get<CoreCheckBox>(tool, "chbKenjiSkillTree").Checked = true;
            Save(tool);

            tool = Open(file);
            // The untouched character's file keeps its 400.
            Assert.Equal(new[] { "400", "99999" }, new[] { "txtAbbyExp", "txtJackExp" }.Select(f => Text(tool, f)));
            Assert.True(Get<CoreCheckBox>(tool, "chbKenjiSkillTree").Checked);
            Assert.Equal(1, Data(file, "Kenji\\Character.dat")[0x14]);
        }

        [Fact]
        public void InjusticeEditsExperienceAndUnlocksTheArchive()
        {
            // XP 777 at 460 and access cards 5 at 62024; access keys read 0.
            byte[] save = new byte[62032];
            Put(save, 460, 777);
            Put(save, 62024, 5);
            // This single 0xFF byte in the archive range is not enough for the archive box to read
            // as checked.
            save[61896] = 0xFF;
            string file = SavedGame(0x57520829, "save", save);

            Tool tool = Open(file);
            Assert.Equal(new[] { "777", "5", "0" }, new[] { "txtXP", "txtAccessCards", "txtAccessKeys" }.Select(f => Text(tool, f)));
            Assert.False(Get<CoreCheckBox>(tool, "chkArchiveUnlocks").Checked);
            Set(tool, "txtXP", "1000");
            Save(tool);
            // A partly unlocked archive is kept while the box stays unchecked.
            Assert.Equal(0xFF, Data(file, "save")[61896]);

            tool = Open(file);
            Assert.Equal("1000", Text(tool, "txtXP"));
            // Checking the box and saving must make it read checked on reopen.
            Get<CoreCheckBox>(tool, "chkArchiveUnlocks").Checked = true;
            Save(tool);

            Assert.True(Get<CoreCheckBox>(Open(file), "chkArchiveUnlocks").Checked);
        }

        [Fact]
        public void JustCause2EditsMoneyInBothOfItsPlaces()
        {
            byte[] save = new byte[236100];
            // Chaos 50 at 8 and money 900 at 12.
            Put(save, 8, 50);
            Put(save, 12, 900);
            // Bytes 6 to 9 of this pattern, 00 00 03 84, are 900 again, so money's second copy
            // sits at 236050 + 6 = 236056.
            byte[] pattern = { 0, 3, 0, 0, 0, 4, 0, 0, 3, 0x84, 0, 4, 0, 0, 0, 4, 0, 0, 0, 50 };
            pattern.CopyTo(save, 236050);
            string file = SavedGame(0x534307E7, "save", save);

            Tool tool = Open(file);
            Assert.Equal(new[] { "900", "50" }, new[] { "money", "chaos" }.Select(f => Text(tool, f)));
            Set(tool, "money", "123456");
            Save(tool);

            Assert.Equal("123456", Text(Open(file), "money"));
            byte[] after = Data(file, "save");
            // Both money copies change while chaos stays 50.
            Assert.Equal(new[] { 50, 123456, 123456 }, new[] { Int(after, 8), Int(after, 12), Int(after, 236056) });
        }

        /// <summary>
        /// A dvar save: the int at 0x48A (0) plus 0x2200 leads past 0x48E to the dvar block at
        /// 0x2700, whose records (name, then value) use the split layout of both tools; the
        /// Adler-32 at 8 covers the int at 0x44C bytes from 0x480.
        /// </summary>
        static byte[] DvarSave(params string[] tail)
        {
            CoreIO save = Writer();
            // 0x2700 zero bytes put the records at 0x2700 and leave the int at 0x48A at 0.
            save.Writer.Write(new byte[0x2700]);
            foreach (string text in new[] { "hud_missionStatus", "1", "g_gravity", "800" })
            {
                // Any string longer than two characters, name or value, is stored as its length
                // less one, its length, then the text with "B" put before its last character. For
                // example, "800" becomes 02 03 followed by "80B0".
                if (text.Length > 2)
                {
                    save.Writer.Write((byte)(text.Length - 1));
                    save.Writer.Write((byte)text.Length);
                    save.Writer.WriteAsciiString(text.Substring(0, text.Length - 1) + "B" + text.Substring(text.Length - 1));
                }
                else
                {
                    // A shorter string, here only "1", is stored as 0x82, 0x01 and the text.
                    save.Writer.Write(new byte[] { 0x82, 1 });
                    save.Writer.WriteAsciiString(text);
                }
            }
            // 0xFF ends the records; the tail bytes follow it.
            save.Writer.Write((byte)0xFF);
            foreach (string bytes in tail)
                save.Writer.Write(bytes.HexStringToBytes());
            byte[] data = save.ToArray();
            // The int at 0x44C counts the bytes from 0x480 to the end, the same span the Adler-32
            // at 8 covers.
            Put(data, 0x44C, data.Length - 0x480);
            data.Skip(0x480).ToArray().Adler32().CopyTo(data, 8);
            return data;
        }

        static void AssertDvarChecksum(byte[] data)
        {
            // Uses the count stored in the saved file, so a change in the file's length must also
            // be reflected at 0x44C for this to pass.
            Assert.Equal(data.Skip(0x480).Take(Int(data, 0x44C)).ToArray().Adler32(), data.Skip(8).Take(4));
        }

        static void SetDvar(Tool tool, string name, string value)
        {
            Set(tool, "dvarName", name);
            Set(tool, "dvarValue", value);
            Click(tool, "setDvarBtn");
        }

        static string[] Dvars(Tool tool)
        {
            // Each row reads as name=value from its first two columns.
            return Get<ListView>(tool, "dvarView").Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.SubItems[1].Text).ToArray();
        }

        [Fact]
        public void MW2EditsADvarAndRedoesItsAdler32()
        {
            // 512 hex F characters give a tail of 256 bytes of 0xFF after the terminator.
            string file = SavedGame(0x41560817, "savegame.svg", DvarSave(new string('F', 512)));

            Tool tool = Open(file);
            Assert.Equal(new[] { "hud_missionStatus=1", "g_gravity=800" }, Dvars(tool));
            SetDvar(tool, "g_gravity", "100");
            // Neither an empty name nor an empty value has a stored form; both are left out.
            SetDvar(tool, "", "1");
            SetDvar(tool, "cg_fov", "");
            Save(tool);

            // The edit shows, and the two empty entries added no rows.
            Assert.Equal(new[] { "hud_missionStatus=1", "g_gravity=100" }, Dvars(Open(file)));
            AssertDvarChecksum(Data(file, "savegame.svg"));
        }

        [Fact]
        public void MW3EditsADvarKeepsWhatFollowsItsPaddingAndRedoesItsAdler32()
        {
            // After the terminator: two data bytes, sixteen padding pairs, then bytes the save keeps.
            string file = SavedGame(0x415608CB, "savegame.svg", DvarSave("4142", string.Concat(Enumerable.Repeat("7F00", 16)), "5A5A5A5A"));

            Tool tool = Open(file);
            Assert.Equal(new[] { "hud_missionStatus=1", "g_gravity=800" }, Dvars(tool));
            SetDvar(tool, "hud_missionStatus", "10");
            SetDvar(tool, "", "");
            // Checking superSpeed adds a g_speed dvar of 400 on save.
            Get<CoreCheckBox>(tool, "superSpeed").Checked = true;
            Save(tool);

            Assert.Equal(new[] { "hud_missionStatus=10", "g_gravity=800", "g_speed=400" }, Dvars(Open(file)));
            byte[] after = Data(file, "savegame.svg");
            AssertDvarChecksum(after);
            // The four kept bytes are still the last four of the entry.
            Assert.Equal("ZZZZ", Encoding.ASCII.GetString(after, after.Length - 4, 4));
        }

        [Fact]
        public void MetalGearRisingEditsBattlePoints()
        {
            // 0x4AD0 bytes with battle points 5000 in the last four, at 0x4ACC.
            byte[] save = new byte[0x4AD0];
            Put(save, 0x4ACC, 5000);
            string file = SavedGame(0x4B4E080A, "save", save);

            Tool tool = Open(file);
            Assert.Equal("5000", Text(tool, "txtBp"));
            Set(tool, "txtBp", "77777");
            Save(tool);

            Assert.Equal("77777", Text(Open(file), "txtBp"));
        }

        [Fact]
        public void MonacoUnlocksACheckedLevel()
        {
            // Two records in the first array (the first unlocked), one in the second; each is an
            // 8-byte prefix and 16 ints.
            byte[] save = new byte[232];
            // A count of 2 at 8 puts the first array's records at 12 and 84. The 1 at 20 is the
            // first record's first int after its prefix, so that level reads as checked. The
            // second array's count, 1, is at 156, and its record spans 160 to 231, with ints from
            // 168.
            Put(save, 8, 2);
            Put(save, 20, 1);
            Put(save, 156, 1);
            string file = SavedGame(0x58411297, "HighScores.bin", save);

            Tool tool = Open(file);
            CheckedListBox levels = Get<CheckedListBox>(tool, "levels");
            Assert.Equal(new[] { "THE PRISON BREAK", "HIJACK AT THE HAIRPIN", "THE LEBANESE EMBASSY" }, levels.Items.Cast<string>());
            Assert.Equal(new[] { 0 }, levels.CheckedIndices.Cast<int>());
            levels.SetItemChecked(2, true);
            Save(tool);

            Assert.Equal(new[] { 0, 2 }, Get<CheckedListBox>(Open(file), "levels").CheckedIndices.Cast<int>());
            byte[] after = Data(file, "HighScores.bin");
            // The newly checked level gets 1 in its first int at 168 and int.MaxValue in its sixth
            // at 188.
            Assert.Equal(new[] { 1, int.MaxValue }, new[] { Int(after, 168), Int(after, 188) });
        }

        [Fact]
        public void MotocrossMadnessEditsMoneyExperienceAndSkill()
        {
            byte[] save = new byte[0x40];
            // Money, experience and skill are the last three ints of the 64-byte file.
            Put(save, 0x34, 100);
            Put(save, 0x38, 200);
            Put(save, 0x3C, 300);
            string file = SavedGame(0x58410B0F, "playerdata.vcd", save);

            Tool tool = Open(file);
            Assert.Equal(new[] { "100", "200", "300" }, new[] { "money", "xp", "skill" }.Select(f => Text(tool, f)));
            Set(tool, "money", "5000");
            // The max button sets skill to int.MaxValue, 2147483647, while xp keeps 200.
            Click(tool, "skillMaxBtn");
            Save(tool);

            tool = Open(file);
            Assert.Equal(new[] { "5000", "200", "2147483647" }, new[] { "money", "xp", "skill" }.Select(f => Text(tool, f)));
        }
    }
}
