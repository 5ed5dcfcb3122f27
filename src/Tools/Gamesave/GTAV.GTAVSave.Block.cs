/*
 * Holds one save block as loaded: its 32-bit ID, its size counting the 8-byte header, and its body
 * bytes.
 */
namespace Modio.Tools.Gamesave
{
    partial class GTAV
    {
        partial class GTAVSave
        {
            public struct Block
            {
                #region Fields

                public uint ID;
                public int size;
                public byte[] data;

                #endregion Fields
            }
        }
    }
}
