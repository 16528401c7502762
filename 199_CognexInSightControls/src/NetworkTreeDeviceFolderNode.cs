using Cognex.Explorer;

namespace Cognex.InSight.Controls
{
    /// <summary>
    /// A tree node representing a folder
    /// </summary>
    public class NetworkTreeDeviceFolderNode : NetworkTreeNode
    {
        /// <summary>
        /// Set only in the constructor; Text is taken from its DisplayName then and isn't updated
        /// afterward.
        /// </summary>
        private readonly ISolmetorDeviceFileInfo mInfo;

        /// <summary>
        /// Construct a new instance w/ the given file info
        /// </summary>
        /// <param name="info">File info</param>
        public NetworkTreeDeviceFolderNode(ISolmetorDeviceFileInfo info)
        {
            mInfo = info;
            // A null info throws here.
            Text = mInfo.DisplayName;
        }

        /// <summary>
        /// Readonly property that returns the file information associated with this file
        /// </summary>
        public ISolmetorDeviceFileInfo FileInfo
        {
            get { return mInfo; }
        }
    }
}
