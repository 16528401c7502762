/*
 * Supplies the inspection-complete base with acquisition ID pins typed as double, one per camera.
 * Each pin sits at index 2i+1 so it interleaves with the base's score pins.
 */
using Cognex.Designer.Sequences;
using Cognex.Designer.Devices.IO.Helpers;
using System.Linq;


namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes
{
    internal class InspectionCompleteModeInSight : InspectionCompleteMode
    {
        private readonly GenericPin<double>[] mAcqIdPins;

        private static InspectionCompleteModeInSight sInSightInstance;

        public InspectionCompleteModeInSight()
            : base()
        {
            mAcqIdPins = new GenericPin<double>[Constants.MaximumNumberOfCameras];
            for (int index = 0; index < mAcqIdPins.Length; index++)
            {
                mAcqIdPins[index] = new GenericPin<double> { Name = string.Format(Constants.ACQ_ID_PREFIX_PIN_NAME, index), Type = typeof(double), IsInput = true, Index = index * 2 + 1 };
            }
        }

        protected override Pin[] GetAcquisitionIDPins()
        {
            // Builds a new array on every call. The base reads it both in Pins and in NotifyPlc.
            return mAcqIdPins.Cast<Pin>().ToArray();
        }
    }
}
