/*
 * An item of a CoreFilesystem. Subclasses fill the protected fields; the entry's path is its
 * containing folder's path joined to its name with a backslash ("" is the root).
 */
using System;

namespace Modio.Core.IO.Filesystems
{
    public class Entry
    {
        protected string name = "";
        protected DateTime modified;
        protected DateTime created;
        protected int size;

        private readonly string parentPath;

        /// <param name="parentPath">The path of the folder holding the entry; "" for the root.</param>
        public Entry(string parentPath)
        {
            this.parentPath = parentPath ?? "";
        }

        /// <summary>
        /// The full path of the entry: the parent path, a backslash and the name.
        /// </summary>
        public string Path
        {
            get { return parentPath == "" ? name : parentPath + "\\" + name; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// The name shown to the user; the plain name unless a filesystem knows a better one.
        /// </summary>
        public virtual string FriendlyName
        {
            get { return name; }
        }

        public virtual bool IsFolder
        {
            get { return false; }
        }

        public long Size
        {
            get { return size; }
        }

        public DateTime Created
        {
            get { return created; }
        }

        public DateTime Modified
        {
            get { return modified; }
        }
    }

    public class FileEntry : Entry
    {
        public FileEntry(string parentPath)
            : base(parentPath)
        {
        }
    }

    public class DirectoryEntry : Entry
    {
        public DirectoryEntry(string parentPath)
            : base(parentPath)
        {
        }

        public override bool IsFolder
        {
            get { return true; }
        }
    }
}
