namespace Cognex.InSight.Internal
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum SolmetorOperationalStatus
	{
		/// <summary>
		/// The values are mapped from the status text by SolmetorMachineStatus; Idle is also the
		/// fallback.
		/// </summary>
		Idle,
		Busy,
		Maintenance
	}
}
