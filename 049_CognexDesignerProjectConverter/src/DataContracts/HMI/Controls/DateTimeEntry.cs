#pragma warning disable SA1402 // FileMayOnlyContainASingleType
#pragma warning disable SA1649 // FileNameMustMatchTypeName

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.Controls
{
    /// <summary>The date time entry.</summary>
    public class DateTimeEntry
    {
        /// <summary>The popup behavior.</summary>
        public enum PopupBehavior
        {
            /// <summary>
            /// Do not show a popup date chooser.
            /// </summary>
            None,

            /// <summary>
            /// Show the popup on a single click.
            /// </summary>
            SingleClick,

            /// <summary>
            /// Make me a double-click popup behavior.
            /// </summary>
            DoubleClick
        }
    }
}
