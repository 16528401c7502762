// Stand-in for the acquisition FIFOs of the GigE Vision frame grabber and of the imaging-device
// (GenTL) cameras (devices; no part holds these classes). A FIFO keeps its set-up (video format,
// camera port, time-out, pixel format, coordinate space, user data) and is copied with it; the
// device offers no parameter groups (with no device, no FIFO is made but as a copy of another), and every acquisition throws as with the camera missing.
// A GigE FIFO that a GigE camera of the stand-in makes (302's CogFrameGrabberGigE) acquires through the camera's stream
// (302's CogAcqGigEStream), which also gives its trigger parameters.
using System;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.FGGigE.Implementation.Internal;

namespace Cognex.VisionPro.Implementation.Internal
{
    [Serializable]
    public abstract class CogAcqFifoDeviceStandIn : CogSerializableChangedEventBase, ICogAcqFifo
    {
        private readonly ICogFrameGrabber mFrameGrabber;
        private readonly string mVideoFormat;
        private readonly CogDictionary mUserData;
        private int mCameraPort;
        private double mTimeout = 10000.0;
        private bool mTimeoutEnabled = true;
        private bool mAutoPrepareEnabled = true;
        private CogImagePixelFormatConstants mOutputPixelFormat;
        private CogCoordinateSpaceTree mCoordinateSpaceTree = new CogCoordinateSpaceTree();
        private string mSelectedSpaceName = ".";
        [NonSerialized]
        private readonly CogAcqGigEStream mStream;

        protected CogAcqFifoDeviceStandIn(ICogFrameGrabber frameGrabber, string videoFormat, int cameraPort, bool autoPrepare, CogAcqGigEStream stream)
        {
            mFrameGrabber = frameGrabber;
            mVideoFormat = videoFormat;
            mCameraPort = cameraPort;
            mAutoPrepareEnabled = autoPrepare;
            mUserData = new CogDictionary();
            mStream = stream;
        }

        protected CogAcqFifoDeviceStandIn(CogAcqFifoDeviceStandIn other)
        {
            mFrameGrabber = other.mFrameGrabber;
            mVideoFormat = other.mVideoFormat;
            mCameraPort = other.mCameraPort;
            mTimeout = other.mTimeout;
            mTimeoutEnabled = other.mTimeoutEnabled;
            mAutoPrepareEnabled = other.mAutoPrepareEnabled;
            mOutputPixelFormat = other.mOutputPixelFormat;
            mCoordinateSpaceTree = new CogCoordinateSpaceTree(other.mCoordinateSpaceTree);
            mSelectedSpaceName = other.mSelectedSpaceName;
            mUserData = new CogDictionary(other.mUserData);
            mStream = other.mStream;
        }

        public event EventHandler Flushed;
        public event CogMovePartEventHandler MovePart;
        public event CogCompleteEventHandler Complete;
        public event CogOverrunEventHandler Overrun;

        public string SelectedSpaceName { get { return mSelectedSpaceName; } set { mSelectedSpaceName = value; } }
        public CogCoordinateSpaceTree CoordinateSpaceTree { get { return mCoordinateSpaceTree; } set { mCoordinateSpaceTree = value; } }
        public bool TimeoutEnabled { get { return mTimeoutEnabled; } set { mTimeoutEnabled = value; } }
        public CogImagePixelFormatConstants OutputPixelFormat { get { return mOutputPixelFormat; } set { mOutputPixelFormat = value; } }
        public double Timeout { get { return mTimeout; } set { mTimeout = value; } }
        public int CameraPort { get { return mCameraPort; } set { mCameraPort = value; } }
        public ICogFrameGrabber FrameGrabber { get { return mFrameGrabber; } }
        public string VideoFormat { get { return mVideoFormat; } }
        public int NumCameraPorts { get { return mFrameGrabber == null ? 0 : mFrameGrabber.GetNumCameraPorts(mVideoFormat); } }
        public bool AutoPrepareEnabled { get { return mAutoPrepareEnabled; } set { mAutoPrepareEnabled = value; } }
        public CogDictionary UserData { get { return mUserData; } }

        public CogImagePixelFormatConstants AcquiredPixelFormat() { return mOutputPixelFormat; }

        public ICogImage Acquire(out int triggerNumber) { return Stream.Acquire(this, out triggerNumber); }
        public IPellaRioData AcquireVisionData(out int triggerNumber) { throw NoDevice(); }
        public int StartAcquire() { return Stream.StartAcquire(this); }
        public ICogImage CompleteAcquire(int requestedTicket, out int ticket, out int triggerNumber) { return Stream.CompleteAcquire(this, requestedTicket, out ticket, out triggerNumber); }
        public ICogImage CompleteAcquireEx(ICogAcqInfo info) { throw NoDevice(); }
        public IPellaRioData CompleteAcquireVisionDataEx(ICogAcqInfo info) { throw NoDevice(); }
        public void Prepare() { Stream.Prepare(); }
        public void Connect(ICogFrameGrabber fg) { throw NoDevice(); }

        public void Flush()
        {
            // Nothing is pending or ready without a device; the listeners are still told.
            mStream?.Flush();
            Flushed?.Invoke(this, EventArgs.Empty);
        }

