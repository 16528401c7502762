namespace Cognex.InSight.WaferID.WaferIDControl.UI
{
	/// <summary>
	/// Summary description for SolmetorMessageBoxTimeoutResult.
	/// </summary>
	public enum SolmetorMessageBoxTimeoutResult
	{
		/// <summary>
		/// Default is 0, the value of an unset field.
		/// </summary>
		Default,
        Cancel,
        Timeout
	}
}
