/*
 * The attached Xbox 360 storage device (hard drive, memory unit or USB stick). Here a device is a
 * folder named by the environment variable MODIO_DEVICE, laid out as the console lays out its
 * content: Content\<ProfileId>\<TitleId>\<ContentType>\<package>, each profile's own package at
 * Content\<ProfileId>\FFFE07D1\00010000\<ProfileId>, and the device's name in name.txt at its root
 * (UTF-16 big-endian). When the variable is unset, or names no folder, no device is attached.
 *
 * The folder is surfaced as the device's CoreFilesystem through V6Classes.VirtualWindows, rooted
 * at the folder, and everything here (reading the profiles, games and saves, copying saves and
 * profiles to and from the device, deleting) goes through that filesystem. Changed is raised after
 * every change made through the manager, and the known profiles are handed to the profile id
 * manager each time the device is read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using Modio.Core.IO;
using Modio.Core.IO.Filesystems;
using Modio.Core.V6Classes;
using Modio.Core.Xbox;
using Modio.Core.Xbox.STFSBackend;

namespace Modio.Core.Managers
{
    public class DeviceManager
    {
        public delegate void DeviceManagerEvent();
        public event DeviceManagerEvent Changed;

        private ManagedDevice device;

        public DeviceManager()
        {
            string folder = Environment.GetEnvironmentVariable("MODIO_DEVICE");
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
                device = new ManagedDevice(this, System.IO.Path.GetFullPath(folder));
        }

        public bool IsDeviceLoaded
        {
            get { return device != null; }
        }

        public ManagedDevice Device
        {
            get { return device; }
        }

        internal void RaiseChanged()
        {
            if (Changed != null)
                Changed();
        }

        /// <summary>
        /// Copies a stream in blocks and reports the percentage done after each block.
        /// </summary>
        private static void Transfer(Stream from, Stream to, CoreIO.FileTransferProgressChanged progress, string status)
        {
            byte[] buffer = new byte[0x10000];
            long length = from.Length, done = 0;
            int read;
            while ((read = from.Read(buffer, 0, buffer.Length)) > 0)
            {
                to.Write(buffer, 0, read);
                done += read;
                if (progress != null)
                    progress(new CoreIO.ProgressChangedEventArgs((int)(done * 100 / Math.Max(length, 1)), status));
            }
        }

        /// <summary>
        /// The device folder as a filesystem whose root is the folder: paths given to it and the
        /// paths of its entries are relative to the folder, and the disk work is VirtualWindows'.
        /// </summary>
        public class DeviceFilesystem : VirtualWindows
        {
            private string root;

            public DeviceFilesystem(string root)
            {
                this.root = root;
            }

            private string ToDisk(string path)
            {
                path = CoreFilesystem.FixPath(path);
                return path == "" ? root : root + "\\" + path;
            }

            private string ToDevice(string diskPath)
            {
                diskPath = V6Classes.Path.FixPath(diskPath);
                string fixedRoot = V6Classes.Path.FixPath(root);
                if (diskPath.Length <= fixedRoot.Length)
                    return "";
                return diskPath.Substring(fixedRoot.Length + 1);
            }

            /// <summary>
            /// The same entry with its path relative to the device root.
            /// </summary>
            private Entry ToDevice(Entry diskEntry)
            {
                if (diskEntry == null)
                    return null;
                string path = ToDevice(diskEntry.Path);
                if (diskEntry.IsFolder)
                    return new DeviceDirectory(path, diskEntry);
                return new DeviceFile(path, diskEntry);
            }

            private Entry ToDisk(Entry entry)
            {
                return entry == null ? base.GetEntry(root) : base.GetEntry(ToDisk(entry.Path));
            }

            /// <summary>
            /// Set while VirtualWindows works, since it looks its own (disk) paths up through
            /// GetEntry.
            /// </summary>
            private bool onDisk = false;

            public override Entry GetEntry(string path)
            {
                if (onDisk)
                    return base.GetEntry(path);
                return ToDevice(base.GetEntry(ToDisk(path)));
            }

            protected override bool DeleteEntry(Entry entry)
            {
                return base.DeleteEntry(ToDisk(entry));
            }

            protected override bool CreateEntry(string path, bool directory)
            {
                onDisk = true;
                try
                {
                    return base.CreateEntry(ToDisk(path), directory);
                }
                finally
                {
                    onDisk = false;
                }
            }

            protected override bool RenameEntry(Entry entry, string newName)
            {
                return base.RenameEntry(ToDisk(entry), newName);
            }

            protected override List<Entry> GetEntries(Entry entry)
            {
                List<Entry> entries;
                onDisk = true;
                try
                {
                    entries = base.GetEntries(ToDisk(entry));
                }
                finally
                {
                    onDisk = false;
                }
                for (int i = 0; i < entries.Count; i++)
                    entries[i] = ToDevice(entries[i]);
                return entries;
            }

            public override CoreIO GetEntryStream(string path, FileMode mode)
            {
                return base.GetEntryStream(ToDisk(path), mode);
            }

            public override long GetUsedSpace()
            {
                return Misc.CalculateFolderSize(root, true);
            }

            public override long GetTotalSpace()
            {
                try
                {
                    return new DriveInfo(System.IO.Path.GetPathRoot(root)).TotalSize;
                }
                catch
                {
                    return GetUsedSpace();
                }
            }

            public override long GetFreeSpace()
            {
                return GetTotalSpace() - GetUsedSpace();
            }

            private class DeviceFile : FileEntry
            {
                public DeviceFile(string path, Entry diskEntry)
                    : base(V6Classes.Path.StripNameFromPath(path))
                {
                    name = diskEntry.Name;
                    modified = diskEntry.Modified;
                    created = diskEntry.Created;
                    size = (int)diskEntry.Size;
                }
            }

            private class DeviceDirectory : DirectoryEntry
            {
                public DeviceDirectory(string path, Entry diskEntry)
                    : base(V6Classes.Path.StripNameFromPath(path))
                {
                    name = diskEntry.Name;
                    modified = diskEntry.Modified;
                    created = diskEntry.Created;
                    size = 0;
                }
            }
        }

        public class ManagedDevice
        {
            private DeviceManager manager;
            public CoreFilesystem fs;
            private List<Profile> profiles = new List<Profile>();

            internal ManagedDevice(DeviceManager manager, string folder)
            {
                this.manager = manager;
                this.fs = new DeviceFilesystem(folder);
                Read();
            }

            public List<Profile> Profiles
            {
                get { return profiles; }
            }

            /// <summary>
            /// The name the device goes by, kept on the device itself.
            /// </summary>
            public string FriendlyName
            {
                get
                {
                    try
                    {
                        if (fs.FileExists("name.txt"))
                        {
                            string name = Encoding.BigEndianUnicode.GetString(fs.GetFileData("name.txt")).TrimStart('\uFEFF').Trim('\0', ' ', '\r', '\n');
                            if (name != "")
                                return name;
                        }
                    }
                    catch
                    {
                    }
                    return "USB Storage Device";
                }
                set
                {
                    fs.SetFileData("name.txt", Encoding.BigEndianUnicode.GetBytes("\uFEFF" + value));
                    manager.RaiseChanged();
                }
            }

            /// <summary>
            /// Reads the profiles, their games and saves again, and tells the profile id manager.
            /// </summary>
            private void Read()
            {
                var list = new List<Profile>();
                var pairs = new List<ProfileIdManager.Profile>();
                if (fs.DirectoryExists("Content"))
                {
                    List<Entry> entries = fs.GetEntries("Content");
                    for (int i = 0; i < entries.Count; i++)
                    {
                        string id = entries[i].Name.ToUpper();
                        if (entries[i].IsFolder && Misc.IsValidProfileId(id) && fs.FileExists(ProfilePath(id)))
                        {
                            Profile profile = new Profile(this, id);
                            list.Add(profile);
                            pairs.Add(new ProfileIdManager.Profile { ProfileId = profile.ProfileId, Gamertag = profile.Gamertag });
                        }
                    }
                }
                profiles = list;
                Globals.ProfileManager.SetDeviceProfiles(pairs);
            }

            internal void Refresh()
            {
                Read();
                manager.RaiseChanged();
            }

            private static string ProfilePath(string profileId)
            {
                return "Content\\" + profileId + "\\FFFE07D1\\00010000\\" + profileId;
            }

            /// <summary>
            /// Copies a local file to a path on the device, making the folders on the way one at a
            /// time (VirtualWindows finds a new folder's place on disk only when its parent exists).
            /// </summary>
            private void CopyToDevice(string file, string devicePath, CoreIO.FileTransferProgressChanged progress)
            {
                string[] folders = V6Classes.Path.StripNameFromPath(devicePath).Split('\\');
                string folder = "";
                for (int i = 0; i < folders.Length; i++)
                {
                    folder += (i > 0 ? "\\" : "") + folders[i];
                    if (!fs.DirectoryExists(folder))
                        fs.CreateDirectory(folder);
                }

                using (FileStream from = File.OpenRead(file))
                {
                    CoreIO to = fs.GetEntryStream(devicePath, FileMode.Create);
                    try
                    {
                        Transfer(from, to.Stream, progress, "Copying to the device");
                    }
                    finally
                    {
                        to.Close();
                    }
                }
            }

            /// <summary>
            /// Puts a profile package on the device as its profile (replacing the one there).
            /// </summary>
            public void AddProfile(string file, CoreIO.FileTransferProgressChanged progress)
            {
                Package package = new Package(file);
                bool isProfile = package.IsProfile;
                string profileId = package.ProfileId.PadLeft(16, '0').ToUpper();
                package.Close();

                if (!isProfile)
                    throw new Exception("The file is not a profile.");

                CopyToDevice(file, ProfilePath(profileId), progress);
                Refresh();
            }

            public class Profile
            {
                private ManagedDevice device;
                private string profileId;
                private string gamertag;
                private Bitmap image = new Bitmap(64, 64);
                private List<Title> titles = new List<Title>();

                internal Profile(ManagedDevice device, string profileId)
                {
                    this.device = device;
                    this.profileId = profileId;
                    this.gamertag = profileId;

                    // The profile package is read from a local copy.
                    try
                    {
                        string local = new ContentFile(device, device.fs.GetEntry(ProfilePath(profileId))).Extract(null);
                        Package package = new Package(local);
                        if (package.IsProfile)
                            gamertag = new ProfilePackageExtender(package).GetGamertag();
                        image = package.Image;
                        package.Close();
                    }
                    catch
                    {
                    }

                    List<Entry> entries = device.fs.GetEntries("Content\\" + profileId);
                    for (int i = 0; i < entries.Count; i++)
                        if (entries[i].IsFolder && Misc.IsValidTitleId(entries[i].Name))
                            titles.Add(new Title(device, profileId, entries[i].Name.ToUpper()));
                }

                public string ProfileId { get { return profileId; } }
                public string Gamertag { get { return gamertag; } }
                /// <summary>
                /// The profile's picture; a blank 64 by 64 image when its package has none or can't be
                /// read.
                /// </summary>
                public Bitmap Image { get { return image; } }
                public List<Title> Titles { get { return titles; } }

                /// <summary>
                /// Copies a save to this profile, in its game's folder, under its own file name
                /// (replacing a save of that name).
                /// </summary>
                public void AddSave(string file, CoreIO.FileTransferProgressChanged progress)
                {
                    QuickPackageInfo info;
                    using (EndianReader reader = new EndianReader(File.OpenRead(file), EndianStyle.BigEndian))
                        info = new QuickPackageInfo(reader);
                    if (!info.IsValidPackage)
                        throw new Exception("The file is not a package.");

                    device.CopyToDevice(file, "Content\\" + profileId + "\\" + info.TitleId.ToUpper() + "\\" + ((uint)info.ContentType).ToString("X8") + "\\" + System.IO.Path.GetFileName(file), progress);
                    device.Refresh();
                }
            }

            /// <summary>
            /// A game of a profile, with the packages it keeps on the device.
            /// </summary>
            public class Title
            {
                private string titleId;
                private string readTitleName = "";
                private List<ContentFile> files = new List<ContentFile>();

                internal Title(ManagedDevice device, string profileId, string titleId)
                {
                    this.titleId = titleId;

                    string titlePath = "Content\\" + profileId + "\\" + titleId;
                    List<Entry> types = device.fs.GetEntries(titlePath);
                    for (int i = 0; i < types.Count; i++)
                    {
                        if (!types[i].IsFolder)
                            continue;
                        List<Entry> entries = device.fs.GetEntries(titlePath + "\\" + types[i].Name);
                        for (int j = 0; j < entries.Count; j++)
                        {
                            if (entries[j].IsFolder)
                                continue;
                            ContentFile file = new ContentFile(device, entries[j]);
                            if (file.Info == null || !file.Info.IsValidPackage)
                                continue;
                            files.Add(file);
                            if (readTitleName == "")
                                readTitleName = file.Info.TitleName;
                        }
                    }
                }

                public string TitleId { get { return titleId; } }
                /// <summary>
                /// The game's name as its packages give it.
                /// </summary>
                public string ReadTitleName { get { return readTitleName; } }
                public List<ContentFile> Files { get { return files; } }
            }

            /// <summary>
            /// A package on the device.
            /// </summary>
            public class ContentFile
            {
                private ManagedDevice device;
                private Entry entry;
                private QuickPackageInfo info;

                internal ContentFile(ManagedDevice device, Entry entry)
                {
                    this.device = device;
                    this.entry = entry;
                    try
                    {
                        CoreIO io = device.fs.GetEntryStream(entry.Path, FileMode.Open);
                        try
                        {
                            info = new QuickPackageInfo(io);
                        }
                        finally
                        {
                            io.Close();
                        }
                    }
                    catch
                    {
                    }
                }

                internal QuickPackageInfo Info { get { return info; } }
                public Entry Entry { get { return entry; } }

                /// <summary>
                /// The package's display name.
                /// </summary>
                public string Details
                {
                    get { return info != null && info.Details != "" ? info.Details : entry.Name; }
                }

                /// <summary>
                /// Copies the package to a new temp folder under its own name and returns that
                /// local path.
                /// </summary>
                public string Extract(CoreIO.FileTransferProgressChanged progress)
                {
                    string folder = Temp.GetUnusedTempFilename();
                    Directory.CreateDirectory(folder);
                    string local = folder + "\\" + entry.Name;

                    CoreIO from = device.fs.GetEntryStream(entry.Path, FileMode.Open);
                    try
                    {
                        using (FileStream to = File.Create(local))
                            Transfer(from.Stream, to, progress, "Copying from the device");
                    }
                    finally
                    {
                        from.Close();
                    }
                    return local;
                }

                public void Delete()
                {
                    device.fs.DeleteEntry(entry.Path);
                    device.Refresh();
                }
            }
        }
    }
}