        public void GetFifoState(out int numPending, out int numReady, out bool busy)
        {
            if (mStream != null)
            {
                mStream.GetFifoState(out numPending, out numReady, out busy);
                return;
            }
            numPending = 0;
            numReady = 0;
            busy = false;
        }

        public bool GetInternal(ref double val, int select) { return false; }
        public bool SetInternal(double val, int select) { return false; }
        public object CreateEventSink(string progIDOrClassID) { return null; }

        public ICogAcq1394DCAM Owned1394DCAMParams { get { return null; } }
        public ICogAcqBrightness OwnedBrightnessParams { get { return null; } }
        public ICogAcqBrightnessMultiChannel OwnedBrightnessMultiChannelParams { get { return null; } }
        public ICogAcqCameraCalibration OwnedCameraCalibrationParams { get { return null; } }
        public ICogAcqChargeTransferInterval OwnedChargeTransferIntervalParams { get { return null; } }
        public ICogAcqContrast OwnedContrastParams { get { return null; } }
        public ICogAcqContrastMultiChannel OwnedContrastMultiChannelParams { get { return null; } }
        public ICogAcqDigitalCameraGain OwnedDigitalCameraGainParams { get { return null; } }
        public ICogAcqExposure OwnedExposureParams { get { return null; } }
        public ICogAcqGenTLBuffers OwnedGenTLBuffersParams { get { return null; } }
        public ICogAcqWhiteBalance OwnedWhiteBalanceParams { get { return null; } }
        public ICogAcqHardwareImagePool OwnedHardwareImagePoolParams { get { return null; } }
        public ICogAcqHorizontalAdjustment OwnedHorizontalAdjustmentParams { get { return null; } }
        public ICogAcqLight OwnedLightParams { get { return null; } }
        public ICogAcqLineScan OwnedLineScanParams { get { return null; } }
        public ICogAcqLookupTable OwnedLookupTableParams { get { return null; } }
        public ICogAcqMasterClockFrequency OwnedMasterClockFrequencyParams { get { return null; } }
        public ICogAcqOffsetClamp OwnedOffsetClampParams { get { return null; } }
        public ICogAcqROI OwnedROIParams { get { return null; } }
        public ICogAcqReadoutDirection OwnedReadoutDirectionParams { get { return null; } }
        public ICogAcqSample OwnedSampleParams { get { return null; } }
        public ICogAcqSettlingTime OwnedSettlingTimeParams { get { return null; } }
        public ICogAcqSimultaneous OwnedSimultaneousParams { get { return null; } }
        public ICogAcqStrobe OwnedStrobeParams { get { return null; } }
        public ICogAcqStrobeDelay OwnedStrobeDelayParams { get { return null; } }
        public ICogAcqStrobePulseDuration OwnedStrobePulseDurationParams { get { return null; } }
        public ICogAcqSync OwnedSyncParams { get { return null; } }
        public ICogAcqTrigger OwnedTriggerParams { get { return mStream?.TriggerParams; } }
        public ICogAcqTriggerFilter OwnedTriggerFilterParams { get { return null; } }
        public ICogAcqCustomProperties OwnedCustomPropertiesParams { get { return null; } }
        public ICogAcqRangeImage OwnedRangeImageParams { get { return null; } }
        public ICogAcqFieldCalibration OwnedFieldCalibrationParams { get { return null; } }
        public ICogAcqGigEVisionTransport OwnedGigEVisionTransportParams { get { return null; } }
        public ICogAcqProfileCamera OwnedProfileCameraParams { get { return null; } }

        private CogAcqGigEStream Stream { get { return mStream ?? throw NoDevice(); } }

        private CogAcqNoFrameGrabberException NoDevice()
        {
            return new CogAcqNoFrameGrabberException("No camera is connected: " + GetType().Name + " has no device here.");
        }
    }
}

namespace Cognex.VisionPro.FGGigE.Implementation.Internal
{
    using Cognex.VisionPro.Implementation.Internal;

    /// <summary>The acquisition FIFO of a GigE Vision camera (stand-in, see the file header).</summary>
    [Serializable]
    public class CogAcqFifoGigE : CogAcqFifoDeviceStandIn
    {
        public CogAcqFifoGigE(CogAcqFifoGigE other) : base(other) { }

        /// <summary>A new FIFO of a GigE camera, acquiring through the camera's stream.</summary>
        public CogAcqFifoGigE(ICogFrameGrabber frameGrabber, string videoFormat, int cameraPort, bool autoPrepare, CogAcqGigEStream stream)
            : base(frameGrabber, videoFormat, cameraPort, autoPrepare, stream) { }
    }
}

namespace Cognex.VisionPro.ImagingDevice.Implementation.Internal
{
    using Cognex.VisionPro.Implementation.Internal;

    /// <summary>The acquisition FIFO of an imaging-device camera (stand-in, see the file header).</summary>
    [Serializable]
    public class CogAcqFifoImagingDevice : CogAcqFifoDeviceStandIn
    {
        public CogAcqFifoImagingDevice(CogAcqFifoImagingDevice other) : base(other) { }
    }
}
