/*
 * Numeric up-down control with no behavior beyond the standard NumericUpDown.
 */
using System.Windows.Forms;

namespace Modio.Core.Controls
{
    class CoreNumericUpDown : NumericUpDown
    {
       
    }
}
