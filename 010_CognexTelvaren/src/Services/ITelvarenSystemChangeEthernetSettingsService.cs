/*
 * Starts an asynchronous Ethernet settings change; the interface is marked not CLS compliant.
 */
using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Net.Implementation;

namespace Cognex.Telvaren.Services
{
	[CLSCompliant(false)]
	public interface ITelvarenSystemChangeEthernetSettingsService
	{
		ITelvarenAsyncMethod BeginChange(TelvarenEthernetSettings settings);
	}
}
