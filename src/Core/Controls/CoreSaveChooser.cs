/*
 * Holds the navigation state the grid handlers share: the chosen recent title, device profile and
 * title, and the right-clicked item, with -1 meaning none.
 */
using System.Drawing.Drawing2D;
using System.Media;
using Modio.Core;
using Modio.Core.IO;
using Modio.Core.Xbox.STFSBackend;
using System.ComponentModel;
using System.Windows.Forms;
using Modio.Properties;

namespace Modio.Core.Controls
{
    /// <summary>
    /// A Gamesave chooser
    /// </summary>
    [DefaultEvent("FileChosen")]
    public partial class CoreSaveChooser : UserControl
    {
        // These are used for getting around an error
        // with extraction
        private int indexToUse = -1;

        // This is for holding the recently opened title id
        private string recentTitleId = "";

        // Device finder, for finding your target title
        private int deviceTitleIndex = -1;
        /// <summary>
        /// Grid index minus 2, because the device screens list the device item and Go Back first;
        /// for example, index 3 picks profile 1.
        /// </summary>
        private int deviceProfileIndex = -1;

        /// <summary>
        /// Set only for deviceFiles items past index 1; the delete handler subtracts 2 in the same
        /// way.
        /// </summary>
        private int _rightClickIndex = -1;
    }
}
