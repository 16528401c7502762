using System;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Services
{
	/// <summary>
	/// A service provided by the standard system view to allow indentification of
	/// the current sensor from its view.
	/// </summary>
	public interface ITelvarenSystemIdentifyService
	{
		/// <summary>
		/// Starts the process of identifying the current sensor.
		/// </summary>
		/// <param name="duration">The amount of time that the sensors <see cref="ITelvarenLightingDevice"/>'s
		/// <see cref="ITelvarenLightingDevice.AvailableStatusCodes"/> will be cycled.
		/// <para>
		/// If <see cref="TimeSpan.Zero"/> is supplied, the operation will continue
		/// until a new request is performed or the <see cref="ITelvarenAsyncMethod"/>
		/// is aborted.</para>
		/// </param>
		/// <returns>An instance of <see cref="ITelvarenAsyncMethod"/>.</returns>
		ITelvarenAsyncMethod BeginIdentify(TimeSpan duration);
	}
}
