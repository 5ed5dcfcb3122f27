/*
 * Reads the shell's icon for a file extension or for a folder through SHGetFileInfo, asking only
 * by name and attributes so no file has to exist. Where shell32 or user32 is missing (Mono on
 * Linux), or the shell has no icon, the answer is null and the caller decides what to show.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Modio.Core.Windows.OSIcon
{
    public static class IconReader
    {
        /// <summary>
        /// The values are the shell's SHGFI_LARGEICON (32x32) and SHGFI_SMALLICON (16x16) flags.
        /// </summary>
        public enum IconSize
        {
            Large = 0x0,
            Small = 0x1
        }

        private const uint SHGFI_ICON = 0x100;
        private const uint SHGFI_USEFILEATTRIBUTES = 0x10;
        private const uint FILE_ATTRIBUTE_DIRECTORY = 0x10;
        private const uint FILE_ATTRIBUTE_NORMAL = 0x80;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// The pixel size of each IconSize.
        /// </summary>
        public static Size GetPixelSize(IconSize size)
        {
            return size == IconSize.Small ? new Size(16, 16) : new Size(32, 32);
        }

        /// <summary>
        /// The icon the shell shows for files with this extension (".txt"), or null.
        /// </summary>
        public static Icon GetFileIcon(string extension, IconSize size)
        {
            return GetIcon(extension, FILE_ATTRIBUTE_NORMAL, size);
        }

        /// <summary>
        /// The icon the shell shows for a closed folder, or null.
        /// </summary>
        public static Icon GetFolderIcon(IconSize size)
        {
            return GetIcon("folder", FILE_ATTRIBUTE_DIRECTORY, size);
        }

        private static Icon GetIcon(string path, uint attributes, IconSize size)
        {
            try
            {
                SHFILEINFO info = new SHFILEINFO();
                SHGetFileInfo(path, attributes, ref info, (uint)Marshal.SizeOf(info), SHGFI_ICON | SHGFI_USEFILEATTRIBUTES | (uint)size);
                if (info.hIcon == IntPtr.Zero)
                    return null;

                // The clone owns its own copy, so the shell's handle can be released at once.
                Icon icon = (Icon)Icon.FromHandle(info.hIcon).Clone();
                DestroyIcon(info.hIcon);
                return icon;
            }
            catch (EntryPointNotFoundException) { }
            catch (DllNotFoundException) { }
            return null;
        }
    }
}
