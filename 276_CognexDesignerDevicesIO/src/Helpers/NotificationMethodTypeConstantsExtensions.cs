/*
 * Maps each notification method type to a new notification mode object, then uses that mode's pins
 * to decide which inputs apply for a given camera count. Only the two inspection-complete types
 * drop inputs, namely those named for camera indexes the configuration does not use.
 */
namespace Cognex.Designer.Devices.IO.Helpers
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Cognex.Designer.Devices.IO.Blocks.NotificationModes;
	using Sequences;

	public static class NotificationMethodTypeConstantsExtensions
	{
		/// <summary>
		/// Returns a fresh mode instance on every call. Any value not listed throws
		/// NotSupportedException, and that exception also surfaces from GetUsedInputs and from
		/// NotificationSettings when it builds arguments.
		/// </summary>
		public static IPlcNotificationMode ToNotificationMode(this NotificationMethodTypeConstants methodType)
		{
			switch (methodType)
			{
				case NotificationMethodTypeConstants.AcquisitionError:
					return new AcquisitionErrorMode();

				case NotificationMethodTypeConstants.AcquisitionDisabled:
					return new AcquisitionDisabledMode();

				case NotificationMethodTypeConstants.AcquisitionReady:
					return new AcquisitionReadyMode();

				case NotificationMethodTypeConstants.AcquisitionStarted:
					return new AcquisitionStartedMode();

				case NotificationMethodTypeConstants.AcquisitionComplete:
					return new AcquisitionCompleteMode();

				case NotificationMethodTypeConstants.AcquisitionMovePart:
					return new AcquisitionMovePartMode();

				case NotificationMethodTypeConstants.AsyncSoftEventComplete:
					return new AsyncSoftEventCompleteMode();

				case NotificationMethodTypeConstants.Error:
					return new ErrorMode();

				case NotificationMethodTypeConstants.InspectionComplete:
					return new InspectionCompleteModeVPro();

				case NotificationMethodTypeConstants.InspectionCompleteInSight:
					return new InspectionCompleteModeInSight();

				case NotificationMethodTypeConstants.JobState:
					return new JobStateMode();

				case NotificationMethodTypeConstants.Running:
					return new RunningMode();

				case NotificationMethodTypeConstants.Stopped:
					return new StoppedMode();

				case NotificationMethodTypeConstants.SystemStatus:
					return new SystemStatusMode();


				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Other method types yield an empty list. For the inspection types the loop starts at the
		/// camera count, so with 2 cameras it emits Inspection2Ok and Inspection2.PassFail, and so
		/// on up to index MaximumNumberOfCameras minus one. A count at or above that maximum yields
		/// no names.
		/// </summary>
		public static IEnumerable<string> GetUnusedInputNames(this NotificationMethodTypeConstants methodType, int nbrOfCameras)
		{
			var unusedNames = new List<string>();
			if (methodType == NotificationMethodTypeConstants.InspectionComplete || methodType == NotificationMethodTypeConstants.InspectionCompleteInSight)
			{
				for (var i = nbrOfCameras; i < Constants.MaximumNumberOfCameras; i++)
				{
					unusedNames.Add($"Inspection{i}Ok");
					unusedNames.Add($"Inspection{i}.PassFail");
				}
			}

			return unusedNames;
		}

		public static IEnumerable<Pin> GetUsedInputs(this NotificationMethodTypeConstants methodType, int nbrOfCameras)
		{
			var mode = methodType.ToNotificationMode();
			// Keeps pins whose names are absent from the unused list. That list is rebuilt for
			// every pin, and the result is materialized so callers receive a fixed list.
			return mode.Pins.Where(p => !GetUnusedInputNames(methodType, nbrOfCameras).Contains(p.Name)).ToList();
		}
	}
}
