using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Services
{
	/// <summary>
	/// A service provided by the standard system view to allow updating the firmware
	/// running on the device.
	/// </summary>
	public interface ITelvarenSystemFirmwareUpdateService
	{
		/// <summary>
		/// Requests the version number of the firmware in the specified directory.
		/// </summary>
		/// <param name="directoryLocation">The directory in which to search for a new firmware version.</param>
		/// <param name="newVersion">The version string.</param>
		/// <param name="versionDate">The version date.</param>
		/// <returns><see cref="FirmwareUpdateValidType.valid_OlderOrSameVersion"/> if
		/// the specified version is the same or older than the current firmware version;
		/// <see cref="FirmwareUpdateValidType.valid_NewerVersion"/> if the specified
		/// version is newer than the current firmware version; or <see cref="FirmwareUpdateValidType.invalid_NoReturnValue"/> otherwise. </returns>
		FirmwareUpdateValidType GetFirmwarePrompt(
			string directoryLocation, 
			out string newVersion,
			out System.DateTime versionDate);

		/// <summary>
		/// Starts the process of updating the firmware running on the device.
		/// </summary>
		/// <param name="directoryLocation">The directory in which to search for firmware files
		/// or an empty string to search the default installation media.</param>
		/// <returns>An <see cref="ITelvarenAsyncMethod"/> that represents the firmware update process.</returns>
		ITelvarenAsyncMethod BeginUpdate(string directoryLocation);
	}

    /// <summary>
    /// A service provided by the standard system view to allow updating the
    /// firmware running on the device. The firmware update can be either performed 
    /// the same as <see cref="ITelvarenSystemFirmwareUpdateService"/> or the process is 
    /// changed to preserve the network connection settings.
    /// </summary>
    public interface ITelvarenSystemFirmwareUpdateServiceEx : ITelvarenSystemFirmwareUpdateService
    {
        /// <summary>
        /// Starts the process of updating the firmware running on the device using
        /// the specified network settings.
        /// <param name="directoryLocation">The directory in which to search for firmware files
        /// or an empty string to search the default installation media.</param>
        /// <param name="preserveConnectionSettings">A value indicating whether the
        /// connection settings in the magic file of the new firmware are used (false) or preserved (true).</param>
        /// <returns>An <see cref="ITelvarenAsyncMethod"/> that represents the firmware update process.</returns>
        /// </summary>
        ITelvarenAsyncMethod BeginUpdate(string directoryLocation, bool preserveConnectionSettings);
    }
}
