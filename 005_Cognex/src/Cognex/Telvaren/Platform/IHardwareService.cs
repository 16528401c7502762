namespace Cognex.Telvaren.Platform
{
	/// <summary>
	/// Provides a mechanism to interact with system level hardware.
	/// </summary>
	public interface IHardwareService
	{
		/// <summary>
		/// Determines whether the device is Cognex standard hardware.
		/// </summary>
		/// <returns>True if the device is standard Cognex hardware, false otherwise.</returns>
		bool IsCognexHardware();

		/// <summary>
		/// Restarts the underlying platform (e.g. Windows CE shell).
		/// </summary>
		void RestartPlatform();

		/// <summary>
		/// Restarts the device application (e.g. Vision Tool).
		/// </summary>
		void RestartApplication();

		/// <summary>
		/// Indicates whether the device supports external storage devices.
		/// </summary>
		bool SupportsRemovableMedia();

		/// <summary>
		/// Closes the device application.
		/// </summary>
		void ApplicationClose();

		/// <summary>
		/// Resets the device to factory default state by clearing all registry values and deleting all user files on Flash.
		/// </summary>
		void ResetToFactoryDefaults();

		/// <summary>
		/// Flashes the device for given number of cycles
		/// </summary>
		/// <param name="cycles">Total number of cycles</param>
		/// <param name="cycleTime">Time of each flashing cycle</param>
		void FlashDevice(int cycles, int cycleTime);

		/// <summary>
		/// This method is to be called by any code wishing to prevent a display timeout (i.e. when the display goes black).
		/// No longer used by CE, but still valid for Desktop.
		/// </summary>
		void ResetPowerState();
	}
}
