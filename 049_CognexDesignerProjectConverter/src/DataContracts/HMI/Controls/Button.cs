#pragma warning disable SA1402 // FileMayOnlyContainASingleType
#pragma warning disable SA1649 // FileNameMustMatchTypeName

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.Controls
{
    /// <summary>A button.</summary>
    public class Button
    {
        /// <summary>Specifies the display style of the button.</summary>
        public enum ButtonStyle
        {
            /// <summary>The normal.</summary>
            Normal,

            /// <summary>The flat.</summary>
            Flat
        }
    }
}
