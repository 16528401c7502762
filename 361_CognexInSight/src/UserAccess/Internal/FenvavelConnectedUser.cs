/*
 * Builds a signed-in user from a directory search entry, reading the login, names and UID through
 * the FenvavelAccess controller. When a connection target is given, the constructor loads the
 * user's permissions and resolves a FenvavelUserLevel. For the three product IDs it matches the
 * permission whose EntityRef is the target; otherwise it uses the device whose physical ID
 * matches. Permission checks delegate to that level and answer false when no level was found. For
 * product targets, a one-shot timer calls LoginTimeout after the inactivity period, and
 * UserActivity restarts it.
 */
using System;
using System.DirectoryServices.Protocols;
using System.Threading;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.UserAccess.Internal
{
	internal class FenvavelConnectedUser : ISolmetorConnectedUser
	{
		private string _uid = string.Empty;
		private string _username = string.Empty;
		private string _firstname = string.Empty;
		private string _lastname = string.Empty;
		/// <summary>
		/// The switch is shared by every instance, and its TraceInfo level gates the permission
		/// dump in WriteTraceInfo.
		/// </summary>
		protected static System.Diagnostics.TraceSwitch _switch = new System.Diagnostics.TraceSwitch("FenvavelPermission", "Cognex Directory Service Permission Switch");
		private readonly Action _infoChangedEvt;
		private readonly TimeSpan _maxNoActivityTime;
		private readonly bool _created;
		private readonly Timer _logoutTimer;
		private readonly bool _isConnectedTo;
		private readonly FenvavelUserLevel _userLevel;
		private string _connectedTo = string.Empty;
		private DateTime _lastUserEvent;
		
		public FenvavelConnectedUser(FenvavelAccess controller, SearchResultEntry entry, string connectedTo = null)
		{
			// Empty delegates keep LoginTimeout and UserInfoChanged non-null, so they can be
			// invoked before any handler is attached.
			LoginTimeout = () => { };
			_infoChangedEvt += () => { };
			// _created stays false, so the Username, FirstName and LastName setters ignore every
			// assignment.
			_created = false;

			_username = controller.GetAttributeFirstValue(entry.Attributes[FenvavelAccess.UserLogin]);
			_firstname = controller.GetAttributeFirstValue(entry.Attributes[FenvavelAccess.UserGivenName]);
			_lastname = controller.GetAttributeFirstValue(entry.Attributes[FenvavelAccess.UserSurname]);
			_uid = controller.GetAttributeFirstValue(entry.Attributes[FenvavelAccess.CognexUID]);
			_isConnectedTo = !String.IsNullOrEmpty(connectedTo);
			if (_isConnectedTo)
			{
				var permProvider = new FenvavelConnectedUserController();
				_connectedTo = connectedTo;
				var permissions = permProvider.GetPermissions(controller, _username);
				if (connectedTo == FenvavelAccess.ISEProductID || connectedTo == FenvavelAccess.FENVAVELProductID || connectedTo == FenvavelAccess.CNSProductID)
				{
					_lastUserEvent = DateTime.Now;
					// The controller default applies unless the user level has a positive
					// LoginTimeout; a level without a timeout attribute stores -1 ms, which fails
					// the Ticks > 0 test.
					_maxNoActivityTime = controller.DefaultTimeout;

					var founddevperm = permissions.Find(x => x.EntityRef == connectedTo);
					if (founddevperm != null)
					{
						_userLevel = permProvider.GetUserLevelByID(controller, founddevperm.UserLevelRef);
						if (_userLevel != null)
						{
							if (_userLevel.LoginTimeout.Ticks > 0)
							{
								_maxNoActivityTime = _userLevel.LoginTimeout;
							}
						}
					}

					// A period of -1 ms disables repeats, so the callback fires once after
					// _maxNoActivityTime unless UserActivity pushes it back.
					_logoutTimer = new Timer((o) => LoginTimeout(), null, _maxNoActivityTime, TimeSpan.FromMilliseconds(-1));
				}
				else
				{

					// Other targets are treated as device physical IDs and matched ordinally,
					// ignoring case. No match leaves _userLevel null, and this branch creates no
					// timer and leaves the inactivity time at zero.
					var dev = controller.Devices.GetDevice(d => String.Compare(connectedTo, d.PhysicalID, StringComparison.OrdinalIgnoreCase) == 0);
					if (dev != null)
					{
						_userLevel = permProvider.GetDeviceLevel(controller, dev, permissions);
					}
				}
			}
			WriteTraceInfo();
		}

		public string Username
		{
			get { return _username; }
			set
			{
				if (_created)
				{
					_username = value;
				}
			}
		}

		public string FirstName
		{
			get { return _firstname; }
			set
			{
				if (_created)
				{
					_firstname = value;
				}
			}
		}

		public string LastName
		{
			get { return _lastname; }
			set
			{
				if (_created)
				{
					_lastname = value;
				}
			}
		}
		public bool FenvavelUser
		{
			get { return true; }
		}
		public string UserLevel
		{
			get { return _userLevel != null ? _userLevel.Name : null; }

		}
		public bool HasAnyModifyPermissions
		{
			get
			{
				return (_userLevel != null && _userLevel.PrivilegesModify.Count > 0);
			}
		}

		public bool HasModifyPermission(string permission)
		{
			// The ID is cleaned first here, as it is in HasVisiblePermission.
			var p = SolmetorPermissionDefinitions.CleanVirtualPermission(permission);
			return (_userLevel != null && _userLevel.HasModifyPermission(p));
		}

		public void UserActivity()
		{
			_lastUserEvent = DateTime.Now;
			// Without a timer (device target or no target), only the timestamp changes.
			if (_logoutTimer != null)
			{
				_logoutTimer.Change(_maxNoActivityTime, TimeSpan.FromMilliseconds(-1));
			}
		}

		public TimeSpan GetTimeToLogOut()
		{
			// For example, last activity at 10:00 with a 15-minute limit gives 10 minutes at
			// 10:05, and anything past 10:15 clamps to zero. With a zero limit, the result is
			// always zero.
			var diff = _lastUserEvent + _maxNoActivityTime - DateTime.Now;
			diff = (diff.Ticks > 0) ? diff : TimeSpan.Zero;
			return diff;
		}

		public Action LoginTimeout { get; set; }
		public Action UserInfoChanged
		{
			get { return _infoChangedEvt; }
		}
		public bool ConnectedToServer { get { return true; } }
		public bool HasAnyVisiblePermissions
		{
			get { return (_userLevel != null && _userLevel.PrivilegesView.Count > 0); }
		}

		public bool HasVisiblePermission(string permission)
		{
			var p = SolmetorPermissionDefinitions.CleanVirtualPermission(permission);
			return (_userLevel != null && _userLevel.HasVisiblePermission(p));
		}
		/// <summary>
		/// Traces each defined permission that the user may modify. The catch swallows any
		/// exception, so a tracing failure does not escape the constructor.
		/// </summary>
		protected void WriteTraceInfo()
		{
			try
			{
				if (_switch.TraceInfo)
				{
					System.Diagnostics.Trace.WriteLine("FenvavelConnectedUser (" + UserLevel + ") created with permissions:", _switch.DisplayName);
					System.Diagnostics.Trace.Indent();
					foreach (var per in SolmetorPermissionDefinitions.ArrayOfEveryPermission)
					{
						if (HasModifyPermission(per))
						{
							System.Diagnostics.Trace.WriteLine(per, _switch.DisplayName);
						}
					}
					System.Diagnostics.Trace.Unindent();
				}
			}
			catch { }
		}
	}
}
