/*
 * The gamertag and profile id pairs the program knows: those of the attached device's profiles,
 * which the device manager hands over whenever it reads the device, and those of the profile
 * packages the user has opened. Changed is raised whenever the list changes.
 */
using System;
using System.Collections.Generic;

namespace Modio.Core.Managers
{
    public class ProfileIdManager
    {
        public delegate void ProfileIdManagerEvent();
        public event ProfileIdManagerEvent Changed;

        public class Profile
        {
            public string ProfileId;
            public string Gamertag;
        }

        private List<Profile> deviceProfiles = new List<Profile>();
        private List<Profile> openedProfiles = new List<Profile>();

        /// <summary>
        /// The device's profiles first, then the opened ones that are not on the device.
        /// </summary>
        public Profile[] Profiles
        {
            get
            {
                var list = new List<Profile>(deviceProfiles);
                for (int i = 0; i < openedProfiles.Count; i++)
                    if (Find(list, openedProfiles[i].ProfileId) == null)
                        list.Add(openedProfiles[i]);
                return list.ToArray();
            }
        }

        /// <summary>
        /// The gamertag of a known profile id (any case), or the text itself when none matches.
        /// </summary>
        public string GetGamertag(string profileId)
        {
            Profile p = Find(new List<Profile>(Profiles), profileId);
            return p == null ? profileId : p.Gamertag;
        }

        /// <summary>
        /// Replaces the profiles of the attached device (an empty list when none is attached).
        /// </summary>
        internal void SetDeviceProfiles(List<Profile> profiles)
        {
            deviceProfiles = profiles;
            RaiseChanged();
        }

        /// <summary>
        /// Remembers the profile of a profile package the user opened.
        /// </summary>
        public void AddOpenedProfile(string profileId, string gamertag)
        {
            Profile p = Find(openedProfiles, profileId);
            if (p != null && p.Gamertag == gamertag)
                return;
            if (p != null)
                openedProfiles.Remove(p);
            openedProfiles.Add(new Profile { ProfileId = profileId, Gamertag = gamertag });
            RaiseChanged();
        }

        private static Profile Find(List<Profile> list, string profileId)
        {
            for (int i = 0; i < list.Count; i++)
                if (string.Equals(list[i].ProfileId, profileId, StringComparison.OrdinalIgnoreCase))
                    return list[i];
            return null;
        }

        private void RaiseChanged()
        {
            if (Changed != null)
                Changed();
        }
    }
}
