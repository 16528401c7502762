/*
 * Maps a serialized local user record (name, enabled flag, permission strings) to and from
 * UserData, turning the single access level into permission text and back through
 * UserClassConverter.
 */
using UserLevelMapping;
using System.Runtime.Serialization;

namespace Cognex.InSight.IDE.Common.Authentication
{
	/// <summary>
	/// AsUserData relies on this declaration order: when several permissions are present, the one
	/// with the lower value wins.
	/// </summary>
	public enum UserClass
	{
		Full,
		Protected,
		Locked,
		None
	}

	[DataContract(Name = "User")]
	public class CogUserLocalUserInfo
	{
		private string _Username;

		private bool _Enabled;

		private string[] _Permissions;

		[DataMember(Name = "name")]
		public string Username
		{
			get
			{
				return this._Username;
			}
			set
			{
				this._Username = (value ?? string.Empty);
			}
		}

		[DataMember(Name = "enabled")]
		public bool Enabled
		{
			get
			{
				return this._Enabled;
			}
			set
			{
				this._Enabled = value;
			}
		}

		[DataMember(Name = "permissions")]
		public string[] Permissions
		{
			get
			{
				return this._Permissions;
			}
			set
			{
				this._Permissions = (value ?? new string[0]);
			}
		}

		/// <summary>
		/// DataContractSerializer does not run constructors, so deserialized instances keep field
		/// defaults, and Permissions stays null if it is absent.
		/// </summary>
		public CogUserLocalUserInfo()
		{
			this.Enabled = true;
		}

		public CogUserLocalUserInfo(UserData user)
		{
			this.Username = user.Username;
			this.Enabled = true;
			this.Permissions = new string[]
			{
				UserClassConverter.FormatUserClass(user.AccessLevel)
			};
		}

		public UserData AsUserData()
		{
			// Starts at None, the highest value. For example, [Locked, Full] yields Full, and an
			// empty permission list yields None.
			UserClass accessLevel = UserClass.None;
			string[] permissions = this.Permissions ?? new string[0];
			int i = 0;
			while (i < permissions.Length)
			{
				UserClass localUserClassFromString = UserClassConverter.ParseUserClass(permissions[i]);
				if (localUserClassFromString < accessLevel)
				{
					accessLevel = localUserClassFromString;
				}
				i++;
			}
			return new UserData(this.Username, "", accessLevel);
		}
	}
}
