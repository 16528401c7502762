namespace Cognex.Explorer.Internal
{
	/// <summary>
	/// Options Security View definition.
	/// </summary>
	public interface IOptionsSecurityView
	{
		/// <summary>
		/// Indicates if ISE should ask for user confirmation when exiting.
		/// </summary>
		bool ConfirmProgramExit { get; set; }

		/// <summary>
		/// Indicates if ISE requires a password to exit.
		/// </summary>
		bool RequirePasswordToExit { get; set; }

		/// <summary>
		/// Indicates if the button to set the admin password is enabled.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1719:ParameterNamesShouldNotMatchMemberNames", MessageId = "set", Justification = "Uses 'set' as in to set this.")]
		bool EnableSetPasswordButton { get; set; }

		/// <summary>
		/// Admin password.
		/// </summary>
		string AdminPassword { get; set; }

		/// <summary>
		/// Fired when Classic vs. CIC option is switched.
		/// </summary>
		void FireOptionsChanged();
	}
}
