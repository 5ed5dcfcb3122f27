/*
 * Unlocks (or locks again) the achievements and avatar awards of the games a profile has played.
 * AfterOpen reads the dashboard GPD and lists each played-title record whose game GPD is in the
 * profile. Choosing a game loads that game's GPD once and lists its achievements and avatar
 * awards, checked when achieved; checking an entry sets its Achieved flag and date in memory.
 * BeforeSave reads each changed game GPD again, so what another tool saved to it meanwhile stays,
 * sets the changed entries in it and writes it back, then refreshes that game's played-title
 * record (achievements and credit earned and possible) in the dashboard GPD, read again too.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Modio.Core.Controls;
using Modio.Core.IO;
using Modio.Core.Xbox.STFSBackend;

namespace Modio.Tools.Profile
{
    public class AchievementUnlocker : ProfileTool
    {
        private const string DashboardGpd = "FFFE07D1.gpd";

        private GPD dashGpd;
        /// <summary>
        /// Section ids of the played-title records, in the order of the game list.
        /// </summary>
        private List<long> titleKeys = new List<long>();
        /// <summary>
        /// Game GPDs loaded so far, by file name; only these can have changed.
        /// </summary>
        private Dictionary<string, GPD> titleGpds = new Dictionary<string, GPD>();
        private HashSet<string> changedGpds = new HashSet<string>();
        /// <summary>
        /// The achievement and avatar award records checked or unchecked since the last save.
        /// </summary>
        private HashSet<object> changedRecords = new HashSet<object>();
        /// <summary>
        /// The records behind the rows of the list, achievements first and then avatar awards.
        /// </summary>
        private List<object> listedRecords = new List<object>();
        private string currentGpdName;
        private bool loadingList = false;

        private CoreComboBox gameComboBox;
        private CheckedListBox recordsListBox;
        private CoreButton unlockAllButton;

        public AchievementUnlocker()
            : base("FFFE07D1", "Achievement Unlocker", false)
        {
            InitializeComponent();
        }

        private static string GpdName(PlayedTitleRecord record)
        {
            return record.TitleId.ToString("X8") + ".gpd";
        }

        private GPD LoadGpd(string name, string titleId)
        {
            return new GPD(new CoreIO(Package.Filesystem.GetFileData(name), EndianStyle.BigEndian), titleId);
        }

        public override void AfterOpen()
        {
            base.AfterOpen();

            dashGpd = LoadGpd(DashboardGpd, "FFFE07D1");

            foreach (KeyValuePair<long, PlayedTitleRecord> title in dashGpd.TitleRecords)
            {
                if (Package.Filesystem.FileExists(GpdName(title.Value)))
                {
                    titleKeys.Add(title.Key);
                    gameComboBox.Items.Add(title.Value.TitleName);
                }
            }

            if (gameComboBox.Items.Count > 0)
                gameComboBox.SelectedIndex = 0;
        }

        public override void BeforeSave()
        {
            base.BeforeSave();

            GPD dash = null;
            foreach (long key in titleKeys)
            {
                string name = GpdName(dashGpd.TitleRecords[key]);
                if (!changedGpds.Contains(name))
                    continue;

                GPD gpd = LoadGpd(name, titleGpds[name].TitleId);
                foreach (AchievementRecord achievement in titleGpds[name].AchievementRecords.Values)
                    if (changedRecords.Contains(achievement))
                    {
                        gpd.AchievementRecords[achievement.Section.Id].Achieved = achievement.Achieved;
                        gpd.AchievementRecords[achievement.Section.Id].AchievedDate = achievement.AchievedDate;
                        UpdateSync(gpd, Namespace.Achievement, achievement.Section.Id);
                    }
                foreach (AvatarAwardRecord award in titleGpds[name].AvatarAwardRecords.Values)
                    if (changedRecords.Contains(award))
                    {
                        gpd.AvatarAwardRecords[award.Section.Id].Achieved = award.Achieved;
                        gpd.AvatarAwardRecords[award.Section.Id].AchievedDate = award.AchievedDate;
                        UpdateSync(gpd, Namespace.AvatarAward, award.Section.Id);
                    }
                gpd.Save();
                Package.Filesystem.SetFileData(name, gpd.IO.ToArray());

                dash = dash ?? LoadGpd(DashboardGpd, "FFFE07D1");
                PlayedTitleRecord title = dash.TitleRecords[key];
                PlayedTitleRecord totals = gpd.GenerateTitleRecord();
                title.AchievementsEarned = totals.AchievementsEarned;
                title.AchievementsPossible = totals.AchievementsPossible;
                title.CreditEarned = totals.CreditEarned;
                title.CreditPossible = totals.CreditPossible;
                UpdateSync(dash, Namespace.Title, key);
            }

            if (dash != null)
            {
                dash.Save();
                Package.Filesystem.SetFileData(DashboardGpd, dash.IO.ToArray());
            }
            changedGpds.Clear();
            changedRecords.Clear();
        }

        /// <summary>
        /// Marks an edited record for the next sync when its namespace keeps index and sync records.
        /// </summary>
        private static void UpdateSync(GPD gpd, Namespace ns, long id)
        {
            if (gpd.IndexRecords.ContainsKey(ns) && gpd.SyncRecords.ContainsKey(ns)
                && gpd.IndexRecords[ns].Records.Exists(r => r.Id == id))
            {
                gpd.UpdateSyncAndIndex(ns, id);
            }
        }

        private void gameComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (gameComboBox.SelectedIndex < 0)
                return;
            PlayedTitleRecord title = dashGpd.TitleRecords[titleKeys[gameComboBox.SelectedIndex]];
            string gpdName = GpdName(title);

            GPD gpd;
            if (!titleGpds.TryGetValue(gpdName, out gpd))
            {
                try
                {
                    gpd = LoadGpd(gpdName, title.TitleId.ToString("X8"));
                }
                catch (Exception ex)
                {
                    // The game listed before stays chosen.
                    MessageBox.Show("The achievements of " + title.TitleName + " could not be read: " + ex.Message, ToolName);
                    gameComboBox.SelectedIndex = titleKeys.FindIndex(k => GpdName(dashGpd.TitleRecords[k]) == currentGpdName);
                    return;
                }
                titleGpds.Add(gpdName, gpd);
            }
            currentGpdName = gpdName;

            loadingList = true;
            recordsListBox.Items.Clear();
            listedRecords.Clear();
            foreach (AchievementRecord achievement in gpd.AchievementRecords.Values)
            {
                listedRecords.Add(achievement);
                recordsListBox.Items.Add(achievement.Title + " (" + achievement.Credit + ")", achievement.Achieved);
            }
            foreach (AvatarAwardRecord award in gpd.AvatarAwardRecords.Values)
            {
                listedRecords.Add(award);
                recordsListBox.Items.Add("Avatar award: " + award.Title, award.Achieved);
            }
            loadingList = false;
        }

        private void recordsListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (loadingList)
                return;

            bool achieved = e.NewValue == CheckState.Checked;
            object record = listedRecords[e.Index];

            AchievementRecord achievement = record as AchievementRecord;
            if (achievement != null)
            {
                achievement.Achieved = achieved;
                achievement.AchievedDate = achieved ? DateTime.Now : DateTime.FromFileTimeUtc(0);
            }
            else
            {
                AvatarAwardRecord award = (AvatarAwardRecord)record;
                award.Achieved = achieved;
                award.AchievedDate = achieved ? DateTime.Now : DateTime.FromFileTimeUtc(0);
            }
            changedRecords.Add(record);
            changedGpds.Add(currentGpdName);
        }

        private void unlockAllButton_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < recordsListBox.Items.Count; i++)
                recordsListBox.SetItemChecked(i, true);
        }

        private void InitializeComponent()
        {
            this.gameComboBox = new CoreComboBox();
            this.recordsListBox = new CheckedListBox();
            this.unlockAllButton = new CoreButton();
            this.SuspendLayout();
            // 
            // gameComboBox
            // 
            this.gameComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.gameComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.gameComboBox.Location = new Point(12, 12);
            this.gameComboBox.Name = "gameComboBox";
            this.gameComboBox.Size = new Size(260, 21);
            this.gameComboBox.SelectedIndexChanged += new EventHandler(this.gameComboBox_SelectedIndexChanged);
            // 
            // unlockAllButton
            // 
            this.unlockAllButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.unlockAllButton.Location = new Point(278, 10);
            this.unlockAllButton.Name = "unlockAllButton";
            this.unlockAllButton.Size = new Size(90, 25);
            this.unlockAllButton.Text = "Unlock All";
            this.unlockAllButton.Click += new EventHandler(this.unlockAllButton_Click);
            // 
            // recordsListBox
            // 
            this.recordsListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.recordsListBox.CheckOnClick = true;
            this.recordsListBox.Location = new Point(12, 41);
            this.recordsListBox.Name = "recordsListBox";
            this.recordsListBox.Size = new Size(356, 244);
            this.recordsListBox.ItemCheck += new ItemCheckEventHandler(this.recordsListBox_ItemCheck);
            // 
            // AchievementUnlocker
            // 
            this.Controls.Add(this.gameComboBox);
            this.Controls.Add(this.unlockAllButton);
            this.Controls.Add(this.recordsListBox);
            this.Name = "AchievementUnlocker";
            this.Size = new Size(380, 297);
            this.ResumeLayout(false);
        }
    }
}
