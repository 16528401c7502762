/*
 * Supplies the per-camera pins for the In-Sight variant: one double pin per camera slot, which the
 * base class reads as that slot's acquisition ID in NotifyPlc.
 */
using System.Linq;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes
{
	internal class InspectionCompleteModeInSight : InspectionCompleteMode
	{
		private readonly GenericPin<double>[] _inspectionTimePins;

		public InspectionCompleteModeInSight()
		{
			_inspectionTimePins = new GenericPin<double>[Constants.MaximumNumberOfCameras];
			for (int _i = 0; _i < _inspectionTimePins.Length; _i++)
			{
				// Index 1 + 2i places each pin just before the base status pin of the same slot,
				// which is at 2 + 2i.
				_inspectionTimePins[_i] = new GenericPin<double>
				{ Name = string.Format(Constants.CAMERA_INSPECTION_TIME_PIN_NAME, _i), Type = typeof(double), IsInput = true, Index = 1 + _i * 2 };
			}
		}

		protected override Pin[] GetAcquisitionIDPins()
		{
			return _inspectionTimePins.Cast<Pin>().ToArray();
		}
	}
}
