/*
 * Collects the inputs of an inspection-complete notification as pins and forwards them to a
 * factory-protocol device. A derived class supplies one pin per camera slot through
 * GetAcquisitionIDPins. The base class owns the job result, one status pin per slot and four
 * trailing pins. NotifyPlc pairs each slot's derived pin with its status pin, keeps only slots
 * where both have values, and passes that list with the other pin values to
 * NotifyInspectionComplete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes
{
	internal abstract class InspectionCompleteMode : IPlcNotificationMode
	{
		/// <summary>
		/// Indices interleave. With N = MaximumNumberOfCameras, job result is 0, derived pins are
		/// 1+2i, status pins are 2+2i, and the trailing pins are 2N+1 to 2N+4. For N = 2 that gives
		/// 0, then 1 to 4 alternating derived and status, then 5 to 8.
		/// </summary>
		public IEnumerable<Pin> Pins => new Pin[] { _jobResultPinsAndLabeler, _acquisitionTimeStamp, _runMode, _reserved, _cameraTimestampPins }.Union(GetAcquisitionIDPins()).Union(_statusPins).OrderBy(p => p.Index);

		protected abstract Pin[] GetAcquisitionIDPins();

		public void NotifyPlc(IFactoryProtocolDevice device)
		{
			List<UsedAcquisitionID> _usedAcquisitionID = new List<UsedAcquisitionID>();
			// Indexed up to MaximumNumberOfCameras below, so the derived class must return at
			// least that many pins.
			Pin[] _acquisitionIDPins = GetAcquisitionIDPins();

			for (int _i = 0; _i < Constants.MaximumNumberOfCameras; _i++)
			{
				object _acquisitionID = _acquisitionIDPins[_i].Value;
				// Reads the value through the base Pin type to test for null, so a null value
				// gives a null camera index.
				int? _cameraIndex = ((Pin)_statusPins[_i]).Value != null ? _statusPins[_i].Value : (int?)null;

				// A slot with neither value is unused and skipped.
				if (_acquisitionID == null && _cameraIndex == null)
				{
					continue;
				}

				// Exactly one of the two values being set means the inputs disagree, so the whole
				// notification fails and the device is not called.
				if (_acquisitionID == null || _cameraIndex == null)
				{
					throw new InvalidOperationException(Constants.ERROR_ACQ_ID_CAMERA_INDEX_INCONSISTENCY);
				}

				_usedAcquisitionID.Add(new UsedAcquisitionID { AcquisitionId = _acquisitionID, CameraIndex = _cameraIndex.Value });
			}

			// Used slots are kept in camera order with gaps removed, so a list position need not
			// equal the slot number.
			device.NotifyInspectionComplete(_jobResultPinsAndLabeler.Value, _usedAcquisitionID, _acquisitionTimeStamp.Value, _runMode.Value, _reserved.Value, _cameraTimestampPins.Value);
		}

		protected InspectionCompleteMode()
		{
			_jobResultPinsAndLabeler = new GenericPin<int> { Name = "Job result", Type = typeof(int) };
			_jobResultPinsAndLabeler.IsInput = true;
			_jobResultPinsAndLabeler.Index = 0;

			_acquisitionTimeStamp = new GenericPin<bool> { Name = "Acquisition time stamp", Type = typeof(bool), IsInput = true, Index = Constants.MaximumNumberOfCameras * 2 + 1 };
			_runMode = new GenericPin<int> { Name = "Run mode", Type = typeof(int), IsInput = true, Index = Constants.MaximumNumberOfCameras * 2 + 2 };
			_reserved = new GenericPin<byte[]> { Name = "Reserved", Type = typeof(byte[]), IsInput = true, Index = Constants.MaximumNumberOfCameras * 2 + 3 };
			_cameraTimestampPins = new GenericPin<int> { Name = "Camera Time Stamp(ATS)", Type = typeof(int), IsInput = true, Index = Constants.MaximumNumberOfCameras * 2 + 4 };
			_statusPins = new GenericPin<int>[Constants.MaximumNumberOfCameras];
			for (int _i = 0; _i < _statusPins.Length; _i++)
			{
				_statusPins[_i] = new GenericPin<int> { Name = string.Format(Constants.CAMERA_STATUS_INDEX_PIN_NAME, _i), Type = typeof(int), IsInput = true, Index = 2 + _i * 2 };
			}
		}

		private readonly GenericPin<int>[] _statusPins;
		private readonly GenericPin<int> _jobResultPinsAndLabeler;
		private readonly GenericPin<bool> _acquisitionTimeStamp;
		private readonly GenericPin<int> _runMode;
		private readonly GenericPin<byte[]> _reserved;
		private readonly GenericPin<int> _cameraTimestampPins;
	}
}
