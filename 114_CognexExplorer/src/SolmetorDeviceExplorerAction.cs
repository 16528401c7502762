namespace Cognex.Explorer
{
	/// <summary>
	/// Actions the explorer can perform on a device.
	/// </summary>
	public enum SolmetorDeviceExplorerAction
	{
		/// <summary>
		/// Values are explicit, so reordering members keeps the numbers, but changing a number
		/// alters whatever ISolmetorDevice.IsAllowed compares.
		/// </summary>
		UpdateFirmware = 0,
		Backup = 1,
		Restore = 2,
		CreateReport = 3,
		Clone = 4,
		ListFiles = 5,
		ReadFile = 6,
		WriteFile = 7,
		RenameFile = 8,
		Properties = 9,
		FlashLEDs = 10,
		SetNetwork = 11,
		ListCameras = 12
	}
}
