/*
 * Base of every filesystem the explorer and the tools browse (a package's contents, a disc image,
 * a storage device). A subclass implements the Entry-level contract (GetEntry, GetEntries,
 * CreateEntry, DeleteEntry, RenameEntry, GetEntryStream ...); the public path methods here resolve
 * a path with GetEntry and call that contract. Paths are backslash-separated and "" is the root.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Modio.Core.IO.Filesystems
{
    public abstract class CoreFilesystem
    {
        /// <summary>
        /// What the explorer shows for an entry: up to two detail texts, a tooltip and an icon.
        /// </summary>
        public class EntryExplorerInfo
        {
            public string Details1 { get; set; }
            public string Details2 { get; set; }
            public string ToolTipText { get; set; }
            public Bitmap Image { get; set; }

            public EntryExplorerInfo()
            {
                Details1 = "";
                Details2 = "";
                ToolTipText = "";
            }
        }

        protected CoreFilesystem()
        {
            RootName = "Root";
        }

        /// <summary>
        /// The label of the root folder in the explorer.
        /// </summary>
        public string RootName { get; protected set; }

        /// <summary>
        /// Thrown by callers that try to change a read-only filesystem.
        /// </summary>
        public Exception ReadOnlyException
        {
            get { return new InvalidOperationException("This filesystem is read-only."); }
        }

        #region The contract a filesystem implements

        public abstract bool IsReadOnly();
        protected abstract bool IsValidEntryName(string name);
        /// <summary>
        /// The entry at the path, or null when there is none (and for the root).
        /// </summary>
        public abstract Entry GetEntry(string path);
        protected abstract string GetEntryPath(Entry entry);
        protected abstract bool DeleteEntry(Entry entry);
        protected abstract bool CreateEntry(string path, bool directory);
        protected abstract bool RenameEntry(Entry entry, string newName);
        /// <summary>
        /// The entries in a folder; null stands for the root.
        /// </summary>
        protected abstract List<Entry> GetEntries(Entry folder);
        protected abstract void CloseFilesystem();
        public abstract CoreIO GetEntryStream(string path, FileMode mode);
        public abstract long GetUsedSpace();
        public abstract long GetFreeSpace();
        public abstract long GetTotalSpace();

        #endregion

        public static string FixPath(string path)
        {
            return Modio.Core.V6Classes.Path.FixPath(path);
        }

        public void Close()
        {
            CloseFilesystem();
        }

        #region Listing

        /// <summary>
        /// The entries in the folder at the path; empty when there is no such folder.
        /// </summary>
        public List<Entry> GetEntries(string path)
        {
            path = FixPath(path);
            if (path == "")
                return GetEntries((Entry)null);
            Entry folder = GetEntry(path);
            if (folder == null || !folder.IsFolder)
                return new List<Entry>();
            return GetEntries(folder);
        }

        public List<Entry> GetDirectories(string path)
        {
            return GetEntries(path).FindAll(e => e.IsFolder);
        }

        public List<Entry> GetFiles(string path)
        {
            return GetEntries(path).FindAll(e => !e.IsFolder);
        }

        /// <summary>
        /// The file at this position among the root's files.
        /// </summary>
        public Entry GetFileEntryFromIndex(int index)
        {
            return GetFiles("")[index];
        }

        public bool EntryExists(string path)
        {
            return FixPath(path) == "" || GetEntry(path) != null;
        }

        public bool FileExists(string path)
        {
            Entry entry = GetEntry(path);
            return entry != null && !entry.IsFolder;
        }

        public bool DirectoryExists(string path)
        {
            if (FixPath(path) == "")
                return true;
            Entry entry = GetEntry(path);
            return entry != null && entry.IsFolder;
        }

        public virtual EntryExplorerInfo GetEntryExplorerInfo(Entry entry)
        {
            EntryExplorerInfo info = new EntryExplorerInfo();
            info.Image = Misc.GetFileIcon(entry.IsFolder ? "folder.isafolder" : entry.Name);
            return info;
        }

        #endregion

        #region File data

        /// <summary>
        /// The whole content of the file at the path.
        /// </summary>
        public virtual byte[] GetFileData(string path)
        {
            if (!FileExists(path))
                throw new FileNotFoundException("The file \"" + path + "\" was not found.", path);
            CoreIO io = GetEntryStream(path, FileMode.Open);
            try
            {
                return io.ToArray();
            }
            finally
            {
                io.Close();
            }
        }

        public byte[] GetFileData(int index)
        {
            return GetFileData(GetFileEntryFromIndex(index).Path);
        }

        /// <summary>
        /// Replaces the content of the file at the path, creating the file if needed.
        /// </summary>
        public virtual void SetFileData(string path, byte[] data)
        {
            CoreIO io = GetEntryStream(path, FileMode.OpenOrCreate);
            try
            {
                io.Stream.SetLength(data.Length);
                io.Position = 0;
                io.Stream.Write(data, 0, data.Length);
            }
            finally
            {
                io.Close();
            }
        }

        #endregion

        #region Changing entries

        public bool CreateDirectory(string path)
        {
            path = FixPath(path);
            if (path == "" || !IsValidEntryName(V6Classes.Path.GetNameFromPath(path)))
                return false;
            return CreateEntry(path, true);
        }

        public bool DeleteEntry(string path)
        {
            Entry entry = GetEntry(path);
            if (entry == null)
                return false;
            return DeleteEntry(entry);
        }

        /// <summary>
        /// Gives the entry at the path a new name in the same folder.
        /// </summary>
        public bool RenameEntry(string path, string newName)
        {
            Entry entry = GetEntry(path);
            if (entry == null || !IsValidEntryName(newName))
                return false;
            return RenameEntry(entry, newName);
        }

        #endregion

        #region Transfers

        /// <summary>
        /// The entry and, for a folder, everything below it, each with its path relative to the
        /// entry ("" for the entry itself).
        /// </summary>
        private List<KeyValuePair<Entry, string>> Walk(Entry entry)
        {
            List<KeyValuePair<Entry, string>> result = new List<KeyValuePair<Entry, string>>();
            result.Add(new KeyValuePair<Entry, string>(entry, ""));
            for (int i = 0; i < result.Count; i++)
            {
                if (!result[i].Key.IsFolder)
                    continue;
                foreach (Entry child in GetEntries(result[i].Key))
                    result.Add(new KeyValuePair<Entry, string>(child, result[i].Value + "\\" + child.Name));
            }
            return result;
        }

        private static void Report(CoreIO.FileTransferProgressChanged progressChanged, int done, int total, string status)
        {
            if (progressChanged != null)
                progressChanged(new CoreIO.ProgressChangedEventArgs(total == 0 ? 100 : done * 100 / total, status));
        }

        private Entry GetExistingEntry(string path)
        {
            Entry entry = GetEntry(path);
            if (entry == null)
                throw new FileNotFoundException("\"" + path + "\" was not found.", path);
            return entry;
        }

        /// <summary>
        /// Writes the file at the path to a file on the computer.
        /// </summary>
        public void ExtractFileToComputer(string path, string localFile, CoreIO.FileTransferProgressChanged progressChanged)
        {
            Report(progressChanged, 0, 1, "Extracting");
            File.WriteAllBytes(localFile, GetFileData(path));
            Report(progressChanged, 1, 1, "Extracting");
        }

        /// <summary>
        /// Copies the entry at the path (a file, or a folder with all it holds) into the folder
        /// on the computer, under its own name.
        /// </summary>
        public void ExtractToComputerDirectory(string path, string localDirectory, CoreIO.FileTransferProgressChanged progressChanged)
        {
            List<KeyValuePair<Entry, string>> items = Walk(GetExistingEntry(path));
            string name = items[0].Key.Name;
            for (int i = 0; i < items.Count; i++)
            {
                string local = System.IO.Path.Combine(localDirectory, (name + items[i].Value).Replace('\\', System.IO.Path.DirectorySeparatorChar));
                if (items[i].Key.IsFolder)
                    Directory.CreateDirectory(local);
                else
                {
                    Directory.CreateDirectory(System.IO.Path.GetDirectoryName(local));
                    File.WriteAllBytes(local, GetFileData(items[i].Key.Path));
                }
                Report(progressChanged, i + 1, items.Count, "Extracting");
            }
        }

        /// <summary>
        /// Copies a file or folder from the computer into the folder at destinationFolder, under
        /// its own name. With overwrite false, files that already exist are left as they are.
        /// </summary>
        public void InjectFromComputer(string localPath, string destinationFolder, bool overwrite, CoreIO.FileTransferProgressChanged progressChanged)
        {
            localPath = localPath.TrimEnd('\\', '/');
            List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();
            items.Add(new KeyValuePair<string, string>(localPath, FixPath(destinationFolder + "\\" + System.IO.Path.GetFileName(localPath))));
            for (int i = 0; i < items.Count; i++)
            {
                if (!Directory.Exists(items[i].Key))
                    continue;
                foreach (string child in Directory.GetFileSystemEntries(items[i].Key))
                    items.Add(new KeyValuePair<string, string>(child, items[i].Value + "\\" + System.IO.Path.GetFileName(child)));
            }

            for (int i = 0; i < items.Count; i++)
            {
                if (Directory.Exists(items[i].Key))
                {
                    if (!DirectoryExists(items[i].Value) && !CreateDirectory(items[i].Value))
                        throw new IOException("Unable to create the folder \"" + items[i].Value + "\".");
                }
                else if (overwrite || !FileExists(items[i].Value))
                    SetFileData(items[i].Value, File.ReadAllBytes(items[i].Key));
                Report(progressChanged, i + 1, items.Count, "Injecting");
            }
        }

        /// <summary>
        /// Copies the entry at sourcePath (a file, or a folder with all it holds) to
        /// destinationPath, the full path of the copy.
        /// </summary>
        public void CopyEntry(string sourcePath, string destinationPath, CoreIO.FileTransferProgressChanged progressChanged, string statusText)
        {
            destinationPath = FixPath(destinationPath);
            List<KeyValuePair<Entry, string>> items = Walk(GetExistingEntry(sourcePath));
            for (int i = 0; i < items.Count; i++)
            {
                string target = destinationPath + items[i].Value;
                if (items[i].Key.IsFolder)
                {
                    if (!DirectoryExists(target) && !CreateDirectory(target))
                        throw new IOException("Unable to create the folder \"" + target + "\".");
                }
                else
                    SetFileData(target, GetFileData(items[i].Key.Path));
                Report(progressChanged, i + 1, items.Count, statusText);
            }
        }

        #endregion
    }
}
