using System.Runtime.Serialization;

namespace Cognex.Designer.WebHMI.Controls.Internal {
    /// <summary>
    /// Determines if a page is displayed within an iFrame or
    /// if it is displayed within a Popup.
    /// </summary>
    public enum PageMode {
        /// <summary>
        /// Serialized by member name, so renaming a member changes its serialized value.
        /// </summary>
        [EnumMember]
        Standard,

        [EnumMember]
        Popup,

        [EnumMember]
        MoveablePopup,
    }
}
