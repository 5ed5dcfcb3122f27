/*
 * Lists the checkpoint files of an opened save package, parses the chosen one into per-character
 * blocks and lets the user edit character type, guns, ammunition, selected gun and position before
 * writing the blocks back. AfterOpen fills the checkpoint list, and selecting a checkpoint builds
 * a new GearsOfWar3Parser over the file stream. Selecting a player then copies one
 * CharacterBlockData into the controls with loadingData set, so the change handlers do not write
 * back during that load. Each handler edits that same CharacterBlockData object in the parser's
 * list. BeforeSave has the parser serialise every block again from the start of the block section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Modio.Core.IO;
using Modio.Core.Xbox;
using Modio.Core.IO.Filesystems;
using Modio.Core.Controls;

namespace Modio.Tools.Gamesave
{
    /// <summary>
    /// Tool subclass that pairs the editing controls with one parser instance per selected
    /// checkpoint; display names and stored type names are converted through four parallel lookup
    /// arrays.
    /// </summary>
    public class GearsOfWar3 : Tool
    {
        /// <summary>
        /// Replaced whenever another checkpoint is chosen, so edits not yet saved into the stream
        /// are dropped when the checkpoint changes.
        /// </summary>
        GearsOfWar3Parser gow3p;
        /// <summary>
        /// Reference to an entry of gow3p.Characters, not a copy, so every handler that sets a
        /// field here edits the data that SaveFile later writes.
        /// </summary>
        GearsOfWar3Parser.CharacterBlockData characterData;

        /// <summary>
        /// Filled with the gun 1 to 4 controls in slot order, so list index i always addresses
        /// characterData.guns[i]; handlers find the slot by comparing control Name values.
        /// </summary>
        List<CoreComboBox> gunComboBoxes = new List<CoreComboBox>();
        List<CoreTextBox> gunAmmoBoxes = new List<CoreTextBox>();
        List<CoreCheckBox> gunSelectBoxes = new List<CoreCheckBox>();

        /// <summary>
        /// Entry i is the package file behind ccbCheckpoints item i, because both are appended
        /// together in AfterOpen.
        /// </summary>
        List<String> CheckpointNames = new List<string>();

        /// <summary>
        /// Display names paired by index with RawPlayerNames; an entry added or removed here must
        /// be added or removed at the same index there.
        /// </summary>
        string[] RealPlayerNames = new string[]{ "Adam Fenix", "Anya", "B. Carmine", "Baird", "Beserker",     "Boomer", "Boomer - Flame", "Boomer - Mechanic", "Boomer - Nighmare", "Boomer - Savage", "Boomer Gatling", "Brumak", "Brumak - Resist Small Arms", "Brumak Driver", "Brumak Player", "C. Carmine", "Chicken", "Chicken - Attack", "COG Red Shirt", "Cole", "Corpser Larva - Locked Underground", "Corpser Larva - Underground, Naked", "Dark Wretch", "Dom", "Dom G2", "Drone", "Drone Savage", "Drone Davage Siege", "Drone Savage Underground", "Drudge", "Drudge Head Worm", "Drudge Polyp Spawning", "Flame Drone", "Flame Drone - Nightmare", "General Raam", "Grappling Drone", "Gunker", "Gunker - Close Quarters", "Gus Statium", "Hanover Male 1", "Hanover Male 2", "Hoffman", "Hunter", "Hunter - No Armor, No Grenades", "Hunter Savage Flame", "Hunter Savage Siege", "Ithycus", "Jace", "Jack", "Kantus", "Kantus Armor", "Lambent Drone", "Lambent Locust Former", "Lambent Polyp", "Leviathan", "Locust Minigunner", "Locust Sniper", "Marcus", "Myrrah", "Naked Ticker", "Naked Ticker - No Ammo",  "Nemaslug", "NPC COG", "NPC Griffin", "Palace Guard", "Ravens - Armored Hoodie", "Ravens - Mechanic", "Ravens - Mechanic 2", "Ravens - Red Pants", "Ravens - Red Scarf", "Reaver - No Gunner", "Reaver Driver", "Reaver Driver Palace Guard", "Redshirt", "Sam", "Savage Theron - Cleaver",  "Security Bot - Stationary", "Security Bot Flying", "Security Bot Flying - Tempest", "Serapede", "Silverback Armed",  "Skorge", "Speedy", "Stranded", "Summer - Red Shirt", "Tempest", "Tempest Blimp", "Tempest Boss", "Theron", "Ticker", "Barrick", "Valera", "Tai", "Minh" };
        /// <summary>
        /// Stored type names, read by TransformPlayerName at the same index as RealPlayerNames; a
        /// name not found in either array passes through unchanged.
        /// </summary>
        string[] RawPlayerNames = new string[] {"GearGameContent.GearPawn_COGAdamFenixUnarmed", "GearGameContent.GearPawn_COGAnya", "GearGameContent.GearPawn_COGBenjaminCarmine", "GearGameContent.GearPawn_COGBaird", "GearGameContent.GearPawn_LocustBerserker",    "GearGameContent.GearPawn_LocustBoomer", "GearGameContent.GearPawn_LocustBoomerFlame", "GearGameContent.GearPawn_LocustBoomerMechanic", "GearGameContent.GearPawn_LocustBoomer_Nightmare", "GearGameContent.GearPawn_LocustBoomerSavage", "GearGameContent.GearPawn_LocustBoomerGatling", "GearGameContent.GearPawn_LocustBrumak", "GearGameContent.GearPawn_LocustBrumak_ResistSmallArms", "GearGameContent.GearPawn_LocustBrumakDriver", "GearGameContent.GearPawn_LocustBrumakPlayer", "GearGameContent.GearPawn_CCarmine", "GearGameContent.GearPawn_Chicken", "GearGameContent.GearPawn_Chicken_Attack", "GearGameContent.GearPawn_COGRedShirt", "GearGameContent.GearPawn_COGGus", "GearGameContent.GearPawn_LocustCorpserLarvaLockedUndergroundContent", "GearGameContent.GearPawn_LocustCorpserLarvaUndergroundNakedContent", "GearGameContent.GearPawn_LocustDarkWretch", "GearGameContent.GearPawn_COGDom", "GearGameContent.GearPawn_COGDomG2", "GearGameContent.GearPawn_LocustDrone", "GearGameContent.GearPawn_LocustDroneSavage", "GearGameContent.GearPawn_LocustDroneSavageSiege", "GearGameContent.GearPawn_LocustDroneSavageUnderground", "GearGameContent.GearPawn_Drudge", "GearGameContent.GearPawn_DrudgeHeadWorm", "GearGameContent.GearPawn_DrudgePolypSpawning", "GearGameContent.GearPawn_LocustFlameDrone", "GearGameContent.GearPawn_LocustFlameDrone_Nightmare", "GearGameContent.GearPawn_LocustGeneralRaam", "GearGameContent.GearPawn_LocustGrapplingDrone", "GearGameContent.GearPawn_LocustGunker", "GearGameContent.GearPawn_LocustGunker_CloseQuartersNoGib", "GearGameContent.GearPawn_COGGusStadium", "GearGameContent.GearPawn_NPCHanoverMale1", "GearGameContent.GearPawn_NPCHanoverMale2", "GearGameContent.GearPawn_COGHoffman", "GearGameContent.GearPawn_LocustHunterBase", "GearGameContent.GearPawn_LocustHunterNoArmorNoGrenades_Nightmare", "GearGameContent.GearPawn_LocustHunterSavageFlame", "GearGameContent.GearPawn_LocustHunterSavageSiege", "GearGameContent.GearPawn_LocustIthycus", "GearGameContent.GearPawn_COGJace", "GearGameContent.Vehicle_Jack", "GearGameContent.GearPawn_LocustKantus", "GearGameContent.GearPawn_LocustKantusArmor", "GearGameContent.GearPawn_LambentDrone", "GearGameContent.GearPawn_LambentLocustFormer", "GearGameContent.GearPawn_LambentPolyp", "GearGameContent.GearPawn_LocustLeviathan", "GearGameContent.GearPawn_LocustMinigunner", "GearGameContent.GearPawn_LocustSniper", "GearGame.GearPawn_COGMarcus", "GearGameContent.GearPawn_LocustMyrrah", "GearGameContent.GearPawn_LocustNakedTicker", "GearGameContent.GearPawn_LocustNakedTickerNoAmmo", "GearGameContent.GearPawn_LocustNemaslug", "GearGameContent.GearPawn_NPCCOGBase", "GearGameContent.GearPawn_NPCGriffin", "GearGameContent.GearPawn_LocustPalaceGuard", "GearGameContent.GearPawn_NPCRavensHoodieArmored", "GearGameContent.GearPawn_NPCRavensMechanic", "GearGameContent.GearPawn_NPCRavensMechanic2", "GearGameContent.GearPawn_NPCRavensRedPants", "GearGameContent.GearPawn_NPCRavensScarf", "GearGameContent.Vehicle_ReaverNoGunner", "GearGameContent.GearPawn_LocustReaverDriver", "GearGameContent.GearPawn_LocustReaverDriver_PalaceGuard", "GearGameContent.GearPawn_Redshirt", "GearGameContent.GearPawn_COGSam", "GearGameContent.GearPawn_SavageTheronWithCleaver", "GearGameContent.GearPawn_SecurityBotStationary", "GearGameContent.GearPawn_SecurityBotFlying", "GearGameContent.GearPawn_SecurityBotFlying_Tempest", "GearGameContent.GearPawn_LocustSerapede", "GearGameContent.GearPawn_SilverbackArmed", "GearGameContent.GearPawn_LocustSkorge", "GearGameContent.GearPawn_LocustSpeedy", "GearGameContent.GearPawn_Stranded", "GearGameContent.GearPawn_COGSummerRedshirt", "GearGameContent.GearPawn_LocustTempest", "GearGameContent.GearPawn_LocustTempestBlimp", "GearGameContent.GearPawn_LocustTempestBoss", "GearGameContent.GearPawn_LocustTheron", "GearGameContent.GearPawn_LocustTicker", "GearGameDLC.GearPawn_COGBarrick", "GearGameDLC.GearPawn_COGValera", "GearGameDLC.GearPawn_COGTai", "GearGameDLC.GearPawn_COGMinh" };

        /// <summary>
        /// Display names paired by index with RawGunNames; both arrays must keep the same order and
        /// length.
        /// </summary>
        string[] RealGunNames = new string[] {"AA Turret", "Baby Corpser Melee", "Blimp Ball Base", "Blood Mount Melee", "Boltok Pistol", "Boomer Boomshot", "Boomer Boomshot - Seige", "Boomshot", "Boomshot Base", "Boomshot Multi Turret", "Boomshot Multi Turret - Gas Barage", "Brumak Dummy Fire", "Chicken Launcher", "Cleaver", "Cobra (DLC)","Corpser Melee", "Dark Wretch Melee", "Digger", "Digger Launcher", "Digger Launcher - Content", "Drudge Fire", "Fire Extinguisher", "Flail", "Flame Thrower", "Flame Thrower - Nightmare", "Flame Thrower Base", "Frag Grenade", "Frag Grenade - Seige", "Gnasher", "Gnasher Multi Turret", "Gorgon Burst Pistol", "Gorgon Burst Pistol - Kantus", "Gorgon Burst Pistol - Skorge","Gorgon Pistol", "Grenade Base", "Gunker Bomb Dummy Fire", "Hammer of Dawn", "Hammer of Dawn - Tempest", "Hammer of Dawn Base", "Hammer of Dawn Base - Tempest","Hammerburst", "Hammerburst Multi Turret", "Harpoon",  "Heavy Base", "Heavy Co-op MG",  "Heavy Co-op MG Ammo Box", "Heavy Co-op MG Convoy", "Heavy Flail", "Heavy Mini Gun", "Heavy Mortar", "Heavy Mortar Dummy Fire",  "Heavy Rocket Launcher", "Heavy Sniper Base", "Hydra Minigun", "Hydra Rocket Launcher", "Incendiary Grenade", "Ink Grenade", "Ink Grenade - Kantus", "Ink Grenade - Kantus, Cover", "Ink Grenade - Skorge", "Kantus Dual Pistol", "Lambent Assault Rifle", "Lambent Human Melee", "Lancer",  "Lancer Multi Turret", "Locust Burst Pistol Base", "Mulcher", "Nema Slug Melee", "One-Shot", "Pistol Base", "Polyp Attack", "Retro Lancer", "Retro Lancer Multi Turret", "Ripper Base", "Rock Worm Melee", "Sand Grenade", "Sawed-Off", "Security Bot Gun", "Silverback FlameThrower Base", "Silverback Loader Melee", "Silverback Minigun Base", "Silverback Rocket Launcher Base", "Smoke Grenade", "Smoke Grenade - Content", "Sniper Rifle","Snub Pistol","Tempest", "Ticker Melee", "Torque Bow", "Torque Bow - Content", "Torque Bow Base", "Troika Base", "Wretch Melee"};

        /// <summary>
        /// Stored weapon type names, indexed in step with RealGunNames by TransformGunName.
        /// </summary>
        string[] RawGunNames = new string[] { "GearGameContentWeapons.GearWeap_LocustAATurret", "GearGame.GearWeap_BabyCorpserMelee", "GearGame.GearWeap_BlimpBallBase", "GearGame.GearWeap_BloodMountMelee", "GearGame.GearWeap_LocustPistol", "GearGameContentWeapons.GearWeap_Boomer_Boomshot", "GearGameContentWeapons.GearWeap_Boomer_Boomshot_Siege", "GearGame.GearWeap_Boomshot", "GearGame.GearWeap_BoomshotBase", "GearGame.GearWeap_Boomshot_MultiTurret", "GearGame.GearWeap_Boomshot_MultiTurret_GasBarge", "GearGameContentWeapons.GearWeap_BrumakDummyFire", "GearGame.GearWeap_ChickenLauncherBase", "GearGameContentWeapons.GearWeap_Cleaver", "GearGame.GearWeap_DLC_Cobra", "GearGame.GearWeap_CorpserMelee", "GearGame.GearWeap_DarkWretchMelee", "GearGameContentWeapons.GearWeap_Boomer_Digger", "GearGame.GearWeap_DiggerLauncher",  "GearGameContentWeapons.GearWeap_DiggerLauncher_Content", "GearGame.GearWeap_DrudgeFire", "GearGameContentWeapons.GearWeap_FireExtinguisher", "GearGame.GearWeap_Boomer_FlailBase", "GearGameContentWeapons.GearWeap_FlameThrower", "GearGameContentWeapons.GearWeap_FlameThrower_Nightmare", "GearGame.GearWeap_FlameThrowerBase", "GearGame.GearWeap_FragGrenade", "GearGameContentWeapons.GearWeap_FragGrenade_Siege", "GearGame.GearWeap_Shotgun", "GearGame.GearWeap_Shotgun_MultiTurret", "GearGameContentWeapons.GearWeap_LocustBurstPistol", "GearGameContentWeapons.GearWeap_LocustBurstPistol_Kantus", "GearGameContentWeapons.GearWeap_LocustBurstPistol_Skorge", "GearGameContentWeapons.GearWeap_LocustPistol_Kantus", "GearGame.GearWeap_GrenadeBase", "GearGameContentWeapons.GearWeap_GunkerBombDummyFire", "GearGameContentWeapons.GearWeap_HOD", "GearGameContentWeapons.GearWeap_TempestHOD", "GearGame.GearWeap_HODBase", "GearGame.GearWeap_TempestHODBase", "GearGame.GearWeap_LocustAssaultRifle", "GearGame.GearWeap_LocustAssaultRifle_MultiTurret", "GearGameContentWeapons.GearWeap_Harpoon", "GearGame.GearWeap_HeavyBase", "GearGameContentWeapons.GearWeap_HeavyCoopMG", "GearGameContentWeapons.GearWeap_HeavyCoopMGAmmoBox", "GearGameContentWeapons.GearWeap_HeavyCoopMG_Convoy", "GearGameContentWeapons.GearWeap_HeavyFlail", "GearGameContentWeapons.GearWeap_HeavyMiniGun", "GearGameContentWeapons.GearWeap_HeavyMortar", "GearGameContentWeapons.GearWeap_HeavyMortarDummyFire", "GearGameContentWeapons.GearWeap_HeavyRocketLauncher_Content", "GearGame.GearWeap_HeavySniperBase", "GearGameContentWeapons.GearWeap_Hydra_Minigun", "GearGameContentWeapons.GearWeap_HydraRocketLauncher", "GearGameContentWeapons.GearWeap_IncendiaryGrenade", "GearGameContentWeapons.GearWeap_InkGrenade", "GearGameContentWeapons.GearWeap_InkGrenadeKantus", "GearGameContentWeapons.GearWeap_InkGrenadeKantusCover", "GearGameContentWeapons.GearWeap_InkGrenadeSkorge", "GearGameContentWeapons.GearWeap_LocustDualPistol_Kantus", "GearGameContentWeapons.GearWeap_LambentAssaultRifle", "GearGame.GearWeap_LambentHumanMelee", "GearGame.GearWeap_AssaultRifle", "GearGame.GearWeap_AssaultRifle_MultiTurret", "GearGame.GearWeap_LocustBurstPistolBase", "GearGameContentWeapons.GearWeap_Boomer_Minigun", "GearGame.GearWeap_NemaSlugMelee", "GearGameContentWeapons.GearWeap_HeavySniper", "GearGame.GearWeap_PistolBase", "GearGameContentWeapons.GearWeap_LambentPolypAttack", "GearGame.GearWeap_RetroLancer", "GearGame.GearWeap_RetroLancer_MultiTurret", "GearGame.GearWeap_RipperBase", "GearGame.GearWeap_RockWormMelee", "GearGameContentWeapons.GearWeap_SandGrenade", "GearGame.GearWeap_Shotgun_SawedOff", "GearGameContent.GearWeap_SecurityBotGunFlying", "GearGame.GearWeap_Silverback_FlameThrowerBase", "GearGame.GearWeap_SilverbackLoaderMelee", "GearGame.GearWeap_Silverback_MinigunBase", "GearGame.GearWeap_Silverback_RocketLauncherBase", "GearGame.GearWeap_SmokeGrenade", "GearGameContentWeapons.GearWeap_SmokeGrenade", "GearGame.GearWeap_SniperRifle", "GearGame.GearWeap_COGPistol", "GearGameContentWeapons.GearWeap_LocustTempest", "GearGame.GearWeap_TickerMelee", "GearGame.GearWeap_Bow", "GearGameContentWeapons.GearWeap_Bow", "GearGame.GearWeap_BowBase", "GearGame.GearWeap_TroikaBase", "GearGame.GearWeap_WretchMelee" };


        /// <summary>
        /// True while controls are being filled from characterData; each change handler returns at
        /// once when it is set, so programmatic updates never feed back into the data.
        /// </summary>
        bool loadingData = false;

        public GearsOfWar3()
            : base("4D5308AB", "Gears of War 3", false)
        {
            InitializeComponent();
        }

        private void GearsOfWar3_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Registers only non-empty root entries as checkpoints, so numbering follows the list
        /// count: the first non-empty file becomes "Checkpoint1", the next "Checkpoint2".
        /// </summary>
        public override void AfterOpen()
        {
            foreach (Entry file in Package.Filesystem.GetEntries(""))
            {
                if (file.Size > 0)
                {
                    CheckpointNames.Add(file.Name);
                    ccbCheckpoints.Items.Add("Checkpoint" + (ccbCheckpoints.Items.Count + 1).ToString());
                }
            }

            // The four lists must be filled in the same 1-to-4 order, because the handlers use one
            // shared index across them.
            gunComboBoxes.AddRange(new CoreComboBox[] { combGun1, combGun2, combGun3, combGun4 });
            gunAmmoBoxes.AddRange(new CoreTextBox[] { gun1Ammo, gun2Ammo, gun3Ammo, gun4Ammo });
            gunSelectBoxes.AddRange(new CoreCheckBox[] { rbGun1, rbGun2, rbGun3, rbGun4 });

            //Add gun names to all combo boxes
            combGun1.Items.AddRange(RealGunNames);
            // All four gun boxes share the same item list, so a weapon's position in RealGunNames
            // is the same in every box.
            combGun2.Items.AddRange(RealGunNames);
            combGun3.Items.AddRange(RealGunNames);
            combGun4.Items.AddRange(RealGunNames);

            //Add player names to the character combo box
            combCharacter.Items.AddRange(RealPlayerNames);

            //Just step things in the right direction
            if (ccbCheckpoints.Items.Count > 0)
            {
                // Setting the index raises ccbCheckpoints_SelectedIndexChanged, which parses the
                // first checkpoint and in turn selects its first player.
                ccbCheckpoints.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Points the tool's file stream at the chosen entry by name, reads it as big-endian,
        /// parses it in full, and lists its characters under their display names.
        /// </summary>
        private void ccbCheckpoints_SelectedIndexChanged(object sender, EventArgs e)
        {
            FileChoosingMode = Tool.FileChoosingModes.ByName;
            FileChoosingName = CheckpointNames[ccbCheckpoints.SelectedIndex];
            SetFileIo(Package.Filesystem.GetEntry(FileChoosingName), Modio.Core.IO.EndianStyle.BigEndian);

            //Parse the checkpoint using the parser
            gow3p = new GearsOfWar3Parser(FileIo);

            // Cleared before refilling so player index k always matches gow3p.Characters[k], which
            // ccbPlayers_SelectedIndexChanged relies on.
            ccbPlayers.Items.Clear();

            foreach (GearsOfWar3Parser.CharacterBlockData cd in gow3p.Characters)
            {
                ccbPlayers.Items.Add(TransformPlayerName(cd.rawGearName, Transform.RawToReal));
            }

            if (ccbPlayers.Items.Count > 0)
            {
                // Raises ccbPlayers_SelectedIndexChanged, which loads the first character's data
                // into the edit controls.
                ccbPlayers.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// A package is accepted only when it contains the file "GearsCheckpoint0.sav" in its file
        /// system.
        /// </summary>
        public override bool VerifyPackage(Package package)
        {
            return package.Filesystem.FileExists("GearsCheckpoint0.sav");
        }

        private void clvCharacters_SelectedIndexChanged(int index)
        {

        }

        /// <summary>
        /// Finds which of the four gun boxes raised the event and writes the chosen weapon's stored
        /// type name into that slot.
        /// </summary>
        private void characterGunNameChanged (object sender, EventArgs e)
        {
            if (loadingData)
                return;
            CoreComboBox cb = (CoreComboBox)sender;
            for(int i = 0; i < gunComboBoxes.Count; i++)
            {
                if(gunComboBoxes[i].Name == cb.Name)
                {
                    // CharacterGun is a struct, so the list indexer returns a copy; it is changed
                    // and then stored back, otherwise the edit would be lost.
                    GearsOfWar3Parser.CharacterGun replacedGun = characterData.guns[i];
                    replacedGun.gunName = TransformGunName(cb.Text, Transform.RealToRaw);
                    characterData.guns[i] = replacedGun;
                    break;
                }
            }
        }

        /// <summary>
        /// Records the slot of the radio box that raised the event as the selected gun; SaveFile
        /// writes the selected flag true only for this index.
        /// </summary>
        private void characterSelectedGunChanged(object sender, EventArgs e)
        {
            if (loadingData)
                return;
            CoreCheckBox cb = (CoreCheckBox)sender;
            for (int i = 0; i < gunSelectBoxes.Count; i++)
            {
                if (gunSelectBoxes[i].Name == cb.Name)
                {
                    characterData.selectedGunIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Stores the stored type name for the chosen character and renames the current entry in
        /// the player list to match.
        /// </summary>
        private void combCharacter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loadingData)
                return;
            characterData.rawGearName = TransformPlayerName(combCharacter.Text, Transform.RealToRaw);
            ccbPlayers.Items[ccbPlayers.SelectedIndex] = combCharacter.Text;
        }

        private void nudX_ValueChanged(object sender, EventArgs e)
        {
            if (loadingData)
                return;
            // The control's decimal value is narrowed to float, the type SaveFile writes for each
            // coordinate.
            characterData.x = (float)nudX.Value;
        }

        private void nudY_ValueChanged(object sender, EventArgs e)
        {
            if (loadingData)
                return;
            characterData.y = (float)nudY.Value;
        }

        private void nudZ_ValueChanged(object sender, EventArgs e)
        {
            if (loadingData)
                return;
            characterData.z = (float)nudZ.Value;
        }

        /// <summary>
        /// Serialises all parsed character blocks back into the open file stream, so edits made
        /// through the handlers are in the file when it is written.
        /// </summary>
        public override void BeforeSave()
        {
            gow3p.SaveFile();
        }

        /// <summary>
        /// Runs the tool's Save and then confirms with a message box.
        /// </summary>
        private void coreButton5_Click(object sender, EventArgs e)
        {
            Save();
            System.Windows.Forms.MessageBox.Show("File saved");
        }

        private enum Transform
        { 
            RawToReal, 
            RealToRaw 
        }

        /// <summary>
        /// Converts between display and stored character names by scanning one array and returning
        /// the entry at the same index in the other. A trailing NUL character is dropped first, so
        /// "X\0" and "X" match alike; the name must be non-empty, since the last character is
        /// indexed directly.
        /// </summary>
        private string TransformPlayerName(string name, Transform trans)
        {
            // Strips the terminator that a length-prefixed string from the file can carry; without
            // this no stored name would equal an array entry.
            name = name[name.Length - 1] == 0 ? name.Remove(name.Length - 1, 1) : name;
            switch (trans)
            {
                case Transform.RawToReal:
                    for (int i = 0; i < RawPlayerNames.Length; i++)
                        if (name == RawPlayerNames[i])
                            return RealPlayerNames[i];
                    break;
                case Transform.RealToRaw:
                    for (int i = 0; i < RealPlayerNames.Length; i++)
                        if (name == RealPlayerNames[i])
                            return RawPlayerNames[i];
                    break;
            }
            // Unmatched names come back as given, so a type missing from the tables is still shown
            // and saved under its stored name.
            return name;
        }

        /// <summary>
        /// Same lookup as TransformPlayerName, over the gun arrays: the terminator is dropped, the
        /// entry at the matching index is returned, and an unknown name is returned as is.
        /// </summary>
        private string TransformGunName(string name, Transform trans)
        {
            name = name[name.Length - 1] == 0 ? name.Remove(name.Length - 1, 1) : name;
            switch (trans)
            {
                case Transform.RawToReal:
                    for (int i = 0; i < RawGunNames.Length; i++)
                        if (name == RawGunNames[i])
                            return RealGunNames[i];
                    break;
                case Transform.RealToRaw:
                    for (int i = 0; i < RealGunNames.Length; i++)
                        if (name == RealGunNames[i])
                            return RawGunNames[i];
                    break;
            }
            return name;
        }
      
        /// <summary>
        /// Loads the selected character into the controls; loadingData is set for the whole load so
        /// the Text and Value changes do not re-enter the handlers.
        /// </summary>
        private void ccbPlayers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Guards the transient -1 index raised while the list is cleared, and any index past
            // the parsed characters.
            if (ccbPlayers.SelectedIndex < 0 || ccbPlayers.SelectedIndex >= gow3p.Characters.Count)
                return;
            loadingData = true;
            characterData = gow3p.Characters[ccbPlayers.SelectedIndex];

            // Resets all four slots first, so a character with fewer guns leaves its unused slots
            // empty and disabled instead of showing the previous character's guns.
            for (int i = 0; i < gunComboBoxes.Count; i++)
            {
                gunComboBoxes[i].Text = "";
                gunAmmoBoxes[i].Text = "";
                gunSelectBoxes[i].Enabled =
                    gunComboBoxes[i].Enabled =
                    gunAmmoBoxes[i].Enabled = false;
            }

            // Enables only slots that hold a gun, so the name and ammo handlers are reached only
            // for indexes below guns.Count; the four-slot lists assume at most four guns.
            for (int i = 0; i < characterData.guns.Count; i++)
            {
                gunComboBoxes[i].Text = TransformGunName(characterData.guns[i].gunName, Transform.RawToReal);
                gunAmmoBoxes[i].Text = characterData.guns[i].ammunition.ToString();
                gunSelectBoxes[i].Enabled =
                    gunComboBoxes[i].Enabled =
                    gunAmmoBoxes[i].Enabled = true;
            }

            // A selected index of -1 or outside the four radio boxes leaves every box as it is.
            if (characterData.selectedGunIndex >= 0 && characterData.selectedGunIndex < gunSelectBoxes.Count)
                gunSelectBoxes[characterData.selectedGunIndex].Checked = true;
            combCharacter.Text = TransformPlayerName(characterData.rawGearName, Transform.RawToReal);

            nudX.Value = (decimal)characterData.x;
            nudY.Value = (decimal)characterData.y;
            nudZ.Value = (decimal)characterData.z;
            loadingData = false;
        }

        /// <summary>
        /// Parses the edited ammo box and stores the number in the matching gun slot; text that is
        /// not a valid Int32 is ignored and the previous value stays.
        /// </summary>
        private void characterGunAmmoChanged(object sender, EventArgs e)
        {
            if (loadingData)
                return;
            CoreTextBox tb = (CoreTextBox)sender;
            for (int i = 0; i < gunAmmoBoxes.Count; i++)
            {
                if (gunAmmoBoxes[i].Name == tb.Name)
                {
                    int ammunition;
                    if (!Int32.TryParse(tb.Text, out ammunition))
                        return;
                    // Same copy, modify and store back as for the gun name, since CharacterGun is
                    // a value type.
                    GearsOfWar3Parser.CharacterGun replacedGun = characterData.guns[i];
                    replacedGun.ammunition = ammunition;
                    characterData.guns[i] = replacedGun;
                    break;
                }
            }
        }

        /// <summary>
        /// Fills every occupied ammo slot with 0xFFFFFF, which is 16777215, with loadingData set so
        /// TextChanged does nothing. The handler is then called once per slot to commit each value
        /// into characterData.
        /// </summary>
        private void coreButton1_Click(object sender, EventArgs e)
        {
            loadingData = true;
            for (int i = 0; i < characterData.guns.Count; i++)
                gunAmmoBoxes[i].Text = 0xFFFFFF.ToString();
            loadingData = false;
            for (int i = 0; i < characterData.guns.Count; i++)
                characterGunAmmoChanged(gunAmmoBoxes[i], new EventArgs());
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; it also wires the four gun boxes, four radio boxes and four ammo boxes
        /// to the shared slot handlers, and the coordinate boxes, each with range ±2147483647, to
        /// their value handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel2 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel3 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel4 = new Modio.Core.Controls.CoreLabel();
            this.combGun1 = new Modio.Core.Controls.CoreComboBox();
            this.combGun2 = new Modio.Core.Controls.CoreComboBox();
            this.combGun3 = new Modio.Core.Controls.CoreComboBox();
            this.combGun4 = new Modio.Core.Controls.CoreComboBox();
            this.rbGun1 = new Modio.Core.Controls.CoreCheckBox();
            this.rbGun2 = new Modio.Core.Controls.CoreCheckBox();
            this.rbGun3 = new Modio.Core.Controls.CoreCheckBox();
            this.rbGun4 = new Modio.Core.Controls.CoreCheckBox();
            this.coreButton1 = new Modio.Core.Controls.CoreButton();
            this.nudX = new Modio.Core.Controls.CoreNumericUpDown();
            this.coreLabel9 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel11 = new Modio.Core.Controls.CoreLabel();
            this.coreLabel12 = new Modio.Core.Controls.CoreLabel();
            this.nudY = new Modio.Core.Controls.CoreNumericUpDown();
            this.coreLabel13 = new Modio.Core.Controls.CoreLabel();
            this.nudZ = new Modio.Core.Controls.CoreNumericUpDown();
            this.combCharacter = new Modio.Core.Controls.CoreComboBox();
            this.ccbCheckpoints = new Modio.Core.Controls.CoreComboBox();
            this.coreLabel10 = new Modio.Core.Controls.CoreLabel();
            this.ccbPlayers = new Modio.Core.Controls.CoreComboBox();
            this.coreLabel16 = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox1 = new Modio.Core.Controls.CoreIndentedBox();
            this.coreLabel5 = new Modio.Core.Controls.CoreLabel();
            this.coreIndentedBox2 = new Modio.Core.Controls.CoreIndentedBox();
            this.coreIndentedBox3 = new Modio.Core.Controls.CoreIndentedBox();
            this.gun4Ammo = new Modio.Core.Controls.CoreTextBox();
            this.gun3Ammo = new Modio.Core.Controls.CoreTextBox();
            this.gun2Ammo = new Modio.Core.Controls.CoreTextBox();
            this.gun1Ammo = new Modio.Core.Controls.CoreTextBox();
            this.coreIndentedBox4 = new Modio.Core.Controls.CoreIndentedBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudZ)).BeginInit();
            this.coreIndentedBox1.SuspendLayout();
            this.coreIndentedBox2.SuspendLayout();
            this.coreIndentedBox3.SuspendLayout();
            this.coreIndentedBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // coreLabel1
            // 
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(26, 33);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.Size = new System.Drawing.Size(69, 21);
            this.coreLabel1.TabIndex = 10;
            this.coreLabel1.Text = "Gun 1";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreLabel2
            // 
            this.coreLabel2.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel2.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel2.GrayMode = false;
            this.coreLabel2.Location = new System.Drawing.Point(26, 60);
            this.coreLabel2.Name = "coreLabel2";
            this.coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel2.Size = new System.Drawing.Size(75, 21);
            this.coreLabel2.TabIndex = 11;
            this.coreLabel2.Text = "Gun 2";
            this.coreLabel2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel3
            // 
            this.coreLabel3.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel3.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel3.GrayMode = false;
            this.coreLabel3.Location = new System.Drawing.Point(26, 87);
            this.coreLabel3.Name = "coreLabel3";
            this.coreLabel3.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel3.Size = new System.Drawing.Size(75, 21);
            this.coreLabel3.TabIndex = 12;
            this.coreLabel3.Text = "Gun 3";
            this.coreLabel3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreLabel4
            // 
            this.coreLabel4.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel4.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel4.GrayMode = false;
            this.coreLabel4.Location = new System.Drawing.Point(26, 114);
            this.coreLabel4.Name = "coreLabel4";
            this.coreLabel4.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel4.Size = new System.Drawing.Size(75, 21);
            this.coreLabel4.TabIndex = 13;
            this.coreLabel4.Text = "Gun 4";
            this.coreLabel4.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // combGun1
            // 
            this.combGun1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.combGun1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combGun1.FormattingEnabled = true;
            this.combGun1.Location = new System.Drawing.Point(101, 33);
            this.combGun1.Name = "combGun1";
            this.combGun1.Size = new System.Drawing.Size(168, 21);
            this.combGun1.TabIndex = 2;
            this.combGun1.SelectedIndexChanged += new System.EventHandler(this.characterGunNameChanged);
            // 
            // combGun2
            // 
            this.combGun2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.combGun2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combGun2.FormattingEnabled = true;
            this.combGun2.Location = new System.Drawing.Point(101, 60);
            this.combGun2.Name = "combGun2";
            this.combGun2.Size = new System.Drawing.Size(168, 21);
            this.combGun2.TabIndex = 5;
            this.combGun2.SelectedIndexChanged += new System.EventHandler(this.characterGunNameChanged);
            // 
            // combGun3
            // 
            this.combGun3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.combGun3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combGun3.FormattingEnabled = true;
            this.combGun3.Location = new System.Drawing.Point(101, 87);
            this.combGun3.Name = "combGun3";
            this.combGun3.Size = new System.Drawing.Size(168, 21);
            this.combGun3.TabIndex = 8;
            this.combGun3.SelectedIndexChanged += new System.EventHandler(this.characterGunNameChanged);
            // 
            // combGun4
            // 
            this.combGun4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.combGun4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combGun4.FormattingEnabled = true;
            this.combGun4.Location = new System.Drawing.Point(101, 114);
            this.combGun4.Name = "combGun4";
            this.combGun4.Size = new System.Drawing.Size(168, 21);
            this.combGun4.TabIndex = 11;
            this.combGun4.SelectedIndexChanged += new System.EventHandler(this.characterGunNameChanged);
            // 
            // rbGun1
            // 
            this.rbGun1.BackColor = System.Drawing.Color.Transparent;
            this.rbGun1.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Radio;
            this.rbGun1.Checked = false;
            this.rbGun1.Location = new System.Drawing.Point(353, 32);
            this.rbGun1.Name = "rbGun1";
            this.rbGun1.Size = new System.Drawing.Size(19, 21);
            this.rbGun1.TabIndex = 4;
            this.rbGun1.CheckedChanged += new System.EventHandler(this.characterSelectedGunChanged);
            // 
            // rbGun2
            // 
            this.rbGun2.BackColor = System.Drawing.Color.Transparent;
            this.rbGun2.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Radio;
            this.rbGun2.Checked = false;
            this.rbGun2.Location = new System.Drawing.Point(353, 59);
            this.rbGun2.Name = "rbGun2";
            this.rbGun2.Size = new System.Drawing.Size(19, 21);
            this.rbGun2.TabIndex = 7;
            this.rbGun2.CheckedChanged += new System.EventHandler(this.characterSelectedGunChanged);
            // 
            // rbGun3
            // 
            this.rbGun3.BackColor = System.Drawing.Color.Transparent;
            this.rbGun3.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Radio;
            this.rbGun3.Checked = false;
            this.rbGun3.Location = new System.Drawing.Point(353, 85);
            this.rbGun3.Name = "rbGun3";
            this.rbGun3.Size = new System.Drawing.Size(19, 21);
            this.rbGun3.TabIndex = 10;
            this.rbGun3.CheckedChanged += new System.EventHandler(this.characterSelectedGunChanged);
            // 
            // rbGun4
            // 
            this.rbGun4.BackColor = System.Drawing.Color.Transparent;
            this.rbGun4.BoxType = Modio.Core.Controls.CoreCheckBox.BoxDisplayType.Radio;
            this.rbGun4.Checked = false;
            this.rbGun4.Location = new System.Drawing.Point(353, 112);
            this.rbGun4.Name = "rbGun4";
            this.rbGun4.Size = new System.Drawing.Size(19, 21);
            this.rbGun4.TabIndex = 13;
            this.rbGun4.CheckedChanged += new System.EventHandler(this.characterSelectedGunChanged);
            // 
            // coreButton1
            // 
            this.coreButton1.BackColor = System.Drawing.Color.Transparent;
            this.coreButton1.Icon = null;
            this.coreButton1.Location = new System.Drawing.Point(101, 140);
            this.coreButton1.Name = "coreButton1";
            this.coreButton1.Size = new System.Drawing.Size(271, 26);
            this.coreButton1.TabIndex = 14;
            this.coreButton1.Text = "Max All Ammo";
            this.coreButton1.Click += new System.EventHandler(this.coreButton1_Click);
            // 
            // nudX
            // 
            this.nudX.Location = new System.Drawing.Point(115, 60);
            this.nudX.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.nudX.Minimum = new decimal(new int[] {
            2147483647,
            0,
            0,
            -2147483648});
            this.nudX.Name = "nudX";
            this.nudX.Size = new System.Drawing.Size(70, 20);
            this.nudX.TabIndex = 16;
            this.nudX.ValueChanged += new System.EventHandler(this.nudX_ValueChanged);
            // 
            // coreLabel9
            // 
            this.coreLabel9.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel9.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel9.GrayMode = false;
            this.coreLabel9.Location = new System.Drawing.Point(26, 33);
            this.coreLabel9.Name = "coreLabel9";
            this.coreLabel9.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel9.Size = new System.Drawing.Size(59, 20);
            this.coreLabel9.TabIndex = 52;
            this.coreLabel9.Text = "Character";
            this.coreLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // coreLabel11
            // 
            this.coreLabel11.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel11.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel11.GrayMode = false;
            this.coreLabel11.Location = new System.Drawing.Point(100, 60);
            this.coreLabel11.Name = "coreLabel11";
            this.coreLabel11.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel11.Size = new System.Drawing.Size(13, 20);
            this.coreLabel11.TabIndex = 54;
            this.coreLabel11.Text = "X";
            this.coreLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreLabel12
            // 
            this.coreLabel12.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel12.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel12.GrayMode = false;
            this.coreLabel12.Location = new System.Drawing.Point(186, 60);
            this.coreLabel12.Name = "coreLabel12";
            this.coreLabel12.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel12.Size = new System.Drawing.Size(16, 20);
            this.coreLabel12.TabIndex = 56;
            this.coreLabel12.Text = "Y";
            this.coreLabel12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudY
            // 
            this.nudY.Location = new System.Drawing.Point(208, 60);
            this.nudY.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.nudY.Minimum = new decimal(new int[] {
            2147483647,
            0,
            0,
            -2147483648});
            this.nudY.Name = "nudY";
            this.nudY.Size = new System.Drawing.Size(70, 20);
            this.nudY.TabIndex = 17;
            this.nudY.ValueChanged += new System.EventHandler(this.nudY_ValueChanged);
            // 
            // coreLabel13
            // 
            this.coreLabel13.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel13.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel13.GrayMode = false;
            this.coreLabel13.Location = new System.Drawing.Point(284, 60);
            this.coreLabel13.Name = "coreLabel13";
            this.coreLabel13.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel13.Size = new System.Drawing.Size(12, 20);
            this.coreLabel13.TabIndex = 58;
            this.coreLabel13.Text = "Z";
            this.coreLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudZ
            // 
            this.nudZ.Location = new System.Drawing.Point(302, 60);
            this.nudZ.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.nudZ.Minimum = new decimal(new int[] {
            2147483647,
            0,
            0,
            -2147483648});
            this.nudZ.Name = "nudZ";
            this.nudZ.Size = new System.Drawing.Size(70, 20);
            this.nudZ.TabIndex = 19;
            this.nudZ.ValueChanged += new System.EventHandler(this.nudZ_ValueChanged);
            // 
            // combCharacter
            // 
            this.combCharacter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.combCharacter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.combCharacter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combCharacter.FormattingEnabled = true;
            this.combCharacter.Location = new System.Drawing.Point(101, 33);
            this.combCharacter.Name = "combCharacter";
            this.combCharacter.Size = new System.Drawing.Size(271, 21);
            this.combCharacter.TabIndex = 15;
            this.combCharacter.SelectedIndexChanged += new System.EventHandler(this.combCharacter_SelectedIndexChanged);
            // 
            // ccbCheckpoints
            // 
            this.ccbCheckpoints.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ccbCheckpoints.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ccbCheckpoints.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ccbCheckpoints.FormattingEnabled = true;
            this.ccbCheckpoints.Location = new System.Drawing.Point(101, 35);
            this.ccbCheckpoints.Name = "ccbCheckpoints";
            this.ccbCheckpoints.Size = new System.Drawing.Size(168, 21);
            this.ccbCheckpoints.TabIndex = 0;
            this.ccbCheckpoints.SelectedIndexChanged += new System.EventHandler(this.ccbCheckpoints_SelectedIndexChanged);
            // 
            // coreLabel10
            // 
            this.coreLabel10.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel10.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel10.GrayMode = false;
            this.coreLabel10.Location = new System.Drawing.Point(26, 33);
            this.coreLabel10.Name = "coreLabel10";
            this.coreLabel10.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel10.Size = new System.Drawing.Size(69, 23);
            this.coreLabel10.TabIndex = 62;
            this.coreLabel10.Text = "Checkpoint";
            this.coreLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ccbPlayers
            // 
            this.ccbPlayers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ccbPlayers.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ccbPlayers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ccbPlayers.FormattingEnabled = true;
            this.ccbPlayers.Location = new System.Drawing.Point(101, 35);
            this.ccbPlayers.Name = "ccbPlayers";
            this.ccbPlayers.Size = new System.Drawing.Size(271, 21);
            this.ccbPlayers.TabIndex = 1;
            this.ccbPlayers.SelectedIndexChanged += new System.EventHandler(this.ccbPlayers_SelectedIndexChanged);
            // 
            // coreLabel16
            // 
            this.coreLabel16.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel16.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel16.GrayMode = false;
            this.coreLabel16.Location = new System.Drawing.Point(26, 33);
            this.coreLabel16.Name = "coreLabel16";
            this.coreLabel16.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel16.Size = new System.Drawing.Size(69, 23);
            this.coreLabel16.TabIndex = 67;
            this.coreLabel16.Text = "Player";
            this.coreLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // coreIndentedBox1
            // 
            this.coreIndentedBox1.AutoScroll = true;
            this.coreIndentedBox1.Controls.Add(this.coreLabel5);
            this.coreIndentedBox1.Controls.Add(this.coreLabel10);
            this.coreIndentedBox1.Controls.Add(this.ccbCheckpoints);
            this.coreIndentedBox1.Location = new System.Drawing.Point(3, 3);
            this.coreIndentedBox1.Name = "coreIndentedBox1";
            this.coreIndentedBox1.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox1.ShowText = true;
            this.coreIndentedBox1.Size = new System.Drawing.Size(382, 62);
            this.coreIndentedBox1.TabIndex = 0;
            this.coreIndentedBox1.Title = "Checkpoint";
            // 
            // coreLabel5
            // 
            this.coreLabel5.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel5.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel5.GrayMode = false;
            this.coreLabel5.Location = new System.Drawing.Point(100, 6);
            this.coreLabel5.Name = "coreLabel5";
            this.coreLabel5.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel5.Size = new System.Drawing.Size(282, 23);
            this.coreLabel5.TabIndex = 63;
            this.coreLabel5.Text = "(save the checkpoint first before changing this)";
            this.coreLabel5.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // coreIndentedBox2
            // 
            this.coreIndentedBox2.AutoScroll = true;
            this.coreIndentedBox2.Controls.Add(this.ccbPlayers);
            this.coreIndentedBox2.Controls.Add(this.coreLabel16);
            this.coreIndentedBox2.Location = new System.Drawing.Point(3, 71);
            this.coreIndentedBox2.Name = "coreIndentedBox2";
            this.coreIndentedBox2.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox2.ShowText = true;
            this.coreIndentedBox2.Size = new System.Drawing.Size(382, 62);
            this.coreIndentedBox2.TabIndex = 1;
            this.coreIndentedBox2.Title = "Player";
            // 
            // coreIndentedBox3
            // 
            this.coreIndentedBox3.AutoScroll = true;
            this.coreIndentedBox3.Controls.Add(this.gun4Ammo);
            this.coreIndentedBox3.Controls.Add(this.gun3Ammo);
            this.coreIndentedBox3.Controls.Add(this.gun2Ammo);
            this.coreIndentedBox3.Controls.Add(this.gun1Ammo);
            this.coreIndentedBox3.Controls.Add(this.combGun1);
            this.coreIndentedBox3.Controls.Add(this.combGun2);
            this.coreIndentedBox3.Controls.Add(this.combGun4);
            this.coreIndentedBox3.Controls.Add(this.coreButton1);
            this.coreIndentedBox3.Controls.Add(this.combGun3);
            this.coreIndentedBox3.Controls.Add(this.coreLabel1);
            this.coreIndentedBox3.Controls.Add(this.coreLabel2);
            this.coreIndentedBox3.Controls.Add(this.coreLabel4);
            this.coreIndentedBox3.Controls.Add(this.coreLabel3);
            this.coreIndentedBox3.Controls.Add(this.rbGun1);
            this.coreIndentedBox3.Controls.Add(this.rbGun2);
            this.coreIndentedBox3.Controls.Add(this.rbGun4);
            this.coreIndentedBox3.Controls.Add(this.rbGun3);
            this.coreIndentedBox3.Location = new System.Drawing.Point(3, 139);
            this.coreIndentedBox3.Name = "coreIndentedBox3";
            this.coreIndentedBox3.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox3.ShowText = true;
            this.coreIndentedBox3.Size = new System.Drawing.Size(382, 173);
            this.coreIndentedBox3.TabIndex = 3;
            this.coreIndentedBox3.Title = "Guns and Ammo, with Selected Weapon";
            // 
            // gun4Ammo
            // 
            this.gun4Ammo.BackColor = System.Drawing.Color.White;
            this.gun4Ammo.CustomMax = long.MaxValue;
            this.gun4Ammo.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gun4Ammo.ForeColor = System.Drawing.Color.Gray;
            this.gun4Ammo.Location = new System.Drawing.Point(272, 113);
            this.gun4Ammo.MinNumber = 0;
            this.gun4Ammo.Name = "gun4Ammo";
            this.gun4Ammo.Placeholder = "";
            this.gun4Ammo.Size = new System.Drawing.Size(75, 23);
            this.gun4Ammo.TabIndex = 12;
            this.gun4Ammo.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
            this.gun4Ammo.TextChanged += new System.EventHandler(this.characterGunAmmoChanged);
            // 
            // gun3Ammo
            // 
            this.gun3Ammo.BackColor = System.Drawing.Color.White;
            this.gun3Ammo.CustomMax = long.MaxValue;
            this.gun3Ammo.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gun3Ammo.ForeColor = System.Drawing.Color.Gray;
            this.gun3Ammo.Location = new System.Drawing.Point(272, 86);
            this.gun3Ammo.MinNumber = 0;
            this.gun3Ammo.Name = "gun3Ammo";
            this.gun3Ammo.Placeholder = "";
            this.gun3Ammo.Size = new System.Drawing.Size(75, 23);
            this.gun3Ammo.TabIndex = 9;
            this.gun3Ammo.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
            this.gun3Ammo.TextChanged += new System.EventHandler(this.characterGunAmmoChanged);
            // 
            // gun2Ammo
            // 
            this.gun2Ammo.BackColor = System.Drawing.Color.White;
            this.gun2Ammo.CustomMax = long.MaxValue;
            this.gun2Ammo.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gun2Ammo.ForeColor = System.Drawing.Color.Gray;
            this.gun2Ammo.Location = new System.Drawing.Point(272, 59);
            this.gun2Ammo.MinNumber = 0;
            this.gun2Ammo.Name = "gun2Ammo";
            this.gun2Ammo.Placeholder = "";
            this.gun2Ammo.Size = new System.Drawing.Size(75, 23);
            this.gun2Ammo.TabIndex = 6;
            this.gun2Ammo.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
            this.gun2Ammo.TextChanged += new System.EventHandler(this.characterGunAmmoChanged);
            // 
            // gun1Ammo
            // 
            this.gun1Ammo.BackColor = System.Drawing.Color.White;
            this.gun1Ammo.CustomMax = long.MaxValue;
            this.gun1Ammo.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gun1Ammo.ForeColor = System.Drawing.Color.Gray;
            this.gun1Ammo.Location = new System.Drawing.Point(272, 32);
            this.gun1Ammo.MinNumber = 0;
            this.gun1Ammo.Name = "gun1Ammo";
            this.gun1Ammo.Placeholder = "";
            this.gun1Ammo.Size = new System.Drawing.Size(75, 23);
            this.gun1Ammo.TabIndex = 3;
            this.gun1Ammo.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Int32;
            this.gun1Ammo.TextChanged += new System.EventHandler(this.characterGunAmmoChanged);
            // 
            // coreIndentedBox4
            // 
            this.coreIndentedBox4.AutoScroll = true;
            this.coreIndentedBox4.Controls.Add(this.coreLabel9);
            this.coreIndentedBox4.Controls.Add(this.combCharacter);
            this.coreIndentedBox4.Controls.Add(this.coreLabel11);
            this.coreIndentedBox4.Controls.Add(this.coreLabel12);
            this.coreIndentedBox4.Controls.Add(this.nudX);
            this.coreIndentedBox4.Controls.Add(this.nudZ);
            this.coreIndentedBox4.Controls.Add(this.coreLabel13);
            this.coreIndentedBox4.Controls.Add(this.nudY);
            this.coreIndentedBox4.Location = new System.Drawing.Point(3, 318);
            this.coreIndentedBox4.Name = "coreIndentedBox4";
            this.coreIndentedBox4.Padding = new System.Windows.Forms.Padding(23, 30, 3, 3);
            this.coreIndentedBox4.ShowText = true;
            this.coreIndentedBox4.Size = new System.Drawing.Size(382, 88);
            this.coreIndentedBox4.TabIndex = 3;
            this.coreIndentedBox4.Title = "Character";
            // 
            // GearsOfWar3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coreIndentedBox4);
            this.Controls.Add(this.coreIndentedBox3);
            this.Controls.Add(this.coreIndentedBox2);
            this.Controls.Add(this.coreIndentedBox1);
            this.Name = "GearsOfWar3";
            this.Size = new System.Drawing.Size(389, 411);
            this.Load += new System.EventHandler(this.GearsOfWar3_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudZ)).EndInit();
            this.coreIndentedBox1.ResumeLayout(false);
            this.coreIndentedBox2.ResumeLayout(false);
            this.coreIndentedBox3.ResumeLayout(false);
            this.coreIndentedBox3.PerformLayout();
            this.coreIndentedBox4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Modio.Core.Controls.CoreLabel coreLabel1;
        private Modio.Core.Controls.CoreLabel coreLabel2;
        private Modio.Core.Controls.CoreLabel coreLabel3;
        private Modio.Core.Controls.CoreLabel coreLabel4;
        private Modio.Core.Controls.CoreComboBox combGun1;
        private Modio.Core.Controls.CoreComboBox combGun2;
        private Modio.Core.Controls.CoreComboBox combGun3;
        private Modio.Core.Controls.CoreComboBox combGun4;
        private Modio.Core.Controls.CoreCheckBox rbGun1;
        private Modio.Core.Controls.CoreCheckBox rbGun2;
        private Modio.Core.Controls.CoreCheckBox rbGun3;
        private Modio.Core.Controls.CoreCheckBox rbGun4;
        private Modio.Core.Controls.CoreButton coreButton1;
        private Modio.Core.Controls.CoreNumericUpDown nudX;
        private Modio.Core.Controls.CoreLabel coreLabel9;
        private Modio.Core.Controls.CoreLabel coreLabel11;
        private Modio.Core.Controls.CoreLabel coreLabel12;
        private Modio.Core.Controls.CoreNumericUpDown nudY;
        private Modio.Core.Controls.CoreLabel coreLabel13;
        private Modio.Core.Controls.CoreNumericUpDown nudZ;
        private Modio.Core.Controls.CoreComboBox combCharacter;
        private Modio.Core.Controls.CoreComboBox ccbCheckpoints;
        private Modio.Core.Controls.CoreLabel coreLabel10;
        private Modio.Core.Controls.CoreComboBox ccbPlayers;
        private Modio.Core.Controls.CoreLabel coreLabel16;
        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox1;
        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox2;
        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox3;
        private Modio.Core.Controls.CoreIndentedBox coreIndentedBox4;
        private Modio.Core.Controls.CoreTextBox gun4Ammo;
        private Modio.Core.Controls.CoreTextBox gun3Ammo;
        private Modio.Core.Controls.CoreTextBox gun2Ammo;
        private Modio.Core.Controls.CoreTextBox gun1Ammo;
        private Modio.Core.Controls.CoreLabel coreLabel5;

        /// <summary>
        /// Splits a checkpoint stream into per-character blocks. ParseHeader walks the block
        /// headers from a fixed offset; GatherData then reads each block into known fields and
        /// keeps the surrounding bytes verbatim, so SaveFile can rebuild every block. All three
        /// share the stream position in io, and they must run in that order.
        /// </summary>
        private class GearsOfWar3Parser
        {

            /// <summary>
            /// Shared stream whose Position every method moves; no method keeps the position it
            /// received.
            /// </summary>
            Modio.Core.IO.CoreIO io;
            /// <summary>
            /// One entry per accepted block, in file order; GatherData builds exactly one
            /// CharacterBlockData per entry, so index i lines up across both lists.
            /// </summary>
            List<FileParts> PartsOfFile = new List<FileParts>();
            public List<CharacterBlockData> Characters = new List<CharacterBlockData>();

            public GearsOfWar3Parser(Modio.Core.IO.CoreIO io)
            {
                this.io = io;
                ParseCheckpoint();
            }

            void ParseCheckpoint()
            {
                ParseHeader();
                GatherData();
            }

            /// <summary>
            /// Skips the leading fields and the name section, then records each block whose name
            /// starts with "GearGame_P" until the first block that does not qualify.
            /// </summary>
            void ParseHeader()
            {

                // Starts four bytes in, reads a length-prefixed path and skips 49 bytes after it.
                io.Position = 4;
                int filePathLength = io.Reader.ReadInt32();
                io.Reader.ReadAsciiString(filePathLength);
                io.Position += 49;

                //Loop through name path section
                int nameCount = io.Reader.ReadInt32();
                for (int i = 0; i < nameCount; i++)
                {
                    int nameLength = io.Reader.ReadInt32();
                    io.Reader.ReadAsciiString(nameLength);
                    // Each name entry is a length-prefixed string followed by two bytes that are
                    // skipped.
                    io.Position += 2;
                }

                int fileHeaderCount = io.Reader.ReadInt32();
                // First block header position; SaveFile starts rewriting here, so blocks must lie
                // one after another from this offset.
                endFileHeader = io.Position;

                //Loop through file header section
                for (int i = 0; i < fileHeaderCount; i++)
                {
                    long blockHeaderStart = io.Position;
                    int length = io.Reader.ReadInt32();
                    string fileName = io.Reader.ReadAsciiString(length);
                    // The text before the first dot decides whether the block is taken; with a
                    // name such as "Other.X", parsing stops here and later blocks are never read.
                    string[] filePathSplit = fileName.Split('.');
                    if (filePathSplit[0] != "GearGame_P")
                        return; //we have exhausted our list of files.

                    length = io.Reader.ReadInt32();

                    string fileProperty = io.Reader.ReadAsciiString(length);
                    string[] filePropertySplit = fileProperty.Split('.');

                    // The property string's second dot-separated part marks the block as AI when
                    // it contains "AI", which selects the AI layout in GatherData.
                    bool isAI = filePropertySplit[1].Contains("AI");

                    long blockHeaderEnd = io.Position;
                    // Saves the raw header bytes, both length-prefixed strings included, so
                    // SaveFile can copy them out unchanged.
                    byte[] block = readDataBlock(blockHeaderStart, blockHeaderEnd);

                    long dataSizeOffset = io.Position;
                    int dataLength = io.Reader.ReadInt32();
                    long dataBlockOffset = io.Position;

                    // A block whose data starts with a zero byte ends parsing; otherwise the
                    // peeked byte is stepped back over so the data offset stays correct.
                    if (io.Reader.ReadByte() == 0x0)
                        return; //most likely another type of file we don't want to mess with
                    io.Position -= 1;
                    PartsOfFile.Add(new FileParts() { length = dataLength, dataBlockOffset = dataBlockOffset, blockHeaderStartOffset = blockHeaderStart, blockHeader = block, blockSizeOffset = dataSizeOffset, isAI = isAI });

                    // Jumps over the data using its stored length to reach the next block header.
                    io.Position += dataLength;
                }
            }

            /// <summary>
            /// Re-reads the bytes between two offsets and leaves the position at blockEnd; callers
            /// pass the offset they are already at as blockEnd, so their reading position is
            /// unchanged.
            /// </summary>
            byte[] readDataBlock(long blockStart, long blockEnd )
            {
                io.Position = blockStart;
                byte[] block = io.Reader.ReadBytes((int)(blockEnd - blockStart));
                io.Position = blockEnd;
                return block;
            }

            /// <summary>
            /// Reads each recorded block field by field and splits it into verbatim byte runs
            /// around the editable values, then stores whatever follows the last block in endFile.
            /// </summary>
            void GatherData()
            {
                // With no accepted block, endFile holds everything from the first block header.
                io.Position = endFileHeader;
                for (int i = 0; i < PartsOfFile.Count; i++)
                {
                    // Holds the slot whose selected flag reads true, -1 when none does.
                    int selectedGunIndex = -1;
                    FileParts fp = PartsOfFile[i];
                    CharacterBlockData cd = new CharacterBlockData();
                    cd.filePart = fp;
                    io.Position = fp.dataBlockOffset;

                    //Save character block header
                    long headerStart = io.Position;
                    // Sixteen bytes at the start of every block are kept in blockHeader but not
                    // interpreted.
                    io.Position += 16;
                    int offsetFromBlock;
                    int offsetFromStringSize;
                    // These three byte counts, different for AI and non-AI blocks, size the gaps
                    // that are read later around the position and the gun list.
                    int offsetToSelectedGunIndex;
                    //if character is an AI there tons of unknown data without any rhyme or reason
                    if (fp.isAI)
                    {
                        while (io.Reader.ReadByte() != 0x0) ;
                        while (io.Reader.ReadByte() == 0x0) ;
                        // Skips non-zero bytes, then zero bytes, stopping one past the first
                        // non-zero byte; stepping back four lands on a big-endian length whose
                        // high bytes are zero. With ... 05 00 00 00 2A, the loops stop after 2A
                        // and the position moves back to the first 00, so the length reads as 42.
                        io.Position -= 4;
                        offsetFromBlock = 12;
                        offsetFromStringSize = 17;
                        offsetToSelectedGunIndex = 10;
                    }
                    else
                    {
                        // Non-AI blocks give the size of a run to skip, which is followed by 8
                        // more bytes.
                        int unknownCount = io.Reader.ReadInt32();
                        io.Position += unknownCount;
                        io.Position += 8;
                        offsetFromBlock = 28;
                        offsetFromStringSize = 18;
                        offsetToSelectedGunIndex = 8;
                    }
                    long headerEnd = io.Position;

                    // Everything from the block start up to the name length is kept verbatim and
                    // written back as is.
                    cd.blockHeader = readDataBlock(headerStart, headerEnd);

                    //Character name
                    int gearNameLength = io.Reader.ReadInt32();
                    // The stored character type name without its NUL; SaveFile writes it with a
                    // length one higher and the NUL appended.
                    cd.rawGearName = io.Reader.ReadAsciiString(gearNameLength).TrimEnd('\0');

                    //Unknown data can be skipped
                    cd.beforeLocation = io.Reader.ReadBytes(offsetFromBlock);

                    //Character Location
                    cd.x = io.Reader.ReadSingle();
                    // Coordinates are read as floats in the stream's big-endian order, the same
                    // order SaveFile uses to write them.
                    cd.y = io.Reader.ReadSingle();
                    cd.z = io.Reader.ReadSingle();

                    //Unknown data can be skipped
                    long gunAmountStart = io.Position;
                    io.Position += offsetFromStringSize;
                    int unknownGunSectionLength = io.Reader.ReadInt32();
                    // A length-prefixed run of variable size sits between two fixed gaps; all of
                    // it, length field included, ends up in afterLocation.
                    io.Position += unknownGunSectionLength;
                    io.Position += offsetToSelectedGunIndex;
                    long gunAmountEnd = io.Position;

                    cd.afterLocation = readDataBlock(gunAmountStart, gunAmountEnd);

                    //How many guns the character has?
                    int gunCount = io.Reader.ReadInt32();
                    // Each gun entry is a length-prefixed name, an Int32 ammo count, 5 bytes kept
                    // as gunPadding and a boolean selected flag.
                    for (int l = 0; l < gunCount; l++)
                    {
                        CharacterGun cg = new CharacterGun();
                        int gunNameLength = io.Reader.ReadInt32();
                        cg.gunName = io.Reader.ReadAsciiString(gunNameLength).TrimEnd('\0');
                        cg.ammunition = io.Reader.ReadInt32();
                        cg.gunPadding = io.Reader.ReadBytes(5);
                        bool selectedGun = io.Reader.ReadBoolean();
                        if(selectedGun)
                            selectedGunIndex = l;
                        cd.guns.Add(cg);
                    }

                    //File has some more unknown data at the end
                    long bytesLeft = fp.length - (io.Position - fp.dataBlockOffset);
                    cd.afterGuns = io.Reader.ReadBytes((int)bytesLeft);

                    cd.selectedGunIndex = selectedGunIndex;

                    Characters.Add(cd);
                }
                // Whatever follows the last accepted block, read up to the stream's end.
                endFile = io.Reader.ReadBytes((int)(io.Stream.Length - io.Position));
            }

            /// <summary>
            /// Rewrites every character block from endFileHeader in the original order. Each
            /// block's size field is written as 0 first and filled in once the block's end is
            /// known, because new name lengths can change the size. endFile follows the blocks,
            /// and the stream ends with it.
            /// </summary>
            public void SaveFile()
            {
                io.Position = endFileHeader;

                for (int i = 0; i < Characters.Count; i++)
                {
                    CharacterBlockData cd = Characters[i];
                    // Copies the saved block header, name strings included, ahead of the size
                    // field.
                    io.Writer.Write(cd.filePart.blockHeader);
                    // Placeholder for the data size; its position is start - 4, where the real
                    // size is written back below.
                    io.Writer.Write(0);
                    long start = io.Position;
                    io.Writer.Write(cd.blockHeader);
                    // The length field counts the NUL that is appended next, so a 10-character
                    // name is written as length 11 plus 11 bytes.
                    io.Writer.Write(cd.rawGearName.Length + 1);
                    io.Writer.WriteAsciiString(cd.rawGearName + "\0");
                    io.Writer.Write(cd.beforeLocation);
                    io.Writer.Write(cd.x);
                    io.Writer.Write(cd.y);
                    io.Writer.Write(cd.z);
                    io.Writer.Write(cd.afterLocation);
                    io.Writer.Write(cd.guns.Count);
                    for (int j = 0; j < cd.guns.Count; j++)
                    {
                        CharacterGun cg = cd.guns[j];
                        io.Writer.Write(cg.gunName.Length + 1);
                        io.Writer.WriteAsciiString(cg.gunName + "\0");
                        io.Writer.Write(cg.ammunition);
                        io.Writer.Write(cg.gunPadding);
                        // Only the slot equal to selectedGunIndex gets a true flag; with -1, every
                        // gun is written as not selected.
                        io.Writer.Write(j == cd.selectedGunIndex);
                    }
                    io.Writer.Write(cd.afterGuns);
                    long end = io.Position;
                    io.Position = start - 4;
                    // Size of the block body only, from just after the size field to the end of
                    // afterGuns; a body from 0x200 to 0x380 gives 384, written at 0x1FC.
                    int sizeOfBlock = (int)(end - start);
                    io.Writer.Write(sizeOfBlock);
                    // Returns to the block's end so the next block is written directly after it.
                    io.Position = end;
                }
                io.Writer.Write(endFile);
                io.Stream.SetLength(io.Position);
            }

            /// <summary>
            /// One character block split into editable values and verbatim byte runs; SaveFile
            /// writes them back in field order: blockHeader, name, beforeLocation, x, y, z,
            /// afterLocation, guns, afterGuns.
            /// </summary>
            public class CharacterBlockData
            {
                public string rawGearName;
                public float x;
                public float y;
                public float z;
                /// <summary>
                /// Slot index within guns whose selected flag is written true; -1 when no slot
                /// applies.
                /// </summary>
                public int selectedGunIndex;
                public FileParts filePart;
                public byte[] blockHeader;
                public byte[] beforeLocation;
                public byte[] afterLocation;
                public byte[] afterGuns;
                public List<CharacterGun> guns = new List<CharacterGun>();
            }

            /// <summary>
            /// Value type: changing an element of a guns list needs a copy, an edit and an
            /// assignment back by index.
            /// </summary>
            public struct CharacterGun
            {
                public string gunName;
                public int ammunition;
                public byte[] gunPadding;
            }

            /// <summary>
            /// Position and header of one accepted block as found by ParseHeader; length is the
            /// data size read from the file, which GatherData uses to find the trailing bytes.
            /// </summary>
            public struct FileParts
            {
                public int length;
                public long dataBlockOffset;
                public long blockHeaderStartOffset;
                public long blockSizeOffset;
                public byte[] blockHeader;
                public bool isAI;
            }
            /// <summary>
            /// Offset of the first block header, recorded after the block count is read; SaveFile
            /// begins writing here.
            /// </summary>
            public long endFileHeader;
            public byte[] endFile;
        }
    }
}
