using Cognex.InSight.UserAccess.Internal;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.UserAccess {
	/// <summary>
	/// This implements a view item for the list of privileges in a tool.
	/// </summary>
	public class ToolPrivilegeDisplayItem {
		private
		readonly SolmetorPrivilege mPrivilege;

		/// <summary>
		/// Gets the unique ID of the underlying privilege.
		/// </summary>
		public string UID { get { return mPrivilege == null ? "" : mPrivilege.UID; } }

		/// <summary>
		/// Gets the localized name of the underlying privilege, or a
		/// localized string for "None".
		/// </summary>

		public string Name {
			get {
				// A null privilege stands for no privilege and shows the localized "None" text;
				// description behaves the same.
				return mPrivilege == null ?
					Resources.EZBuilderView.None :
					mPrivilege.GetBestLocalizedName (null);
			}
		}
		/// <summary>
		/// Gets the localized description of the underlying privilege.
		/// </summary>
		public string Description {
			get {
				return mPrivilege == null ?
					Resources.EZBuilderView.None :
					mPrivilege.GetBestLocalizedDescription (null);
			}
		}

		/// <summary>
		/// Constructs a privilege display item.
		/// </summary>
		/// <param name="privilege">The underlying privilege instance.</param>
		public
		ToolPrivilegeDisplayItem(SolmetorPrivilege privilege) {
			mPrivilege = privilege;
		}
	}
}
