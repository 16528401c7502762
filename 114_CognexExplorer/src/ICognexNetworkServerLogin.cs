namespace Cognex.Explorer
{
	/// <summary>
	/// Login information for a network server.
	/// </summary>
	public interface ICognexNetworkServerLogin
	{
		/// <summary>
		/// Address of the server.
		/// </summary>
		string HostAddress { get; set; }

		/// <summary>
		/// User name.
		/// </summary>
		string UserName { get; set; }

		/// <summary>
		/// True if the password should be saved.
		/// </summary>
		bool SavePassword { get; set; }

		/// <summary>
		/// Password.
		/// </summary>
		string Password { get; set; }
	}
}
