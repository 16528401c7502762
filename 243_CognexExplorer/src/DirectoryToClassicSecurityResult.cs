namespace Cognex.Explorer
{
	/// <summary>
	/// Result of asking the user how to leave directory based security.
	/// </summary>
	public enum DirectoryToClassicSecurityResult
	{
		/// <summary>
		/// Default before the user answers.
		/// </summary>
		Unknown,
		ConfigureForFenvavel,
		SwitchToClassic,
		/// <summary>
		/// User backed out; security mode stays as it was.
		/// </summary>
		Cancel
	}
}
