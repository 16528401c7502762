using Cognex.VisionView;
using Cognex.Telvaren.Framework;
using Cognex.Telvaren.Controls;

namespace Cognex.VisionView.Common
{
    /// <summary>
    ///     Descibes a network location.
    /// </summary>
    public struct TelvarenNetworkLocation
    {
        /// <summary>
        ///     The user name for accessing the network location.
        /// </summary>
        public string UserName;
        
        /// <summary>
        ///     The password for accessing the network location.
        /// </summary>
        public string Password;
        
        /// <summary>
        ///     The domain name for accessing the network location.
        /// </summary>
        public string Domain;

        /// <summary>
        ///     The name of the network location.
        /// </summary>
        public string Folder;

        /// <summary>
        ///     Indicates whether the network location refers to a local folder.
        /// </summary>
        public bool LocalFolder;

        /// <summary>
        ///     Specifies whether the images are stored on USB
        /// </summary>
        public bool SaveOnUSB;
    }
}
