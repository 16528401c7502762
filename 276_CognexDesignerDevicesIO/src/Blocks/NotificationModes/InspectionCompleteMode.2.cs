/*
 * Base for the inspection-complete notification, whose subclasses supply the per-camera
 * acquisition ID pins. Pins merges the fixed pins, the score pins and those ID pins, sorted by
 * Index. NotifyPlc pairs each camera's acquisition ID with its score pin and passes the pairs to
 * the device together with the other pin values. With N cameras, the result code sits at 0,
 * acquisition IDs at odd indices 1 to 2N-1, scores at even indices 2 to 2N, and node success, OK
 * count, pass/fail and the asynchronous marker at 2N+1 to 2N+4.
 */
using Cognex.Designer.Sequences;
using Cognex.Designer.Devices.IO.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.Devices.IO.Blocks.NotificationModes
{
    internal abstract class InspectionCompleteMode : IPlcNotificationMode
    {
        private readonly GenericPin<int> mResultCodePin;
        private readonly GenericPin<bool> mNodeSuccessPin;

        private readonly GenericPin<int> mNrOfOKPins;

        private readonly GenericPin<byte[]> mPassFailPin;

        private readonly GenericPin<int>[] mScorePins;

        private readonly GenericPin<int> mAsynchronousMarker;

        /// <summary>
        /// NotifyPlc reads this array by camera slot from 0 to MaximumNumberOfCameras-1, so it must
        /// hold at least that many pins, in camera order.
        /// </summary>
        protected abstract Pin[] GetAcquisitionIDPins();

        protected InspectionCompleteMode()
        {
            mResultCodePin = new GenericPin<int>()
            {
                Name = Constants.RESULT_PIN_NAME,
                Type = typeof(int),
                IsInput = true,
                Index = 0
            };
            // Index 2N+1 is the first slot after the interleaved ID and score pins. With N=2, for
            // example, this pin gets 5 and the marker gets 8.
            mNodeSuccessPin = new GenericPin<bool>()
            {
                Name = Constants.NODE_SUCCESS_PIN_NAME,
                Type = typeof(bool),
                IsInput = true,
                Index = (Constants.MaximumNumberOfCameras * 2) + 1
            };
            mNrOfOKPins = new GenericPin<int>() { Name = Constants.NR_OF_OK_PIN_NAME, Type = typeof(int), IsInput = true, Index = (Constants.MaximumNumberOfCameras * 2) + 2 };
            mPassFailPin = new GenericPin<byte[]>() { Name = Constants.PASS_FAIL_PIN_NAME, Type = typeof(byte[]), IsInput = true, Index = (Constants.MaximumNumberOfCameras * 2) + 3 };
            mAsynchronousMarker = new GenericPin<int>() { Name = Constants.ASYNCHRONOUS_MARKER_PIN_NAME, Type = typeof(int), IsInput = true, Index = (Constants.MaximumNumberOfCameras * 2) + 4};
            mScorePins = new GenericPin<int>[Constants.MaximumNumberOfCameras];
            for (int index = 0; index < mScorePins.Length; index++)
            {
                // Score pin i gets index 2+2i, so it sits right after acquisition ID pin i at
                // 2i+1. With N=2, the order is ID0=1, score0=2, ID1=3, score1=4.
                mScorePins[index] = new GenericPin<int>() { Name = string.Format(Constants.SCORE_PREFIX_PIN_NAME, index), Type = typeof(int), IsInput = true, Index = 2 + (index * 2) };
            }
        }
        public IEnumerable<Pin> Pins
        {
            // Union drops any pin that appears twice before the sort by Index.
            get { return new Pin[] { mResultCodePin, mNrOfOKPins, mNodeSuccessPin, mPassFailPin, mAsynchronousMarker }.Union(GetAcquisitionIDPins()).Union(mScorePins).OrderBy(p => p.Index); }
        }

        public void NotifyPlc(IFactoryProtocolDevice device)
        {
            var inspectedAcquisitions = new List<UsedAcquisitionID>();
            Pin[] acquisitionIDPins = GetAcquisitionIDPins();
            for (int index = 0; index < Constants.MaximumNumberOfCameras; index++)
            {
                object acqId = acquisitionIDPins[index].Value;
                int? score;
                // Reading through the untyped Pin.Value lets an unset pin be seen as null instead
                // of being cast to int.
                if (((Pin)mScorePins[index]).Value != null)
                {
                    score = (int)mScorePins[index].Value;
                }
                else
                {
                    score = null;
                }
                // Each camera slot must have both an acquisition ID and a score, or neither. A
                // half-filled slot aborts the whole notification before the device is called.
                if ((acqId != null && !score.HasValue) || (acqId == null && score.HasValue))
                {
                    throw new InvalidOperationException(Constants.ERROR_ACQ_ID_CAMERA_INDEX_INCONSISTENCY);
                }
                // Slots with neither value are skipped, so the list holds only the cameras that
                // were used. The score pin's value becomes the CameraIndex of the entry.
                if (acqId != null)
                {
                    inspectedAcquisitions.Add(new UsedAcquisitionID()
                    {
                        AcquisitionId = acqId,
                        CameraIndex = score.Value
                    });
                }
            }

            device.NotifyInspectionComplete(mResultCodePin.Value, inspectedAcquisitions, mNodeSuccessPin.Value, mNrOfOKPins.Value, mPassFailPin.Value, mAsynchronousMarker.Value);
        }
    }
}
