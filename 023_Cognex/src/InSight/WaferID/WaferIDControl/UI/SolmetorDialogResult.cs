namespace Cognex.InSight.WaferID.WaferIDControl.UI
{
	/// <summary>
	/// Summary description for SolmetorDialogResult.
	/// </summary>
	public enum SolmetorDialogResult
	{
		/// <summary>
		/// Each result is its own bit, matching the values in SolmetorMessageBoxButtons.
		/// </summary>
		OK = 1 << 0,
		Yes = 1 << 1,
		YesToAll = 1 << 2,
		No = 1 << 3,
		NoToAll = 1 << 4,
		Abort = 1 << 5,
		Retry = 1 << 6,
		Ignore = 1 << 7,
		Append = 1 << 8,
		Discard = 1 << 9,
		Cancel = 1 << 10,
        View = 1 << 11,
        Close = 1 << 12
    }
}
