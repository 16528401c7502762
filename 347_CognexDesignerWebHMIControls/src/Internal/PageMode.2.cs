/*
 * Lists standard, popup and moveable popup page modes for data contract serialization.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.WebHMI.Controls.Internal
{
    [DataContract]
    public enum PageMode
    {
        [EnumMember]
        Standard,

        [EnumMember]
        Popup,

        [EnumMember]
        MoveablePopup
    }
}
