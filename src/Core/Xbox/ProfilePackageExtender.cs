/*
 * Profile-specific access to a profile package. The gamertag is the display name the console
 * writes into a profile package's header; it is taken when the extender is made, because callers
 * ask for it after the package is closed. The three title-specific settings (1000 bytes of binary
 * each, free for a game's own use) live in the <TITLEID>.gpd file of the profile: they are read
 * and written through GPD, and a write stamps the setting for sync and puts the file back.
 */
using System;
using Modio.Core.IO;
using Modio.Core.Xbox.STFSBackend;

namespace Modio.Core.Xbox
{
    public class ProfilePackageExtender
    {
        public enum Settings
        {
            TitleSpecific1 = 0x63E83FFF,
            TitleSpecific2 = 0x63E83FFE,
            TitleSpecific3 = 0x63E83FFD
        }

        private Package package;
        private string gamertag;

        public ProfilePackageExtender(Package package)
        {
            this.package = package;
            this.gamertag = package.PackageDescription;
        }

        public string GetGamertag()
        {
            return gamertag;
        }

        public byte[] GetTitleSavedData(string titleId, Settings setting)
        {
            return (byte[])GetSetting(OpenGpd(titleId), setting).GetValue();
        }

        public void SetTitleSavedData(string titleId, Settings setting, byte[] data)
        {
            GPD gpd = OpenGpd(titleId);
            GetSetting(gpd, setting).SetValue(data);
            gpd.UpdateSyncAndIndex(Namespace.Setting, (long)setting);
            gpd.Save();
            package.Filesystem.SetFileData(GpdName(titleId), gpd.IO.ToArray());
        }

        private static string GpdName(string titleId)
        {
            return titleId.ToUpper() + ".gpd";
        }

        private GPD OpenGpd(string titleId)
        {
            if (!package.Filesystem.FileExists(GpdName(titleId)))
                throw new Exception("This profile holds no data for the title " + titleId + ".");

            return new GPD(new CoreIO(package.Filesystem.GetFileData(GpdName(titleId)), EndianStyle.BigEndian), titleId);
        }

        private static SettingRecord GetSetting(GPD gpd, Settings setting)
        {
            if (!gpd.SettingRecords.ContainsKey((long)setting))
                throw new Exception("The game has not saved its data to this profile yet.");

            return gpd.SettingRecords[(long)setting];
        }
    }
}
