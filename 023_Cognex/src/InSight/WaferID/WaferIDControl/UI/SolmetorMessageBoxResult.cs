/*
 * String constants for dialog results; Timeout has no matching button in
 * SolmetorMessageBoxButtons, and the struct holds no instance data.
 */
namespace Cognex.InSight.WaferID.WaferIDControl.UI
{
	/// <summary>
	/// Summary description for SolmetorMessageBoxResult.
	/// </summary>
	public struct SolmetorMessageBoxResult
	{
		public const string Ok = "Ok";
		public const string Cancel = "Cancel";
		public const string Yes = "Yes";
		public const string No = "No";
		public const string Abort = "Abort";
		public const string Retry = "Retry";
		public const string Ignore = "Ignore";
		public const string Timeout = "Timeout";
	}
}
