using System;
using Cognex.Telvaren.ComponentModel; 
namespace Cognex.Telvaren.Services
{
    /// <summary>
    /// General Telvaren services available with all CCI devices.
    /// </summary>
    public interface ITelvarenSystemFirmwareUpdateService
    {
		/// <summary>
		/// newVersion and versionDate describe the image found in directoryLocation.
		/// </summary>
		FirmwareUpdateValidType GetFirmwarePrompt(string directoryLocation, out string newVersion, out DateTime versionDate);

        ITelvarenAsyncMethod BeginUpdate(string directoryLocation);
    }
}
