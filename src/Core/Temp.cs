/*
 * Manages the tool's working folders under the user's temp path: cache, temp and saves inside a
 * modio folder. Initialize creates them, deletes loose files in the modio root and cached news
 * images older than two days, then calls Deinitialize to empty the temp folder.
 * GetUnusedTempFilename and GetCachedProfileImage build their paths from the same folder
 * properties.
 */
using System;
using System.Drawing;
using System.IO;

namespace Modio.Core
{
    /// <summary>
    /// Storage of temporary files on the local system.
    /// </summary>
    public static class Temp
    {
        /// <summary>
        /// Initializes by creating any non-existent temp folders.
        /// </summary>
        public static void Initialize()
        {
            // Creating the three subfolders first also makes sure the modio root exists, which the
            // GetFiles call below needs.
            if (!Directory.Exists(CacheDirectoryPath))
                Directory.CreateDirectory(CacheDirectoryPath);
            if (!Directory.Exists(TempDirectoryPath))
                Directory.CreateDirectory(TempDirectoryPath);
            if (!Directory.Exists(SavesDirectoryPath))
                Directory.CreateDirectory(SavesDirectoryPath);

            //clean up existing files
            var files = Directory.GetFiles(Path.GetTempPath() + "\\modio");
            // Only files directly in the modio root are deleted, and subfolders stay; failures
            // such as locked files are ignored.
            for (int i = 0; i < files.Length; i++)
            {
                try
                {
                    File.Delete(files[i]);
                }
                catch
                {
                }
            }

            //delete any news images in cache older than 2 days
            if (Directory.Exists(CacheDirectoryPath + "\\news"))
            {
                try
                {
                    var images = Directory.GetFiles(CacheDirectoryPath + "\\news");
                    for (int i = 0; i < images.Length; i++)
                    {
                        var fi = new FileInfo(images[i]);

                        // Age is measured from creation time in UTC, and only files strictly over
                        // two days old are removed.
                        if (DateTime.UtcNow.Subtract(fi.CreationTimeUtc).TotalDays > 2)
                        {
                            try
                            {
                                File.Delete(images[i]);
                            }
                            catch { }
                        }
                    }
                }
                catch { }
            }

            // Empties the temp folder as the last start-up step.
            Deinitialize();
        }

        /// <summary>
        /// Gets the path to the temporary folder.
        /// </summary>
        public static string TempDirectoryPath
        {
            // Path.GetTempPath ends with a backslash, so the folder name is appended directly.
            get { return Path.GetTempPath() + "modio\\temp"; }
        }
        /// <summary>
        /// Gets the path to the cache folder.
        /// </summary>
        public static string CacheDirectoryPath
        {
            get { return Path.GetTempPath() + "modio\\cache"; }
        }
        /// <summary>
        /// Gets the path to the saves directory.
        /// </summary>
        public static string SavesDirectoryPath
        {
            get { return Path.GetTempPath() + "modio\\saves"; }
        }

        /// <summary>
        /// Gets an unused temporary filename.
        /// </summary>
        /// <returns>An unused temporary filename.</returns>
        public static string GetUnusedTempFilename()
        {
            Random r = new Random();

            string filename = string.Empty;

            if (!Directory.Exists(TempDirectoryPath))
                Directory.CreateDirectory(TempDirectoryPath);

            do
            {
                // Names are random numbers from 0 to 999999 with no extension, retried until no
                // file has that name. Nothing is created here, so the caller must create the file.
                filename = TempDirectoryPath + "\\" + r.Next(0, 1000000).ToString();
            }
            while (File.Exists(filename));

            return filename;
        }

        /// <summary>
        /// Deletes all temporary files and folders from the temp folder.
        /// </summary>
        public static void Deinitialize()
        {
            // Throws if the temp folder is missing, which Initialize creates first. Files that
            // cannot be deleted are left in place.
            var files = Directory.GetFiles(TempDirectoryPath);
            for (int i = 0; i < files.Length; i++)
            {
                try
                {
                    File.Delete(files[i]);
                }
                catch
                {
                }
            }

            // Files copied from a device keep their names in a folder of their own.
            var folders = Directory.GetDirectories(TempDirectoryPath);
            for (int i = 0; i < folders.Length; i++)
            {
                try
                {
                    Directory.Delete(folders[i], true);
                }
                catch
                {
                }
            }
        }

        public static Bitmap GetCachedProfileImage(string profileId)
        {
            // The cache name is the hex MD5 of the lowercased ID's ASCII bytes plus ".dat", so the
            // lookup ignores the ID's case.
            string filename = CacheDirectoryPath + "\\" + ByteExtensions.ToHexString(ByteExtensions.MD5(StringExtensions.ToAsciiBytes(profileId.ToLower()))) + ".dat";

            // A missing file or unreadable image returns null instead of throwing. A Bitmap built
            // from a path keeps the file open until it is disposed.
            try
            {
                if (!File.Exists(filename))
                    return null;

                return new Bitmap(filename);
            }
            catch
            {
                return null;
            }
        }
    }
}
