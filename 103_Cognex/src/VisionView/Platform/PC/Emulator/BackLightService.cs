/*
 * Emulates a backlight by keeping the active intensity, idle intensity and idle timeout in fields,
 * so each setter only changes what the matching getter later returns and nothing reaches any
 * hardware.
 */
using Cognex.VisionView.Platform.Services;

namespace Cognex.VisionView.Platform.PC.Emulator
{
	using Cognex.VisionView.Platform;
	using Cognex.VisionView.Platform.Services;

	internal class BackLightService : IBackLightService
	{
		/// <summary>
		/// Defaults used by the parameterless constructor: 70 percent active, 30 percent idle, a 10
		/// second idle timeout, intensity supported.
		/// </summary>
		private int _percentage = 70;
		private int _percentageIdle = 30;
		private int _idleTimeout = 10;
		private bool _isIntensitySupported = true;

		public BackLightService() { }

		public BackLightService(bool intensitySupported, int activeIntensity, int idleIntensity)
		{
			_isIntensitySupported = intensitySupported;
			// Values are stored without range checks; the idle timeout keeps its default of 10.
			_percentage = activeIntensity;
			_percentageIdle = idleIntensity;
		}

		#region IBackLightService Members

		void IBackLightService.BacklightSetActiveIntensity(int percentage)
		{
			_percentage = percentage;
		}

		int IBackLightService.BacklightGetActiveIntensity()
		{
			return _percentage;
		}

		void IBackLightService.BacklightSetIdleIntensity(int percentage)
		{
			_percentageIdle = percentage;
		}

		int IBackLightService.BacklightGetIdleIntensity()
		{
			return _percentageIdle;
		}

		void IBackLightService.SetIdleTimeout(int seconds)
		{
			_idleTimeout = seconds;
		}

		int IBackLightService.GetIdleTimeout()
		{
			return _idleTimeout;
		}

		#endregion

		public bool IsIntensitySupported()
		{
			return _isIntensitySupported;
		}
	}
}
