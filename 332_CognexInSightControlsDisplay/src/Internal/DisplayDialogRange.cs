using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Indicates the overridden range usually reserved for displaying dialogs.
    /// </summary>
    internal sealed class DisplayDialogRange : DynamicValueSolmetorCellRange
    {
        /// <summary>
        /// True if the display is in dialog mode.
        /// </summary>
        public bool IsDialogMode
        {
            // An empty dialog range means dialog mode is off; any non-empty range turns it on.
            get { return !this.Value.IsEmpty; }
        }
    }
}
