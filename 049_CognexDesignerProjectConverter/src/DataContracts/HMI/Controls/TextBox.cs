#pragma warning disable SA1402 // FileMayOnlyContainASingleType
#pragma warning disable SA1649 // FileNameMustMatchTypeName

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.Controls
{
    /// <summary>The text box.</summary>
    public class TextBox
    {
        /// <summary>The touch pad popup behavior.</summary>
        public enum PopupBehavior
        {
            /// <summary>
            /// Do not show a popup keypad.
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
