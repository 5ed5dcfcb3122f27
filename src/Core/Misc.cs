/*
 * Collects stateless helpers used across the tool, plus one lazily filled icon cache. Validators
 * check gamertag, profile ID and title ID strings by length and allowed characters. Converters
 * move between Unix seconds and DateTime and between title ID strings and ints, and turn byte
 * counts or elapsed spans into display text. Network helpers all check
 * Globals.IsConnectedToInternet first and bypass proxies, and DownloadImage is built on
 * DownloadData. GetFileIcon keeps extracted shell icons in a static dictionary keyed by size and
 * extension, so repeated lookups skip IconManager.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Drawing;
using System.Management;
using System.Net;

using Modio.Core.Windows;
using Modio.Core.Windows.OSIcon;
using Modio.Core.Xbox;
using STFSBackend = Modio.Core.Xbox.STFSBackend;
using Modio.Core.Xbox.IO.Fast;

namespace Modio.Core
{
    /// <summary>
    /// Miscellaneous functions within the main application.
    /// </summary>
    public static class Misc
    {
        #region Validation

        /// <summary>
        /// Validates a gamertag without checking it against a gamertag grabber.
        /// </summary>
        /// <param name="gamertag">The gamertag to check.</param>
        /// <returns>True if the gamertag is valid, otherwise false.</returns>
        public static bool IsValidGamertag(string gamertag)
        {
            // Allowed characters are ASCII letters, digits and the space; anything else, including
            // accented letters, fails.
            string alphanumeric = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789 ";

            // A null gamertag throws here; only lengths 1 to 15 go on to the character checks.
            if (gamertag.Length > 15 || gamertag.Length == 0)
                return false;

            for (int i = 0; i < gamertag.Length; i++)
            {
                if (alphanumeric.IndexOf(gamertag[i]) < 0)
                    return false;

                // Spaces are allowed only inside the tag, never as the first or last character.
                if (i == 0 || i == (gamertag.Length - 1))
                    if (gamertag[i] == ' ')
                        return false;

                // Two spaces in a row are rejected, so "Ab  C" fails while "Ab C" passes.
                if (i > 0 && gamertag[i] == ' ' && gamertag[i - 1] == ' ')
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Treats the value as whole seconds since the Unix epoch and returns a UTC DateTime; for
        /// example 86400 gives 2 January 1970 00:00 UTC.
        /// </summary>
        public static DateTime PHPTimeToDateTime(long phpLong)
        {
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return dt.Add(new TimeSpan(0,0,(int)phpLong));
        }
        public static long DateTimeToPHPTime(DateTime date)
        {
            // The input is converted to UTC first, so a Local or Unspecified time is shifted by
            // the machine's offset before subtracting. Convert.ToInt64 rounds away the fractional
            // seconds.
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return Convert.ToInt64((date.ToUniversalTime() - dt).TotalSeconds);
        }
        public static bool IsValidProfileId(string profileid)
        {
            string HexValue = "ABCDEF0123456789";

            // Upper-casing first lets lowercase hex pass the character check below.
            profileid = profileid.ToUpper();

            // A string of sixteen zeros is rejected before the length and hex checks, even though
            // it would pass them.
            if (profileid == "0000000000000000")
                return false;
            if (profileid.Length != 16)
                return false;
            for (int i = 0; i < profileid.Length; i++)
            {
                if (HexValue.IndexOf(profileid[i]) < 0)
                    return false;
            }
            return true;
        }
        public static bool IsValidTitleId(string titleid)
        {
            // Exactly eight hex characters, in either case, are required, so a "0x" prefix fails.
            if (titleid.Length != 8)
                return false;
            titleid = titleid.ToUpper();
            string HexValue = "0123456789ABCDEF";
            for (int i = 0; i < titleid.Length; i++)
            {
                if (HexValue.IndexOf(titleid[i]) < 0)
                    return false;
            }
            return true;
        }

        #endregion

        #region Key Generator

        /// <summary>
        /// Returns 32 fresh bytes from the framework's cryptographic random generator; each call
        /// yields a different key and nothing is stored.
        /// </summary>
        public static byte[] CreateRandomEncryptionKey()
        {
            byte[] key = new byte[32];
            RandomNumberGenerator.Create().GetBytes(key);

            return key;
        }

        /// <summary>
        /// Hands the password straight to Windows.Imports.GetKey and returns its result unchanged.
        /// </summary>
        public static byte[] GetUniqieComputerEncryptionKey(string password)
        {
            return Windows.Imports.GetKey(password);
        }

        #endregion

        public static string IntToTitleId(int titleid)
        {
            // "X2" writes uppercase hex with at least two digits and PadLeft widens it to eight,
            // so 31 becomes "0000001F"; a negative int already gives eight digits, e.g. -1 gives
            // "FFFFFFFF".
            return titleid.ToString("X2").PadLeft(8, '0');
        }

        public static int TitleIdToInt(string titleid)
        {
            // BitConverter.ToInt32 reads the first four bytes of the decoded and reversed array,
            // so the string must decode to at least four bytes.
            return BitConverter.ToInt32(ByteExtensions.Reverse(StringExtensions.HexStringToBytes(titleid)), 0);
        }

        public static string SizeToString(long size)
        {
            return SizeToString((ulong)size);
        }
        public static string SizeToString(ulong size)
        {
            // Each suffix is a format template, and its index equals the number of times the size
            // was divided by 1024.
            string[] SizeSuffixes = { "{0} bytes", "{0} KB", "{0} MB", "{0} GB", "{0} TB", "{0} PB", "{0} EB" };
            double readable_size = size;
            int SizeSuffixIndex = 0;

            // Divides by 1024 until the value drops below 1024 or the largest unit is reached; the
            // multiply and divide by 100 cancel out. For 1536 the loop runs once, giving 1.5 at
            // index 1.
            for (; SizeSuffixIndex < SizeSuffixes.Length && readable_size >= 1024;
                     readable_size = (100 * readable_size / 1024) / 100, SizeSuffixIndex++) ;

            // The pattern adds group separators and up to two decimals, so 1536 prints "1.5 KB"
            // and 1023 prints "1,023 bytes".
            return string.Format(SizeSuffixes[SizeSuffixIndex], readable_size.ToString("###,###,##0.##"));
        }

        /// <summary>
        /// Builds a compact label such as "3d" or "2y 7m", adding "+" for future times and nothing
        /// for past ones. In the year form "m" means months; elsewhere months use "mon" and "m"
        /// means minutes.
        /// </summary>
        public static string ElapsedTimeToStringShorthand(DateTime time)
        {
            string agoOrLater = "";
            
            // Both sides are compared in UTC, so local and UTC inputs measure the same span.
            time = time.ToUniversalTime();

            DateTime now = DateTime.UtcNow;
            TimeSpan timeago;

            // For a future time the subtraction is flipped, so the span is always positive.
            if (now.Ticks < time.Ticks)
            {
                agoOrLater = "+";
                timeago = time.Subtract(now);
            }
            else
                timeago = now.Subtract(time);

            int years = 0;
            int months = 0;
            int weeks = 0;
            // Only the day count feeds the coarser units; hours, minutes and seconds are used only
            // when the span is under a day.
            int days = timeago.Days;
            int hours = timeago.Hours;
            int minutes = timeago.Minutes;
            int seconds = timeago.Seconds;

            // Weeks are seven days, months four weeks and years twelve months, so a "year" here is
            // 336 days.
            if (days >= 7)
            {
                weeks = days / 7;
                days = days % 7;
            }

            // Strictly more than four weeks makes a month, so 28 to 34 days stay as "4w" while 35
            // days become one month and one week.
            if (weeks > 4)
            {
                months = weeks / 4;
                weeks = weeks % 4;
            }

            if (months >= 12)
            {
                years = months / 12;
                months = months % 12;
            }

            // A second unit is shown only when it is large enough: months from 6 upward, weeks
            // from 2 and days from 3.
            if (years > 0)
            {
                if (months >= 6)
                    return years.ToString() + "y " + months.ToString() + "m" + agoOrLater;
                else
                    return years.ToString() + "y" + agoOrLater;
            }
            if (months > 0)
            {
                if (weeks > 1)
                    return months.ToString() + "mon " + weeks.ToString() + "w" + agoOrLater;
                else
                    return months.ToString() + "mon" + agoOrLater;
            }
            if (weeks > 0)
            {
                if (days > 2)
                    return weeks.ToString() + "w " + days.ToString() + "d" + agoOrLater;
                else
                    return weeks.ToString() + "w" + agoOrLater;
            }
            if (days > 0)
                return days.ToString() + "d" + agoOrLater;

            if (hours > 0)
                return hours.ToString() + "h" + agoOrLater;

            if (minutes > 0)
                return minutes.ToString() + "m" + agoOrLater;

            if (seconds > 0)
                return seconds.ToString() + "s" + agoOrLater;

            // Spans under one second, including an exact match, give "now" with no sign.
            return "now";
        }

        /// <summary>
        /// Long form of ElapsedTimeToStringShorthand with the same bucketing, spelled-out singular
        /// or plural units, and "ago" or "from now" at the end.
        /// </summary>
        public static string ElapsedTimeToString(DateTime time)
        {
            string agoOrLater = "";

            time = time.ToUniversalTime();

            DateTime now = DateTime.UtcNow;
            TimeSpan timeago;

            if (now.Ticks < time.Ticks)
            {
                agoOrLater = "from now";
                timeago = time.Subtract(now);
            }
            else
            {
                agoOrLater = "ago";
                timeago = now.Subtract(time);
            }

            int years = 0;
            int months = 0;
            int weeks = 0;
            int days = timeago.Days;
            int hours = timeago.Hours;
            int minutes = timeago.Minutes;
            int seconds = timeago.Seconds;

            if (days >= 7)
            {
                weeks = days / 7;
                days = days % 7;
            }

            if (weeks > 4)
            {
                months = weeks / 4;
                weeks = weeks % 4;
            }

            if (months >= 12)
            {
                years = months / 12;
                months = months % 12;
            }

            // Worked case, a 40-day span: 5 weeks and 5 days, then 1 month and 1 week. One week is
            // below the two-week threshold, so the result is "1 month ago".
            if (years > 0)
            {
                if (months >= 6)
                    return years.ToString() + (years == 1 ? " year " : " years ") + months.ToString() + (months == 1 ? " month " : " months ") + agoOrLater;
                else
                    return years.ToString() + (years == 1 ? " year " : " years ") + agoOrLater;
            }
            if (months > 0)
            {
                if (weeks > 1)
                    return months.ToString() + (months == 1 ? " month " : " months ") + weeks.ToString() + (weeks == 1 ? " week " : " weeks ") + agoOrLater;
                else
                    return months.ToString() + (months == 1 ? " month " : " months ") + agoOrLater;
            }
            if (weeks > 0)
            {
                if (days > 2)
                    return weeks.ToString() + (weeks == 1 ? " week " : " weeks ") + days.ToString() + (days == 1 ? " day " : " days ") + agoOrLater;
                else
                    return weeks.ToString() + (weeks == 1 ? " week " : " weeks ") + agoOrLater;
            }
            if (days > 0)
                return days.ToString() + (days == 1 ? " day " : " days ") + agoOrLater;

            if (hours > 0)
                return hours.ToString() + (hours == 1 ? " hour " : " hours ") + agoOrLater;

            if (minutes > 0)
                return minutes.ToString() + (minutes == 1 ? " minute " : " minutes ") + agoOrLater;

            if (seconds > 0)
                return seconds.ToString() + (seconds == 1 ? " second " : " seconds ") + agoOrLater;

            return "now";
        }

        public static byte[] DownloadData(string url) {
            // Blocking download that throws when Globals.IsConnectedToInternet is false. Proxy is
            // set to null so no proxy is used.
            if (!Globals.IsConnectedToInternet)
                throw new Exception("Not connected to the Internet.");

            WebClient wc = new WebClient();
            wc.Proxy = null;
            return wc.DownloadData(url);
        }
        /// <summary>
        /// Starts the download and returns at once; results arrive later through the handlers, and
        /// each handler is attached only if it is not null.
        /// </summary>
        public static void DownloadData(string url, System.Net.DownloadProgressChangedEventHandler progressChanged, System.Net.DownloadDataCompletedEventHandler downloadComplete) {
            if (!Globals.IsConnectedToInternet)
                throw new Exception("Not connected to the Internet.");

            WebClient wc = new WebClient();
            wc.Proxy = null;
            if (progressChanged != null)
                wc.DownloadProgressChanged += progressChanged.Invoke;
            if (downloadComplete != null)
                wc.DownloadDataCompleted += downloadComplete.Invoke;

            wc.DownloadDataAsync(new Uri(url));
        }

        /// <summary>
        /// Fetches a page as text, sending a fixed browser User-Agent and no proxy.
        /// </summary>
        public static string DownloadSource(string url) {
            if (!Globals.IsConnectedToInternet)
                throw new Exception("Not connected to the Internet.");

            HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create(url);
            myRequest.Proxy = null;
            myRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.2; WOW64) AppleWebKit/537.4 (KHTML, like Gecko) Chrome/22.0.1229.79 Safari/537.4";
            // Any failure while getting or reading the response returns an empty string, so
            // callers cannot tell an error from an empty page.
            try
            {
                WebResponse myResponse = myRequest.GetResponse();
                // StreamReader decodes as UTF-8 by default unless a byte order mark says
                // otherwise.
                return new StreamReader(myResponse.GetResponseStream()).ReadToEnd();
            }
            catch
            {
                return "";
            }
        }
        public static Bitmap DownloadImage(string url) {
            // Uses DownloadData's connectivity check and exceptions; data that is not an image
            // makes the Bitmap constructor throw.
            MemoryStream ms = new MemoryStream(Misc.DownloadData(url));

            // The MemoryStream is left open, as GDI+ needs the source stream for as long as the
            // bitmap lives.
            Bitmap bmp = new Bitmap(ms);

            return bmp;
        }

        #region File and Icon Extraction

        /// <summary>
        /// Icons already extracted get pulled from here.
        /// </summary>
        private static Dictionary<string, Bitmap> fileIconStorage;

        /// <summary>
        /// Gets the desktop path, making the folder when it doesn't exist (under Mono it may not).
        /// </summary>
        public static String DesktopPath
        {
            get
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop, Environment.SpecialFolderOption.DoNotVerify);
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Gets the icon of a file.
        /// </summary>
        /// <param name="filename">The file or folder to extract the icon from.</param>
        /// <returns>The icon of the given file or folder.</returns>
        public static Bitmap GetFileIcon(string filename, IconReader.IconSize size = IconReader.IconSize.Large)
        {
            // A name ending in ".isafolder" requests the folder icon, and names with no extension
            // share the "NOEXT" key.
            string ext = GetFilenameExtension(filename);
            if (ext == "")
                ext = "NOEXT";

            // The cache is created on first use. Keys join the size name and the extension, e.g.
            // "Large" + "txt" gives "Largetxt".
            if (fileIconStorage == null)
                fileIconStorage = new Dictionary<string, Bitmap>();
            else 
                if (fileIconStorage.ContainsKey(size.ToString() + ext))
                    return fileIconStorage[size.ToString() + ext];

            IconManager im = new IconManager(true, true, true, true, true);

            // The icon is chosen by extension alone, not by the file itself, so every file with
            // the same extension gets the same picture.
            if (ext == "isafolder")
                im.AddFolder(im.IconsSizeAllSupported);
            else
                im.AddEx("." + ext, im.IconsSizeAllSupported);            

            ImageList ilist = im.IImageList[size];

            // Later calls return this stored Bitmap itself, while this first call returns a
            // separate conversion; disposing a cached result affects every later lookup.
            fileIconStorage.Add(size.ToString() + ext, ImageExtensions.ToBitmap(ilist.Images[0]));

            return ImageExtensions.ToBitmap(ilist.Images[0]);
        }

        /// <summary>
        /// Gets the extension of a file.
        /// </summary>
        /// <param name="filename">The file to extract the extension from.</param>
        /// <returns>The extension.</returns>
        public static string GetFilenameExtension(string filename)
        {
            // Returns everything after the last dot, lowercased: "Photo.JPG" gives "jpg",
            // "a.tar.gz" gives "gz", and "file." gives an empty string.
            int index = filename.LastIndexOf(".");

            if (index < 0)
                return "";

            if (index >= filename.Length)
                return "";

            return filename.Substring(index + 1).ToLower();
        }
        /// <summary>
        /// Gets the filename from a path.
        /// </summary>
        /// <param name="path">The path to extract the filename from.</param>
        /// <returns>The extracted filename.</returns>
        public static string GetNameFromPath(string path)
        {
            // Forward slashes are normalised first, so mixed separators split the same way.
            path = path.Replace("/", "\\");

            // Without any separator the input is already a bare name and comes back unchanged.
            if (path.IndexOf("\\") < 0)
                return path;

            // RemoveEmptyEntries drops the empty piece after a trailing slash, so "C:/a/b/" yields
            // "b".
            var split = path.Split("\\".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            return split[split.Length - 1];
        }
        /// <summary>
        /// Sets the filename of the given path.
        /// </summary>
        /// <param name="path">The path to change the filename of.</param>
        /// <param name="newFilename">The new filename to set.</param>
        /// <returns></returns>
        public static string SetPathFilename(string path, string newFilename)
        {
            //special case - set filename of URL
            if (path.StartsWith("http://"))
            {
                var urlparts = path.Split("/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                path = (path.Substring(0, path.Length - urlparts[urlparts.Length - 1].Length) + newFilename);
                return path;
            }

            path = path.Replace("/", "\\");

            // One leading and one trailing backslash are trimmed before splitting.
            if (path.StartsWith("\\"))
                path = path.Substring(1, path.Length - 1);
            if (path.EndsWith("\\"))
                path = path.Substring(0, path.Length - 1);

            var split = path.Split("\\".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            string final = "";

            // Rejoins every segment except the last with backslashes; the leading backslash
            // trimmed above is not restored.
            for (int i = 0; i < split.Length - 1; i++)
            {
                if (i > 0)
                    final += "\\";

                final += split[i];
            }

            final += (final.Length > 0 ? "\\" : "") + newFilename;

            return final;
        }

        /// <summary>
        /// Gets a random array of bitmaps from an existing one.
        /// </summary>
        /// <param name="images">The array of bitmaps to pull from.</param>
        /// <param name="maxImages">The maximum number of images to pull.</param>
        /// <returns>A subarray of bitmaps.</returns>
        public static Bitmap[] CreateRandomImageArray(Bitmap[] images, int maxImages) {
            Random r = new Random();

            // When the pool is no larger than maxImages, the same array instance comes back, not a
            // copy.
            if (images.Length <= maxImages)
                return images;

            if (maxImages >= images.Length)
                return images;

            //find random indexes
            List<int> selectedIndexes = new List<int>();
            // Draws indexes until maxImages distinct ones are found, discarding repeats with a
            // linear scan. The loop ends because maxImages is below the array length here; zero or
            // negative maxImages yields an empty array.
            int y = 0;
            while(y<maxImages)
            {
                int val = r.Next(0, images.Length);

                bool exists = false;
                for (int a = 0; a < selectedIndexes.Count; a++)
                {
                    if (selectedIndexes[a] == val)
                        exists = true;
                }
                if (exists)
                    continue;
                selectedIndexes.Add(val);

                y++;
            }

            //create bitmap list for return
            List<Bitmap> newBitmaps = new List<Bitmap>();
            // Images come out in draw order, so the result is shuffled rather than in source
            // order.
            for (int i = 0; i < selectedIndexes.Count; i++)
            {
                newBitmaps.Add(images[selectedIndexes[i]]);
            }

            Bitmap[] final = newBitmaps.ToArray();
            newBitmaps.Clear();

            return final;
        }

        #endregion

        #region Time Functions

        public static double UnixTimestamp() {
            // Gives fractional seconds since the Unix epoch. Subtraction ignores DateTime kind, so
            // the Unspecified epoch acts as UTC here.
            TimeSpan span = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0));
            return span.TotalSeconds;
        }

        /// <summary>
        /// Converts a camelcase string into a string seperated by capital letters.
        /// </summary>
        /// <param name="str">The camelcase string to split.</param>
        /// <returns>The new string.</returns>
        public static string SplitCamelCase(string str)
        {
            string newStr = "";

            for (int i = 0; i < str.Length; i++)
            {
                // The first character is always upper-cased. A space is inserted only before an
                // uppercase letter that follows a lowercase one, so "myXMLFile" becomes "My
                // XMLFile", and an empty string returns empty.
                if (i == 0)
                    newStr += Char.ToUpper(str[i]);
                else if (Char.IsLower(str[i - 1]) && Char.IsUpper(str[i]))
                    newStr += " " + str[i];
                else
                    newStr += str[i];
            }

            return newStr;
        }

        #endregion

        #region Xbox 360

        /// <summary>
        /// Plural display label for a content type; None maps to "Files" and any value not listed
        /// returns an empty string.
        /// </summary>
        public static string ContentTypeToStringPlural(STFSBackend.ContentTypes type)
        {
            switch (type)
            {
                default:
                    return "";
                case STFSBackend.ContentTypes.Arcade:
                    return "Arcade Files";
                case STFSBackend.ContentTypes.AvatarAsset:
                    return "Avatar Assets";
                case STFSBackend.ContentTypes.Cache:
                    return "Cache Files";
                case STFSBackend.ContentTypes.GamerPicture:
                    return "Gamerpictures";
                case STFSBackend.ContentTypes.GameDemo:
                    return "Game Demos";
                case STFSBackend.ContentTypes.GameTitle:
                    return "Game Title Files";
                case STFSBackend.ContentTypes.GameTrailer:
                    return "Game Trailers";
                case STFSBackend.ContentTypes.InstalledXbox360Title:
                    return "Installed Games";
                case STFSBackend.ContentTypes.Installer:
                    return "Installer Files";
                case STFSBackend.ContentTypes.IPTVDVR:
                    return "IPTV Dvr Files";
                case STFSBackend.ContentTypes.IPTVPauseBuffer:
                    return "IPTV Pause Buffer Files";
                case STFSBackend.ContentTypes.LicenseStore:
                    return "License Store Files";
                case STFSBackend.ContentTypes.Marketplace:
                    return "Marketplace Files";
                case STFSBackend.ContentTypes.Movie:
                    return "Movies";
                case STFSBackend.ContentTypes.MusicVideo:
                    return "Music Videos";
                case STFSBackend.ContentTypes.None:
                    return "Files";
                case STFSBackend.ContentTypes.PodcastVideo:
                    return "Podcast Videos";
                case STFSBackend.ContentTypes.Profile:
                    return "Profiles";
                case STFSBackend.ContentTypes.Promotional:
                    return "Promotional Files";
                case STFSBackend.ContentTypes.Publisher:
                    return "Publisher Files";
                case STFSBackend.ContentTypes.SavedGame:
                    return "Gamesaves";
                case STFSBackend.ContentTypes.SocialTitle:
                    return "Social Titles";
                case STFSBackend.ContentTypes.StorageDownload:
                    return "Download Storage";
                case STFSBackend.ContentTypes.SystemUpdateStoragePack:
                    return "System Update Files";
                case STFSBackend.ContentTypes.ThematicSkin:
                    return "Themes";
                case STFSBackend.ContentTypes.TV:
                    return "TV Files";
                case STFSBackend.ContentTypes.Video:
                    return "Videos";
                case STFSBackend.ContentTypes.ViralVideo:
                    return "Viral Videos";
                case STFSBackend.ContentTypes.Xbox360Title:
                    return "Games";
                case STFSBackend.ContentTypes.XboxDownload:
                    return "Xbox 1 Downloads";
                case STFSBackend.ContentTypes.XboxSavedGame:
                    return "Xbox 1 Gamesaves";
                case STFSBackend.ContentTypes.XboxTitle:
                    return "Xbox 1 Games";
                case STFSBackend.ContentTypes.XNA:
                    return "Indie Gamesaves";
                case STFSBackend.ContentTypes.XNACommunity:
                    return "Indie Community Files";
            }
        }

        #endregion

        /// <summary>
        /// Sums file lengths in bytes. Returns 0 for a missing folder and -1 if listing or reading
        /// throws.
        /// </summary>
        public static long CalculateFolderSize(string folder, bool recursive) {
            long size = 0;

            try {
                if (!Directory.Exists(folder))
                    return size;

                try {
                    foreach (string file in Directory.GetFiles(folder))
                    {
                        // File.Exists skips entries removed between listing and measuring.
                        if (File.Exists(file))
                        {
                            FileInfo fi = new FileInfo(file);
                            size += fi.Length;
                        }
                    }

                    // Subfolder totals come from recursive calls, so the walk reaches every level
                    // of the folder tree.
                    if (recursive)
                        foreach (string d in Directory.GetDirectories(folder))
                            size += Misc.CalculateFolderSize(d, recursive);
                }
                catch
                {
                    return -1;
                }
            }
            catch {
                return -1;
            }

            return size;
        }
    }

    /// <summary>
    /// Exception that carries the related Package in a public field. With only the parameterless
    /// constructor, Message is the default text and the field is set after construction.
    /// </summary>
    public class GamesaveException : Exception {
        public Package package;

        public GamesaveException() { }
    }
}
