/*
 * Builds the editor tool, passing the base class an id string, a display string, false and
 * game.sav, then creating its controls.
 */
using System.Drawing.Design;
using System.Windows.Forms;

using Modio;
using Modio.Extensions;
using Modio.Core.Controls;
using Modio.Core.IO;

namespace Modio.Tools.Gamesave
{
    public partial class CharlieMurder : Tool
    {
        public CharlieMurder() : base("58410B83", "Charlie Murder", false, "game.sav") { InitializeComponent(); }
    }
}
