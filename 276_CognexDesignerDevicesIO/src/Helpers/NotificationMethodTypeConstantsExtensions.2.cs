/*
 * Maps notification method types to mode objects and works out which input pins a mode actually
 * uses for a given camera count. ToNotificationMode creates a new mode instance on every call.
 * GetUsedInputs takes that mode's pins and drops those whose names GetUnusedInputNames returns.
 * Those are the per-camera status and OK-result inputs for camera slots beyond the configured
 * count.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cognex.Designer.Devices.IO.Blocks.NotificationModes;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Devices.IO.Helpers
{
    public static class NotificationMethodTypeConstantsExtensions
    {
        public static IPlcNotificationMode ToNotificationMode(this NotificationMethodTypeConstants methodType)
        {
            //// NDMTK: Add mode designer here if creating new mode.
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
            }

            // Reached for any enum value without a case above, so a new type must be added to the
            // switch before GetUsedInputs can be called with it.
            throw new NotSupportedException();
        }

        public static IEnumerable<string> GetUnusedInputNames(this NotificationMethodTypeConstants methodType, int nbrOfCameras)
        {
            var list = new List<string>();

            // Only the two inspection-complete types carry per-camera inputs; every other type
            // gets an empty list, so none of its pins are filtered.
            if (methodType == NotificationMethodTypeConstants.InspectionComplete || methodType == NotificationMethodTypeConstants.InspectionCompleteInSight)
            {
                // Indices from nbrOfCameras up to one below the maximum are unused. With 2
                // cameras, CameraStatus2 and CameraOkResult2 onward are listed. A count at or
                // above the maximum yields nothing.
                for (int i = nbrOfCameras; i < Constants.MaximumNumberOfCameras; ++i)
                {
                    list.Add(string.Format("CameraStatus{0}", i));
                    list.Add(string.Format("CameraOkResult{0}", i));
                }
            }

            return list;
        }

        public static IEnumerable<Pin> GetUsedInputs(this NotificationMethodTypeConstants methodType, int nbrOfCameras)
        {
            // The unused-name list is rebuilt for each pin inside the predicate, and ToList
            // returns a materialized list rather than a deferred query.
            return ToNotificationMode (methodType).Pins.Where(p => !GetUnusedInputNames(methodType, nbrOfCameras).Contains(p.Name)).ToList();
        }
    }
}
