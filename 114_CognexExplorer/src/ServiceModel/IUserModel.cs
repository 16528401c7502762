using System.Net;

namespace Cognex.Explorer.ServiceModel
{
	/// <summary>
	/// Explorer models user of system.
	/// </summary>
	public interface IUserModel
	{
		/// <summary>
		/// User identifier.
		/// </summary>
		string UserName { get; }

		/// <summary>
		/// Obfuscated password.
		/// </summary>
		string Password { get; }

		/// <summary>
		/// Get a NetworkCredential with the current user name and password.
		/// </summary>
		NetworkCredential NetworkCredential { get; }
	}
}
