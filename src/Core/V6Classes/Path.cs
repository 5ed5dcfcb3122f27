using System;
using System.Linq;

namespace Modio.Core.V6Classes
{
    public static class Path
    {
        public static string GetDriveId(string path)
        {
            path = FixPath(path);
            string[] pathinfo = path.Split(":".ToCharArray());
            if (pathinfo.Length <= 1)
                return "";
            return pathinfo[0];
        }
        public static string StripDriveId(string path)
        {
            string id = GetDriveId(path);
            if (id.Length > 0)
                path = path.Substring(id.Length + 1);
            return FixPath(path);
        }
        public static string FixPath(string path)
        {
            path = path.Replace("/", "\\");
            if (path == "\\")
                path = "";
            while (path.Contains(".."))
                path = path.Replace("..", "");
            while (path.StartsWith("\\"))
                path = path.Substring(1, path.Length - 1);
            while (path.EndsWith("\\"))
                path = path.Substring(0, path.Length - 1);
            return path.Trim();
        }
        /// <summary>
        /// Fixes up a path to be used in a windows environment. (replaces "/" with "\" and adds the starting "\" if needed)
        /// </summary>
        public static string FixWindowsPath(string path)
        {
            path = FixPath(path);
            if (GetDriveId(path) == "" && !path.StartsWith(@"\"))
                path = @"\" + path;
            path = path.Replace("/", @"\");
            return path;
        }
        /// <summary>
        /// Gets the Extension from a filename.
        /// </summary>
        public static string GetFilenameExtension(string filename)
        {
            filename = FixPath(filename);
            int extIndex = filename.LastIndexOf(".");
            if (extIndex < 0)
                return "";
            else if (extIndex >= filename.Length)
                return "";
            return filename.Substring(extIndex + 1).ToLower();
        }
        /// <summary>
        /// Gets only the filename in the path.
        /// </summary>
        public static string GetNameFromPath(string path)
        {
            string ot = path;
            path = FixPath(path);
            if (path == "")
            {
                return path;
            }
            path = StripDriveId(path);
            if (path == "")
                return GetDriveId(ot) + ":";
            if (path.IndexOf("\\") < 0)
                return path;
            string[] split = path.Split("\\".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            return split[split.Length - 1];
        }
        /// <summary>
        /// Strips the filename, including its extension, from the path specified.
        /// </summary>
        public static string StripNameFromPath(string path)
        {
            return FixPath(SetNameInPath(path, ""));
        }
        /// <summary>
        /// Strips the extension of the specified path. example: "content/test.exe" becomes "content/test"
        /// </summary>
        public static string StripExtensionFromPath(string path)
        {
            return FixPath(SetExtensionInPath(path, ""));
        }
        /// <summary>
        /// Sets the Filename in the path specified
        /// </summary>
        /// <param name="path">"path/filename"</param>
        public static string SetNameInPath(string path, string newFilename)
        {
            string PathSep = @"\";
            if (path.IndexOf(PathSep) < 0)
                PathSep = "/";
            string[] split = path.Split(PathSep.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (split.Length == 0)
                return newFilename;
            split[split.Length - 1] = newFilename;
            return string.Join(PathSep, split);
        }
        /// <summary>
        /// Sets the Extensions in the path specified.
        /// </summary>
        /// <param name="newExtension">Extension to change to. If you don't include a period this method will add one.</param>
        public static string SetExtensionInPath(string path, string newExtension)
        {
            if (!newExtension.StartsWith(".") && !string.IsNullOrEmpty(newExtension))
                newExtension = "." + newExtension;
            int sepIndex = Math.Max(path.LastIndexOf('\\'), path.LastIndexOf('/'));
            string dir = path.Substring(0, sepIndex + 1);
            string[] split = path.Substring(sepIndex + 1).Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (split.Length == 0 || split.Length == 1)
                return path + newExtension;
            return dir + string.Join(".", split, 0, split.Length - 1) + newExtension;
        }
    }
}
