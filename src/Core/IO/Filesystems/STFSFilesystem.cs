/*
 * The files inside a package as a CoreFilesystem, over the package's STFS engine. Each change is
 * saved to the package file at once. The package's file is opened when an operation needs it, and
 * a package that was closed before the operation is closed again after it (a stream from
 * GetEntryStream keeps it open until the package or this filesystem is closed).
 */
using System;
using System.Collections.Generic;
using System.IO;
using Modio.Core.Xbox;
using Modio.Core.Xbox.STFSBackend;

namespace Modio.Core.IO.Filesystems
{
    public class STFSFilesystem : CoreFilesystem
    {
        private class STFSFile : FileEntry
        {
            public STFSFile(string parentPath, STFSDirectoryEntry dirent)
                : base(parentPath)
            {
                name = dirent.Name;
                size = dirent.FileSize;
                created = dirent.CreateTime;
                modified = dirent.ModTime;
            }
        }

        private class STFSFolder : DirectoryEntry
        {
            public STFSFolder(string parentPath, STFSDirectoryEntry dirent)
                : base(parentPath)
            {
                name = dirent.Name;
                created = dirent.CreateTime;
                modified = dirent.ModTime;
            }
        }

        private readonly Package package;

        public STFSFilesystem(Package package)
        {
            this.package = package;
            RootName = Modio.Core.V6Classes.Path.GetNameFromPath(package.Filename);
        }

        /// <summary>
        /// Runs the operation; a package that was closed before it is closed again after it.
        /// </summary>
        private T Run<T>(Func<T> operation)
        {
            bool wasOpen = package.IO.Opened;
            try
            {
                return operation();
            }
            finally
            {
                if (!wasOpen)
                {
                    package.Close();
                }
            }
        }

        private Entry ToEntry(STFSDirectoryEntry dirent)
        {
            string parentPath = FixPath(package.GetDirentDirectoryPath(dirent));
            if (dirent.IsDirectory)
            {
                return new STFSFolder(parentPath, dirent);
            }
            return new STFSFile(parentPath, dirent);
        }

        public override bool IsReadOnly()
        {
            return false;
        }

        protected override bool IsValidEntryName(string name)
        {
            return STFSContentPackage.IsValidFilename(name);
        }

        public override Entry GetEntry(string path)
        {
            path = FixPath(path);
            if (path == "")
            {
                return null;
            }
            STFSDirectoryEntry dirent = package.GetDirent(path);
            return dirent == null ? null : ToEntry(dirent);
        }

        protected override string GetEntryPath(Entry entry)
        {
            return entry.Path;
        }

        protected override bool DeleteEntry(Entry entry)
        {
            return Run(() =>
            {
                package.Delete(entry.Path);
                package.Save();
                return true;
            });
        }

        protected override bool CreateEntry(string path, bool directory)
        {
            path = FixPath(path);
            Entry existing = GetEntry(path);
            if (existing != null)
            {
                return existing.IsFolder == directory;
            }
            foreach (string name in path.Split('\\'))
            {
                if (!IsValidEntryName(name))
                {
                    return false;
                }
            }
            Run(() =>
            {
                if (directory)
                {
                    package.CreateDirectory(path);
                }
                else
                {
                    package.CreateFile(path);
                    package.Save();
                }
                return true;
            });
            return GetEntry(path) != null;
        }

        protected override bool RenameEntry(Entry entry, string newName)
        {
            STFSDirectoryEntry dirent = package.GetDirent(entry.Path);
            if (dirent == null || !IsValidEntryName(newName))
            {
                return false;
            }
            if (newName == dirent.Name)
            {
                return true;
            }
            if (GetEntry(package.GetDirentDirectoryPath(dirent) + newName) != null)
            {
                return false;
            }
            return Run(() =>
            {
                package.RenameDirent(dirent, newName);
                package.Save();
                return true;
            });
        }

        protected override List<Entry> GetEntries(Entry folder)
        {
            string path = folder == null ? "" : folder.Path;
            List<Entry> entries = new List<Entry>();
            foreach (STFSDirectoryEntry dirent in package.GetDirentDirectories(path))
            {
                entries.Add(ToEntry(dirent));
            }
            foreach (STFSDirectoryEntry dirent in package.GetDirentFiles(path))
            {
                entries.Add(ToEntry(dirent));
            }
            return entries;
        }

        protected override void CloseFilesystem()
        {
            package.Close();
        }

        /// <summary>
        /// A stream over the file at the path; closing it saves the package.
        /// </summary>
        public override CoreIO GetEntryStream(string path, FileMode mode)
        {
            path = FixPath(path);
            Entry entry = GetEntry(path);
            if (entry != null && entry.IsFolder)
            {
                throw new IOException("\"" + path + "\" is a folder.");
            }
            if (entry == null && mode != FileMode.Open && !CreateEntry(path, false))
            {
                throw new IOException("Unable to create \"" + path + "\".");
            }
            STFSDirentStream stream = package.GetDirentStream(path, mode);
            if (stream == null)
            {
                throw new FileNotFoundException("The file \"" + path + "\" was not found.", path);
            }
            if (mode == FileMode.Create)
            {
                stream.SetLength(0);
            }
            return new CoreIO(stream, EndianStyle.BigEndian);
        }

        public override byte[] GetFileData(string path)
        {
            return Run(() => base.GetFileData(path));
        }

        public override void SetFileData(string path, byte[] data)
        {
            Run(() =>
            {
                base.SetFileData(path, data);
                return true;
            });
        }

        public override long GetUsedSpace()
        {
            return GetTotalSpace() - GetFreeSpace();
        }

        public override long GetFreeSpace()
        {
            return (long)package.MetaData.VolumeDescriptor.TotalUnusedBlocks * 0x1000;
        }

        public override long GetTotalSpace()
        {
            return (long)package.MetaData.VolumeDescriptor.TotalBlockAllocated * 0x1000;
        }
    }
}
