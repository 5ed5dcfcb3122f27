/*
 * Unpacks and decrypts a racing save and exposes its racer and cop credit balances. The
 * constructor takes the data1 payload from the MC02 wrapper and reads a four-byte value that it
 * compares with a CRC32. It then Blowfish-decrypts the bytes up to a run of ten zero bytes, drops
 * the last four decrypted bytes and deserializes the rest with Json.NET. The credit properties and
 * GetC/SetC all read and change that one deserialized stat tree.
 */
using System;
using System.Linq;
using Modio.Core;
using Modio.Core.IO;
using Modio.Core.Controls;
using Newtonsoft.Json;
using Modio.Core.Classes;
using System.IO;
using System.Windows.Forms;

namespace Modio.Tools.Gamesave
{
    public partial class NeedForSpeedRivals : Tool
    {
        /// <summary>
        /// Stays null until AfterOpen builds it from the opened file.
        /// </summary>
        NeedForSpeedRivalsSave save;

        public NeedForSpeedRivals() : base("454109C6", "Need For Speed: Rivals", false)
        {
            InitializeComponent();
        }


        #region Classes

        public class NeedForSpeedRivalsSave
        {
            private const string key = "2391F201B36C85E81B1272D690FFA545";

            /// <summary>
            /// Root of the deserialized JSON; every property and lookup below reads or replaces
            /// entries in its T_USERSTATCONTAINERS array.
            /// </summary>
            private NFSCONTAINER userContainer;

            #region Constructor (s)

            public NeedForSpeedRivalsSave(CoreIO io)
            {
                // The whole opened file goes to MC02, and only its data1 payload is used from here
                // on, read big-endian.
                MC02 container = new MC02(io.ToArray());
                CoreIO savedata = new CoreIO(container.data1, EndianStyle.BigEndian);

                //save it to edit it with after editing
                File.WriteAllBytes(Misc.DesktopPath + "/savefile enc.txt", container.data1);

                // The first four payload bytes are kept for the CRC32 comparison below; reading
                // them also moves the reader past them.
                byte[] arr = savedata.Reader.ReadBytes(4);
                byte[] arr2 = new byte[4];

                // Searches from the current position for ten zero bytes and takes the first hit as
                // the end of the encrypted block.
                long SIZE = savedata.Reader.Find(new byte[10], EndianReader.FindOrigin.Current, 1)[0];
                // If Find returns an absolute offset, subtracting the four bytes already read
                // makes the read stop just before the zero run; a run at 0x104 gives 0x100 bytes
                // read from offset 4.
                byte[] dencData = savedata.Reader.ReadBytes((int)SIZE - 04);
                // Decrypts with the fixed key above after it is converted from hex to bytes.
                byte[] plainData = dencData.BlowfishDecrypt(key.HexStringToBytes());

                arr2 = plainData.CRC32();

                // The result is only shown as True or False, and loading goes on even when the
                // values differ.
                MessageBox.Show(arr2.SequenceEqual(arr).ToString());

                // Removes the last four decrypted bytes, so 200 decrypted bytes leave 196 for the
                // text parse.
                plainData = plainData.Get(0, plainData.Length - 4);
                File.WriteAllBytes(Misc.DesktopPath + "/savefile dec.txt", plainData);

                string json = plainData.ToASCIIString();
                // Json.NET throws here if the text is not valid JSON, so a bad key or a wrong cut
                // ends the constructor.
                userContainer = JsonConvert.DeserializeObject<NFSCONTAINER>(json);
            }

            #endregion

            #region Properties

            /// <summary>
            /// Returns -1 when no stat container is tagged RacerCredits. Otherwise it parses the
            /// first entry's V, which throws if S is empty or V is not an integer.
            /// </summary>
            public int RacerCredits
            {
                get
                {
                    TUSERSTATCONTAINER container = GetC("RacerCredits");
                    if (container == null)
                        return -1;

                    return int.Parse(container.S[0].V);
                }
                set
                {
                    // When the container is missing, the setter does nothing.
                    TUSERSTATCONTAINER container = GetC("RacerCredits");
                    if (container != null)
                        container.S[0].V = value.ToString();
                }
            }
            public int CopCredits
            {
                get
                {
                    TUSERSTATCONTAINER container = GetC("CopCredits");
                    if (container == null)
                        return -1;

                    return int.Parse(container.S[0].V);
                }
                set
                {
                    TUSERSTATCONTAINER container = GetC("CopCredits");
                    if (container != null)
                        container.S[0].V = value.ToString();
                }
            }

            #endregion


            #region Class (es)

            public class NFSCONTAINER
            {
                [JsonProperty("T_SAVEFILEVERSION")]
                public string T_SAVEFILEVERSION { get; set; }
                [JsonProperty("T_TIMESTAMP")]
                public string T_TIMESTAMP { get; set; }
                [JsonProperty("T_USERSTATCONTAINERS")]
                public TUSERSTATCONTAINER[] T_USERSTATCONTAINERS { get; set; }
            }

            public class TUSERSTATCONTAINER
            {
                [JsonProperty("E")]
                public string E { get; set; }
                [JsonProperty("C")]
                public string C { get; set; }
                [JsonProperty("S")]
                public S[] S { get; set; }
            }

            public class S
            {
                [JsonProperty("N")]
                public string N { get; set; }
                [JsonProperty("A")]
                public string A { get; set; }
                [JsonProperty("T")]
                public string T { get; set; }
                [JsonProperty("V")]
                public string V { get; set; }
            }

            #endregion


            #region Get, Set Function(s)

            /// <summary>
            /// Scans from the start and returns the first container whose C matches exactly, or
            /// null when none does.
            /// </summary>
            public TUSERSTATCONTAINER GetC(string needle)
            {
                for (int i = 0; i < userContainer.T_USERSTATCONTAINERS.Length; i++)
                    if (userContainer.T_USERSTATCONTAINERS[i].C == needle)
                        return userContainer.T_USERSTATCONTAINERS[i];

                return null;
            }

            /// <summary>
            /// Replaces every container whose C matches, not just the first; if none matches,
            /// nothing changes.
            /// </summary>
            public void SetC(string needle, TUSERSTATCONTAINER stats)
            {
                for (int i = 0; i < userContainer.T_USERSTATCONTAINERS.Length; i++)
                    if (userContainer.T_USERSTATCONTAINERS[i].C == needle)
                        userContainer.T_USERSTATCONTAINERS[i] = stats;
            }

            #endregion
        }

        #endregion

    }
}
