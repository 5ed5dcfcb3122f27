using System;
using System.Net;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Windows;
using Modio.Core.Enums;
using Modio.Core.Structures.BattleCrypt;
using Modio.Core.Windows;
using Modio.Core.Xbox;
using Microsoft.Win32;
using Modio.Core.Controls.Theming;
using Modio.Core.Managers;

namespace Modio.Core
{
    public class Globals
    {
        public const double Version = 5.3; // update this everytime you update Modio!
        /// <summary>
        /// Main window: OpenSave and HandleArgument add tabs to its tabControl1, and HandleArgument
        /// also changes its title.
        /// </summary>
        public static Form1 MainForm;
        public static Controls.Theming.Theme Theme = new Controls.Theming.Theme();

        public static bool IsConnectedToInternet
        {
            get
            {
                // Reports only whether some network interface is up; it does not check that any
                // remote host can be reached.
                return NetworkInterface.GetIsNetworkAvailable();
            }
        }

        public static bool WasJustUpdated = false;

        public struct UpdateInformationStruct
        {
            public bool Available;
            public double Version;
            public bool AutoUpdate;
            public string AutoUpdateUrl;
            public string UpdateInfo;
            public string UpdateInfoUrl;
        }
        private static UpdateInformationStruct updateInfo = new UpdateInformationStruct
        {
            Available = false,
            AutoUpdate = false,
            AutoUpdateUrl = ""
        };

        /// <summary>
        /// Because the value is a struct, reading this property returns a copy, so callers change
        /// it by assigning a whole new value.
        /// </summary>
        public static UpdateInformationStruct UpdateInformation
        {
            get { return updateInfo; }
            set { updateInfo = value; }
        }

        /// <summary>
        /// Probes the file as a Package and opens a FilePage tab only for con packages; any
        /// exception, including the one thrown below, is swallowed, so a bad file opens nothing and
        /// shows no message.
        /// </summary>
        public static void OpenSave(string filename)
        {
            try
            {
                Package pack = new Package(filename);
                if (!pack.IsCon)
                {
                    throw new Exception("Not a con file.");
                }
                // The package is only probed here and is closed before FilePage is given the same
                // path.
                pack.Close();
                MainForm.tabControl1.TabPages.Add(new Pages.FilePage(filename));
            }
            catch { }
        }
        /// <summary>
        /// Generated fresh on each Initialize call, so it differs between runs; ComputerId comes
        /// from Imports.GetKey("master").
        /// </summary>
        public static byte[] SessionKey;
        public static byte[] ComputerId;
        public static void Initialize()
        {
            // Raises how many HTTP connections ServicePointManager allows to one host at once, to
            // 20.
            ServicePointManager.DefaultConnectionLimit = 20;

            SessionKey = Misc.CreateRandomEncryptionKey();
            ComputerId = Imports.GetKey("master");

            Temp.Initialize();

            // GetValue returns null when either the key or its default value is missing; only then
            // is the key created and its default value set to the version string, so an existing
            // value is never overwritten.
            if (Registry.GetValue(@"HKEY_CURRENT_USER\Software\EvdeRia\Modio", "", null) == null)
            {
                Registry.CurrentUser.CreateSubKey(@"Software\EvdeRia\Modio");
                Registry.SetValue(@"HKEY_CURRENT_USER\Software\EvdeRia\Modio", "", Version.ToString());
            }

            // setup out protocol in the registry for modio://
            try
            {
                // Removes the whole protocol subtree first so no stale values survive; the catch
                // covers the case where the key does not exist yet.
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\Classes\Modio");
            }
            catch { }
            Registry.CurrentUser.CreateSubKey(@"Software\Classes\Modio\shell\open\command");
            // The shell replaces %1 with the clicked modio: URL, so it reaches this executable as
            // a single quoted argument.
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\Classes\Modio\shell\open\command", "",
                              "\"" + Application.ExecutablePath + "\" \"%1\"");
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\Classes\Modio", "", "URL:Modio");
            // The empty "URL Protocol" value is what marks this class key as a URL protocol
            // handler for Windows.
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\Classes\Modio", "URL Protocol", "");
            Registry.CurrentUser.CreateSubKey(@"Software\Classes\Modio\DefaultIcon");
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\Classes\Modio\DefaultIcon", "",
                              "\"" + Application.ExecutablePath + "\"");

