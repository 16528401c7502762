using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Platform
{
	/// <summary>
	/// Provides access to environment/application information specific to the underlying platform.
	/// </summary>
	public interface IEnvironmentService
	{
		/// <summary>
		/// Returns the command line the system was started with.
		/// </summary>
		string GetCommandLine();

		/// <summary>
		/// Returns the application file name the system was started with.
		/// </summary>
		string GetApplicationFileName();

		/// <summary>
		/// Returns the path for the application's files.
		/// </summary>
		string GetApplicationPath();

		/// <summary>
		/// Returns the location of the application's user data.
		/// </summary>
		string GetApplicationSettingsPath();

		/// <summary>
		/// Sets the location of the application's user data.
		/// </summary>
		void SetApplicationSettingsPath(string path);

		/// <summary>
		/// Returns the location of the system settings file.
		/// </summary>
		string GetSystemSettingsPath();

		/// <summary>
		/// Sets the location of the system settings file.
		/// </summary>
		/// <returns>True if successful.</returns>
		bool SetSystemSettings(string path);

		/// <summary>
		/// Indicates the location of the root drive of the USB device.
		/// </summary>
		string GetUSBRootPath();

		/// <summary>
		/// Indicates the location of the root drive of the internal storage (Flash drive) of the device.
		/// </summary>
		string GetInternalRootPath();

		/// <summary>
		/// Returns the path to the directory where license keys are persisted
		/// </summary>
		string GetLicenseStoragePath();

		/// <summary>
		/// Returns the path to the AddOn Installation Folder.
		/// </summary>
		string GetInstallAddOnRootPath();
	}
}
