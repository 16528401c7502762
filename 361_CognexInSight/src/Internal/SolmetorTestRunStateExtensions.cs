/*
 * Adds IsRunning to SolmetorTestRunState: true for the firmware-driven and client-driven running
 * states, and false for any other value.
 */
namespace Cognex.InSight.Internal
{
	[System.Runtime.InteropServices.ComVisible(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.ComponentModel.Browsable(false)]
	public static class SolmetorTestRunStateExtensions
	{
		public static bool IsRunning (this SolmetorTestRunState state)
		{
			return 
				state == SolmetorTestRunState.RunningFirmwareDriven ||
				state == SolmetorTestRunState.RunningClientDriven;
		}
	}
}
