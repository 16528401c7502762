using System.Security.Principal;

using Cognex.InSight.UserAccess;

namespace Cognex.InSight.Controls
{
	/// <summary>
	/// Represents a group node of a Cognex Access Control Server in a NetworkTreeView.
	/// </summary>
	public class NetworkTreeFENVAVELGroupNode : NetworkTreeNode
	{
        public NetworkTreeFENVAVELGroupNode(string groupName)
            : base(groupName)
        { }

        public override void RefreshImage(bool useLargeImage, bool isViewShowing)
        {
            // Group nodes always use image 3, whatever the size or visibility arguments are.
            ImageIndex = 3;
        }
	}
}
