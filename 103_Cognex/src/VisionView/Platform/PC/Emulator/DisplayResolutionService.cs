/*
 * Emulates display resolution control with a fixed list of five mode strings; the current mode is
 * just a stored string, starting at and falling back to the first list entry.
 */
using Cognex.VisionView.Platform.Services;

namespace Cognex.VisionView.Platform.PC.Emulator
{
	internal class DisplayResolutionService : IDisplayResolutionService
	{
		private string _emulatedDisplayResolution = EmulatedDisplayResolutions[0];

		private static readonly string[] EmulatedDisplayResolutions =
		{
		   "640 x 480 @ 60Hz",
		   "800 x 480 @ 60Hz",
		   "800 x 600 @ 60Hz",
		   "1024 x 768 @ 60Hz",
		   "1280 x 1024 @ 60Hz",
		};

		#region IDisplayResolutionService Members

		string[] IDisplayResolutionService.GetDisplayResolutions()
		{
			// Returns the shared static array itself, not a copy, so every instance and the
			// fallback read the same entries.
			return EmulatedDisplayResolutions;
		}

		void IDisplayResolutionService.SetDisplayResolution(string displayResolution, int timeout)
		{
			// Any string is stored as given, and the timeout has no effect.
			_emulatedDisplayResolution = displayResolution;
		}

		string IDisplayResolutionService.GetCurrentDisplayResolution()
		{
			return _emulatedDisplayResolution;
		}

		string IDisplayResolutionService.GetFallbackDisplayResolution()
		{
			return EmulatedDisplayResolutions[0];
		}

		void IDisplayResolutionService.UserAckDisplayResChange(DISPLAY_RESOLUTION_CONFIRMATION confirmType)
		{
		}

		#endregion IDisplayResolutionService Members
	}
}
