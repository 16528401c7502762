namespace Cognex.InSight.IDE.Common.Authentication
{
	/// <summary>
	/// A user as the authentication screens hold it: name, password and access level.
	/// </summary>
	public class UserData
	{
		public string Username { get; }

		public string Password { get; }

		public UserClass AccessLevel { get; }

		public UserData(string username, string password, UserClass accessLevel)
		{
			this.Username = username ?? string.Empty;
			this.Password = password ?? string.Empty;
			this.AccessLevel = accessLevel;
		}
	}
}
