/*
 * Reads one campaign save through a CoreIO stream into ReachSaveParser. The parser walks a linked
 * chain of pool objects and finds the player object by an id stored earlier in the file. It then
 * follows the vehicle and weapon ids held inside the player to read shields, health, grenade, clip
 * and ammo values. AfterOpen builds the parser and fills the controls. BeforeSave copies the
 * controls back into the parser fields and calls Save, which patches each object's byte copy,
 * writes it over its original place in the file and recomputes the keyed SHA-1 signature. The
 * parser is the state the two calls share, so BeforeSave relies on AfterOpen having run first.
 */
using Modio.Core.Controls;
using Modio.Core.IO;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Modio.Tools.Gamesave
{
    public partial class HaloReach : Tool
    {
        /// <summary>
        /// Created by AfterOpen for the open file and used by BeforeSave, so it is null until a
        /// file has been opened.
        /// </summary>
        private ReachSaveParser reach;

        /// <summary>
        /// Holds the decoded values as public fields. Parse fills them once from the constructor,
        /// and Save writes whatever the fields hold at the moment it is called.
        /// </summary>
        private class ReachSaveParser
        {
            /// <summary>
            /// 34-byte key handed to SHA1WithKey when Save re-signs the file.
            /// </summary>
            private byte[] sigKey = new byte[34];
            private CoreIO io;
            /// <summary>
            /// Every object in the chain, in link order. Each data array is the whole object
            /// including its 12-byte header, so offsets such as 0x120 count from the header start.
            /// </summary>
            public Object[] poolObjects;
            public uint playerId;
            public float sheilds;
            public float health;
            public float vehicleSheilds;
            public uint weapon1Id;
            public uint weapon2Id;
            public uint vehicleId;
            public Int16 weapon1Clip;
            public Int16 weapon1Ammo;
            public Int16 weapon2Clip;
            public Int16 weapon2Ammo;
            public Int16 plasmaGrenades;
            public Int16 fragGrenades;
            public string gamerTag;
            public string XUID;
            public string MAC;
            public ReachSaveParser(CoreIO io)
            {
                this.io = io;
                Parse();
            }
            private void Parse()
            {
                //MAC
                io.Position = 0x1D63D;
                MAC = io.Reader.ReadBytes(6).ToHexString();
                //XUID
                io.Position = 0x1D688;
                XUID = io.Reader.ReadBytes(8).ToHexString();
                //Gamertag
                io.Position = 0x1D668;
                gamerTag = io.Reader.ReadUnicodeNullTermString();
                //Get the player object id
                io.Position = 0x4F3B4;
                playerId = io.Reader.ReadUInt32();
                // 0xFFFFFFFF marks no object, and the later checks use it to skip vehicle and
                // weapon lookups.
                weapon1Id = weapon2Id = vehicleId = 0xFFFFFFFF;
                //Parse pool objects
                io.Position = 0x76844C;
                // The four bytes at the pool base must read as the ASCII tag pool, otherwise the
                // file is rejected before any object is read.
                if (io.Reader.ReadBytes(4).ToASCIIString() != "pool") { throw new Exception("No pool objects found."); }
                io.Position = 0x768480;
                io.Reader.ReadInt32();
                io.Position = 0x7684A0;
                poolObjects = new Object[0];
                // read is an offset relative to the pool base 0x76844C. The first object sits 0x54
                // past it, at 0x7684A0, and each object's nextObjOffset locates the next one the
                // same way, e.g. a link of 0x1000 leads to 0x76944C.
                Int64 read = 0x54;
                // Holds offsets already seen. A link pointing back into the chain would loop
                // forever, so a repeated offset throws instead, as does a header that would run
                // past the end of the file.
                HashSet<Int64> visited = new HashSet<Int64>();
                do
                {
                    Int64 objOffset = 0x76844C + read;
                    if (objOffset + 12 > io.Length || !visited.Add(read)) { throw new Exception("Invalid pool object offset."); }
                    io.Position = objOffset;
                    Array.Resize(ref poolObjects, poolObjects.Length + 1);
                    poolObjects[poolObjects.Length - 1].size = io.Reader.ReadInt32();
                    poolObjects[poolObjects.Length - 1].id = io.Reader.ReadUInt32();
                    poolObjects[poolObjects.Length - 1].nextObjOffset = io.Reader.ReadUInt32();
                    // size counts from the header start, so a negative size or one reaching beyond
                    // the file length ends parsing with an exception.
                    if (poolObjects[poolObjects.Length - 1].size < 0 || objOffset + poolObjects[poolObjects.Length - 1].size > io.Length) { throw new Exception("Invalid pool object size."); }
                    // Step back over the 12 header bytes so data holds the object from its first
                    // byte.
                    io.Position -= 12;
                    poolObjects[poolObjects.Length - 1].data = io.Reader.ReadBytes(poolObjects[poolObjects.Length - 1].size);
                    // A next link of zero ends the chain, so the object holding it is the last one
                    // kept.
                    read = poolObjects[poolObjects.Length - 1].nextObjOffset;
                }
                while (poolObjects[poolObjects.Length - 1].nextObjOffset != 0);
                //load in the player that we need to edit
                int index = FindId(playerId);
                // Object data is read big-endian through a separate CoreIO over the byte copy. The
                // FindId call above throws if the player id read from 0x4F3B4 is not in the chain.
                CoreIO t = new CoreIO(poolObjects[index].data, EndianStyle.BigEndian);
                t.Position = 0x24;
                // Offset 0x24 of the player holds the vehicle id, which is 0xFFFFFFFF when there
                // is none.
                vehicleId = t.Reader.ReadUInt32();
                t.Position = 0x120;
                // Shields and health are adjacent floats at 0x120 and 0x124, and Save writes them
                // back in the same order.
                sheilds = t.Reader.ReadSingle();
                health = t.Reader.ReadSingle();
                t.Position = 0x358;
                weapon1Id = t.Reader.ReadUInt32();
                weapon2Id = t.Reader.ReadUInt32();
                t.Position = 0x388;
                // Grenade counts are single bytes widened into Int16 fields. Save narrows them
                // back with a byte cast, so a value of 300 would be stored as 44.
                fragGrenades = t.Reader.ReadByte();
                plasmaGrenades = t.Reader.ReadByte();
                // Without a vehicle, vehicleSheilds keeps its default of 0 and AfterOpen disables
                // the shield controls.
                if (vehicleId != 0xFFFFFFFF)
                {
                    int vehicleIndex = FindId(vehicleId);
                    CoreIO v = new CoreIO(poolObjects[vehicleIndex].data, EndianStyle.BigEndian);
                    v.Position = 0x120;
                    vehicleSheilds = v.Reader.ReadSingle();
                    v.Close();
                }
                if (weapon1Id != 0xFFFFFFFF)
                {
                    int wpnIndex1 = FindId(weapon1Id);
                    CoreIO wpn1 = new CoreIO(poolObjects[wpnIndex1].data, EndianStyle.BigEndian);
                    // Clip is the Int16 at 0x2D6 and ammo is the Int16 at 0x2DA, with two bytes
                    // skipped between them. Weapon 2 uses the same layout.
                    wpn1.Position = 0x2D6;
                    weapon1Clip = wpn1.Reader.ReadInt16();
                    wpn1.Position += 2;
                    weapon1Ammo = wpn1.Reader.ReadInt16();
                    wpn1.Close();
                }
                if (weapon2Id != 0xFFFFFFFF)
                {
                    int wpnIndex2 = FindId(weapon2Id);
                    CoreIO wpn2 = new CoreIO(poolObjects[wpnIndex2].data, EndianStyle.BigEndian);
                    wpn2.Position = 0x2D6;
                    weapon2Clip = wpn2.Reader.ReadInt16();
                    wpn2.Position += 2;
                    weapon2Ammo = wpn2.Reader.ReadInt16();
                    wpn2.Close();
                }
            }
            /// <summary>
            /// Rewrites only the player, vehicle and weapon objects from the current field values,
            /// then re-signs the file. Each object is patched through a CoreIO over its byte copy,
            /// and the whole buffer is read back into data before that copy is written into the
            /// file.
            /// </summary>
            public void Save()
            {
                int playerIndex = FindId(playerId);
                CoreIO player = new CoreIO(poolObjects[playerIndex].data, EndianStyle.BigEndian);
                player.Position = 0x120;
                player.Writer.Write(sheilds);
                player.Writer.Write(health);
                player.Position = 0x388;
                player.Writer.Write((byte)fragGrenades);
                player.Writer.Write((byte)plasmaGrenades);
                player.Position = 0;
                // Reading back from position 0 replaces data with the patched bytes at the
                // original length.
                poolObjects[playerIndex].data = player.Reader.ReadBytes((int)player.Length);
                player.Close();
                // Indices stay 0 for absent objects, and the file writes below are skipped for
                // index 0.
                int wpn1Index = 0, wpn2Index = 0, vehicleIndex = 0;
                if (vehicleId != 0xFFFFFFFF)
                {
                    vehicleIndex = FindId(vehicleId);
                    CoreIO vehicle = new CoreIO(poolObjects[vehicleIndex].data, EndianStyle.BigEndian);
                    vehicle.Position = 0x120;
                    vehicle.Writer.Write(vehicleSheilds);
                    vehicle.Position = 0;
                    poolObjects[vehicleIndex].data = vehicle.Reader.ReadBytes((int)vehicle.Length);
                    vehicle.Close();
                }
                if (weapon1Id != 0xFFFFFFFF)
                {
                    wpn1Index = FindId(weapon1Id);
                    CoreIO wpn1 = new CoreIO(poolObjects[wpn1Index].data, EndianStyle.BigEndian);
                    wpn1.Position = 0x2D6;
                    wpn1.Writer.Write(weapon1Clip);
                    wpn1.Position += 2;
                    wpn1.Writer.Write(weapon1Ammo);
                    wpn1.Position = 0;
                    poolObjects[wpn1Index].data = wpn1.Reader.ReadBytes((int)wpn1.Length);
                    wpn1.Close();
                }
                if (weapon2Id != 0xFFFFFFFF)
                {
                    wpn2Index = FindId(weapon2Id);
                    CoreIO wpn2 = new CoreIO(poolObjects[wpn2Index].data, EndianStyle.BigEndian);
                    wpn2.Position = 0x2D6;
                    wpn2.Writer.Write(weapon2Clip);
                    wpn2.Position += 2;
                    wpn2.Writer.Write(weapon2Ammo);
                    wpn2.Position = 0;
                    poolObjects[wpn2Index].data = wpn2.Reader.ReadBytes((int)wpn2.Length);
                    wpn2.Close();
                }
                // An object's file position is the pool base plus the link held by the object
                // before it in the chain. That is where Parse read it from, so the patched bytes
                // overwrite the original in place at the same length.
                io.Position = 0x76844C + poolObjects[playerIndex - 1].nextObjOffset;
                io.Writer.Write(poolObjects[playerIndex].data);
                if (vehicleIndex != 0)
                {
                    io.Position = 0x76844C + poolObjects[vehicleIndex - 1].nextObjOffset;
                    io.Writer.Write(poolObjects[vehicleIndex].data);
                }
                if (wpn1Index != 0)
                {
                    io.Position = 0x76844C + poolObjects[wpn1Index - 1].nextObjOffset;
                    io.Writer.Write(poolObjects[wpn1Index].data);
                }
                if (wpn2Index != 0)
                {
                    io.Position = 0x76844C + poolObjects[wpn2Index - 1].nextObjOffset;
                    io.Writer.Write(poolObjects[wpn2Index].data);
                }
                //Fix the save file checksum
                io.Position = 0x1E708;
                // The 20-byte signature field, the length of a SHA-1 digest, is zeroed first. The
                // hash over the first 0xA70000 bytes includes this field, so zeroing it keeps it
                // in a fixed state while hashing.
                io.Writer.Write(new byte[0x14]);
                io.Position = 0;
                byte[] sig = io.Reader.ReadBytes(0xA70000).SHA1WithKey(sigKey);
                io.Position = 0x1E708;
                // The new signature replaces the zeros at the same offset.
                io.Writer.Write(sig);
            }
            /// <summary>
            /// Linear scan that returns the first object whose id matches. An id absent from the
            /// chain throws ArgumentOutOfRangeException, which aborts Parse or Save.
            /// </summary>
            private int FindId(uint id)
            {
                for (int i = 0; i < poolObjects.Length; i++)
                {
                    if (poolObjects[i].id == id) { return i; }
                }
                throw new ArgumentOutOfRangeException("The block id at 0x" + id.ToString("X") + " could not be found");
            }
            /// <summary>
            /// One chain entry. size, id and nextObjOffset are read from its 12-byte header in that
            /// order, and data is the whole object.
            /// </summary>
            public struct Object
            {
                public int size;
                public uint id;
                public uint nextObjOffset;
                public byte[] data;
            }
        }
        public HaloReach()
            : base("4D53085B", "Halo: Reach", false, "mmiof.bmf")
        {
            InitializeComponent();
        }

        /// <summary>
        /// Parses the file just opened and fills the controls. A parse failure throws here, before
        /// any control is changed.
        /// </summary>
        public override void AfterOpen()
        {
            reach = new ReachSaveParser(FileIo);
            weapon1Clip.Text = reach.weapon1Clip.ToString();
            weapon1Ammo.Text = reach.weapon1Ammo.ToString();
            weapon2Clip.Text = reach.weapon2Clip.ToString();
            weapon2Ammo.Text = reach.weapon2Ammo.ToString();
            fragGrenades.Text = reach.fragGrenades.ToString();
            plasmaGrenades.Text = reach.plasmaGrenades.ToString();
            // Shields and health both at 0 are taken to mean god mode is already set. Otherwise
            // the box keeps its designer default of unchecked.
            if (reach.health == 0f && reach.sheilds == 0f) { godMode.Checked = true; }
            nudVehicleShields.Value = (decimal)reach.vehicleSheilds;
            // The vehicle shield controls are usable only when the player holds a vehicle id other
            // than 0xFFFFFFFF.
            nudVehicleShields.Enabled = btnVehicleShieldsMax.Enabled = (reach.vehicleId != 0xFFFFFFFF);
        }

        public override void BeforeSave()
        {
            // Int16.Parse throws on empty or non-numeric text, which stops the save before Save is
            // called and before the file is touched.
            reach.weapon1Clip = Int16.Parse(weapon1Clip.Text);
            reach.weapon1Ammo = Int16.Parse(weapon1Ammo.Text);
            reach.weapon2Clip = Int16.Parse(weapon2Clip.Text);
            reach.weapon2Ammo = Int16.Parse(weapon2Ammo.Text);
            reach.fragGrenades = Int16.Parse(fragGrenades.Text);
            reach.plasmaGrenades = Int16.Parse(plasmaGrenades.Text);
            // Unchecking the box restores nothing: shields and health keep what Parse read, so a
            // player that was already zeroed stays zeroed.
            if (godMode.Checked) { reach.sheilds = 0f; reach.health = 0f; }
            // With no vehicle, the field is left as parsed.
            if (reach.vehicleId != 0xFFFFFFFF) { reach.vehicleSheilds = (float)nudVehicleShields.Value; }
            reach.Save();
        }

        private void btnWeapon1MaxClip_Click(object sender, EventArgs e)
        {
            // Sets 32767, the largest value the Int16 field and its two-byte slot can hold.
            this.weapon1Clip.Text = Int16.MaxValue.ToString();
        }

        private void btnWeapon1MaxAmmo_Click(object sender, EventArgs e)
        {
            this.weapon1Ammo.Text = Int16.MaxValue.ToString();
        }

        private void btnWeapon2MaxClip_Click(object sender, EventArgs e)
        {
            this.weapon2Clip.Text = Int16.MaxValue.ToString();
        }

        private void btnWeapon2MaxAmmo_Click(object sender, EventArgs e)
        {
            this.weapon2Ammo.Text = Int16.MaxValue.ToString();
        }

        private void btnFragMax_Click(object sender, EventArgs e)
        {
            // 127 fits in a byte, so the count passes through the byte cast in Save unchanged.
            this.fragGrenades.Text = SByte.MaxValue.ToString();
        }

        private void btnPlasmaMax_Click(object sender, EventArgs e)
        {
            this.plasmaGrenades.Text = SByte.MaxValue.ToString();
        }

        private void btnVehicleShieldsMax_Click(object sender, EventArgs e)
        {
            // Sets the shield value to 32767, even though the field it feeds is a float.
            this.nudVehicleShields.Value = (decimal)Int16.MaxValue;
        }

        private void coreCheckBox1_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
