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
		ListCameras = 12,
		AddFolder = 13,
		Browse = 14,
		ConnectToNetwork = 15,
		CopyFile = 16,
		DeleteFile = 17,
		Disconnect = 18,
		DisconnectFromNetwork = 19,
		FileDelete = 20,
		FileMove = 21,
		FileRead = 22,
		FileWrite = 23,
		FlashFirmware = 24,
		Login = 25,
		Logout = 26,
		Logs = 27,
		NetworkChange = 28,
		Open = 29,
		PropertiesForm = 30,
		RefreshList = 31,
		Rename = 32,
		Report = 33,
		Save = 34,
		SaveAs = 35,
		SensorProperties = 36,
		SoftwareManage = 37,
		ToggleEdit = 38,
		Write = 39
	}
}
