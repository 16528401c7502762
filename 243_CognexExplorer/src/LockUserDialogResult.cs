namespace Cognex.Explorer
{
	/// <summary>
	/// Result of the lock user dialog.
	/// </summary>
	internal enum LockUserDialogResult
	{
		/// <summary>
		/// The result is unknown.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long", Justification = "Established ICVC public declaration.")]
		Unknown,

		/// <summary>
		/// The user logged in.
		/// </summary>
		Login,

		/// <summary>
		/// The user has cancelled the operation.
		/// </summary>
		Cancel
	}
}
