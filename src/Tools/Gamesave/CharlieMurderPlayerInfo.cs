/*
 * Models the binary save layout as a tree of classes, each with a Read and a Write that visit the
 * same fields in the same order, so the written layout matches the one read. CharlieMurderSave
 * loads the whole file into memory and checks a leading version value. It then hands the reader to
 * Player, which walks the inventory, stats, a marker string, level-up data, flag and map lists and
 * the editable counters. Write must follow a successful read, because it reuses the objects and
 * the buffer the read created. Inventory rebuilds the static misc-item catalog before reading, and
 * loot entries look up their item definition in it by index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Modio.Core.IO;

namespace Modio.Tools.Gamesave
{
    public partial class CharlieMurder : Tool
    {
        /// <summary>
        /// AfterOpen sets this and BeforeSave uses it; it stays null until a file has been opened.
        /// </summary>
        private CharlieMurderSave save;

        /// <summary>
        /// Keeps the whole file image in memory, plus the header fields that come before the player
        /// block.
        /// </summary>
        public class CharlieMurderSave
        {
            /// <summary>
            /// Header values are kept exactly as read, so Write can emit them unchanged ahead of
            /// the player data.
            /// </summary>
            string Gamertag;
            ulong XUID;
            public Player player;

            /// <summary>
            /// Holds the file bytes. The constructor's reader consumes it, and Write later
            /// overwrites it from offset 0.
            /// </summary>
            MemoryStream buffer;
            CoreIO io;

            /// <summary>
            /// Parses the header, which is a 4-byte version, a length-prefixed string and an 8-byte
            /// unsigned value, then the player block. A wrong version, a failed marker check or a
            /// file that ends early throws, so no save object is produced.
            /// </summary>
            public CharlieMurderSave(CoreIO io)
            {
                this.io = io;

                // A MemoryStream made over an existing array cannot grow beyond that array's
                // length, so the buffer is fixed at the file's size.
                buffer = new MemoryStream(io.Reader.ReadBytes((int)io.Length));

                BinaryReader br = new BinaryReader(buffer);
                // The first Int32 must equal this fixed value; any other file is rejected before
                // more bytes are read.
                if (br.ReadInt32() != 5143132)
                {
                    throw new Exception("Unknown version!");
                }
                // ReadString reads a 7-bit-encoded length, then that many UTF-8 bytes; a
                // 5-character tag takes 1 + 5 bytes.
                Gamertag = br.ReadString();
                XUID = br.ReadUInt64(); // XUID

                // Player.Read consumes the rest of the structured data; any bytes after it stay
                // untouched in buffer.
                player = new Player();
                player.Read(br);
            }

            /// <summary>
            /// Serializes the header and player back into the same buffer, then copies the buffer
            /// to the file. It needs the constructor to have finished, since player and the header
            /// fields come from there.
            /// </summary>
            public void Write()
            {
                BinaryWriter writer = new BinaryWriter(buffer);

                // Rewinding is needed because the constructor's reader left the stream at the end
                // of the parsed data.
                writer.BaseStream.Position = 0; // Go back to the start

                // The literal is an int, so exactly four bytes are written, matching the ReadInt32
                // check in the constructor.
                writer.Write(5143132); // version
                writer.Write(Gamertag); // gamertag
                // XUID goes back as the same 8 bytes it was read from.
                writer.Write(XUID); // xuid

                // Player data follows straight after the header, at the same place the constructor
                // started Player.Read.
                player.Write(writer);

                // Flush pushes any bytes the BinaryWriter still holds into the MemoryStream before
                // ToArray copies it.
                writer.Flush();
                io.Position = 0;
                // ToArray returns the stream's full length, not just up to the current position,
                // so any bytes after the rewritten data are copied out as they were.
                io.Writer.Write(buffer.ToArray());
            }
        }

        #region Character Types

        /// <summary>
        /// One player record. Write assumes Read has run, because the nested objects and lists are
        /// created only in Read.
        /// </summary>
        public class Player
        {
            Inventory inventory;
            public CharStats stats;
            public float hp;
            PlayerLevelUp levup;
            /// <summary>
            /// Flags and completed maps are each stored as an Int32 count followed by that many
            /// length-prefixed strings.
            /// </summary>
            List<string> flags;
            List<String> completedMaps;
            int levelPoints;

            /// <summary>
            /// These are the two values the panel edits; they sit at the very end of the record as
            /// an Int32 and a Single.
            /// </summary>
            public int followers;
            public float cash;

            /// <summary>
            /// Reads 101 loot entries, the stats block, hp as a Single, a marker string, the
            /// level-up block, flags, maps, then levelPoints, followers and cash. Every sub-object
            /// is created fresh, so a second Read replaces all earlier state.
            /// </summary>
            public void Read(BinaryReader br)
            {
                // The inventory comes first, so its loot entries start right after the save
                // header.
                inventory = new Inventory();
                inventory.Read(br);
                stats = new CharStats();
                stats.Read(br);
                hp = br.ReadSingle();
                // A fixed marker string sits between hp and the level-up block. If it differs, a
                // plain Exception stops parsing before anything else is read.
                if (br.ReadString() != "sanestats")
                {
                    throw new Exception();
                }
                levup = new PlayerLevelUp();
                levup.Read(br);
                flags = new List<string>();
                // A count of zero or less leaves the list empty, because the loop body never runs.
                int flagsCount = br.ReadInt32();
                for (int i = 0; i < flagsCount; ++i)
                {
                    flags.Add(br.ReadString());
                }
                completedMaps = new List<string>();
                int mapCount = br.ReadInt32();
                for (int i = 0; i < mapCount; ++i)
                {
                    completedMaps.Add(br.ReadString());
                }
                // levelPoints, followers and cash are the last three values in the record.
                levelPoints = br.ReadInt32();
                followers = br.ReadInt32();
                cash = br.ReadSingle();
            }

            /// <summary>
            /// Mirrors Read field for field. The marker string is written back as a literal rather
            /// than stored, and list counts come from the current list sizes.
            /// </summary>
            public void Write(BinaryWriter writer)
            {
                inventory.Write(writer);
                stats.Write(writer);
                writer.Write(hp);
                writer.Write("sanestats");
                levup.Write(writer);
                writer.Write(flags.Count);
                for (int i = 0; i < flags.Count; ++i)
                {
                    writer.Write(flags[i]);
                }
                writer.Write(completedMaps.Count);
                for (int i = 0; i < completedMaps.Count; ++i)
                {
                    writer.Write(completedMaps[i]);
                }
                writer.Write(levelPoints);
                writer.Write(followers);
                writer.Write(cash);
            }
        }

        /// <summary>
        /// The level-up block is 32 Booleans followed by one Int32, a fixed 36 bytes.
        /// </summary>
        public class PlayerLevelUp
        {
            bool[] unlock;
            int skillPoints;

            public void Read(BinaryReader reader)
            {
                // The size 32 is set in code, not read from the file, and Write loops over this
                // same array, so the written block has the same length as the one read.
                unlock = new bool[32];
                for (int i = 0; i < unlock.Length; ++i)
                {
                    unlock[i] = reader.ReadBoolean();
                }
                // skillPoints follows the 32 flags directly.
                skillPoints = reader.ReadInt32();
            }

            public void Write(BinaryWriter writer)
            {
                for (int i = 0; i < unlock.Length; ++i)
                {
                    writer.Write(unlock[i]);
                }
                writer.Write(skillPoints);
            }
        }

        /// <summary>
        /// The file holds exactly 101 loot records; an empty one is just the Int32 tag for Null.
        /// </summary>
        public class Inventory
        {
            Loot[] loot;
            public void Read(BinaryReader br)
            {

                // The slot count is fixed in code and is not read from the file.
                loot = new Loot[101];

                // Rebuilds the static item-definition table before any loot is read. MiscItem
                // entries look up their definition in it by index, and Loot.Write uses the same
                // table later.
                MiscItemCatalog.Init();
                for (int i = 0; i < loot.Length; ++i)
                {
                    // Each slot gets its own Loot object, so fields from one slot never carry into
                    // another.
                    loot[i] = new Loot();
                    loot[i].Read(br);
                }
            }

            /// <summary>
            /// Writes every slot in index order; loot is null until Read has filled it.
            /// </summary>
            public void Write(BinaryWriter writer)
            {
                for (int i = 0; i < loot.Length; ++i)
                {
                    loot[i].Write(writer);
                }
            }
        }

        /// <summary>
        /// Constants and per-character fields with their starting values. weapon, weapon2,
        /// weaphealth2, grabbing, grabbedBy, executing and executed start at -1 instead of 0, and
        /// bigToughLim starts at 1.
        /// </summary>
        public class Character
        {
            public const int FACE_RIGHT = 1;
            public const int FACE_LEFT = 0;
            public const int DEFEATED_BEHAVIOR_NONE = 0;
            public const int DEFEATED_BEHAVIOR_ESCAPE = 1;
            public const int DEFEATED_BEHAVIOR_LIE = 2;
            public const string WEAPSTR = "weapons";
            public const string GOOBONES = "goobones";
            public const string BLACKBONES = "blackbones";
            public const int STATE_GROUND = 0;
            public const int STATE_AIR = 1;
            public const int BIG_TOUGH = 1;
            public const int BIG_SOFTIE = 0;
            public const int BLOCK_NONE = 0;
            public const int BLOCK_INCOMING = 1;
            public const int BLOCK_BLOCK = 2;

            public bool aggrod;
            public int defIdx;
            public bool activated;
            public bool neverEverCopyToRosterChar;
            public Team team;
            public float scoreVal;
            public float driveFrame;
            public int face;
            public bool charmed;
            public bool minion;
            public int minionOwner;
            public int controlIdx;
            public int band;
            public int weapon = -1;
            public int weapon2 = -1;
            public int weaphealth2 = -1;
            public int grabbing = -1;
            public int grabbedBy = -1;
            public int executing = -1;
            public int executed = -1;
            public int ID;
            public float hp;
            public float mhp;
            public float slow;
            public bool canBroom;
            public int creature;
            public bool isBoat;
            public bool isBus;
            public bool canPods;
            public bool noLittleGrab;
            public bool blocker;
            public bool bigBlocker;
            public bool counterer;
            public int blockMode;
            public int weaphealth;
            public int weapammo;
            public int weapBlood;
            public int weapBlood2;
            public float width;
            public float carWidth;
            public float height;
            public float carHeight;
            public float runSpeed;
            public bool godzilla;
            public float godzillaInFrame;
            public float godzillaDieFrame;
            public bool giant;
            public bool hasParasite;
            public float bittenCooldown;
            public bool grabbable;
            public float downFrame;
            public float executingFrame;
            public float executionThresh;
            public bool blocking;
            public float sprayRot;
            public float continuousFrame;
            public float chainFrame;
            public bool ethereal;
            public bool throttleInducer;
            public bool ghost;
            public bool doll;
            public bool spirit;
            public int lastMagic;
            public float dyingFrame;
            public float defaultReach;
            public bool biggie;
            public float bigToughTime;
            public float bigToughLim = 1f;
            public int bigMode;
            public int bigToughReservoir;
            public int platform;
            public float aiBlockFrame;
            public float aiCounterFrame;
            public float aiCounterRest;
            public bool boss;
            public bool elite;
            public bool miniboss;
            public bool bossInFrame;
            public float touchingSmashable;
            public float touchingBlock;
            public float touchingVaultable;
            public string flags;
            public int texVar;
            public int lastHitBy;
            public int foodFullImg;
            public int foodEmptyImg;
            public float shottyFrame;
            public float minionFrame;
            public int carDamage;
            public bool teamupEndSelfDestructMode;
            public int defeatedEscapingMode;
            public int state;
            public float mp;
            public bool exists;
            public float spawnFrame;
            public CharStats stats;
            public float toffset;
            public bool canPickupBat;
            public bool canPickupCrate;
            public bool canPickupChainsaw;
            public bool canPickupGun;
            public bool canPickupSMG;
            public bool canPickupShotty;
            public bool canPickupRPG;
            public bool canPickupDouble;
            public bool canPickupBroadsword;
            public bool canPickupFlamethrower;
            public bool canPickupAssault;
            public bool canPickupGLauncher;
            public float size;
            public string monsterDef;
            public int weapMode;

            /// <summary>
            /// The explicit values 0 to 2 fix the number stored for each team.
            /// </summary>
            public enum Team
            {
                GoodGuys = 0,
                BadGuys = 1,
                Renegade = 2
            }
        }

        /// <summary>
        /// The character stat block. Read and Write both go tattoo, specialSlot, magic, stat,
        /// clothesInvIdx, clothesVis, then relics. That is 7 + 24 + 36 + 24 + 16 + 4 = 111 bytes of
        /// fixed arrays plus 500 for relics, 611 bytes in all.
        /// </summary>
        public class CharStats
        {
            public const int CLOTHES_SHIRT = 0;
            public const int CLOTHES_HAT = 1;

            /// <summary>
            /// The six STAT_ indexes, 0 to 5, match the six entries of stat.
            /// </summary>
            public const int STAT_STRENGTH = 0;
            public const int STAT_SPEED = 1;
            public const int STAT_DEFENSE = 2;
            public const int STAT_ANARCHI = 3;
            public const int STAT_HP = 4;
            public const int STAT_MP = 5;
            const float STRENGTH_BASE = 100f;
            const float SPEED_BASE = 100f;
            const float DEFENSE_BASE = 100f;
            const float AWESOME_BASE = 100f;

            /// <summary>
            /// The seven TATTOO_ indexes, 0 to 6, match the seven flags Read allocates for tattoo.
            /// </summary>
            public const int TATTOO_UPPER_ARM = 0;
            public const int TATTOO_WRIST = 1;
            public const int TATTOO_BELLY = 2;
            public const int TATTOO_ELBOW = 3;
            public const int TATTOO_CHEST = 4;
            public const int TATTOO_FIST = 5;
            public const int TATTOO_BACK = 6;

            public const string STR_TATTOO_BELLY = "tattoo_belly";
            public const string STR_TATTOO_BELLYFLIP = "tattoo_bellyflip";
            public const string STR_TATTOO_CHEST = "tattoo_chest";
            public const string STR_TATTOO_BACK = "tattoo_back";
            public const string STR_TATTOO_ELBOW = "tattoo_elbow";
            public const string STR_TATTOO_FIST = "tattoo_fist";
            public const string STR_TATTOO_UPPERARM = "tattoo_upperarm";
            public const string STR_TATTOO_WRIST = "tattoo_wrist";

            public CharRelics relics;

            /// <summary>
            /// clothes and hair are created here but are not part of the block that Read and Write
            /// handle.
            /// </summary>
            public Clothes[] clothes = new Clothes[4];
            public Clothes hair = new Clothes();
            /// <summary>
            /// These initializers fix the lengths that Read and Write loop over: four Int32 indexes
            /// and four Booleans. Read overwrites them in place.
            /// </summary>
            public int[] clothesInvIdx = { -1, -1, -1, -1 };
            public bool[] clothesVis = { true, true, true, true };

            /// <summary>
            /// Six Int32 stats; the panel writes into slot 3 of this array directly.
            /// </summary>
            public int[] stat = new int[6];
            public static float[] levelFac;
            public static float[] levelHPFac;
            public static int[] levelUp;
            public int monsterFire;
            public int monsterLightning;
            public int monsterPoison;
            public int monsterAcid;
            public int monsterFrost;
            public int monsterDarkfire;
            public int level = 1;
            float[] statBase = { 100f, 100f, 100f, 100f };

            public bool[] tattoo;

            /// <summary>
            /// SPECIAL_SLOT_ indexes 0 to 5 cover the six entries Read allocates for specialSlot.
            /// </summary>
            public const int SPECIAL_SLOT_X = 0;
            public const int SPECIAL_SLOT_Y = 1;
            public const int SPECIAL_SLOT_A = 2;
            public const int SPECIAL_SLOT_B = 3;
            public const int SPECIAL_SLOT_COUNTER = 4;
            public const int SPECIAL_SLOT_TEAMUP = 5;
            public int[] specialSlot;

            public const int COMBO_MAGIC = 8;
            /// <summary>
            /// Holds nine Int32 values; the array is sized in Read, not here.
            /// </summary>
            public int[] magic;


            /// <summary>
            /// Needs Read to have run first, because tattoo, specialSlot, magic and relics stay
            /// null until then.
            /// </summary>
            public void Write(BinaryWriter writer)
            {
                for (int i = 0; i < tattoo.Length; ++i)
                {
                    writer.Write(tattoo[i]);
                }
                for (int i = 0; i < specialSlot.Length; ++i)
                {
                    writer.Write(specialSlot[i]);
                }
                for (int i = 0; i < magic.Length; ++i)
                {
                    writer.Write(magic[i]);
                }
                for (int i = 0; i < stat.Length; ++i)
                {
                    writer.Write(stat[i]);
                }
                for (int i = 0; i < clothesInvIdx.Length; ++i)
                {
                    writer.Write(clothesInvIdx[i]);
                }
                for (int i = 0; i < clothesVis.Length; ++i)
                {
                    writer.Write(clothesVis[i]);
                }
                relics.Write(writer);
            }

            /// <summary>
            /// Allocates the arrays with lengths 7, 6 and 9 set in code rather than read from the
            /// file, then fills every array in file order, relics last.
            /// </summary>
            public void Read(BinaryReader reader)
            {
                relics = new CharRelics();
                tattoo = new bool[7];
                specialSlot = new int[6];
                magic = new int[9];
                for (int i = 0; i < tattoo.Length; ++i)
                {
                    tattoo[i] = reader.ReadBoolean();
                }
                for (int i = 0; i < specialSlot.Length; i++)
                {
                    specialSlot[i] = reader.ReadInt32();
                }
                for (int i = 0; i < magic.Length; i++)
                {
                    magic[i] = reader.ReadInt32();
                }
                for (int i = 0; i < stat.Length; ++i)
                {
                    stat[i] = reader.ReadInt32();
                }
                for (int i = 0; i < clothesInvIdx.Length; ++i)
                {
                    clothesInvIdx[i] = reader.ReadInt32();
                }
                for (int i = 0; i < clothesVis.Length; ++i)
                {
                    clothesVis[i] = reader.ReadBoolean();
                }
                relics.Read(reader);
            }
        }

        /// <summary>
        /// Stores 100 relic pairs interleaved, each a Boolean then an Int32, so the block is always
        /// 500 bytes.
        /// </summary>
        public class CharRelics
        {
            const int MAX_RELICS = 100;

            public bool[] activated;
            public int[] index;
            /// <summary>
            /// Assumes both arrays hold at least MAX_RELICS entries, which Read ensures.
            /// </summary>
            internal void Write(BinaryWriter writer)
            {
                // Loops MAX_RELICS times whatever the arrays' length, which keeps the block at 500
                // bytes.
                for (int i = 0; i < MAX_RELICS; ++i)
                {
                    writer.Write(activated[i]);
                    writer.Write(index[i]);
                }
            }

            internal void Read(BinaryReader reader)
            {
                activated = new bool[MAX_RELICS];
                index = new int[MAX_RELICS];
                for (int i = 0; i < MAX_RELICS; ++i)
                {
                    activated[i] = reader.ReadBoolean();
                    index[i] = reader.ReadInt32();
                }
            }
        }

        #endregion

        #region Loot Types

        /// <summary>
        /// The Int32 tag that starts each loot record; SIZE only counts the kinds.
        /// </summary>
        public enum LootType
        {
            Null,
            Clothes,
            Food,
            Relic,
            MiscItem,
            SIZE
        }

        /// <summary>
        /// One inventory slot: an Int32 type tag, then a body that depends on the type. For each
        /// known tag, Read sets the field for that kind and clears the others. Write checks
        /// clothes, food, item and then Relic in turn, so it emits the same tag back.
        /// </summary>
        public class Loot
        {
            private int Relic;
            private Food food;
            private Clothes clothes;
            private MiscItem item;
            private int count;

            public void Write(BinaryWriter writer)
            {
                // Clothes records have no count: the body is the master part followed by the full
                // attribute block.
                if (clothes != null)
                {
                    writer.Write(((int)LootType.Clothes));
                    clothes.WriteMaster(writer);
                    clothes.Attributes.Write(writer);
                }
                else
                {
                    if (food != null)
                    {
                        writer.Write(((int)LootType.Food));
                        writer.Write(count);
                        food.Write(writer);
                    }
                    else
                    {
                        if (item != null)
                        {
                            // A misc item body is count, def and flags as Int32s, plus whatever
                            // its definition's Write adds. The base hook adds nothing and no
                            // definition here overrides it, so the record is 16 bytes including
                            // the tag.
                            writer.Write(((int)LootType.MiscItem));
                            writer.Write(count);
                            writer.Write(item.def);
                            writer.Write(item.flags);
                            // def indexes the catalog table directly; a value outside 0 to 21
                            // throws IndexOutOfRangeException.
                            MiscItemCatalog.itemDef[item.def].Write(writer, item);
                        }
                        else
                        {
                            // A Relic of -1 means no relic; 0 and above is written as a relic
                            // record with count and then the relic value.
                            if (Relic > -1)
                            {
                                writer.Write(((int)LootType.Relic));
                                writer.Write(count);
                                writer.Write(Relic);
                            }
                            else
                            {
                                writer.Write(((int)LootType.Null));
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Reads the tag and dispatches on it; each known branch clears the other kinds, so a
            /// reused Loot never carries two bodies.
            /// </summary>
            public void Read(BinaryReader br)
            {
                // The tag is cast straight to LootType, so any Int32 is accepted; values that no
                // case matches fall to default.
                switch ((LootType)br.ReadInt32())
                {
                    // Null has no body bytes; setting Relic to -1 makes Write emit Null again.
                    case LootType.Null:
                        Relic = -1;
                        food = null;
                        clothes = null;
                        item = null;
                        break;
                    // ReadMaster must come first, because it creates the Attributes object whose
                    // array Attributes.Read fills.
                    case LootType.Clothes:
                        clothes = new Clothes();
                        clothes.ReadMaster(br);
                        clothes.Attributes.Read(br);
                        Relic = -1;
                        food = null;
                        item = null;
                        break;
                    // Food and relic records put count right after the tag, before their own
                    // fields.
                    case LootType.Food:
                        food = new Food();
                        count = br.ReadInt32();
                        food.Read(br);
                        Relic = -1;
                        clothes = null;
                        item = null;
                        break;
                    case LootType.Relic:
                        count = br.ReadInt32();
                        Relic = br.ReadInt32();
                        food = null;
                        clothes = null;
                        item = null;
                        break;
                    // The item is created with def and flags of 0; both are overwritten from the
                    // file before the catalog lookup.
                    case LootType.MiscItem:
                        item = new MiscItem(0, 0);
                        count = br.ReadInt32();
                        item.def = br.ReadInt32();
                        item.flags = br.ReadInt32();
                        // The definition's Read hook runs once def is known; with the hooks here
                        // it reads nothing more.
                        MiscItemCatalog.itemDef[item.def].Read(br, item);
                        Relic = -1;
                        food = null;
                        clothes = null;
                        break;
                    // SIZE and unknown tags read no body bytes and leave the fields as they were.
                    case LootType.SIZE:
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// A misc item is only a catalog index and a flags value; its definition supplies any extra
        /// data through the catalog hooks.
        /// </summary>
        public class MiscItem
        {
            public int def;
            public int flags;

            public MiscItem(int def, int flags)
            {
                this.def = def;
                this.flags = flags;
            }

            /// <summary>
            /// Copies def and flags, then lets the definition at index def copy any extra state;
            /// the base Copy does nothing. itemDef is null until MiscItemCatalog.Init has run.
            /// </summary>
            public MiscItem(MiscItem miscItem)
            {
                this.def = miscItem.def;
                this.flags = miscItem.flags;
                MiscItemCatalog.itemDef[def].Copy(this, miscItem);
            }
        }

        /// <summary>
        /// Base for the 22 catalog entries. It holds display strings, three flags and a price, plus
        /// empty Write, Read and Copy hooks that subclasses may override to add per-item data.
        /// </summary>
        public class MiscItemDef
        {
            public System.Text.StringBuilder[] strs;
            public const int USE_RESULT_NONE = 0;
            public const int USE_RESULT_DESTROY = 1;
            public const int COMBINE_RESULT_FAIL = 0;
            public const int COMBINE_RESULT_COMBINE = 1;
            const string MISC_ITEMS = "miscitems";
            public bool usable;
            public bool combinable;
            public bool brewOnly;
            public float price;

            /// <summary>
            /// Copies each input string into its own StringBuilder. strs gets exactly as many
            /// entries as the input, so a literal with a trailing comma such as { "A", "B", } gives
            /// 2.
            /// </summary>
            public void SetString(string[] str)
            {
                strs = new System.Text.StringBuilder[str.Length];
                for (int i = 0; i < strs.Length; ++i)
                {
                    strs[i] = new System.Text.StringBuilder(str[i]);
                }
            }

            internal virtual void Write(BinaryWriter writer, MiscItem miscItem)
            {

            }

            internal virtual void Read(BinaryReader reader, MiscItem miscItem)
            {

            }

            internal virtual void Copy(MiscItem dest, MiscItem src)
            {
            }
        }

        /// <summary>
        /// Static table from item index to definition. The constants fix each index, and
        /// TOTAL_MISC_ITEMS, 22, fixes the table size.
        /// </summary>
        public class MiscItemCatalog
        {
            public const int BEER_RED_LAGER = 0;
            public const int BEER_BITTER_LAGER = 1;
            public const int BEER_SWEET_LAGER = 2;
            public const int BEER_RICH_LAGER = 3;
            public const int BEER_RED_ALE = 4;
            public const int BEER_BITTER_ALE = 5;
            public const int BEER_SWEET_ALE = 6;
            public const int BEER_RICH_ALE = 7;
            public const int MISC_ITEM_BREAKDOWN = 0;
            public const int MISC_ITEM_AGED_MALT = 1;
            public const int MISC_ITEM_GOLD_BARLEY = 2;
            public const int MISC_ITEM_RED_WORT = 3;
            public const int MISC_ITEM_ALE_YEAST = 4;
            public const int MISC_ITEM_WHITE_MALT = 5;
            public const int MISC_ITEM_RED_BARLEY = 6;
            public const int MISC_ITEM_LAGER_YEAST = 7;
            public const int MISC_ITEM_BITTER_WORT = 8;
            public const int MISC_ITEM_SWEET_WORT = 9;
            public const int MISC_ITEM_RICH_WORT = 10;
            public const int MISC_ITEM_WHITE_DYE = 11;
            public const int MISC_ITEM_RED_DYE = 12;
            public const int MISC_ITEM_ORANGE_DYE = 13;
            public const int MISC_ITEM_YELLOW_DYE = 14;
            public const int MISC_ITEM_GREEN_DYE = 15;
            public const int MISC_ITEM_BLUE_DYE = 16;
            public const int MISC_ITEM_PURPLE_DYE = 17;
            public const int MISC_ITEM_BLACK_DYE = 18;
            public const int MISC_ITEM_TRANS_DYE = 19;
            public const int MISC_ITEM_GOO_DYE = 20;
            public const int MISC_ITEM_GRAY_DYE = 21;
            public const int TOTAL_MISC_ITEMS = 22;

            /// <summary>
            /// Null until Init runs; Loot and MiscItem index into it directly.
            /// </summary>
            public static MiscItemDef[] itemDef;
            /// <summary>
            /// Names in the same index order as the MISC_ITEM_ constants, 22 entries.
            /// </summary>
            public static string[] items;

            public static void InitNames()
            {
                items = new string[]{
		"BreakDown",
		"AgedMalt",
		"GoldBarley",
		"RedWort",
		"AleYeast",
		"WhiteMalt",
		"RedBarley",
		"LagerYeast",
		"BitterWort",
		"SweetWort",
		"RichWort",
		"WhiteDye",
		"RedDye",
		"OrangeDye",
		"YellowDye",
		"GreenDye",
		"BlueDye",
		"PurpleDye",
		"BlackDye",
		"TransDye",
		"GooDye",
		"GrayDye"
	};
            }

            /// <summary>
            /// Rebuilds both tables from scratch on every call, creating new definition objects
            /// each time. Indexes 0 to 9 are written as literals and 10 to 21 through the
            /// constants; both reach the same slots.
            /// </summary>
            public static void Init()
            {
                InitNames();
                // Allocating TOTAL_MISC_ITEMS slots makes the valid def values 0 to 21.
                itemDef = new MiscItemDef[TOTAL_MISC_ITEMS];
                itemDef[MISC_ITEM_BREAKDOWN] = new BreakDown();
                itemDef[MISC_ITEM_AGED_MALT] = new AgedMalt();
                itemDef[MISC_ITEM_GOLD_BARLEY] = new GoldBarley();
                itemDef[MISC_ITEM_RED_WORT] = new RedWort();
                itemDef[MISC_ITEM_ALE_YEAST] = new AleYeast();
                itemDef[MISC_ITEM_WHITE_MALT] = new WhiteMalt();
                itemDef[MISC_ITEM_RED_BARLEY] = new RedBarley();
                itemDef[MISC_ITEM_LAGER_YEAST] = new LagerYeast();
                itemDef[MISC_ITEM_BITTER_WORT] = new BitterWort();
                itemDef[MISC_ITEM_SWEET_WORT] = new SweetWort();
                itemDef[MISC_ITEM_RICH_WORT] = new RichWort();
                itemDef[MISC_ITEM_WHITE_DYE] = new WhiteDye();
                itemDef[MISC_ITEM_RED_DYE] = new RedDye();
                itemDef[MISC_ITEM_ORANGE_DYE] = new OrangeDye();
                itemDef[MISC_ITEM_YELLOW_DYE] = new YellowDye();
                itemDef[MISC_ITEM_GREEN_DYE] = new GreenDye();
                itemDef[MISC_ITEM_BLUE_DYE] = new BlueDye();
                itemDef[MISC_ITEM_PURPLE_DYE] = new PurpleDye();
                itemDef[MISC_ITEM_BLACK_DYE] = new BlackDye();
                itemDef[MISC_ITEM_TRANS_DYE] = new TransDye();
                itemDef[MISC_ITEM_GOO_DYE] = new GooDye();
                itemDef[MISC_ITEM_GRAY_DYE] = new GrayDye();
            }
        }

        /// <summary>
        /// The food body is a name string, then Int32 level, image, eatenImage, type, strength,
        /// speed, defense and anarchi, a desc string, Int32 hp and mp, a Single price and Int32
        /// flags. That is 48 fixed bytes plus the two strings.
        /// </summary>
        public class Food
        {
            public const int DRINK_FULL = 35;
            public const int DRINK_EMPTY = 36;
            public const int FOOD_FULL = 37;
            public const int FOOD_EMPTY = 38;
            public const int TYPE_DRINK = 0;
            public const int TYPE_FOOD = 1;
            public const int FLAGS_NONE = 0;
            public const int FLAGS_BOOZE = 1;
            public const int FLAGS_CD = 2;

            /// <summary>
            /// Both are StringBuilders, but only name is serialized.
            /// </summary>
            public System.Text.StringBuilder name;
            public System.Text.StringBuilder drawName;
            public int image;
            public int eatenImage;
            public int type;
            public int strength;
            public int speed;
            public int defense;
            public int anarchi;
            public int hp;
            public int mp;
            public float price;
            public int flags;
            public string desc;
            public int level;

            public void Read(BinaryReader br)
            {

                // ReadString's length prefix lets names of any length round-trip; Write turns the
                // StringBuilder back into a string.
                name = new System.Text.StringBuilder(br.ReadString());

                level = br.ReadInt32();
                image = br.ReadInt32();
                eatenImage = br.ReadInt32();
                type = br.ReadInt32();
                strength = br.ReadInt32();
                speed = br.ReadInt32();
                defense = br.ReadInt32();
                anarchi = br.ReadInt32();
                // In the file, desc sits between anarchi and hp, unlike its place in the
                // declarations, so Read and Write must keep this exact order.
                desc = br.ReadString();
                hp = br.ReadInt32();
                mp = br.ReadInt32();
                price = br.ReadSingle();
                flags = br.ReadInt32();
            }

            public void Write(BinaryWriter writer)
            {
                writer.Write(name.ToString());
                writer.Write(level);
                writer.Write(image);
                writer.Write(eatenImage);
                writer.Write(type);
                writer.Write(strength);
                writer.Write(speed);
                writer.Write(defense);
                writer.Write(anarchi);
                writer.Write(desc);
                writer.Write(hp);
                writer.Write(mp);
                writer.Write(price);
                writer.Write(flags);
            }
        }

        /// <summary>
        /// The clothing stats block is a name string, Int32 strength, speed, defense, awesome,
        /// level and rarity, four type/power pairs, then a Single price. That is 60 fixed bytes
        /// plus the name.
        /// </summary>
        public class ClothesAttribs
        {
            public const int RARITY_NONE = 0;
            public const int RARITY_RARE = 1;
            public const int RARITY_SUPER_RARE = 2;
            public const int RARITY_EPIC = 3;
            public const int RARITY_SUPER_EPIC = 4;

            public System.Text.StringBuilder name;
            public System.Text.StringBuilder drawName;
            public int strength;
            public int speed;
            public int awesome;
            public int defense;
            public float price;
            public int level;
            public int yOffset;
            public int rarity;

            /// <summary>
            /// Always four entries, allocated by both constructors; Read and Write loop over its
            /// length.
            /// </summary>
            public AttribSpecial[] attribSpecial;

            public struct AttribSpecial
            {
                public const int NONE = 0;
                public const int ATTACK_FIRE = 1;
                public const int ATTACK_THUNDER = 2;
                public const int ATTACK_POISON = 3;
                public const int ATTACK_ACID = 4;
                public const int DEFENSE_FIRE = 5;
                public const int DEFENSE_THUNDER = 6;
                public const int DEFENSE_POISON = 7;
                public const int DEFENSE_ACID = 8;
                public const int HEALTH_SAP = 9;
                public const int KNOCKBACK = 10;
                public const int COOLDOWN = 11;
                public const int WOUNDING = 12;
                public const int CRIPPLE = 13;
                public const int CRITS = 14;
                public const int ATTACK_ICE = 15;
                public const int ATTACK_SOUL_FIRE = 16;
                public const int HEALTH_BOOST = 17;
                public const int REQ_STRENGTH = 18;
                public const int REQ_SPEED = 19;
                public const int REQ_DEFENSE = 20;
                public const int REQ_ANARCHI = 21;
                public const int MULTIPLIER = 22;
                public const int HIT_COOLDOWN = 23;
                public const int SHOCKWAVE = 24;
                public const int SHOCKWAVE_FALL = 25;
                public const int SHOCKWAVE_COUNTER = 26;
                public const int STASIS = 27;
                public const int DUPPER = 28;

                public int type;
                public int power;
            }

            /// <summary>
            /// Creates an instance with four special slots of type NONE, level 1 and no rarity.
            /// Clothes.ReadMaster relies on this, because the array must exist before Read fills
            /// it.
            /// </summary>
            public ClothesAttribs()
            {
                attribSpecial = new AttribSpecial[4];
                level = 1;
                rarity = RARITY_NONE;
                for (int i = 0; i < attribSpecial.Length; ++i)
                {
                    attribSpecial[i].type = AttribSpecial.NONE;
                }
            }

            /// <summary>
            /// Copies every serialized field plus yOffset, but not drawName. name must not be null
            /// in the source, since ToString is called on it.
            /// </summary>
            public ClothesAttribs(ClothesAttribs clothesAttribs)
            {
                name = new System.Text.StringBuilder(clothesAttribs.name.ToString());
                strength = clothesAttribs.strength;
                speed = clothesAttribs.speed;
                defense = clothesAttribs.defense;
                awesome = clothesAttribs.awesome;
                level = clothesAttribs.level;
                yOffset = clothesAttribs.yOffset;
                // The copy gets its own array of struct values, so changing its special attributes
                // leaves the source unchanged.
                attribSpecial = new AttribSpecial[4];
                for (int i = 0; i < attribSpecial.Length; ++i)
                {
                    attribSpecial[i].type = clothesAttribs.attribSpecial[i].type;
                    attribSpecial[i].power = clothesAttribs.attribSpecial[i].power;
                }
                price = clothesAttribs.price;
                rarity = clothesAttribs.rarity;
            }

            internal void Write(BinaryWriter writer)
            {
                writer.Write(name.ToString());
                writer.Write(strength);
                writer.Write(speed);
                writer.Write(defense);
                writer.Write(awesome);
                writer.Write(level);
                writer.Write(rarity);
                for (int i = 0; i < attribSpecial.Length; ++i)
                {
                    writer.Write(attribSpecial[i].type);
                    writer.Write(attribSpecial[i].power);
                }
                writer.Write(price);
            }

            internal void Read(BinaryReader reader)
            {
                // The order must match Write: name, strength, speed, defense, awesome, level,
                // rarity, the four pairs, then price.
                name = new System.Text.StringBuilder(reader.ReadString());
                strength = reader.ReadInt32();
                speed = reader.ReadInt32();
                defense = reader.ReadInt32();
                awesome = reader.ReadInt32();
                level = reader.ReadInt32();
                rarity = reader.ReadInt32();
                for (int i = 0; i < attribSpecial.Length; ++i)
                {
                    attribSpecial[i].type = reader.ReadInt32();
                    attribSpecial[i].power = reader.ReadInt32();
                    // A negative type read from the file is replaced by NONE (0), so writing it
                    // back emits 0 at that spot; power is kept as read.
                    if (attribSpecial[i].type < 0)
                    {
                        attribSpecial[i].type = AttribSpecial.NONE;
                    }
                }
                price = reader.ReadSingle();
            }
        }

        /// <summary>
        /// The clothing master record is an Int32 Type, a Boolean, a count-prefixed list of colour
        /// layers, then the name, level and yOffset from Attributes. In a loot slot the full
        /// attribute block follows, so name and level are stored twice and the second copy read
        /// wins.
        /// </summary>
        public class Clothes
        {
            private int Type;
            private bool altImg;
            private List<ClothesLayer> layers;
            public ClothesAttribs Attributes;

            public void WriteMaster(BinaryWriter writer)
            {
                writer.Write(Type);
                writer.Write(altImg);
                // The layer count comes from layers.Count, so Write needs ReadMaster to have
                // created the list.
                writer.Write(layers.Count);
                foreach (ClothesLayer layer in layers)
                {
                    layer.Write(writer);
                }
                writer.Write(Attributes.name.ToString());
                writer.Write(Attributes.level);
                writer.Write(Attributes.yOffset);
            }

            public void ReadMaster(BinaryReader br)
            {
                Type = br.ReadInt32();
                altImg = br.ReadBoolean();
                // A count of zero gives an empty list; each layer is read completely before the
                // next.
                layers = new List<ClothesLayer>();
                int count = br.ReadInt32();
                for (int i = 0; i < count; ++i)
                {
                    ClothesLayer layer = new ClothesLayer();
                    layer.Read(br);
                    layers.Add(layer);
                }
                // A new ClothesAttribs is created here, so attributes from any earlier read are
                // dropped before the three master fields are set.
                Attributes = new ClothesAttribs();
                Attributes.name = new System.Text.StringBuilder(br.ReadString());
                Attributes.level = br.ReadInt32();
                // yOffset is carried only in the master part; the attribute block's Read and Write
                // do not include it.
                Attributes.yOffset = br.ReadInt32();
            }
        }

        /// <summary>
        /// One colour layer: a name string and twelve Singles, 48 bytes plus the name.
        /// </summary>
        public class ClothesLayer
        {
            public string name;

            public float r;
            public float g;
            public float b;
            public float a;
            public float minR;

            public float minG;
            public float minB;
            public float minA;
            public float maxR;
            public float maxG;
            public float maxB;

            public float maxA;

            public void Read(BinaryReader br)
            {
                name = br.ReadString();
                r = br.ReadSingle();
                g = br.ReadSingle();
                b = br.ReadSingle();
                a = br.ReadSingle();
                
                // In the file the max components come before the min ones, the reverse of the
                // field declarations; Write keeps the same order.
                maxR = br.ReadSingle();
                maxG = br.ReadSingle();
                maxB = br.ReadSingle();
                maxA = br.ReadSingle();
                
                minR = br.ReadSingle();
                minG = br.ReadSingle();
                minB = br.ReadSingle();
                minA = br.ReadSingle();
            }

            public void Write(BinaryWriter writer)
            {
                writer.Write(name);
                writer.Write(r);
                writer.Write(g);
                writer.Write(b);
                writer.Write(a);
                writer.Write(maxR);
                writer.Write(maxG);
                writer.Write(maxB);
                writer.Write(maxA);
                writer.Write(minR);
                writer.Write(minG);
                writer.Write(minB);
                writer.Write(minA);
            }
        }

        #endregion

        // Misc. Items
        #region Misc. Items

        public class BreakDown : MiscItemDef
        {
            /// <summary>
            /// The only entry that sets usable; combinable and brewOnly keep their default of
            /// false, and the price is 0.25.
            /// </summary>
            public BreakDown()
            {
                price = 0.25f;
                // The trailing comma adds no element, so strs gets 2 entries.
                SetString(new string[] { //breakdown
                                "Break Down",
	                            "Break Down",
                                });
                usable = true;
            }
        }

        public class AgedMalt : MiscItemDef
        {
            /// <summary>
            /// Brewing ingredients set combinable and brewOnly, clear usable and cost 5. The same
            /// pattern runs through RichWort, with two or three strings each.
            /// </summary>
            public AgedMalt()
            {
                combinable = true;
                usable = false;
                brewOnly = true;
                price = 5f;
                SetString(new string[] { //agedmalt
                                "Aged Malt",
	                            "Aged Malt",
	                            "Aged Malt"
                                });
            }
        }

        public class GoldBarley : MiscItemDef
        {
            public GoldBarley()
            {
                combinable = true;
                usable = false;
                brewOnly = true;
                price = 5f;
                SetString(new string[] { //goldbarley
                                "Gold Barley",
	                            "Gold Barley",
	                            "Gold Barley"
                                });
            }
        }
        public class RedWort : MiscItemDef
        {
            /// <summary>
            /// Two display strings here, as for the other worts, against three for the malts,
            /// barleys and yeasts.
            /// </summary>
            public RedWort()
            {
                combinable = true;
                usable = false;
                brewOnly = true;
                price = 5f;
                SetString(new string[] { //redwort
                                "Red Wort",
	                            "Red Wort",
                                });
            }
        }

        public class AleYeast : MiscItemDef
        {
            public AleYeast()
            {
                combinable = true;
                usable = false;
                brewOnly = true;
                price = 5f;
                SetString(new string[] { //aleyeast
                                "Ale Yeast",
	                            "Ale Yeast",
	                            "Ale Yeast"
                                });
            }
        }

        public class WhiteMalt : MiscItemDef
        {
            public WhiteMalt()
            {
                combinable = true;
                usable = false;
                brewOnly = true;
                price = 5f;
                SetString(new string[] { //whitemalt
                                "White Malt",
	                            "White Malt",
	                            "White Malt"
                                });
            }
        }

        public class RedBarley : MiscItemDef
        {
            public RedBarley()
            {
                combinable = true;
                usable = false;
                brewOnly = true;
                price = 5f;
                SetString(new string[] { //redbarley
                                "Red Barley",
	                            "Red Barley",
	                            "Red Barley"
                                });
            }
        }

        public class LagerYeast : MiscItemDef
        {
            public LagerYeast()
            {
                combinable = true;
                usable = false;
                brewOnly = true;
                price = 5f;
                SetString(new string[] { //lageryeast
                                "Lager Yeast",
	                            "Lager Yeast",
	                            "Lager Yeast"
                                });
            }
        }

        public class BitterWort : MiscItemDef
        {
            public BitterWort()
            {
                combinable = true;
                usable = false;
                brewOnly = true;
                price = 5f;
                SetString(new string[] { //bitterwort
                                "Bitter Wort",
	                            "Bitter Wort",
                                });
            }
        }

        public class SweetWort : MiscItemDef
        {
            public SweetWort()
            {
                combinable = true;
                usable = false;
                brewOnly = true;
                price = 5f;
                SetString(new string[] { //sweetwort
                                "Sweet Wort",
	                            "Sweet Wort",
                                });
            }
        }

        public class RichWort : MiscItemDef
        {
            public RichWort()
            {
                combinable = true;
                usable = false;
                brewOnly = true;
                price = 5f;
                SetString(new string[] { //richwort
                                "Rich Wort",
	                            "Rich Wort",
                                });
            }
        }

        public class WhiteDye : MiscItemDef
        {
            public WhiteDye()
            {
                // Dyes set combinable and clear usable but leave brewOnly false; each costs 5 and
                // has three strings, the trailing comma adding none.
                combinable = true;
                usable = false;
                price = 5f;
                SetString(new string[] { //whitedye
                                "White Dye",
	                            "White Dye",
	                            "White Dye",
                                });
            }
        }

        public class RedDye : MiscItemDef
        {
            public RedDye()
            {
                combinable = true;
                usable = false;
                price = 5f;
                SetString(new string[] { //reddye
                                "Red Dye",
	                            "Red Dye",
	                            "Red Dye"
                                });
            }
        }

        public class OrangeDye : MiscItemDef
        {
            public OrangeDye()
            {
                combinable = true;
                usable = false;
                price = 5f;
                SetString(new string[] { //orangedye
                                "Orange Dye",
	                            "Orange Dye",
	                            "Orange Dye",
                                });
            }
        }

        public class YellowDye : MiscItemDef
        {
            public YellowDye()
            {
                combinable = true;
                usable = false;
                price = 5f;
                SetString(new string[] { //yellowdye
                                "Yellow Dye",
	                            "Yellow Dye",
	                            "Yellow Dye",
                                });
            }
        }

        public class GreenDye : MiscItemDef
        {
            public GreenDye()
            {
                combinable = true;
                usable = false;
                price = 5f;
                SetString(new string[] { //greendye
                                "Green Dye",
	                            "Green Dye",
	                            "Green Dye",
                                });
            }
        }
        public class BlueDye : MiscItemDef
        {
            public BlueDye()
            {
                combinable = true;
                usable = false;
                price = 5f;
                SetString(new string[] { //bluedye
                                "Blue Dye",
	                            "Blue Dye",
	                            "Blue Dye",
                                });
            }
        }

        public class PurpleDye : MiscItemDef
        {
            public PurpleDye()
            {
                combinable = true;
                usable = false;
                price = 5f;
                SetString(new string[] { //purpledye
                                "Purple Dye",
	                            "Purple Dye",
	                            "Purple Dye",
                                });
            }
        }

        public class BlackDye : MiscItemDef
        {
            public BlackDye()
            {
                combinable = true;
                usable = false;
                price = 5f;
                SetString(new string[] { //blackdye
                                "Black Dye",
	                            "Black Dye",
	                            "Black Dye",
                                });
            }
        }

        public class TransDye : MiscItemDef
        {
            public TransDye()
            {
                combinable = true;
                usable = false;
                price = 5f;
                SetString(new string[] { //transdye
                                "Trans Dye",
	                            "Trans Dye",
	                            "Trans Dye",
                                });
            }
        }

        public class GooDye : MiscItemDef
        {
            public GooDye()
            {
                combinable = true;
                usable = false;
                price = 5f;
                SetString(new string[] { //googdye
                                "Goo Dye",
	                            "Goo Dye",
	                            "Goo Dye",
                                });
            }
        }

        public class GrayDye : MiscItemDef
        {
            /// <summary>
            /// This is the last catalog slot, index 21, which is TOTAL_MISC_ITEMS minus one.
            /// </summary>
            public GrayDye()
            {
                combinable = true;
                usable = false;
                price = 5f;
                SetString(new string[] { //graydye
                                "Gray Dye",
	                            "Gray Dye",
	                            "Gray Dye",
                                });
            }
        }
        #endregion
    }
}