            try
            {
                // Writing true again rewrites the command with the current executable path; the
                // setter throws when it lacks rights, and that is ignored here.
                if (Setting_OpenWithModio)
                {
                    Setting_OpenWithModio = true; // just the update the path
                }
            }
            catch { }
        }
        public static void Deinitialize()
        {
            Temp.Deinitialize();
        }

        public static void ArgumentsRecieved(string[] args)
        {
            // fix for chrome
            if (args.Length == 1 && args[0].ToLower().StartsWith("modio:"))
                args[0] = args[0].Substring("modio:".Length, args[0].Length - "modio:".Length);

            for (int i = 0; i < args.Length; i++)
            {
                // A file is opened by its path as given, before the "/" trimming below (which
                // would turn an absolute Unix path into a relative one).
                if (File.Exists(args[i]))
                {
                    OpenSave(args[i]);
                    continue;
                }
                // Example: "\chat\abc\" becomes "/chat/abc/" and then "chat/abc"; an argument made
                // only of slashes ends up empty and is skipped.
                args[i] = args[i].Replace("\\", "/");
                while (args[i].EndsWith("/"))
                    args[i] = args[i].Substring(0, args[i].Length - 1);
                while (args[i].StartsWith("/"))
                    args[i] = args[i].Substring(1, args[i].Length - 1);
                if (args[i] != "")
                    HandleArgument(args[i]);
            }
        }

        /// <summary>
        /// Set once the hoodio route has run, so a later "hoodio" argument neither retitles the
        /// form nor adds a second news item.
        /// </summary>
        private static bool inHoodio = false;

        static void HandleArgument(string arg)
        {
            // Checked again on the normalised form, so a path that only exists after the slash
            // trimming still opens as a package.
            if (File.Exists(arg))
            {
                OpenSave(arg);
                return;
            }
            // The caller passes only non-empty strings without leading or trailing slashes, so p
            // has at least one entry.
            string[] p = arg.Split(@"/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (p[0].ToLower() == "hoodio" && !inHoodio)
            {
                inHoodio = true;
                MainForm.Text = "Hoodio - by Ravenmoor";
                try
                {
                    // The item is inserted at index 0 so it shows first; if the image download or
                    // insert throws, the item is skipped but RaiseChanged below still runs.
                    NewsFeedManager.Items.Insert(0, new NewsFeedManager.RSSItem()
                    {
                        Title = "Welcome to Hoodio!",
                        Description = "Hoodio is here!",
                        PublishedDate = DateTime.Now,
                        Image = Misc.DownloadImage(IxtaDor.ImageUrl("https://images.example/hoodio.jpg")),
                        itemSize = Controls.CoreGridView.CoreGridViewItem.ItemSizes.LargeWide,
                        Link = ""
                    });
                }
                catch { }
                NewsFeedManager.RaiseChanged();
                return;
            }
            // Two-segment routes are "sharedsaves/<id>" and "chat/<text>"; other first segments
            // are ignored.
            if (p.Length == 2)
            {
                if (p[0].ToLower() == "sharedsaves")
                {
                    try
                    {
                        // The id is lowercased before the Gamesave is built, and any failure is
                        // reported to the user rather than swallowed.
                        MainForm.tabControl1.TabPages.Add(new Pages.GamesavesViewer(new Managers.GamesaveManager.Gamesave(p[1].ToLower())));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Unable to view the gamesave: " + ex.Message, "Couldn't View Gamesave");
                    }
                }
                else if (p[0].ToLower() == "chat")
                {
                    try
                    {
                        if (p[1].ToLower() != "")
                        {
                            // Example: "hi%20there" becomes "hi there", and that command goes to
                            // every open ChatClientPage, not just one.
                            string su = Uri.UnescapeDataString(p[1]);
                            for (int i = 0; i < MainForm.tabControl1.TabPages.Count; i++)
                            {
                                if (MainForm.tabControl1.TabPages[i] is Pages.ChatClientPage)
                                {
                                    Pages.ChatClientPage ccp = (Pages.ChatClientPage)MainForm.tabControl1.TabPages[i];
                                    ccp.CommandRecieved(su);
                                }
                            }
                        }
                    }
                    catch { }
                }
            }
            else if (p.Length == 1)
            {
                // A bare "chat" opens a new chat page each time; any other single segment does
                // nothing.
                try
                {
                    if (p[0].ToLower() == "chat")
                    {
                        MainForm.tabControl1.TabPages.Add(new Pages.ChatClientPage());
                    }
                }
                catch { }
            }
        }

        #region Pages/Pages
        /// <summary>
        /// Each manager below is created on first access to its property and the same instance is
        /// returned afterwards; nothing here resets them.
        /// </summary>
        private static Managers.ProfileIdManager profileManager = null;
        public static Managers.ProfileIdManager ProfileManager
        {
            get
            {
                if (profileManager == null)
                {
                    profileManager = new ProfileIdManager();
                }
                return profileManager;
            }
        }

        private static Managers.TitleInfoManager titleInfoManager = null;
        public static Managers.TitleInfoManager TitleInfoManager
        {
            get
            {
                if (titleInfoManager == null)
                {
                    titleInfoManager = new TitleInfoManager();
                }
                return titleInfoManager;
            }
        }

        private static Managers.UserManager userManager = null;
        public static Managers.UserManager UserManager
        {
            get
            {
                if (userManager == null)
                {
                    userManager = new UserManager();
                }
                return userManager;
            }
        }

        private static Managers.RecentFileManager recentFileManager = null;
        public static Managers.RecentFileManager RecentFileManager
        {
            get
            {
                if (recentFileManager == null)
                {
                    recentFileManager = new RecentFileManager();
                }
                return recentFileManager;
            }
        }

        private static Managers.DeviceManager deviceManager = null;
        public static Managers.DeviceManager DeviceManager
        {
            get
            {
                if (deviceManager == null)
                {
                    deviceManager = new DeviceManager();
                }
                return deviceManager;
            }
        }

        private static Managers.NewsFeedManager newsFeedManager = null;
        public static Managers.NewsFeedManager NewsFeedManager
        {
            get
            {
                if (newsFeedManager == null)
                {
                    newsFeedManager = new NewsFeedManager();
                }
                return newsFeedManager;
            }
        }

        private static Managers.GamesaveManager gamesaveManager = null;
        public static Managers.GamesaveManager GamesaveManager
        {
            get
            {
                if (gamesaveManager == null)
                {
                    gamesaveManager = new GamesaveManager();
                }
                return gamesaveManager;
            }
        }

        private static byte[] executableHash = null;
        /// <summary>
        /// Reads the whole executable once, caches what MD5() returns for those bytes and reuses it
        /// on later calls.
        /// </summary>
        public static byte[] ExecutableHash
        {
            get
            {
                if (executableHash == null)
                {
                    executableHash = System.IO.File.ReadAllBytes(Application.ExecutablePath).MD5();
                }
                return executableHash;
            }
        }
        #endregion
        #region Settings
        /// <summary>
        /// Registry.GetValue returns defaultValue when the key exists but the value does not, and
        /// null when the key itself is missing.
        /// </summary>
        public static object GetRegistrySetting(string keyName, object defaultValue)
        {
            return Registry.GetValue(@"HKEY_CURRENT_USER\Software\EvdeRia\Modio", keyName, defaultValue);
        }
        public static void SetRegistrySetting(string keyName, object value)
        {
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\EvdeRia\Modio", keyName, value);
        }
        public static bool Setting_OpenWithModio
        {
            get
            {
                // Enabled means only that the shared classes root has a default value for this
                // command key, whoever wrote it.
                object hasCommand = Registry.GetValue(@"HKEY_CLASSES_ROOT\*\shell\Open with Modio\command", "", null);
                if (hasCommand == null)
                    return false;
                return true;
            }
            set
            {
                try
                {
                    if (!value) // If we're disabling remove both our commands, to be safe
                    {
                        if (Setting_OpenWithModio)
                        {
                            Registry.ClassesRoot.DeleteSubKeyTree(@"*\shell\Open with Modio");
                        }
                    }
                    else // If we're enabling add just a portion and access the rest of the commands there.
                    {
                        // An existing entry is removed first so the rewritten command always
                        // carries the current executable path.
                        if (Setting_OpenWithModio)
                        {
                            Registry.ClassesRoot.DeleteSubKeyTree(@"*\shell\Open with Modio");
                        }
                        Registry.ClassesRoot.CreateSubKey(@"*\shell\Open with Modio");
                        Registry.ClassesRoot.CreateSubKey(@"*\shell\Open with Modio\command");
                        Registry.SetValue(@"HKEY_CLASSES_ROOT\*\shell\Open with Modio\command", "",
                            "\"" + Application.ExecutablePath + "\" \"%1\"");
                    }
                }
                catch
                {
                    // Any registry failure is rethrown with this message and the original
                    // exception is dropped, so callers cannot tell it apart from other errors.
                    throw new Exception("Admin permission needed.");
                }
            }
        }
        public static bool Setting_AskDownload
        {
            get
            {
                try
                {
                    // The unboxing cast throws when the value is missing with no key (null) or
                    // stored as a non-int, such as a string, and the catch then answers false.
                    return ((int)GetRegistrySetting("ask_download", 0)) == 1;
                }
                catch
                {
                    return false;
                }
            }
            set
            {
                // Setting a plain int through Registry.SetValue stores a DWORD, which the getter's
                // int cast can read back.
                SetRegistrySetting("ask_download", value ? 1 : 0);
            }
        }
        public static bool Setting_AutoSignIn
        {
            get
            {
                try
                {
                    // Defaults to enabled: a missing value reads as 1, and an unreadable one falls
                    // back to true.
                    return ((int)GetRegistrySetting("auto_signin", 1)) == 1;
                }
                catch
                {
                    return true;
                }
            }
            set
            {
                SetRegistrySetting("auto_signin", value ? 1 : 0);
            }
        }
        public static bool Setting_AutoUpdate
        {
            get
            {
                try
                {
                    return ((int)GetRegistrySetting("auto_update", 0)) == 1;
                }
                catch
                {
                    return false;
                }
            }
            set
            {
                SetRegistrySetting("auto_update", value ? 1 : 0);
            }
        }
        public static bool Setting_AutoOpenChat
        {
            get
            {
                try
                {
                    // A missing value reads as 0 (off), but a value that cannot be read as an int
                    // falls back to true.
                    return ((int)GetRegistrySetting("auto_open_chat", 0)) == 1;
                }
                catch
                {
                    return true;
                }
            }
            set
            {
                SetRegistrySetting("auto_open_chat", value ? 1 : 0);
            }
        }
        #endregion
    }
}
