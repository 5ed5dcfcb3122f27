/*
 * Reads a few header fields from a package to tell whether it carries one of three recognized
 * signature kinds and, if so, its content kind, title id as hex, description and title name. Every
 * constructor goes through Read, which seeks to fixed offsets from the start and then puts the
 * stream back where the caller left it.
 */
using Modio.Core.IO;

namespace Modio.Core.Xbox.STFSBackend
{
    public class QuickPackageInfo
    {
        private bool isValid;
        private PackageTypes packageType;
        private ContentTypes contentType;
        private string titleId = "00000000";
        private string details = "";
        private string titleName = "";

        public bool IsValidPackage
        {
            get { return isValid; }
        }

        public string TitleId
        {
            get { return titleId; }
        }

        public string Details
        {
            get { return details; }
        }

        public string TitleName
        {
            get { return titleName; }
        }

        public PackageTypes PackageType
        {
            get { return packageType; }
        }

        public ContentTypes ContentType
        {
            get { return contentType; }
        }

        /// <summary>
        /// A byte array is wrapped as big-endian, the byte order the header fields are read in.
        /// </summary>
        public QuickPackageInfo(byte[] data)
            : this(new CoreIO(data, EndianStyle.BigEndian)) { }

        public QuickPackageInfo(CoreIO io)
        {
            Read(io.Reader);
        }

        public QuickPackageInfo(EndianReader reader)
        {
            Read(reader);
        }

        void Read (EndianReader io)
        {
            long BasePosition = io.BaseStream.Position;

            // The kind is always read from offset 0, whatever the caller's position.
            io.BaseStream.Position = 0;

            packageType = (PackageTypes)io.ReadUInt32();

            if (packageType != PackageTypes.Console_Signed
                && packageType != PackageTypes.LIVE_Signed
                && packageType != PackageTypes.PIRS_Signed)
            {
                // An unrecognized kind returns here with the other fields at their defaults,
                // "00000000" and empty strings, and because the position restore below is not
                // reached, the stream stays just past the first four bytes.
                isValid = false;
                return;
            }

            isValid = true;

            io.BaseStream.Position = 0x344;
            contentType = (ContentTypes)io.ReadUInt32();

            io.BaseStream.Position = 0x360;
            titleId = io.ReadBytes(4).ToHexString();

            io.BaseStream.Position = 0x411;
            details = io.ReadUnicodeString(100);

            io.BaseStream.Position = 0x1691;
            titleName = io.ReadUnicodeString(64);

            io.BaseStream.Position = BasePosition;

            // For profiles the description is passed through the profile manager's GetGamertag
            // when a manager is set; otherwise the text read from the header stays.
            if (contentType == ContentTypes.Profile && Globals.ProfileManager != null)
                details = Globals.ProfileManager.GetGamertag(details);
        }
    }
}
