using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Net.Implementation;

#pragma warning disable 1574
namespace Cognex.Telvaren.Services
{
	/// <summary>
	/// A service provided by the standard system view to allow the changing of
	/// the Ethernet settings on the device.
	/// </summary>
    [CLSCompliant(false)]
    public interface ITelvarenSystemChangeEthernetSettingsService
    {
        /// <summary>
        /// Starts the process of changing the Ethernet settings based on the values 
        /// included in the settings argument.
        /// </summary>
        /// <param name="settings">The Ethernet settings to change.</param>
        /// <returns>An object that represents the process of changing the Ethernet
        /// settings.</returns>
        /// <seealso cref="ITelvarenAsyncMethod"/>
        ITelvarenAsyncMethod BeginChange(TelvarenEthernetSettings settings);
    }
}
