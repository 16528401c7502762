using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// An informational object holding sync result details.
    /// </summary>
    internal sealed class DisplayResultSet : DynamicValueSolmetorResultSet
    {
    }
}
