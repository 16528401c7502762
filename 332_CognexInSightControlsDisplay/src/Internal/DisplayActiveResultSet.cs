using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Holds the currently displayed result set.  A result set is a read-only view of a sync result
    /// staged locally by the display controller.
    /// </summary>
    internal sealed class DisplayActiveResultSet : DynamicValueSolmetorResultSet
    {
    }
}
