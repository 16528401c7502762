/*
 * Holds one row of the permissions dialog: the tool's group, its name, the assigned privilege UID
 * and its cell location.
 */
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.EZBuilderView.UserAccess
{
	public class ToolPermissionsItem
	{
		public string GroupName { get; set; }
		public string Name { get; set; }
		public string UID { get; set; }
		public SolmetorCellLocation Location { get; set; }
	}
}
