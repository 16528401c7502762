/*
 * Declares an internal class whose only member is an empty constructor.
 */
using System.Windows.Forms;

namespace Cognex.VisionProUI.Controls.Implementation
{
    internal class GridViewEditingControlHelpers
    {
        public GridViewEditingControlHelpers()
            : base()
        {
        }
    }
}
