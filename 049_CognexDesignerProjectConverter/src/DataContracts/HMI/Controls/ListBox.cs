#pragma warning disable SA1402 // FileMayOnlyContainASingleType
#pragma warning disable SA1649 // FileNameMustMatchTypeName

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.Controls
{
    /// <summary>The list box.</summary>
    public class ListBox
    {
        /// <summary>The display mode.</summary>
        public enum DisplayMode
        {
            /// <summary>
            /// The list.
            /// </summary>
            List, 

            /// <summary>
            /// The drop down.
            /// </summary>
            DropDown
        }
    }
}
