namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Defines the kinds of input an Easy Builder input can be assigned to.
	/// </summary>
	public enum SolmetorEasyBuilderInputType
	{
		/// <summary>No input type applies</summary>
		NotApplicable = 0,
		/// <summary>The input resets the counters</summary>
		ResetCounters = 1,
	}
}
