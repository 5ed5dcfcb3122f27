/*
 * The kinds of package (the magic at offset 0) and the content types a package's metadata names
 * (the value at 0x344).
 */
namespace Modio.Core.Xbox.STFSBackend
{
    public enum PackageTypes
    {
        /// <summary>"CON ": signed by a console.</summary>
        Console_Signed = 0x434F4E20,
        /// <summary>"LIVE": signed for Xbox LIVE.</summary>
        LIVE_Signed = 0x4C495645,
        /// <summary>"PIRS": signed for content outside Xbox LIVE.</summary>
        PIRS_Signed = 0x50495253,
        /// <summary>
        /// Content embedded in a profile. It has no magic: it starts with a console certificate,
        /// whose first two bytes hold the certificate size 0x1A8, so only the high 16 bits of the
        /// first word are compared.
        /// </summary>
        Profile_Embedded_Content = 0x01A80000,
    }

    public enum ContentTypes
    {
        None = 0,
        SavedGame = 0x1,
        Marketplace = 0x2,
        Publisher = 0x3,
        IPTVDVR = 0xFFD,
        Xbox360Title = 0x1000,
        IPTVPauseBuffer = 0x2000,
        XNACommunity = 0x3000,
        InstalledXbox360Title = 0x4000,
        XboxTitle = 0x5000,
        SocialTitle = 0x6000,
        SystemUpdateStoragePack = 0x8000,
        AvatarAsset = 0x9000,
        Profile = 0x10000,
        GamerPicture = 0x20000,
        ThematicSkin = 0x30000,
        Cache = 0x40000,
        StorageDownload = 0x50000,
        XboxSavedGame = 0x60000,
        XboxDownload = 0x70000,
        GameDemo = 0x80000,
        Video = 0x90000,
        GameTitle = 0xA0000,
        Installer = 0xB0000,
        GameTrailer = 0xC0000,
        Arcade = 0xD0000,
        XNA = 0xE0000,
        LicenseStore = 0xF0000,
        Movie = 0x100000,
        TV = 0x200000,
        MusicVideo = 0x300000,
        Promotional = 0x400000,
        PodcastVideo = 0x500000,
        ViralVideo = 0x600000,
    }
}
