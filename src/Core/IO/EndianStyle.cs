namespace Modio.Core.IO
{
    /// <summary>
    /// Byte order of the numbers a reader or writer handles. Xbox 360 data is big endian.
    /// </summary>
    public enum EndianStyle
    {
        BigEndian,
        LittleEndian
    }
}
