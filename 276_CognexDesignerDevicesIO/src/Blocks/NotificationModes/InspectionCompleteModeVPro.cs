/*
 * VPro variant of the inspection-complete notification. Its per-camera pins hold int values
 * instead of double, and the base class pairs each one with the status pin of the same slot.
 */
using System.Linq;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes
{
	internal class InspectionCompleteModeVPro : InspectionCompleteMode
	{
		private readonly GenericPin<int>[] _runtimeULMicrosecondsPins;

		public InspectionCompleteModeVPro()
		{
			_runtimeULMicrosecondsPins = new GenericPin<int>[Constants.MaximumNumberOfCameras];
			for (int _i = 0; _i < _runtimeULMicrosecondsPins.Length; _i++)
			{
				_runtimeULMicrosecondsPins[_i] = new GenericPin<int> { Name = string.Format(Constants.CAMERA_INSPECTION_TIME_PIN_NAME, _i), Type = typeof(int) };
				_runtimeULMicrosecondsPins[_i].IsInput = true;
				// Odd indices 1, 3, 5 interleave with the base status pins at 2, 4, 6, matching
				// the order the base Pins property sorts by.
				_runtimeULMicrosecondsPins[_i].Index = 1 + _i * 2;
			}
		}

		protected override Pin[] GetAcquisitionIDPins()
		{
			return _runtimeULMicrosecondsPins.Cast<Pin>().ToArray();
		}
	}
}
