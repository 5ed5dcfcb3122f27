/*
 * Presents the local disk through the CoreFilesystem contract, building entries from System.IO
 * file and folder information. Every incoming path first goes through fixPath, which probes the
 * disk to choose between the path as given and its FixWindowsPath form. Creating, deleting,
 * renaming, listing and stream opening all work on that resolved path. Listings rebuild each child
 * through GetEntry, and streams wrap a FileStream in a big-endian CoreIO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modio.Core.IO.Filesystems;
using Modio.Core.IO;
using Modio.Core.V6Classes;

namespace Modio.Core.V6Classes
{
    public class VirtualWindows : CoreFilesystem
    {
        public class WindowsFile : FileEntry
        {
            /// <summary>
            /// The base receives the containing folder path, while name, timestamps and length come
            /// from FileInfo on the full path.
            /// </summary>
            public WindowsFile(string path) : base(Modio.Core.V6Classes.Path.StripNameFromPath(path))
            {
                System.IO.FileInfo Info = new System.IO.FileInfo(path);
                name = Info.Name;
                modified = Info.LastWriteTime;
                created = Info.CreationTime;
                size = (int)Info.Length;
            }
        }

        public class WindowsDirectory : DirectoryEntry
        {
            public WindowsDirectory(string path) : base(Modio.Core.V6Classes.Path.StripNameFromPath(path))
            {
                System.IO.DirectoryInfo Info = new System.IO.DirectoryInfo(path);
                name = Info.Name;
                modified = Info.LastWriteTime;
                created = Info.CreationTime;
                // Folders always report a size of zero.
                size = 0;
            }
        }

        /// <summary>
        /// Checks run in a fixed order. An existing item in FixWindowsPath form wins, then an
        /// existing item as given, then an existing parent of either form, then any existing
        /// leading folder. If nothing matches, the path is returned unchanged.
        /// </summary>
        private string fixPath(string path)
        {
            path = Path.FixPath(path);

            // A bare name with no separator skips all disk probing.
            if ((path.Contains("/") == false) && (path.Contains(@"\") == false))
                return path;

            string LinuxFile = Path.StripNameFromPath(path);
            string WindowsPath = Path.FixWindowsPath(path);
            string WindowsFile = Path.FixWindowsPath(Path.StripNameFromPath(WindowsPath));

            if (System.IO.File.Exists(WindowsPath) || System.IO.Directory.Exists(WindowsPath))
                return WindowsPath;

            if (System.IO.File.Exists(path) || System.IO.Directory.Exists(path))
                return path;

            if (System.IO.Directory.Exists(WindowsFile))
                return WindowsPath;

            if (System.IO.Directory.Exists(LinuxFile))
                return path;

            // Builds growing prefixes: for segments a, b, c it tests "a", then "a\b", then
            // "a\b\c". The FixWindowsPath form is returned as soon as any prefix exists, even when
            // several deeper levels are missing.
            string[] Multiple = WindowsPath.Split("\\".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < Multiple.Length; i++)
            {
                string CheckPath = string.Join(@"\", Multiple, 0, i + 1);

                if (System.IO.Directory.Exists(CheckPath))
                    return WindowsPath;
            }

            return path;
        }

        // Filesystem access
        public override bool IsReadOnly()
        {
            return false;
        }

        protected override bool IsValidEntryName(string name)
        {
            return true;
        }

        public override Entry GetEntry(string path)
        {
            path = fixPath(path);
            // Files are tested before folders, and the result is null when neither exists.
            if (System.IO.File.Exists(path))
                return new WindowsFile(path);

            if (System.IO.Directory.Exists(path))
                return new WindowsDirectory(path);

            return null;
        }

        protected override string GetEntryPath(Entry entry)
        {
            return entry.Path;
        }

        protected override bool DeleteEntry(Entry entry)
        {
            string Path = fixPath(entry.Path);

            // Folders are removed recursively with all their contents. The method reports true
            // unconditionally, so failures surface only as System.IO exceptions.
            if (entry.IsFolder == true)
                System.IO.Directory.Delete(Path, true);
            else
                System.IO.File.Delete(Path);
            return true;
        }


        protected override bool CreateEntry(string path, bool directory)
        {
            path = fixPath(path);

            // A file already at the path is deleted first. Creating a file therefore leaves an
            // empty one, and creating a folder replaces a file of the same name.
            if (System.IO.File.Exists(path))
                System.IO.File.Delete(path);

            if (directory == true)
            {
                System.IO.Directory.CreateDirectory(path);
                // Success means GetEntry can find the new item afterwards.
                return (GetEntry(path) != null);
            }
            else
            {
                string Directory = Modio.Core.V6Classes.Path.StripNameFromPath(path);

                // Missing parent folders are created first so File.Create has a place to write.
                if (System.IO.Directory.Exists(Directory) == false)
                    System.IO.Directory.CreateDirectory(Directory);

                // Closing the handle returned by File.Create keeps it from blocking later opens of
                // the same file.
                System.IO.File.Create(path).Close();
                return (GetEntry(path) != null);
            }
        }

        protected override bool RenameEntry(Entry entry, string newName)
        {
            string Path = fixPath(entry.Path);

            if (entry.IsFolder == true)
                System.IO.Directory.Move(Path, fixPath(Modio.Core.V6Classes.Path.SetNameInPath(Path, newName)));
            else
                System.IO.File.Move(Path, fixPath(Modio.Core.V6Classes.Path.SetNameInPath(Path, newName)));
            return true;
        }

        protected override List<Entry> GetEntries(Entry entry)
        {
            string Path = "";

            if (entry != null)
                Path = fixPath(entry.Path);

            List<Entry> Entries = new List<Entry>();

            string[] Files = System.IO.Directory.GetFiles(Path);
            string[] Directories = System.IO.Directory.GetDirectories(Path);

            // Files are added before folders, each kept in the order System.IO returns it.
            for (int i = 0; i < Files.Length; i++)
                Entries.Add(GetEntry(Files[i]));

            for (int i = 0; i < Directories.Length; i++)
                Entries.Add(GetEntry(Directories[i]));

            return Entries;
        }

        protected override void CloseFilesystem()
        {
        }

        public override CoreIO GetEntryStream(string path, System.IO.FileMode mode)
        {
            path = fixPath(path);
            // The FileStream opens with the caller's FileMode and is returned inside CoreIO, which
            // reads and writes big-endian.
            return new CoreIO(new System.IO.FileStream(path, mode), EndianStyle.BigEndian);
        }

        public override long GetUsedSpace()
        {
            // All three space figures are always reported as zero.
            return 0;
        }

        public override long GetFreeSpace()
        {
            return 0;
        }

        public override long GetTotalSpace()
        {
            return 0;
        }
    }
}
