/*
 * Collects shell icons into one ImageList per icon size, read through IconReader. The constructor
 * picks the sizes kept (small, large), whether folder and file-type icons may be added, and
 * whether a missing shell icon (always so under Mono on Linux) is replaced by a blank one, which
 * keeps every list the same length so one index names the same entry in each.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Modio.Core.Windows.OSIcon
{
    public class IconManager
    {
        private readonly bool folderIcons;
        private readonly bool fileIcons;
        private readonly bool blankWhenMissing;

        /// <summary>
        /// One ImageList for each size kept, indexed by the size.
        /// </summary>
        public Dictionary<IconReader.IconSize, ImageList> IImageList { get; private set; }

        /// <summary>
        /// Every size this manager keeps; pass it to AddFolder or AddEx to fill all lists.
        /// </summary>
        public IconReader.IconSize[] IconsSizeAllSupported
        {
            get { return new List<IconReader.IconSize>(this.IImageList.Keys).ToArray(); }
        }

        public IconManager(bool smallIcons, bool largeIcons, bool folderIcons, bool fileIcons, bool blankWhenMissing)
        {
            this.folderIcons = folderIcons;
            this.fileIcons = fileIcons;
            this.blankWhenMissing = blankWhenMissing;

            this.IImageList = new Dictionary<IconReader.IconSize, ImageList>();
            if (smallIcons)
                this.IImageList.Add(IconReader.IconSize.Small, CreateList(IconReader.IconSize.Small));
            if (largeIcons)
                this.IImageList.Add(IconReader.IconSize.Large, CreateList(IconReader.IconSize.Large));
        }

        private static ImageList CreateList(IconReader.IconSize size)
        {
            return new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = IconReader.GetPixelSize(size) };
        }

        /// <summary>
        /// Adds the folder icon in the given sizes.
        /// </summary>
        public void AddFolder(IconReader.IconSize[] sizes)
        {
            if (this.folderIcons)
                this.Add(sizes, size => IconReader.GetFolderIcon(size));
        }

        /// <summary>
        /// Adds the icon of a file type (".txt") in the given sizes.
        /// </summary>
        public void AddEx(string extension, IconReader.IconSize[] sizes)
        {
            if (this.fileIcons)
                this.Add(sizes, size => IconReader.GetFileIcon(extension, size));
        }

        private void Add(IconReader.IconSize[] sizes, System.Func<IconReader.IconSize, Icon> read)
        {
            foreach (IconReader.IconSize size in sizes)
            {
                ImageList list;
                if (!this.IImageList.TryGetValue(size, out list))
                    continue;

                Icon icon = read(size);
                if (icon != null)
                    list.Images.Add(icon);
                else if (this.blankWhenMissing)
                    list.Images.Add(new Bitmap(list.ImageSize.Width, list.ImageSize.Height));
            }
        }
    }
}
