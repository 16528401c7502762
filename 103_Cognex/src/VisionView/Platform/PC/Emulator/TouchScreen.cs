/*
 * Emulates touch screen settings with four protocol names; the current protocol is a stored string
 * starting at "None", and calibration flags are derived from the protocol name alone.
 */
using Cognex.VisionView.Platform.Services;

namespace Cognex.VisionView.Platform.PC.Emulator
{
	internal class TouchScreen : ITouchScreenService
	{
		private string _emulatedTouchScreenProtocol = EmulatedTouchScreenProtocols[0];

		private static readonly string[] EmulatedTouchScreenProtocols =
		{
		   "None",
		   "Melvirix",
		   "Cal Reboot",
		   "Cal No Reboot",
		};

		#region ITouchScreenService Members

		string[] ITouchScreenService.GetTouchScreenProtocols()
		{
			return EmulatedTouchScreenProtocols;
		}

		void ITouchScreenService.SetTouchScreenProtocol(string touchScreenProtocol)
		{
			_emulatedTouchScreenProtocol = touchScreenProtocol;
		}

		string ITouchScreenService.GetCurrentTouchScreenProtocol()
		{
			return _emulatedTouchScreenProtocol;
		}

		TOUCH_CALIBRATION_FLAGS ITouchScreenService.GetTouchScreenCalFlags(string touchScreenProtocol)
		{
			// Ordinal, case-sensitive match on the list entries: "Cal Reboot" yields local area
			// plus reboot, "Cal No Reboot" yields local area only, and any other string, null
			// included, yields no flags.
			if (touchScreenProtocol == EmulatedTouchScreenProtocols[2])
			{
				return TOUCH_CALIBRATION_FLAGS.TOUCH_CALIBRATION_FLAG_LOCAL_AREA | TOUCH_CALIBRATION_FLAGS.TOUCH_CALIBRATION_FLAG_REBOOT;
			}
			else if (touchScreenProtocol == EmulatedTouchScreenProtocols[3])
			{
				return TOUCH_CALIBRATION_FLAGS.TOUCH_CALIBRATION_FLAG_LOCAL_AREA;
			}

			return TOUCH_CALIBRATION_FLAGS.TOUCH_CALIBRATION_FLAG_NONE;
		}

		bool ITouchScreenService.GetTouchCalStatus()
		{
			// Always returns true, whatever protocol is set.
			return true;
		}

		#endregion
	}
}
