/*
 * An Xbox 360 package (a save, a profile, other content) opened from a file. It is the STFS
 * engine with the header fields the program shows and edits. The constructor reads the header and
 * file table, so the fields stay readable after Close; Close only lets go of the file, and reads
 * and writes (through Filesystem too) open it again when needed. Setters change the fields in
 * memory and Save writes them: it writes the file table, the metadata, the hash tables (kept up
 * to date block by block) and the header hash. The signature is kept as it was: no signing key
 * ships with the program.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using Modio.Core.IO.Filesystems;
using Modio.Core.Xbox.STFSBackend;

namespace Modio.Core.Xbox
{
    public class Package : STFSContentPackage
    {
        private CoreFilesystem filesystem;

        /// <summary>
        /// Opens the package file; a file that is not a package is refused.
        /// </summary>
        public Package(string filename)
            : base(filename)
        {
            Filename = filename;
            if (!IsValid)
            {
                IO.Close();
                throw new InvalidDataException("\"" + filename + "\" is not an Xbox 360 package.");
            }
        }

        public string Filename { get; private set; }

        /// <summary>
        /// The files inside the package.
        /// </summary>
        public CoreFilesystem Filesystem
        {
            get
            {
                if (filesystem == null)
                {
                    filesystem = new STFSFilesystem(this);
                }
                return filesystem;
            }
        }

        public bool IsCon
        {
            get { return PackageType == PackageTypes.Console_Signed; }
        }

        public bool IsPEC
        {
            get { return PackageType == PackageTypes.Profile_Embedded_Content; }
        }

        public bool IsProfile
        {
            get { return MetaData.ContentType == ContentTypes.Profile; }
        }

        public bool IsGamesave
        {
            get { return MetaData.ContentType == ContentTypes.SavedGame; }
        }

        public bool IsFromGamesavesSharer
        {
            get { return GamesavesSharerId != ""; }
        }

        /// <summary>
        /// The title id as 8 hex digits.
        /// </summary>
        public string TitleId
        {
            get { return MetaData.TitleId.ToString("X8"); }
        }

        public string RawTitleName
        {
            get { return MetaData.TitleName; }
        }

        /// <summary>
        /// 16 hex digits; a shorter value is padded with zeros on the left.
        /// </summary>
        public string ProfileId
        {
            get { return MetaData.ProfileId.ToHexString(); }
            set { MetaData.ProfileId = ParseId(value, 8, "profile ID"); }
        }

        /// <summary>
        /// 40 hex digits; a shorter value is padded with zeros on the left.
        /// </summary>
        public string DeviceID
        {
            get { return MetaData.DeviceId.ToHexString(); }
            set { MetaData.DeviceId = ParseId(value, 0x14, "device ID"); }
        }

        /// <summary>
        /// The console id of the metadata, 10 hex digits.
        /// </summary>
        public string ConsoleID
        {
            get { return MetaData.ConsoleId.ToHexString(); }
            set { MetaData.ConsoleId = ParseId(value, 5, "console ID"); }
        }

        /// <summary>
        /// The display name (of the first locale).
        /// </summary>
        public string PackageDescription
        {
            get { return MetaData.DisplayName; }
            set { MetaData.DisplayName = value ?? ""; }
        }

        /// <summary>
        /// The package's thumbnail; a blank 64 by 64 image when it has none. A new image is stored
        /// as PNG.
        /// </summary>
        public Bitmap Image
        {
            get
            {
                try
                {
                    using (MemoryStream stream = new MemoryStream(MetaData.Thumbnail))
                    using (System.Drawing.Image image = System.Drawing.Image.FromStream(stream))
                    {
                        return image.ToBitmap();
                    }
                }
                catch (ArgumentException)
                {
                    return new Bitmap(64, 64);
                }
            }
            set
            {
                byte[] png = value.ToPngBytes();
                if (png.Length > MetaData.ThumbnailMaxSize)
                {
                    throw new ArgumentException("The image is too large for the package's thumbnail.");
                }
                MetaData.Thumbnail = png;
            }
        }

        /// <summary>
        /// The id of the shared save this package was downloaded (or uploaded) as; "" when none.
        /// It is kept as ASCII in the 0x28 bytes of padding at 0x3D5 in the metadata, which the
        /// console leaves zero.
        /// </summary>
        public string GamesavesSharerId
        {
            get
            {
                string id = Encoding.ASCII.GetString(MetaData.Padding);
                int end = id.IndexOf('\0');
                return end < 0 ? id : id.Substring(0, end);
            }
            set
            {
                byte[] id = Encoding.ASCII.GetBytes(value ?? "");
                if (id.Length > 0x28)
                {
                    throw new ArgumentException("The gamesaves sharer ID is too long.");
                }
                byte[] padding = new byte[0x28];
                Array.Copy(id, padding, id.Length);
                MetaData.Padding = padding;
            }
        }

        public void Open()
        {
            IO.Open();
        }

        public void Close()
        {
            IO.Close();
        }

        /// <summary>
        /// Writes the header fields and the file table; a closed package is closed again after.
        /// </summary>
        public override void Save()
        {
            bool wasOpen = IO.Opened;
            base.Save();
            IO.Writer.Flush();
            if (!wasOpen)
            {
                IO.Close();
            }
        }

        private static byte[] ParseId(string value, int length, string name)
        {
            string hex = (value ?? "").Trim().PadLeft(length * 2, '0');
            if (hex.Length != length * 2)
            {
                throw new FormatException("The " + name + " must have " + (length * 2) + " hex digits.");
            }
            byte[] id = new byte[length];
            for (int i = 0; i < length; i++)
            {
                id[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return id;
        }
    }
}
