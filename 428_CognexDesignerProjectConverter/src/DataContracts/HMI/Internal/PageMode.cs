using System.Runtime.Serialization;
using NLog;

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.Internal
{
    /// <summary>
    /// Provides selection of a page mode.
    /// </summary>
    [DataContractAttribute]
    public enum PageMode
    {
        /// <summary>
        /// A standard full screen page.
        /// </summary>
        [EnumMember]
        Standard,

        /// <summary>
        /// A modal popup page.
        /// </summary>
        [EnumMember]
        Popup,

        /// <summary>
        /// A modeless popup page.
        /// </summary>
        [EnumMember]
        MoveablePopup
    }
}
