/*
 * Declares a custom grid event handler delegate and a three-value filter mode enumeration.
 */
using System.Windows.Forms;

namespace Cognex.InSight.Controls.UI
{
    public delegate void GridViewCustomEventHandler(object sender, GridViewCustomEventArgs e);

    public enum GridViewFilterMode
    {
        None,
        Standard,
        Custom
    }
}
