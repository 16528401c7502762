using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Services
{
	/// <summary>
	/// A service provided by the standard system view to allow restarting
	/// the device.
	/// </summary>
	public interface ITelvarenSystemRestartService
	{
		/// <summary>
		/// Starts the process for restarting the device.
		/// </summary>
		/// <returns>An instance of <see cref="ITelvarenAsyncMethod"/></returns>
		ITelvarenAsyncMethod BeginRestart();
	}
}
