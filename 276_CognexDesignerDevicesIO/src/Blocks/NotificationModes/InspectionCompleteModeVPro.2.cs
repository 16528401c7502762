/*
 * Supplies the inspection-complete base with integer acquisition ID pins, one per camera. Each pin
 * sits at odd index 2i+1, directly before camera i's score pin.
 */
using Cognex.Designer.Sequences;
using Cognex.Designer.Devices.IO.Helpers;
using System.Linq;
namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes
{
    internal class InspectionCompleteModeVPro : InspectionCompleteMode
    {


        private readonly GenericPin<int>[] mAcqIdPins;

        public InspectionCompleteModeVPro()
            : base()
        {
            mAcqIdPins = new GenericPin<int>[Constants.MaximumNumberOfCameras];
            for (int index = 0; index < mAcqIdPins.Length; index++)
            {
                mAcqIdPins[index] = new GenericPin<int> { Name = string.Format(Constants.ACQ_ID_PREFIX_PIN_NAME, index), Type = typeof(int), IsInput = true, Index = index * 2 + 1 };
            }
        }

        protected override Pin[] GetAcquisitionIDPins()
        {
            // Returns the pins in camera order, which NotifyPlc relies on to pair each ID with its
            // score.
            return mAcqIdPins.Cast<Pin>().ToArray();
        }
    }
}
