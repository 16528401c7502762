using System;

namespace Cognex.Telvaren.Services
{
	/// <summary>
	/// A service provided by the standard system view to allow the notification
	/// of first image upon boot of the device.
	/// </summary>
	public interface ITelvarenSystemBootDetectionService : IDisposable
	{
		/// <summary>
		/// The event delegate.
		/// </summary>
		event TelvarenSystemInformationEventHandler SystemBootDetected;
	}
}
