/*
 * Lists page display modes; each value's EnumMember attribute includes it in data contract
 * serialization.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.HMI.Internal
{
    public enum PageMode
    {
        [EnumMember]
        Standard = 0,
        [EnumMember]
        Popup = 1,
        [EnumMember]
        MoveablePopup = 2
    }
}
