/*
 * Edits checkpoint saves inside a package. AfterOpen lists every non-empty package entry as a
 * checkpoint. Choosing one rebuilds the nested parser over that entry. Choosing a character copies
 * its values into the controls. Each edit handler writes back into the shared characterData
 * record, which is the same object held in parser.Characters. BeforeSave then has the parser
 * rewrite every character from its stored byte ranges. The loadingData flag must be raised while
 * controls are filled, so the handlers do not write half-loaded values back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Modio;
using Modio.Core;
using Modio.Core.IO;
using Modio.Core.Controls;

namespace Modio.Tools.Gamesave
{
	public class GearsOfWarJudgement : Tool
	{
		#region Instance Variables and Constructor

		/// <summary>
		/// The base constructor receives an id string, a display title and a flag.
		/// InitializeComponent builds and wires every control.
		/// </summary>
		public GearsOfWarJudgement() : base("4D530A26", "Gears Of War: Judgement", true)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Replaced on every checkpoint selection, so unsaved edits held by the previous parser are
		/// dropped.
		/// </summary>
		private GearsOfWarJudgementParser parser;
		/// <summary>
		/// True while ccbPlayers_SelectedIndexChanged or coreButton1_Click fills controls; every
		/// edit handler returns early while it is set.
		/// </summary>
		private bool loadingData = false;
		/// <summary>
		/// A reference into parser.Characters, because CharacterBlockData is a class, so field
		/// edits land directly in what Save writes.
		/// </summary>
		private GearsOfWarJudgementParser.CharacterBlockData characterData;

		/// <summary>
		/// Index i matches item i of ccbCheckpoints, because AfterOpen appends to both in the same
		/// branch.
		/// </summary>
		private List<string> CheckpointNames = new List<string>();
		/// <summary>
		/// These three lists are parallel: index i is gun slot i (0 to 3) in the combo, ammo box
		/// and selection box lists.
		/// </summary>
		private List<CoreComboBox> gunComboBoxes = new List<CoreComboBox>();
		private List<CoreTextBox> gunAmmoBoxes = new List<CoreTextBox>();
		private List<CoreCheckBox> gunSelectBoxes = new List<CoreCheckBox>();

		/// <summary>
		/// Parallel to realGunNames by index, so both arrays must keep the same length and order;
		/// for example "GearGame.GearWeap_COGPistol" pairs with "Pistol".
		/// </summary>
		private string[] rawGunNames = new string[] { "GearGame.GearWeap_AssaultRifle", "GearGame.GearWeap_AssaultRifle_LMG", "GearGame.GearWeap_AssaultRifle_MultiTurret", "GearGame.GearWeap_AssaultRifle_OnyxGuard", "GearGame.GearWeap_AssaultRifleBase_GunStand", "GearGame.GearWeap_BabyCorpserMelee", "GearGame.GearWeap_BloodMountMelee", "GearGame.GearWeap_Blowtorch", "GearGame.GearWeap_Boomshot_MultiTurret", "GearGame.GearWeap_COGPistol", "GearGame.GearWeap_CorpserMelee", "GearGame.GearWeap_DevitoMelee", "GearGame.GearWeap_DiggerLauncher", "GearGame.GearWeap_FlameThrowerBase_GunStand", "GearGame.GearWeap_FragGrenade", "GearGame.GearWeap_HarmlessMelee", "GearGame.GearWeap_HealingHand", "GearGame.GearWeap_LocustAssaultRifle", "GearGame.GearWeap_LocustAssaultRifle_MultiTurret", "GearGame.GearWeap_LocustAssaultRifle_Reaver", "GearGame.GearWeap_LocustPistol", "GearGame.GearWeap_Marksman", "GearGame.GearWeap_Melee", "GearGame.GearWeap_NadeLauncher", "GearGame.GearWeap_PhysicsGun", "GearGame.GearWeap_RetroLancer", "GearGame.GearWeap_RetroLancer_MultiTurret", "GearGame.GearWeap_SecurityBotGun", "GearGame.GearWeap_Shotgun", "GearGame.GearWeap_Shotgun_MultiTurret", "GearGame.GearWeap_Shotgun_SawedOff", "GearGame.GearWeap_ShotgunBase_GunStand", "GearGame.GearWeap_SmokeGrenade", "GearGame.GearWeap_SneakerMelee", "GearGame.GearWeap_SniperRifle", "GearGame.GearWeap_TickerMelee", "GearGame.GearWeap_WretchMelee", "GearGameContentWeapons.GearWeap_Cleaver", "GearGame.GearWeap_Boomshot", "GearGame.GearWeap_Boomshot", "GearGame.GearWeap_TorqueBow" };
		private string[] realGunNames = new string[] { "Assault Rifle", "Assault Rifle LMG", "Assault Rifle Multi Turret", "Assault Rifle Onyx Guard", "Assault Rifle Base Gun Stand", "Baby Corpser Melee", "Blood Mount Melee", "Blowtorch", "Boomshot Multi Turret", "Pistol", "Corpser Melee", "Devito Melee", "Digger Launcher", "Flame Thrower Base Gun Stand", "Frag Grenade", "Harmless Melee", "Healing Hand", "Locust Assault Rifle", "Locust Assault Rifle Multi Turret", "Locust Assault Rifle Reaver", "Locust Pistol", "Marksman", "Melee", "Nade Launcher", "Physics Gun", "Retro Lancer", "Retro Lancer Multi Turret", "Security Bot Gun", "Shotgun", "Shotgun Multi Turret", "Shotgun Sawed Off", "Shotgun Base Gun Stand", "Smoke Grenade", "Sneaker Melee", "Sniper Rifle", "Ticker Melee", "Wretch Melee", "Cleaver", "Boomshot", "Boomshot", "Torque Bow" };

		#endregion

		#region Override Methods

		/// <summary>
		/// A package is accepted only when it contains an entry with this exact name.
		/// </summary>
		public override bool VerifyPackage(Modio.Core.Xbox.Package package)
		{
			return package.Filesystem.FileExists("GearsCheckpoint0.sav");
		}

		/// <summary>
		/// Zero-size entries are skipped, and labels are numbered by item count rather than by file
		/// name. Three non-empty files therefore show as Checkpoint1 to Checkpoint3.
		/// </summary>
		public override void AfterOpen()
		{
			var entries = Package.Filesystem.GetEntries("");
			foreach (var file in entries)
			{
				if (file.Size > 0)
				{
					CheckpointNames.Add(file.Name);
					ccbCheckpoints.Items.Add("Checkpoint" + (ccbCheckpoints.Items.Count + 1));
				}
			}

			// The gun combos use DropDownList, so the Text later set to a display name only takes
			// effect when that name is among these items.
			gunComboBoxes.AddRange(new[] { combGun1, combGun2, combGun3, combGun4 });
			gunAmmoBoxes.AddRange(new[] { gun1Ammo, gun2Ammo, gun3Ammo, gun4Ammo });
			gunSelectBoxes.AddRange(new[] { rbGun1, rbGun2, rbGun3, rbGun4 });
			foreach (CoreComboBox comboBox in gunComboBoxes)
			{
				foreach (string str in realGunNames)
				{
					comboBox.Items.Add(str);
				}
			}

			// Setting SelectedIndex raises ccbCheckpoints_SelectedIndexChanged, which loads the
			// first checkpoint. With no non-empty entries, parser stays unset.
			if (ccbCheckpoints.Items.Count > 0)
			{
				ccbCheckpoints.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Rewrites the currently selected checkpoint only.
		/// </summary>
		public override void BeforeSave()
		{
			parser.Save();
		}

		#endregion

		#region Events

		/// <summary>
		/// Points FileIo at the chosen entry in big-endian mode, then parses it from scratch. A
		/// parse that finds no character blocks throws. Setting ccbPlayers.SelectedIndex to 0 at
		/// the end raises the player handler, which fills the form.
		/// </summary>
		private void ccbCheckpoints_SelectedIndexChanged(object sender, EventArgs e)
		{
			FileChoosingMode = FileChoosingModes.ByName;
			FileChoosingName = CheckpointNames[ccbCheckpoints.SelectedIndex];
			SetFileIo(Package.Filesystem.GetEntry(FileChoosingName), EndianStyle.BigEndian);
			parser = new GearsOfWarJudgementParser(FileIo);

			if (parser.Characters.Count == 0)
			{
				throw new Exception("Save could not be parsed. Upload this save and send the link in a PM to SaveToolDev.");
			}

			ccbPlayers.Items.Clear();
			foreach (GearsOfWarJudgementParser.CharacterBlockData characterData in parser.Characters)
			{
				ccbPlayers.Items.Add(characterData.playerName);
			}
			ccbPlayers.SelectedIndex = 0;
		}

		/// <summary>
		/// Clears and disables all four slots first, then fills and enables only the slots that
		/// have guns. With two guns, slots 1 and 2 are filled and slots 3 and 4 stay blank and
		/// disabled.
		/// </summary>
		private void ccbPlayers_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (ccbPlayers.SelectedIndex > parser.Characters.Count)
			{
				return;
			}
			loadingData = true;

			characterData = parser.Characters[ccbPlayers.SelectedIndex];

			for (int i = 0; i < gunComboBoxes.Count; i++)
			{
				gunComboBoxes[i].Text = "";
				gunAmmoBoxes[i].Text = "";
				gunSelectBoxes[i].Enabled = gunComboBoxes[i].Enabled = gunAmmoBoxes[i].Enabled = false;
			}
			for (int i = 0; i < characterData.guns.Count; i++)
			{
				gunComboBoxes[i].Text = GunNameTransform(characterData.guns[i].gunName, Transform.RawToReal);
				gunAmmoBoxes[i].Text = characterData.guns[i].count.ToString();
				gunSelectBoxes[i].Enabled = gunComboBoxes[i].Enabled = gunAmmoBoxes[i].Enabled = true;
			}
			// Runs while loadingData is true, so characterSelectedGunChanged ignores this change.
			if (characterData.SelectedGunIndex >= 0) gunSelectBoxes[characterData.SelectedGunIndex].Checked = true;
			combCharacter.Text = characterData.playerName;
			// The float coordinates are widened to decimal for the numeric boxes, whose range the
			// designer sets to plus or minus int.MaxValue.
			nudX.Value = (decimal)characterData.x;
			nudY.Value = (decimal)characterData.y;
			nudZ.Value = (decimal)characterData.z;
			// Health is stored as a fraction and shown as a percentage: 0.75 displays as "75".
			txtHealth.Text = (characterData.health * 100).ToString();
			if (characterData.isPlayer)
			{
				txtScore.Text = characterData.score.ToString();
				txtTeamScore.Text = characterData.teamScore.ToString();
				txtKills.Text = characterData.kills.ToString();
				txtDeaths.Text = characterData.deaths.ToString();
				txtRevives.Text = characterData.revives.ToString();
			}
			else
			{
				// AI blocks carry no statistics, so their fields show zero and are disabled.
				txtScore.Text =
					txtTeamScore.Text =
					txtKills.Text =
					txtDeaths.Text =
					txtRevives.Text = "0";
			}
			txtScore.Enabled =
				txtTeamScore.Enabled =
				txtKills.Enabled =
				txtDeaths.Enabled =
				txtRevives.Enabled = characterData.isPlayer;

			loadingData = false;
		}

		/// <summary>
		/// All four gun combos share this handler. The sending combo is matched to its slot by
		/// control Name, and only slots below guns.Count are searched. CharacterGun is a struct, so
		/// the modified copy must be stored back or the edit is lost. Names missing from the tables
		/// pass through GunNameTransform unchanged.
		/// </summary>
		private void combCharacter_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (loadingData) return;

			CoreComboBox coreComboBox = (CoreComboBox)sender;
			for (int i = 0; i < characterData.guns.Count; i++)
			{
				if (gunComboBoxes[i].Name == coreComboBox.Name)
				{
					var cg = characterData.guns[i];
					cg.gunName = GunNameTransform(coreComboBox.Text, Transform.RealToRaw);
					characterData.guns[i] = cg;
					return;
				}
			}
		}

		/// <summary>
		/// Each coordinate handler narrows the decimal back to float on the shared record.
		/// </summary>
		private void nudX_ValueChanged(object sender, EventArgs e)
		{
			if (loadingData) return;
			characterData.x = (float)nudX.Value;
		}

		private void nudY_ValueChanged(object sender, EventArgs e)
		{
			if (loadingData) return;
			characterData.y = (float)nudY.Value;
		}

		private void nudZ_ValueChanged(object sender, EventArgs e)
		{
			if (loadingData) return;
			characterData.z = (float)nudZ.Value;
		}

		/// <summary>
		/// The ammo boxes raise this on Leave, not on each keystroke, so a count is committed when
		/// focus leaves the box. int.Parse throws FormatException on empty text.
		/// </summary>
		private void characterGunAmmoChanged(object sender, EventArgs e)
		{
			if (loadingData) return;

			CoreTextBox coreTextBox = (CoreTextBox)sender;
			for (int i = 0; i < characterData.guns.Count; i++)
			{
				if (gunAmmoBoxes[i].Name == coreTextBox.Name)
				{
					var cg = characterData.guns[i];
					cg.count = int.Parse(coreTextBox.Text);
					characterData.guns[i] = cg;
					return;
				}
			}
		}

		/// <summary>
		/// The box is matched to its slot index by control Name, and that index is assigned to
		/// SelectedGunIndex. The handler runs on any CheckedChanged, unchecking included.
		/// </summary>
		private void characterSelectedGunChanged(object sender, EventArgs e)
		{
			if (loadingData) return;

			CoreCheckBox coreCheckBox = (CoreCheckBox)sender;
			for (int i = 0; i < gunSelectBoxes.Count; i++)
			{
				if (gunSelectBoxes[i].Name == coreCheckBox.Name)
				{
					characterData.SelectedGunIndex = i;
					return;
				}
			}
		}

		/// <summary>
		/// Convert.ToInt32 runs on every text change, so each intermediate value is written
		/// immediately.
		/// </summary>
		private void txtScore_TextChanged(object sender, EventArgs e)
		{
			if (loadingData) return;
			characterData.score = Convert.ToInt32(txtScore.Text);
		}

		private void txtTeamScore_TextChanged(object sender, EventArgs e)
		{
			if (loadingData) return;
			characterData.teamScore = Convert.ToInt32(txtTeamScore.Text);
		}

		private void txtKills_TextChanged(object sender, EventArgs e)
		{
			if (loadingData) return;
			characterData.kills = Convert.ToInt32(txtKills.Text);
		}

		private void txtDeaths_TextChanged(object sender, EventArgs e)
		{
			if (loadingData) return;
			characterData.deaths = Convert.ToInt32(txtDeaths.Text);
		}

		private void txtRevives_TextChanged(object sender, EventArgs e)
		{
			if (loadingData) return;
			characterData.revives = Convert.ToInt32(txtRevives.Text);
		}

		/// <summary>
		/// Reverses the percentage shown by the player handler: "50" becomes 0.5f. Text that is
		/// not a number is not written.
		/// </summary>
		private void txtHealth_TextChanged(object sender, EventArgs e)
		{
			if (loadingData) return;
			float value;
			if (float.TryParse(txtHealth.Text, out value)) characterData.health = value / 100f;
		}

		/// <summary>
		/// Fills every slot that holds a gun with 16777215 while loadingData is set. It then calls
		/// the Leave handler by hand, because assigning Text does not raise Leave. Without that
		/// call, the new counts would never reach the record.
		/// </summary>
		private void coreButton1_Click(object sender, EventArgs e)
		{
			loadingData = true;

			for (int i = 0; i < characterData.guns.Count; i++)
			{
				gunAmmoBoxes[i].Text = (16777215).ToString();
			}

			loadingData = false;

			for (int i = 0; i < characterData.guns.Count; i++)
			{
				characterGunAmmoChanged(gunAmmoBoxes[i], new EventArgs());
			}
		}

		#endregion

		#region Transforms

		private enum Transform
		{
			RawToReal, RealToRaw
		}

		/// <summary>
		/// Both directions are linear searches that return the first index that matches. Unmatched
		/// input is returned as is. "Boomshot" appears twice in realGunNames, so RealToRaw always
		/// resolves it to the first occurrence, "GearGame.GearWeap_Boomshot".
		/// </summary>
		private string GunNameTransform(string str, Transform trans)
		{
			switch (trans)
			{
				case Transform.RawToReal:
					for (int i = 0; i < realGunNames.Length; i++)
					{
						if (rawGunNames[i] == str)
						{
							return realGunNames[i];
						}
					}
					break;
				case Transform.RealToRaw:
					for (int i = 0; i < rawGunNames.Length; i++)
					{
						if (realGunNames[i] == str)
						{
							return rawGunNames[i];
						}
					}
					break;
				default:
					break;
			}
			return str;
		}

		#endregion

		#region Designer

		private IContainer components = null;

		private CoreIndentedBox coreIndentedBox4;
		private CoreLabel coreLabel9;
		private CoreComboBox combCharacter;
		private CoreLabel coreLabel11;
		private CoreLabel coreLabel12;
		private CoreNumericUpDown nudX;
		private CoreNumericUpDown nudZ;
		private CoreLabel coreLabel13;
		private CoreNumericUpDown nudY;
		private CoreIndentedBox coreIndentedBox3;
		private CoreTextBox gun4Ammo;
		private CoreTextBox gun3Ammo;
		private CoreTextBox gun2Ammo;
		private CoreTextBox gun1Ammo;
		private CoreComboBox combGun1;
		private CoreComboBox combGun2;
		private CoreComboBox combGun4;
		private CoreButton coreButton1;
		private CoreComboBox combGun3;
		private CoreLabel coreLabel1;
		private CoreLabel coreLabel2;
		private CoreLabel coreLabel4;
		private CoreLabel coreLabel3;
		private CoreCheckBox rbGun1;
		private CoreCheckBox rbGun2;
		private CoreCheckBox rbGun4;
		private CoreCheckBox rbGun3;
		private CoreIndentedBox coreIndentedBox2;
		private CoreComboBox ccbPlayers;
		private CoreLabel coreLabel16;
		private CoreIndentedBox coreIndentedBox1;
		private CoreLabel coreLabel5;
		private CoreLabel coreLabel10;
		private CoreComboBox ccbCheckpoints;
		private CoreLabel coreLabel14;
		private CoreTextBox txtRevives;
		private CoreLabel coreLabel15;
		private CoreTextBox txtDeaths;
		private CoreLabel coreLabel17;
		private CoreTextBox txtKills;
		private CoreLabel coreLabel8;
		private CoreTextBox txtHealth;
		private CoreLabel coreLabel7;
		private CoreTextBox txtTeamScore;
		private CoreLabel coreLabel6;
		private CoreTextBox txtScore;

		/// <summary>
		/// Releases the designer container, when one exists, before base disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. All four gun combos share combCharacter_SelectedIndexChanged, the ammo
		/// boxes commit on Leave, the statistic boxes commit on TextChanged, and the hidden
		/// combCharacter only displays the name.
		/// </summary>
		private void InitializeComponent()
		{
			coreIndentedBox4 = new CoreIndentedBox();
			coreLabel9 = new CoreLabel();
			coreLabel11 = new CoreLabel();
			coreLabel12 = new CoreLabel();
			nudX = new CoreNumericUpDown();
			nudZ = new CoreNumericUpDown();
			coreLabel13 = new CoreLabel();
			nudY = new CoreNumericUpDown();
			txtHealth = new CoreTextBox();
			coreLabel8 = new CoreLabel();
			combCharacter = new CoreComboBox();
			coreIndentedBox3 = new CoreIndentedBox();
			gun4Ammo = new CoreTextBox();
			gun3Ammo = new CoreTextBox();
			gun2Ammo = new CoreTextBox();
			gun1Ammo = new CoreTextBox();
			combGun1 = new CoreComboBox();
			combGun2 = new CoreComboBox();
			combGun4 = new CoreComboBox();
			coreButton1 = new CoreButton();
			combGun3 = new CoreComboBox();
			coreLabel1 = new CoreLabel();
			coreLabel2 = new CoreLabel();
			coreLabel4 = new CoreLabel();
			coreLabel3 = new CoreLabel();
			rbGun1 = new CoreCheckBox();
			rbGun2 = new CoreCheckBox();
			rbGun4 = new CoreCheckBox();
			rbGun3 = new CoreCheckBox();
			coreIndentedBox2 = new CoreIndentedBox();
			coreLabel14 = new CoreLabel();
			ccbPlayers = new CoreComboBox();
			txtRevives = new CoreTextBox();
			coreLabel16 = new CoreLabel();
			coreLabel15 = new CoreLabel();
			coreLabel6 = new CoreLabel();
			txtDeaths = new CoreTextBox();
			txtScore = new CoreTextBox();
			coreLabel17 = new CoreLabel();
			txtTeamScore = new CoreTextBox();
			txtKills = new CoreTextBox();
			coreLabel7 = new CoreLabel();
			coreIndentedBox1 = new CoreIndentedBox();
			coreLabel5 = new CoreLabel();
			coreLabel10 = new CoreLabel();
			ccbCheckpoints = new CoreComboBox();
			coreIndentedBox4.SuspendLayout();
			((ISupportInitialize)(nudX)).BeginInit();
			((ISupportInitialize)(nudZ)).BeginInit();
			((ISupportInitialize)(nudY)).BeginInit();
			coreIndentedBox3.SuspendLayout();
			coreIndentedBox2.SuspendLayout();
			coreIndentedBox1.SuspendLayout();
			SuspendLayout();
			// 
			// coreIndentedBox4
			// 
			coreIndentedBox4.AutoScroll = true;
			coreIndentedBox4.Controls.Add(coreLabel9);
			coreIndentedBox4.Controls.Add(coreLabel11);
			coreIndentedBox4.Controls.Add(coreLabel12);
			coreIndentedBox4.Controls.Add(nudX);
			coreIndentedBox4.Controls.Add(nudZ);
			coreIndentedBox4.Controls.Add(coreLabel13);
			coreIndentedBox4.Controls.Add(nudY);
			coreIndentedBox4.Controls.Add(txtHealth);
			coreIndentedBox4.Controls.Add(coreLabel8);
			coreIndentedBox4.Location = new Point(3, 404);
			coreIndentedBox4.Name = "coreIndentedBox4";
			coreIndentedBox4.Padding = new Padding(23, 30, 3, 3);
			coreIndentedBox4.ShowText = true;
			coreIndentedBox4.Size = new Size(382, 90);
			coreIndentedBox4.TabIndex = 14;
			coreIndentedBox4.Title = "Character";
			// 
			// coreLabel9
			// 
			coreLabel9.BackColor = Color.Transparent;
			coreLabel9.DisplayType = CoreLabel.DisplayTypes.Normal;
			coreLabel9.GrayMode = false;
			coreLabel9.Location = new Point(26, 33);
			coreLabel9.Name = "coreLabel9";
			coreLabel9.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			coreLabel9.Size = new Size(59, 20);
			coreLabel9.TabIndex = 52;
			coreLabel9.Text = "Character";
			coreLabel9.TextAlign = ContentAlignment.MiddleRight;
			// 
			// coreLabel11
			// 
			coreLabel11.BackColor = Color.Transparent;
			coreLabel11.DisplayType = CoreLabel.DisplayTypes.Normal;
			coreLabel11.GrayMode = false;
			coreLabel11.Location = new Point(100, 33);
			coreLabel11.Name = "coreLabel11";
			coreLabel11.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			coreLabel11.Size = new Size(13, 20);
			coreLabel11.TabIndex = 54;
			coreLabel11.Text = "X";
			coreLabel11.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// coreLabel12
			// 
			coreLabel12.BackColor = Color.Transparent;
			coreLabel12.DisplayType = CoreLabel.DisplayTypes.Normal;
			coreLabel12.GrayMode = false;
			coreLabel12.Location = new Point(186, 33);
			coreLabel12.Name = "coreLabel12";
			coreLabel12.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			coreLabel12.Size = new Size(16, 20);
			coreLabel12.TabIndex = 56;
			coreLabel12.Text = "Y";
			coreLabel12.TextAlign = ContentAlignment.MiddleRight;
			// 
			// nudX
			// 
			nudX.Location = new Point(115, 33);
			nudX.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
			nudX.Minimum = new decimal(new int[] { 2147483647, 0, 0, -2147483648 });
			nudX.Name = "nudX";
			nudX.Size = new Size(70, 20);
			nudX.TabIndex = 16;
			nudX.ValueChanged += new EventHandler(nudX_ValueChanged);
			// 
			// nudZ
			// 
			nudZ.Location = new Point(302, 33);
			nudZ.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
			nudZ.Minimum = new decimal(new int[] { 2147483647, 0, 0, -2147483648 });
			nudZ.Name = "nudZ";
			nudZ.Size = new Size(70, 20);
			nudZ.TabIndex = 18;
			nudZ.ValueChanged += new EventHandler(nudZ_ValueChanged);
			// 
			// coreLabel13
			// 
			coreLabel13.BackColor = Color.Transparent;
			coreLabel13.DisplayType = CoreLabel.DisplayTypes.Normal;
			coreLabel13.GrayMode = false;
			coreLabel13.Location = new Point(284, 33);
			coreLabel13.Name = "coreLabel13";
			coreLabel13.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			coreLabel13.Size = new Size(12, 20);
			coreLabel13.TabIndex = 58;
			coreLabel13.Text = "Z";
			coreLabel13.TextAlign = ContentAlignment.MiddleRight;
			// 
			// nudY
			// 
			nudY.Location = new Point(208, 33);
			nudY.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
			nudY.Minimum = new decimal(new int[] { 2147483647, 0, 0, -2147483648 });
			nudY.Name = "nudY";
			nudY.Size = new Size(70, 20);
			nudY.TabIndex = 17;
			nudY.ValueChanged += new EventHandler(nudY_ValueChanged);
			// 
			// txtHealth
			// 
			txtHealth.BackColor = Color.White;
			txtHealth.CustomMax = 100L;
			txtHealth.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			txtHealth.ForeColor = Color.Gray;
			txtHealth.Location = new Point(100, 59);
			txtHealth.MinNumber = 0;
			txtHealth.Name = "txtHealth";
			txtHealth.Placeholder = "";
			txtHealth.Size = new Size(85, 23);
			txtHealth.TabIndex = 63;
			txtHealth.TextInput = CoreTextBox.TextInputStyle.NumberCustomMax;
			txtHealth.TextChanged += new EventHandler(txtHealth_TextChanged);
			// 
			// coreLabel8
			// 
			coreLabel8.BackColor = Color.Transparent;
			coreLabel8.DisplayType = CoreLabel.DisplayTypes.Normal;
			coreLabel8.GrayMode = false;
			coreLabel8.Location = new Point(16, 59);
			coreLabel8.Name = "coreLabel8";
			coreLabel8.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			coreLabel8.Size = new Size(69, 20);
			coreLabel8.TabIndex = 64;
			coreLabel8.Text = "Health";
			coreLabel8.TextAlign = ContentAlignment.MiddleRight;
			// 
			// combCharacter
			// 
			combCharacter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			combCharacter.DrawMode = DrawMode.OwnerDrawFixed;
			combCharacter.DropDownStyle = ComboBoxStyle.DropDownList;
			combCharacter.FormattingEnabled = true;
			combCharacter.Location = new Point(9, 146);
			combCharacter.Name = "combCharacter";
			combCharacter.Size = new Size(19, 21);
			combCharacter.TabIndex = 15;
			combCharacter.Visible = false;
			combCharacter.SelectedIndexChanged += new EventHandler(combCharacter_SelectedIndexChanged);
			// 
			// coreIndentedBox3
			// 
			coreIndentedBox3.AutoScroll = true;
			coreIndentedBox3.Controls.Add(gun4Ammo);
			coreIndentedBox3.Controls.Add(combCharacter);
			coreIndentedBox3.Controls.Add(gun3Ammo);
			coreIndentedBox3.Controls.Add(gun2Ammo);
			coreIndentedBox3.Controls.Add(gun1Ammo);
			coreIndentedBox3.Controls.Add(combGun1);
			coreIndentedBox3.Controls.Add(combGun2);
			coreIndentedBox3.Controls.Add(combGun4);
			coreIndentedBox3.Controls.Add(coreButton1);
			coreIndentedBox3.Controls.Add(combGun3);
			coreIndentedBox3.Controls.Add(coreLabel1);
			coreIndentedBox3.Controls.Add(coreLabel2);
			coreIndentedBox3.Controls.Add(coreLabel4);
			coreIndentedBox3.Controls.Add(coreLabel3);
			coreIndentedBox3.Controls.Add(rbGun1);
			coreIndentedBox3.Controls.Add(rbGun2);
			coreIndentedBox3.Controls.Add(rbGun4);
			coreIndentedBox3.Controls.Add(rbGun3);
			coreIndentedBox3.Location = new Point(3, 225);
			coreIndentedBox3.Name = "coreIndentedBox3";
			coreIndentedBox3.Padding = new Padding(23, 30, 3, 3);
			coreIndentedBox3.ShowText = true;
			coreIndentedBox3.Size = new Size(382, 173);
			coreIndentedBox3.TabIndex = 2;
			coreIndentedBox3.Title = "Guns and Ammo, with Selected Weapon";
			// 
			// gun4Ammo
			// 
			gun4Ammo.BackColor = Color.White;
			gun4Ammo.CustomMax = long.MaxValue;
			gun4Ammo.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			gun4Ammo.ForeColor = Color.Gray;
			gun4Ammo.Location = new Point(272, 113);
			gun4Ammo.MinNumber = 0;
			gun4Ammo.Name = "gun4Ammo";
			gun4Ammo.Placeholder = "";
			gun4Ammo.Size = new Size(75, 23);
			gun4Ammo.TabIndex = 12;
			gun4Ammo.TextInput = CoreTextBox.TextInputStyle.Int32;
			gun4Ammo.Leave += new EventHandler(characterGunAmmoChanged);
			// 
			// gun3Ammo
			// 
			gun3Ammo.BackColor = Color.White;
			gun3Ammo.CustomMax = long.MaxValue;
			gun3Ammo.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			gun3Ammo.ForeColor = Color.Gray;
			gun3Ammo.Location = new Point(272, 86);
			gun3Ammo.MinNumber = 0;
			gun3Ammo.Name = "gun3Ammo";
			gun3Ammo.Placeholder = "";
			gun3Ammo.Size = new Size(75, 23);
			gun3Ammo.TabIndex = 9;
			gun3Ammo.TextInput = CoreTextBox.TextInputStyle.Int32;
			gun3Ammo.Leave += new EventHandler(characterGunAmmoChanged);
			// 
			// gun2Ammo
			// 
			gun2Ammo.BackColor = Color.White;
			gun2Ammo.CustomMax = long.MaxValue;
			gun2Ammo.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			gun2Ammo.ForeColor = Color.Gray;
			gun2Ammo.Location = new Point(272, 59);
			gun2Ammo.MinNumber = 0;
			gun2Ammo.Name = "gun2Ammo";
			gun2Ammo.Placeholder = "";
			gun2Ammo.Size = new Size(75, 23);
			gun2Ammo.TabIndex = 6;
			gun2Ammo.TextInput = CoreTextBox.TextInputStyle.Int32;
			gun2Ammo.Leave += new EventHandler(characterGunAmmoChanged);
			// 
			// gun1Ammo
			// 
			gun1Ammo.BackColor = Color.White;
			gun1Ammo.CustomMax = long.MaxValue;
			gun1Ammo.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			gun1Ammo.ForeColor = Color.Gray;
			gun1Ammo.Location = new Point(272, 32);
			gun1Ammo.MinNumber = 0;
			gun1Ammo.Name = "gun1Ammo";
			gun1Ammo.Placeholder = "";
			gun1Ammo.Size = new Size(75, 23);
			gun1Ammo.TabIndex = 3;
			gun1Ammo.TextInput = CoreTextBox.TextInputStyle.Int32;
			gun1Ammo.Leave += new EventHandler(characterGunAmmoChanged);
			// 
			// combGun1
			// 
			combGun1.DrawMode = DrawMode.OwnerDrawFixed;
			combGun1.DropDownStyle = ComboBoxStyle.DropDownList;
			combGun1.FormattingEnabled = true;
			combGun1.Location = new Point(101, 33);
			combGun1.Name = "combGun1";
			combGun1.Size = new Size(168, 21);
			combGun1.TabIndex = 2;
			combGun1.SelectedIndexChanged += new EventHandler(combCharacter_SelectedIndexChanged);
			// 
			// combGun2
			// 
			combGun2.DrawMode = DrawMode.OwnerDrawFixed;
			combGun2.DropDownStyle = ComboBoxStyle.DropDownList;
			combGun2.FormattingEnabled = true;
			combGun2.Location = new Point(101, 60);
			combGun2.Name = "combGun2";
			combGun2.Size = new Size(168, 21);
			combGun2.TabIndex = 5;
			combGun2.SelectedIndexChanged += new EventHandler(combCharacter_SelectedIndexChanged);
			// 
			// combGun4
			// 
			combGun4.DrawMode = DrawMode.OwnerDrawFixed;
			combGun4.DropDownStyle = ComboBoxStyle.DropDownList;
			combGun4.FormattingEnabled = true;
			combGun4.Location = new Point(101, 114);
			combGun4.Name = "combGun4";
			combGun4.Size = new Size(168, 21);
			combGun4.TabIndex = 11;
			combGun4.SelectedIndexChanged += new EventHandler(combCharacter_SelectedIndexChanged);
			// 
			// coreButton1
			// 
			coreButton1.BackColor = Color.Transparent;
			coreButton1.Icon = null;
			coreButton1.Location = new Point(101, 140);
			coreButton1.Name = "coreButton1";
			coreButton1.Size = new Size(271, 26);
			coreButton1.TabIndex = 47;
			coreButton1.Text = "Max All Ammo";
			coreButton1.Click += new EventHandler(coreButton1_Click);
			// 
			// combGun3
			// 
			combGun3.DrawMode = DrawMode.OwnerDrawFixed;
			combGun3.DropDownStyle = ComboBoxStyle.DropDownList;
			combGun3.FormattingEnabled = true;
			combGun3.Location = new Point(101, 87);
			combGun3.Name = "combGun3";
			combGun3.Size = new Size(168, 21);
			combGun3.TabIndex = 8;
			combGun3.SelectedIndexChanged += new EventHandler(combCharacter_SelectedIndexChanged);
			// 
			// coreLabel1
			// 
			coreLabel1.BackColor = Color.Transparent;
			coreLabel1.DisplayType = CoreLabel.DisplayTypes.Normal;
			coreLabel1.GrayMode = false;
			coreLabel1.Location = new Point(26, 33);
			coreLabel1.Name = "coreLabel1";
			coreLabel1.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			coreLabel1.Size = new Size(69, 21);
			coreLabel1.TabIndex = 10;
			coreLabel1.Text = "Gun 1";
			coreLabel1.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// coreLabel2
			// 
			coreLabel2.BackColor = Color.Transparent;
			coreLabel2.DisplayType = CoreLabel.DisplayTypes.Normal;
			coreLabel2.GrayMode = false;
			coreLabel2.Location = new Point(26, 60);
			coreLabel2.Name = "coreLabel2";
			coreLabel2.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			coreLabel2.Size = new Size(75, 21);
			coreLabel2.TabIndex = 11;
			coreLabel2.Text = "Gun 2";
			coreLabel2.TextAlign = ContentAlignment.TopLeft;
			// 
			// coreLabel4
			// 
			coreLabel4.BackColor = Color.Transparent;
			coreLabel4.DisplayType = CoreLabel.DisplayTypes.Normal;
			coreLabel4.GrayMode = false;
			coreLabel4.Location = new Point(26, 114);
			coreLabel4.Name = "coreLabel4";
			coreLabel4.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			coreLabel4.Size = new Size(75, 21);
			coreLabel4.TabIndex = 13;
			coreLabel4.Text = "Gun 4";
			coreLabel4.TextAlign = ContentAlignment.TopLeft;
			// 
			// coreLabel3
			// 
			coreLabel3.BackColor = Color.Transparent;
			coreLabel3.DisplayType = CoreLabel.DisplayTypes.Normal;
			coreLabel3.GrayMode = false;
			coreLabel3.Location = new Point(26, 87);
			coreLabel3.Name = "coreLabel3";
			coreLabel3.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			coreLabel3.Size = new Size(75, 21);
			coreLabel3.TabIndex = 12;
			coreLabel3.Text = "Gun 3";
			coreLabel3.TextAlign = ContentAlignment.TopLeft;
			// 
			// rbGun1
			// 
			rbGun1.BackColor = Color.Transparent;
			rbGun1.BoxType = CoreCheckBox.BoxDisplayType.Radio;
			rbGun1.Checked = false;
			rbGun1.Location = new Point(353, 32);
			rbGun1.Name = "rbGun1";
			rbGun1.Size = new Size(19, 21);
			rbGun1.TabIndex = 4;
			rbGun1.CheckedChanged += new EventHandler(characterSelectedGunChanged);
			// 
			// rbGun2
			// 
			rbGun2.BackColor = Color.Transparent;
			rbGun2.BoxType = CoreCheckBox.BoxDisplayType.Radio;
			rbGun2.Checked = false;
			rbGun2.Location = new Point(353, 59);
			rbGun2.Name = "rbGun2";
			rbGun2.Size = new Size(19, 21);
			rbGun2.TabIndex = 7;
			rbGun2.CheckedChanged += new EventHandler(characterSelectedGunChanged);
			// 
			// rbGun4
			// 
			rbGun4.BackColor = Color.Transparent;
			rbGun4.BoxType = CoreCheckBox.BoxDisplayType.Radio;
			rbGun4.Checked = false;
			rbGun4.Location = new Point(353, 112);
			rbGun4.Name = "rbGun4";
			rbGun4.Size = new Size(19, 21);
			rbGun4.TabIndex = 13;
			rbGun4.CheckedChanged += new EventHandler(characterSelectedGunChanged);
			// 
			// rbGun3
			// 
			rbGun3.BackColor = Color.Transparent;
			rbGun3.BoxType = CoreCheckBox.BoxDisplayType.Radio;
			rbGun3.Checked = false;
			rbGun3.Location = new Point(353, 85);
			rbGun3.Name = "rbGun3";
			rbGun3.Size = new Size(19, 21);
			rbGun3.TabIndex = 10;
			rbGun3.CheckedChanged += new EventHandler(characterSelectedGunChanged);
			// 
			// coreIndentedBox2
			// 
			coreIndentedBox2.AutoScroll = true;
			coreIndentedBox2.Controls.Add(coreLabel14);
			coreIndentedBox2.Controls.Add(ccbPlayers);
			coreIndentedBox2.Controls.Add(txtRevives);
			coreIndentedBox2.Controls.Add(coreLabel16);
			coreIndentedBox2.Controls.Add(coreLabel15);
			coreIndentedBox2.Controls.Add(coreLabel6);
			coreIndentedBox2.Controls.Add(txtDeaths);
			coreIndentedBox2.Controls.Add(txtScore);
			coreIndentedBox2.Controls.Add(coreLabel17);
			coreIndentedBox2.Controls.Add(txtTeamScore);
			coreIndentedBox2.Controls.Add(txtKills);
			coreIndentedBox2.Controls.Add(coreLabel7);
			coreIndentedBox2.Location = new Point(3, 71);
			coreIndentedBox2.Name = "coreIndentedBox2";
			coreIndentedBox2.Padding = new Padding(23, 30, 3, 3);
			coreIndentedBox2.ShowText = true;
			coreIndentedBox2.Size = new Size(382, 148);
			coreIndentedBox2.TabIndex = 1;
			coreIndentedBox2.Title = "Player";
			// 
			// coreLabel14
			// 
			coreLabel14.BackColor = Color.Transparent;
			coreLabel14.DisplayType = CoreLabel.DisplayTypes.Normal;
			coreLabel14.GrayMode = false;
			coreLabel14.Location = new Point(188, 120);
			coreLabel14.Name = "coreLabel14";
			coreLabel14.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			coreLabel14.Size = new Size(69, 20);
			coreLabel14.TabIndex = 70;
			coreLabel14.Text = "Revives";
			coreLabel14.TextAlign = ContentAlignment.MiddleRight;
			// 
			// ccbPlayers
			// 
			ccbPlayers.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			ccbPlayers.DrawMode = DrawMode.OwnerDrawFixed;
			ccbPlayers.DropDownStyle = ComboBoxStyle.DropDownList;
			ccbPlayers.FormattingEnabled = true;
			ccbPlayers.Location = new Point(101, 35);
			ccbPlayers.Name = "ccbPlayers";
			ccbPlayers.Size = new Size(271, 21);
			ccbPlayers.TabIndex = 1;
			ccbPlayers.SelectedIndexChanged += new EventHandler(ccbPlayers_SelectedIndexChanged);
			// 
			// txtRevives
			// 
			txtRevives.BackColor = Color.White;
			txtRevives.CustomMax = long.MaxValue;
			txtRevives.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			txtRevives.ForeColor = Color.Gray;
			txtRevives.Location = new Point(263, 120);
			txtRevives.MinNumber = 0;
			txtRevives.Name = "txtRevives";
			txtRevives.Placeholder = "";
			txtRevives.Size = new Size(75, 23);
			txtRevives.TabIndex = 69;
			txtRevives.TextInput = CoreTextBox.TextInputStyle.Int32;
			txtRevives.TextChanged += new EventHandler(txtRevives_TextChanged);
			// 
			// coreLabel16
			// 
			coreLabel16.BackColor = Color.Transparent;
			coreLabel16.DisplayType = CoreLabel.DisplayTypes.Normal;
			coreLabel16.GrayMode = false;
			coreLabel16.Location = new Point(26, 33);
			coreLabel16.Name = "coreLabel16";
			coreLabel16.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			coreLabel16.Size = new Size(69, 23);
			coreLabel16.TabIndex = 67;
			coreLabel16.Text = "Player";
			coreLabel16.TextAlign = ContentAlignment.MiddleRight;
			// 
			// coreLabel15
			// 
			coreLabel15.BackColor = Color.Transparent;
			coreLabel15.DisplayType = CoreLabel.DisplayTypes.Normal;
			coreLabel15.GrayMode = false;
			coreLabel15.Location = new Point(188, 91);
			coreLabel15.Name = "coreLabel15";
			coreLabel15.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			coreLabel15.Size = new Size(69, 20);
			coreLabel15.TabIndex = 68;
			coreLabel15.Text = "Deaths";
			coreLabel15.TextAlign = ContentAlignment.MiddleRight;
			// 
			// coreLabel6
			// 
			coreLabel6.BackColor = Color.Transparent;
			coreLabel6.DisplayType = CoreLabel.DisplayTypes.Normal;
			coreLabel6.GrayMode = false;
			coreLabel6.Location = new Point(20, 62);
			coreLabel6.Name = "coreLabel6";
			coreLabel6.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			coreLabel6.Size = new Size(75, 20);
			coreLabel6.TabIndex = 60;
			coreLabel6.Text = "Score";
			coreLabel6.TextAlign = ContentAlignment.MiddleRight;
			// 
			// txtDeaths
			// 
			txtDeaths.BackColor = Color.White;
			txtDeaths.CustomMax = long.MaxValue;
			txtDeaths.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			txtDeaths.ForeColor = Color.Gray;
			txtDeaths.Location = new Point(263, 91);
			txtDeaths.MinNumber = 0;
			txtDeaths.Name = "txtDeaths";
			txtDeaths.Placeholder = "";
			txtDeaths.Size = new Size(75, 23);
			txtDeaths.TabIndex = 67;
			txtDeaths.TextInput = CoreTextBox.TextInputStyle.Int32;
			txtDeaths.TextChanged += new EventHandler(txtDeaths_TextChanged);
			// 
			// txtScore
			// 
			txtScore.BackColor = Color.White;
			txtScore.CustomMax = long.MaxValue;
			txtScore.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			txtScore.ForeColor = Color.Gray;
			txtScore.Location = new Point(101, 62);
			txtScore.MinNumber = 0;
			txtScore.Name = "txtScore";
			txtScore.Placeholder = "";
			txtScore.Size = new Size(75, 23);
			txtScore.TabIndex = 59;
			txtScore.TextInput = CoreTextBox.TextInputStyle.Int32;
			txtScore.TextChanged += new EventHandler(txtScore_TextChanged);
			// 
			// coreLabel17
			// 
			coreLabel17.BackColor = Color.Transparent;
			coreLabel17.DisplayType = CoreLabel.DisplayTypes.Normal;
			coreLabel17.GrayMode = false;
			coreLabel17.Location = new Point(198, 62);
			coreLabel17.Name = "coreLabel17";
			coreLabel17.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			coreLabel17.Size = new Size(59, 20);
			coreLabel17.TabIndex = 66;
			coreLabel17.Text = "Kills";
			coreLabel17.TextAlign = ContentAlignment.MiddleRight;
			// 
			// txtTeamScore
			// 
			txtTeamScore.BackColor = Color.White;
			txtTeamScore.CustomMax = long.MaxValue;
			txtTeamScore.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			txtTeamScore.ForeColor = Color.Gray;
			txtTeamScore.Location = new Point(101, 91);
			txtTeamScore.MinNumber = 0;
			txtTeamScore.Name = "txtTeamScore";
			txtTeamScore.Placeholder = "";
			txtTeamScore.Size = new Size(75, 23);
			txtTeamScore.TabIndex = 61;
			txtTeamScore.TextInput = CoreTextBox.TextInputStyle.Int32;
			txtTeamScore.TextChanged += new EventHandler(txtTeamScore_TextChanged);
			// 
			// txtKills
			// 
			txtKills.BackColor = Color.White;
			txtKills.CustomMax = long.MaxValue;
			txtKills.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			txtKills.ForeColor = Color.Gray;
			txtKills.Location = new Point(263, 62);
			txtKills.MinNumber = 0;
			txtKills.Name = "txtKills";
			txtKills.Placeholder = "";
			txtKills.Size = new Size(75, 23);
			txtKills.TabIndex = 65;
			txtKills.TextInput = CoreTextBox.TextInputStyle.Int32;
			txtKills.TextChanged += new EventHandler(txtKills_TextChanged);
			// 
			// coreLabel7
			// 
			coreLabel7.BackColor = Color.Transparent;
			coreLabel7.DisplayType = CoreLabel.DisplayTypes.Normal;
			coreLabel7.GrayMode = false;
			coreLabel7.Location = new Point(20, 91);
			coreLabel7.Name = "coreLabel7";
			coreLabel7.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			coreLabel7.Size = new Size(75, 20);
			coreLabel7.TabIndex = 62;
			coreLabel7.Text = "Team Score";
			coreLabel7.TextAlign = ContentAlignment.MiddleRight;
			// 
			// coreIndentedBox1
			// 
			coreIndentedBox1.AutoScroll = true;
			coreIndentedBox1.Controls.Add(coreLabel5);
			coreIndentedBox1.Controls.Add(coreLabel10);
			coreIndentedBox1.Controls.Add(ccbCheckpoints);
			coreIndentedBox1.Location = new Point(3, 3);
			coreIndentedBox1.Name = "coreIndentedBox1";
			coreIndentedBox1.Padding = new Padding(23, 30, 3, 3);
			coreIndentedBox1.ShowText = true;
			coreIndentedBox1.Size = new Size(382, 62);
			coreIndentedBox1.TabIndex = 0;
			coreIndentedBox1.Title = "Checkpoint";
			// 
			// coreLabel5
			// 
			coreLabel5.BackColor = Color.Transparent;
			coreLabel5.DisplayType = CoreLabel.DisplayTypes.Normal;
			coreLabel5.GrayMode = false;
			coreLabel5.Location = new Point(100, 6);
			coreLabel5.Name = "coreLabel5";
			coreLabel5.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			coreLabel5.Size = new Size(282, 23);
			coreLabel5.TabIndex = 63;
			coreLabel5.Text = "(save the checkpoint first before changing this)";
			coreLabel5.TextAlign = ContentAlignment.TopLeft;
			// 
			// coreLabel10
			// 
			coreLabel10.BackColor = Color.Transparent;
			coreLabel10.DisplayType = CoreLabel.DisplayTypes.Normal;
			coreLabel10.GrayMode = false;
			coreLabel10.Location = new Point(26, 33);
			coreLabel10.Name = "coreLabel10";
			coreLabel10.OverflowMode = GraphicsExtensions.DrawStringOverflowModes.AutoResize;
			coreLabel10.Size = new Size(69, 23);
			coreLabel10.TabIndex = 62;
			coreLabel10.Text = "Checkpoint";
			coreLabel10.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// ccbCheckpoints
			// 
			ccbCheckpoints.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			ccbCheckpoints.DrawMode = DrawMode.OwnerDrawFixed;
			ccbCheckpoints.DropDownStyle = ComboBoxStyle.DropDownList;
			ccbCheckpoints.FormattingEnabled = true;
			ccbCheckpoints.Location = new Point(101, 35);
			ccbCheckpoints.Name = "ccbCheckpoints";
			ccbCheckpoints.Size = new Size(168, 21);
			ccbCheckpoints.TabIndex = 0;
			ccbCheckpoints.SelectedIndexChanged += new EventHandler(ccbCheckpoints_SelectedIndexChanged);
			// 
			// GearsOfWarJudgement
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(coreIndentedBox4);
			Controls.Add(coreIndentedBox3);
			Controls.Add(coreIndentedBox2);
			Controls.Add(coreIndentedBox1);
			Name = "GearsOfWarJudgement";
			Size = new Size(393, 501);
			coreIndentedBox4.ResumeLayout(false);
			coreIndentedBox4.PerformLayout();
			((ISupportInitialize)(nudX)).EndInit();
			((ISupportInitialize)(nudZ)).EndInit();
			((ISupportInitialize)(nudY)).EndInit();
			coreIndentedBox3.ResumeLayout(false);
			coreIndentedBox3.PerformLayout();
			coreIndentedBox2.ResumeLayout(false);
			coreIndentedBox2.PerformLayout();
			coreIndentedBox1.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion

		#region Save Parser
		/// <summary>
		/// Reads a checkpoint once, in order, through one CoreIO cursor. Bytes it does not
		/// understand are kept as raw arrays, so Save can write each character back. Save starts at
		/// startWriteOffset, and every byte before that offset is left untouched.
		/// </summary>
		public class GearsOfWarJudgementParser
		{
			/// <summary>
			/// On disk each gun is stored as an int32 name length, the name bytes, an int32 count,
			/// 4 bytes kept verbatim in gunPadding, one HUD byte and one boolean byte.
			/// </summary>
			public struct CharacterGun
			{
				public string gunName;
				public int count;
				public byte[] gunPadding;
				public byte positionInHud;
				public bool isSelected;
			}

			private CoreIO io;

			/// <summary>
			/// The position just after the block count; Save begins writing here and never rewrites
			/// the count itself.
			/// </summary>
			private long startWriteOffset;
			/// <summary>
			/// Layout offsets set per block by LoadPlayerVars or LoadAIVars and read by both
			/// parsing and Save.
			/// </summary>
			private int headerShitLength;
			private int betweenNameAndLocation;
			private int afterLocation;
			private int afterAlphaShit;
			private bool isCharacterBlock;
			/// <summary>
			/// Every byte from the start of the first block that was not turned into a character,
			/// through to end of stream.
			/// </summary>
			private byte[] endOfFile = new byte[0];

			public List<CharacterBlockData> Characters = new List<CharacterBlockData>();

			/// <summary>
			/// Carries over from the previous block when a block's class string matches neither
			/// GearPC nor GearAI.
			/// </summary>
			private bool player = true;

			/// <summary>
			/// Initializes this class and parses a Gears of War: Judgement save file.
			/// </summary>
			/// <param name="io"></param>
			public GearsOfWarJudgementParser(CoreIO io)
			{
				// Parsing runs in the constructor, so a bad header throws out of construction.
				this.io = io;
				Parse();
			}

			private void Parse()
			{
				// The first int32 must equal 7.
				if (io.Reader.ReadInt32() != 0x7)
				{
					throw new Exception("Not a valid Gears of War Judgement checkpoint");
				}

				ParseHeader();
				ParsePlayerBlocks();
			}

			private void ParseHeader()
			{
				// Strings here are an int32 length followed by that many bytes; this one is
				// skipped.
				io.Reader.ReadBytes(io.Reader.ReadInt32()); // "GearsCheckpoint"
				io.Position += 53; // Unknown Random Game Header
				int missionPartLength = io.Reader.ReadInt32();
				for (int i = 0; i < missionPartLength; i++)
				{
					io.Reader.ReadBytes(io.Reader.ReadInt32()); // Mission/Map Name
					io.Position += 2; // Unknown Random Header Details
				}
			}

			private void ParsePlayerBlocks()
			{
				//Read variables (No idea what they are)
				int variableCheckCount = io.Reader.ReadInt32();
				// A count of groups, each holding a count of length-prefixed strings, all skipped.
				for (int i = 0; i < variableCheckCount; i++)
				{
					var variableCheckCount2 = io.Reader.ReadInt32();
					for (int j = 0; j < variableCheckCount2; j++)
					{
						io.Reader.ReadBytes(io.Reader.ReadInt32());
					}
				}

				//get data after the variables
				var blockCount = io.Reader.ReadInt32();

				startWriteOffset = io.Position;
				long endOfLastBlock = 0;

				for (int i = 0; i < blockCount; i++)
				{
					try
					{
						// Updated at the start of each block and after each parsed character, so
						// after the loop it marks the start of the block that ended parsing, or
						// the end of the last block.
						endOfLastBlock = io.Position;
						// A block opens with two length-prefixed strings. The first must start
						// with one of two 42-character object paths. The second's 15-character
						// prefix selects the player or AI layout. A string shorter than either
						// prefix ends parsing.
						for (int j = 0; j < 2; j++)
						{
							string characterBlockString = io.Reader.ReadBytes(io.Reader.ReadInt32()).ToASCIIString();
							if (j == 1)
							{
								if (characterBlockString.Length < 15)
								{
									isCharacterBlock = false;
									break;
								}

								if (characterBlockString.Substring(0, 15) == "GearGame.GearPC")
								{
									LoadPlayerVars();
								}
								else if (characterBlockString.Substring(0, 15) == "GearGame.GearAI")
								{
									LoadAIVars();
								}
							}
							else
							{
								if (characterBlockString.Length < 42)
								{
									isCharacterBlock = false;
									break;
								}

								string checkString = characterBlockString.Substring(0, 42);

								isCharacterBlock = checkString == "GearGame_P.TheWorld:PersistentLevel.GearAI" || checkString == "GearGame_P.TheWorld:PersistentLevel.GearPC";
							}
						}

						if (!isCharacterBlock)
						{
							break;
						}

						io.Position += 2 + headerShitLength;

						// Player blocks have an extra length-prefixed string plus 4 bytes before
						// health.
						if (player)
						{
							io.Reader.ReadBytes(io.Reader.ReadInt32());
							io.Position += 4;
						}

						// Spans from the block start, both opening strings included, so Save
						// re-emits them verbatim.
						byte[] blockHeader = readDataBlock(endOfLastBlock, io.Position);

						//Character Info
						float health = io.Reader.ReadSingle();
						string playerName = io.Reader.ReadBytes(io.Reader.ReadInt32()).ToASCIIString().TrimEnd('\0');

						// Skipped on read; Save writes this many zero bytes here instead of the
						// original contents.
						io.Position += betweenNameAndLocation;

						float x = io.Reader.ReadSingle();
						float y = io.Reader.ReadSingle();
						float z = io.Reader.ReadSingle();

						// Everything from just after z through the length-prefixed section below
						// is kept raw as sector.
						long sectorStart = io.Position;
						io.Position += 8 + afterLocation;

						io.Reader.ReadBytes(io.Reader.ReadInt32()); //Waste
						// A zero byte leaves the cursor where it was before the read; any other
						// value moves it 2 bytes past.
						if (io.Reader.ReadByte() == 0)
						{
							io.Position -= 1;
						}
						else
						{
							io.Position += 1;
						}

						// A positive count skips that many bytes plus 4; zero or a negative count
						// skips afterAlphaShit bytes.
						int alphabetLength = io.Reader.ReadInt32();
						if (alphabetLength > 0)
						{
							io.Reader.ReadBytes(alphabetLength);
							io.Position += 4;
						}
						else
						{
							io.Position += afterAlphaShit;
						}

						byte[] sectorBlock = readDataBlock(sectorStart, io.Position);

						//Gun Info
						int gunCount = io.Reader.ReadInt32();
						List<CharacterGun> guns = new List<CharacterGun>();
						for (int j = 0; j < gunCount; j++)
						{
							int gunNameLength = io.Reader.ReadInt32();
							string gunName = io.Reader.ReadBytes(gunNameLength).ToASCIIString().TrimEnd('\0');
							int ammo = io.Reader.ReadInt32();
							byte[] gunPadding = io.Reader.ReadBytes(4);
							byte positionInHud = io.Reader.ReadByte();
							bool isSelected = io.Reader.ReadBoolean();
							guns.Add(new CharacterGun { gunName = gunName, count = ammo, gunPadding = gunPadding, positionInHud = positionInHud, isSelected = isSelected });
						}

						// From here through the objective names, bytes are kept raw as objectives.
						long objectiveBlockStart = io.Position;
						io.Position += 4;
						if (player)
						{
							// Each item holds three length-prefixed strings followed by fixed gaps
							// of 4, 18 and 36 bytes.
							int itemSpawnableCount = io.Reader.ReadInt32();
							for (int ij = 0; ij < itemSpawnableCount; ij++)
							{
								int item1Length = io.Reader.ReadInt32();
								io.Reader.ReadBytes(item1Length);
								io.Position += 4;

								int item2Length = io.Reader.ReadInt32();
								io.Reader.ReadBytes(item2Length);
								io.Position += 18;

								int item3Length = io.Reader.ReadInt32();
								if (item3Length > 0)
								{
									io.Reader.ReadBytes(item3Length);
								}

								io.Position += 36;
							}

							io.Position += 5;

							io.Reader.ReadBytes(io.Reader.ReadInt32());

							io.Position += 22;
						}
						else
						{
							io.Position += 2;
						}

						// Players have 9 names and AI blocks 10. After an AI block's first name, a
						// nonzero int32 is rewound so it is read as the next name's length.
						for (int ij = player ? 9 : 10, ji = 0; ji < ij; ji++)
						{
							var objectiveName = io.Reader.ReadBytes(io.Reader.ReadInt32()).ToASCIIString();

							if (!player && ji == 0)
							{
								int ph = io.Reader.ReadInt32();
								if (ph != 0)
								{
									io.Position -= 4;
								}
							}
						}
						byte[] objectives = readDataBlock(objectiveBlockStart, io.Position);

						float unk = 0;
						int score = 0;
						int teamScore = 0;
						int kills = 0;
						int deaths = 0;
						int revives = 0;

						// Statistics exist only in player blocks; AI records keep the zeros set
						// above.
						if (player)
						{
							unk = io.Reader.ReadSingle();
							score = io.Reader.ReadInt32();
							teamScore = io.Reader.ReadInt32();
							kills = io.Reader.ReadInt32();
							deaths = io.Reader.ReadInt32();
							revives = io.Reader.ReadInt32();

							io.Position += 20;

							// Save writes these four strings back as fixed text, each with length
							// 23: 22 characters plus a terminator.
							for (int ii = 0; ii < 4; ii++)
							{
								io.Reader.ReadBytes(io.Reader.ReadInt32());
							}
						}

						long endFileBeforeNameBlockStart = io.Position;

						byte[] endFileBeforeName = new byte[0];
						string playerActualName = "";
						byte[] afterName = new byte[0];

						// Each failed 4-byte match steps back 3 bytes, a net advance of one byte,
						// until the marker is found. The cursor then sits just past the marker.
						while (io.Reader.ReadBytes(4).ToHexString() != "47656172")
						{
							io.Position -= 3;
						}

						// Moves to 4 bytes before the marker. A zero byte there makes that
						// position the block's end, so the next block starts with it. Any other
						// byte stops parsing and drops this character.
						io.Position -= 8;

						if (io.Reader.ReadByte() == 0)
						{
							io.Position -= 1;
						}
						else
						{
							break;
						}

						long nameBlockEndPosition = io.Position;

						endFileBeforeName = readDataBlock(endFileBeforeNameBlockStart, nameBlockEndPosition);

						// playerActualName and afterName are never filled here and keep their
						// empty values.
						Characters.Add(new CharacterBlockData
						{
							isPlayer = player,
							blockHeader = blockHeader,
							health = health,
							playerName = playerName,
							sector = sectorBlock,
							x = x,
							y = y,
							z = z,
							guns = guns,
							objectives = objectives,
							unk = unk,
							score = score,
							teamScore = teamScore,
							kills = kills,
							deaths = deaths,
							revives = revives,
							endFileBeforeName = endFileBeforeName,
							playerActualName = playerActualName,
							afterName = afterName
						});
						endOfLastBlock = io.Position;
					}
					catch
					{
						// Any read failure ends parsing; characters added before it are kept.
						break;
					}
				}
				// With three blocks where the third fails, this is the third block's start, and
				// everything from there to the end becomes endOfFile.
				io.Position = endOfLastBlock;
				endOfFile = io.Reader.ReadBytes((int)(io.Length - io.Position));
			}

			/// <summary>
			/// Save also calls both loaders to recover each character's gap size.
			/// </summary>
			private void LoadPlayerVars()
			{
				headerShitLength = 18;
				betweenNameAndLocation = 28;
				afterLocation = 10;
				afterAlphaShit = 4;
				player = true;
			}

			private void LoadAIVars()
			{
				headerShitLength = 18;
				betweenNameAndLocation = 12;
				afterLocation = 9;
				afterAlphaShit = 4;
				player = false;
			}

			/// <summary>
			/// Reads the span between two absolute positions and leaves the cursor at blockEnd; the
			/// length is cast to int.
			/// </summary>
			private byte[] readDataBlock(long blockStart, long blockEnd)
			{
				io.Position = blockStart;
				byte[] blockData = io.Reader.ReadBytes((int)(blockEnd - blockStart));
				io.Position = blockEnd;
				return blockData;
			}

			/// <summary>
			/// Writes the characters back to back from startWriteOffset in parse order, then
			/// endOfFile. A name whose length changes shifts every later byte.
			/// </summary>
			public void Save()
			{
				io.Position = startWriteOffset;

				foreach (var characterData in Characters)
				{
					io.Writer.Write(characterData.blockHeader);
					io.Writer.Write(characterData.health);
					// Lengths count a trailing null, so "Marcus" is written as 7 followed by 7
					// bytes.
					io.Writer.Write(characterData.playerName.Length + 1);
					io.Writer.WriteAsciiString(characterData.playerName + '\0');
					if (characterData.isPlayer)
					{
						LoadPlayerVars();
					}
					else
					{
						LoadAIVars();
					}
					io.Writer.Write(new byte[betweenNameAndLocation]);
					io.Writer.Write(characterData.x);
					io.Writer.Write(characterData.y);
					io.Writer.Write(characterData.z);
					io.Writer.Write(characterData.sector);
					io.Writer.Write(characterData.guns.Count);
					foreach (var gun in characterData.guns)
					{
						// "GearGame.GearWeap_Shotgun" has 25 characters, so it is written as
						// length 26.
						io.Writer.Write(gun.gunName.Length + 1);
						io.Writer.WriteAsciiString(gun.gunName + '\0');
						io.Writer.Write(gun.count);
						io.Writer.Write(gun.gunPadding);
						io.Writer.Write(gun.positionInHud);
						io.Writer.Write(gun.isSelected);
					}

					io.Writer.Write(characterData.objectives);
					if (characterData.isPlayer)
					{
						io.Writer.Write(characterData.unk);
						io.Writer.Write(characterData.score);
						io.Writer.Write(characterData.teamScore);
						io.Writer.Write(characterData.kills);
						io.Writer.Write(characterData.deaths);
						io.Writer.Write(characterData.revives);
						io.Writer.Write(new byte[20]);
						for (int i = 0; i < 4; i++)
						{
							io.Writer.Write(23);
							io.Writer.WriteAsciiString("GearGame.ItemSpawnable\0");
						}
					}
					io.Writer.Write(characterData.endFileBeforeName);
				}
				io.Writer.Write(endOfFile);
			}

			/// <summary>
			/// One record per parsed character block, holding editable values alongside the raw
			/// byte ranges that Save re-emits.
			/// </summary>
			public class CharacterBlockData
			{
				public bool isPlayer = false;

				public byte[] blockHeader;
				public float health;
				public string playerName;
				public float x;
				public float y;
				public float z;
				public byte[] sector;

				public List<CharacterGun> guns = new List<CharacterGun>();

				/// <summary>
				/// The getter returns the index of the first gun with isSelected set, or -1 when
				/// none is. The setter selects the gun at the index given and no other.
				/// </summary>
				public int SelectedGunIndex
				{
					get
					{
						for (int i = 0; i < guns.Count; i++)
						{
							if (guns[i].isSelected)
							{
								return i;
							}
						}
						return -1;
					}
					set
					{
						for (int i = 0; i < guns.Count; i++)
						{
							var cg = guns[i];
							cg.isSelected = i == value;
							guns[i] = cg;
						}
					}
				}

				public byte[] objectives;
				public float unk;
				public int score;
				public int teamScore;
				public int kills;
				public int deaths;
				public int revives;

				public byte[] endFileBeforeName;
				public string playerActualName;
				public byte[] afterName;
			}
		}
		#endregion
	}
}
