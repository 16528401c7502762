namespace Cognex.Designer.Core.Internal
{
	/// <summary>
	/// General information on soft events
	/// </summary>
	public static class SoftEventConstants
	{
		/// <summary>
		/// Maximum index that can be asked for in an event index parameter
		/// </summary>
		public const int MaxEventIndex = 3;

		/// <summary>
		/// Number of soft events managed by a single UserHasValues object
		/// </summary>
		public const int NumberOfSoftEvents = MaxEventIndex + 1;
	}
}
