/*
 * Base of every game tool. A tool is a control that the ToolShell hosts for one package. Open sets
 * Package and, unless ForceOpen is set, reads one entry of the package into FileIo: the entry named
 * by FileChoosingName when FileChoosingMode is ByName (the file-name constructor sets both), else
 * the first file in the package's root. AfterOpen then lets the tool read FileIo. Save runs
 * BeforeSave, writes FileIo back into the entry it came from (ForceOpen tools write their own
 * entries), saves the package and closes it. Tools sort by ToolName.
 */
using System;
using System.Windows.Forms;
using Modio.Core.IO;
using Modio.Core.IO.Filesystems;
using Modio.Core.Xbox;

namespace Modio.Tools
{
    public class Tool : UserControl, IComparable<Tool>
    {
        public enum ToolTypes
        {
            Gamesave = 0,
            Profile
        }

        public enum FileChoosingModes
        {
            Default,
            ByName
        }

        private string titleId = "";
        private string toolName = "";
        private bool vipOnly = false;
        private bool writeProfileId = true;
        /// <summary>
        /// Path of the entry FileIo was read from; Save writes FileIo back there.
        /// </summary>
        private string fileIoPath;

        public Tool()
        {
            EndianStyle = EndianStyle.BigEndian;
        }

        public Tool(string titleId, string toolName, bool vipOnly = false, bool forceOpen = false, bool writeProfileId = true)
            : this()
        {
            this.titleId = titleId;
            this.toolName = toolName;
            this.vipOnly = vipOnly;
            this.ForceOpen = forceOpen;
            this.writeProfileId = writeProfileId;
        }

        public Tool(string titleId, string toolName, bool vipOnly, string fileName)
            : this(titleId, toolName, vipOnly)
        {
            FileChoosingMode = FileChoosingModes.ByName;
            FileChoosingName = fileName;
        }

        public Tool(string titleId, string toolName, bool vipOnly, ToolTypes toolType)
            : this(titleId, toolName, vipOnly)
        {
            this.ToolType = toolType;
        }

        public string TitleId { get { return titleId; } }
        public string ToolName { get { return toolName; } }
        public bool VipOnly { get { return vipOnly; } }
        /// <summary>
        /// When true the host stamps the device profile's ID into the package before it is saved.
        /// </summary>
        public bool WriteProfileId { get { return writeProfileId; } }
        public ToolTypes ToolType { get; protected set; }
        /// <summary>
        /// The host opens the package but builds no FileIo; the tool reads and writes its entries
        /// itself.
        /// </summary>
        public bool ForceOpen { get; protected set; }
        /// <summary>
        /// Byte order of the FileIo the host builds.
        /// </summary>
        public EndianStyle EndianStyle { get; set; }
        public FileChoosingModes FileChoosingMode { get; set; }
        public string FileChoosingName { get; set; }

        public Package Package { get; set; }
        public CoreIO FileIo { get; private set; }

        /// <summary>
        /// Called by the Framework when the FileIo has been initialized
        /// </summary>
        public virtual void AfterOpen()
        {
        }

        /// <summary>
        /// Called by the Framework right before the FileIo is closed and after .Save_Click
        /// </summary>
        public virtual void BeforeSave()
        {
        }

        /// <summary>
        /// Lets a tool refuse a package of its title that lacks the files it needs.
        /// </summary>
        public virtual bool VerifyPackage(Package package)
        {
            return true;
        }

        /// <summary>
        /// Reads the entry into a new FileIo; Save writes FileIo back into this entry.
        /// </summary>
        public void SetFileIo(Entry entry, EndianStyle endianStyle)
        {
            FileIo = new CoreIO(Package.Filesystem.GetFileData(entry.Path), endianStyle);
            fileIoPath = entry.Path;
        }

        /// <summary>
        /// Opens the package for the tool, reads its file and runs AfterOpen.
        /// </summary>
        internal void Open(Package package)
        {
            Package = package;
            package.Open();

            if (!ForceOpen)
            {
                Entry entry = null;
                if (FileChoosingMode == FileChoosingModes.ByName)
                {
                    entry = package.Filesystem.GetEntry(FileChoosingName);
                    if (entry == null)
                        throw new Exception("The file \"" + FileChoosingName + "\" was not found in this package.");
                }
                else
                {
                    foreach (Entry e in package.Filesystem.GetEntries(""))
                    {
                        if (!e.IsFolder)
                        {
                            entry = e;
                            break;
                        }
                    }
                    if (entry == null)
                        throw new Exception("This package holds no files.");
                }
                SetFileIo(entry, EndianStyle);
            }

            AfterOpen();
        }

        /// <summary>
        /// Runs BeforeSave, writes FileIo back into its entry and saves the package.
        /// </summary>
        protected internal void Save()
        {
            BeforeSave();

            if (!ForceOpen && FileIo != null)
                Package.Filesystem.SetFileData(fileIoPath, FileIo.ToArray());

            Package.Save();
            Package.Close();
        }

        public int CompareTo(Tool other)
        {
            return string.Compare(ToolName, other.ToolName, StringComparison.OrdinalIgnoreCase);
        }
    }
}
