/*
 * Represents a user level read from a directory entry: its name, UID, optional login timeout and
 * two privilege lists resolved from path attributes through the controller. The view list falls
 * back to the controller's PrivilegeRoot when no path resolves, while the modify list may stay
 * empty. Permission checks first compare the ID with each listed privilege's UID, then search
 * beneath each one through GetPrivilege. The fields are marked for data-contract serialization.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.Protocols;
using System.Runtime.Serialization;

namespace Cognex.InSight.UserAccess.Internal
{
	[DataContract(Name = "FenvavelUserLevel", Namespace = "Cognex.InSight.UserAccess.Internal")]
	internal class FenvavelUserLevel : ISolmetorUserLevel
	{
		public static string UserLevelsOU = "ou=UserLevelDirectory";
		public static string UserLevelObjectClass = "cognexUserLevel";
		public static string NameCN = "cn";
		public static string PrivilegePathVisible = "cognexPrivilegePathVisible";
		public static string PrivilegePathModify = "cognexPrivilegePathModify";
		[DataMember]
		private readonly TimeSpan _loginTimeout;
		[DataMember]
		private readonly string _uid;
		[DataMember]
		private readonly bool _created;
		[DataMember]
		private string _name;
		[DataMember]
		private readonly List<FenvavelPrivilege> _viewPrivileges;
		[DataMember]
		private readonly List<FenvavelPrivilege> _modifyPrivileges;
		public TimeSpan LoginTimeout
		{
			get { return _loginTimeout; }
		}

		public FenvavelUserLevel(FenvavelAccess controller, SearchResultEntry entry)
		{
			_created = false;
			_name = controller.GetAttributeFirstValue(entry.Attributes[NameCN]);
			_uid = controller.GetAttributeFirstValue(entry.Attributes[FenvavelAccess.CognexUID]);
			var loginTimeout = controller.GetAttributeFirstValue(entry.Attributes[FenvavelAccess.CognexLoginTimeout]);
			// -1 ms marks the absence of a timeout; FenvavelConnectedUser only uses values with
			// positive ticks.
			_loginTimeout = TimeSpan.FromMilliseconds(-1);
			if (!String.IsNullOrEmpty(loginTimeout))
			{
				_loginTimeout = TimeSpan.FromMinutes(Convert.ToDouble(loginTimeout));
			}


			//Visible Controls
			var viewPrivPathAttrib = entry.Attributes[PrivilegePathVisible];
			var viewPrivPaths = (viewPrivPathAttrib != null) ? controller.GetAttributeValues(viewPrivPathAttrib) : new List<string>();
			_viewPrivileges = new List<FenvavelPrivilege>();

			foreach (var privpath in viewPrivPaths)
			{
				// Paths that FindPrivilegeByPath cannot resolve are skipped without error.
				var viewPriv = controller.FindPrivilegeByPath(privpath);
				if (viewPriv != null)
				{
					_viewPrivileges.Add(viewPriv);
				}
			}

			// When no view path resolves, the list defaults to the controller's PrivilegeRoot, so
			// HasAnyVisiblePermissions on a connected user is then true.
			if (_viewPrivileges.Count == 0)
			{
				_viewPrivileges.Add(controller.PrivilegeRoot);
			}

			//Modify Controls
			var modifyPrivPathAttrib = entry.Attributes[PrivilegePathModify];
			var modifyPrivPaths = (modifyPrivPathAttrib != null) ? controller.GetAttributeValues(modifyPrivPathAttrib) : new List<string>();
			// There is no fallback for modify, so with no resolvable paths HasModifyPermission
			// returns false for any ID.
			_modifyPrivileges = new List<FenvavelPrivilege>();
			foreach (var privpath in modifyPrivPaths)
			{
				var modPriv = controller.FindPrivilegeByPath(privpath);
				if (modPriv != null)
				{
					_modifyPrivileges.Add(modPriv);
				}
			}
		}

		internal string UID { get { return _uid; } }

		public string Name
		{
			get { return _name; }
			set
			{
				if (_created)
				{
					_name = value;
				}
			}
		}

		/// <summary>
		/// Each access builds a new list cast to the interface, so callers that add or remove items
		/// do not change the level's own lists.
		/// </summary>
		public List<ISolmetorPrivilege> PrivilegesView { get { return _viewPrivileges.ConvertAll(o => (ISolmetorPrivilege)o); } }
		public List<ISolmetorPrivilege> PrivilegesModify { get { return _modifyPrivileges.ConvertAll(o => (ISolmetorPrivilege)o); } }

		internal bool HasVisiblePermission(string id)
		{
			// The exact, case-sensitive UID match on listed privileges comes first; only then is
			// each privilege's subtree searched, stopping at the first hit.
			var contains = _viewPrivileges.Exists(p => p.UID == id);
			if (!contains)
			{
				foreach (FenvavelPrivilege priv in _viewPrivileges)
				{
					contains = priv.GetPrivilege(id) != null;
					if (contains)
					{
						break;
					}
				}
			}
			return contains;
		}
		internal bool HasModifyPermission(string id)
		{
			// Uses the same two-step lookup as HasVisiblePermission, applied to the modify list.
			var contains = _modifyPrivileges.Exists(p => p.UID == id);
			if (!contains)
			{
				foreach (FenvavelPrivilege priv in _modifyPrivileges)
				{
					contains = priv.GetPrivilege(id) != null;
					if (contains)
					{
						break;
					}
				}
			}
			return contains;
		}
	}
}
