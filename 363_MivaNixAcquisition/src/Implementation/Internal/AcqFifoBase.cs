namespace MivaNix.Acquisition.Implementation.Internal
{
    /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]'/>
    public abstract class AcqFifoBase :
        ChangedEventShareableBase,
        IAcqFifo
    {
        /// <summary>
        /// Each Sf value is one bit of a long. Several names share a bit, for example SfCameraPort
        /// and SfTransportTimeout are both 16, so a bit test cannot tell such names apart.
        /// </summary>
        public const long SfSelectedSpaceName = 1L;
        public const long SfCoordinateSpaceTree = 2L;
        public const long SfTimeoutEnabled = 4L;
        public const long SfTimeout = 8L;
        public const long SfCameraPort = 16L;
        public const long SfTransportTimeout = 16L;
        public const long SfAutoPrepareEnabled = 32L;
        public const long SfLightPower = 64L;
        public const long SfLightEnabled = 128L;
        public const long SfUseDefaultScales = 128L;
        public const long SfLightBrightFieldPowerRatio = 256L;
        public const long SfGetStepsPerLine = 256L;
        public const long SfLightDelay = 512L;
        public const long SfEncoderPort = 512L;
        public const long SfAcqFifoSensorIndex = 512L;
        public const long SfAuxLightEnabled = 1024L;
        public const long SfNumEncoderPorts = 1024L;
        public const long SfPacketSize = 1024L;
        public const long SfAuxLightPort = 2048L;
        public const long SfAuxLightPower = 4096L;
        public const long SfAuxLightBrightFieldPowerRatio = 8192L;
        public const long SfResetCounterOnHardwareTrigger = 8192L;
        public const long SfBrightness = 16384L;
        public const long SfStartAcqOnEncoderCount = 16384L;
        public const long SfContrast = 32768L;
        public const long SfHorizontalAdjustment = 65536L;
        public const long SfSyncModel = 131072L;
        public const long SfMinimumBinarizationLineWidth = 131072L;
        public const long SfChargeTransferInterval = 262144L;
        public const long SfGetLookupTable = 524288L;
        public const long SfTriggerSignal = 524288L;
        public const long SfExposure = 1048576L;
        public const long SfStrobeEnabled = 2097152L;
        public const long SfBinarizationThreshold = 2097152L;
        public const long SfStrobePulseDuration = 4194304L;
        public const long SfStrobePulsePolarityHigh = 8388608L;
        public const long SfTriggerModel = 16777216L;
        public const long SfTriggerEnabled = 33554432L;
        public const long SfTriggerLowToHigh = 67108864L;
        public const long SfSettlingTime = 134217728L;
        public const long SfLatencyLevel = 134217728L;
        public const long SfReducedLatencyModeEnabled = 134217728L;
        public const long SfDigitalHighGainSelected = 268435456L;
        public const long SfMasterClockFrequency = 536870912L;
        public const long SfGetROIXYWidthHeight = 1073741824L;
        /// <summary>
        /// 2147483648 is 1L &lt;&lt; 31 and no longer fits a positive int, which is why these
        /// constants are long.
        /// </summary>
        public const long SfMaster = 2147483648L;
        /// <summary>
        /// 4294967296 is 1L &lt;&lt; 32; SfGetSlaves and SfCustomPropsAsString share this bit.
        /// </summary>
        public const long SfGetSlaves = 4294967296L;
        public const long SfCustomPropsAsString = 4294967296L;
        public const long SfOffsetClampMode = 8589934592L;
        public const long SfCameraMode = 8589934592L;
        /// <summary>
        /// The values jump from 1L &lt;&lt; 33 to 1L &lt;&lt; 37, so bits 34 to 36 are not assigned
        /// by any name here.
        /// </summary>
        public const long SfFirstPixelLocation = 137438953472L;
        public const long SfMinTriggerWidth = 274877906944L;
        public const long SfMinTriggerPeriod = 549755813888L;
        public const long SfTriggerDelay = 1099511627776L;
        public const long SfStrobeDelay = 2199023255552L;
        public const long SfOutlierPixelCorrectionEnabled = 4398046511104L;
        public const long SfEncoderOffset = 8796093022208L;
        public const long SfRowColumnCalibrationEnabled = 8796093022208L;
        public const long SfUseSingleChannel = 17592186044416L;
        public const long SfGetBrightnessMultiChannel = 17592186044416L;
        public const long SfGetContrastMultiChannel = 35184372088832L;
        public const long SfCameraBandwidth = 70368744177664L;
        public const long SfUseCustomHardwareImagePool = 70368744177664L;
        public const long SfUGain = 140737488355328L;
        public const long SfHardwareImagePool = 140737488355328L;
        public const long SfAutoCorrectPixelRowOrder = 140737488355328L;
        public const long SfVGain = 281474976710656L;
        public const long SfRecommendedHardwareImagePool = 281474976710656L;
        public const long SfOutputPixelFormat = 562949953421312L;
        public const long SfIgnoreMissedTrigger = 1125899906842624L;
        public const long SfIgnoreTooFastEncoder = 2251799813685248L;
        public const long SfROIMode = 4503599627370496L;
        /// <summary>
        /// 144115188075855872 is 1L &lt;&lt; 57; bits 53 to 56 are not used by any name here.
        /// </summary>
        public const long SfTriggerType = 144115188075855872L;
        /// <summary>
        /// 4611686018427387904 is 1L &lt;&lt; 62, the highest bit assigned here; 1L &lt;&lt; 63
        /// would make a long negative.
        /// </summary>
        public const long SfNumGenTLBuffers = 4611686018427387904L;

        /// <summary>
        /// Hashing and equality for the FIFO are derived from this handle's address.
        /// </summary>
        public abstract override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get;
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Events" and @class="IAcqFifo"]/method[@name="CompleteEventRegistration"]/*' />
        public abstract event System.EventHandler<CompleteEventArgs> Complete;

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Events" and @class="IAcqFifo"]/method[@name="Flushed"]/*' />
        public abstract event System.EventHandler<System.EventArgs> Flushed;

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Events" and @class="IAcqFifo"]/method[@name="MovePartEventRegistration"]/*' />
        public abstract event System.EventHandler<MovePartEventArgs> MovePart;


        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Events" and @class="IAcqFifo"]/method[@name="OverrunEventRegistration"]/*' />
        public abstract event System.EventHandler<OverrunEventArgs> Overrun;

        /// <summary>
        /// Get the hash code. The hash code is determined based
        /// on the handle of the implementation object.
        /// </summary>
        /// <returns>The hash code of the current instance.</returns>
        public override int GetHashCode()
        {
            // A null handle means the FIFO is disposed, and hashing it throws
            // ObjectDisposedException.
            if (Handle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// This method determines if the given object is condireded equal
        /// to the current runtime object. Two instances are equal if
        /// if they have the same native address.
        /// </summary>
        /// <param name="obj">
        /// The object to test for equality with the current instance.
        /// </param>
        /// <returns>
        /// Whether or not the given object instance is considered equal
        /// to the current object instance.
        /// </returns>
        public override bool Equals(object obj)
        {
            // A null argument is never equal; any other object is compared by type and native
            // address.
            if (!(obj is AcqFifoBase other))
            {
                return false;
            }

            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Tests the equality of two objects that implement <see cref="IAcqFifo"/>.
        /// </summary>
        /// <param name="a">One object to test for equality.</param>
        /// <param name="b">One object to test for equality.</param>
        /// <returns>True for equality, otherwise false.</returns>
        public static bool operator ==(
            AcqFifoBase a,
            AcqFifoBase b)
        {
            // Using is null here avoids calling the overloaded == recursively.
            if (a is null)
            {
                return b is null;
            }

            return a.Equals(b);
        }

        /// <summary>
        /// Tests the inequality of two objects that implement <see cref="IAcqFifo"/>.
        /// </summary>
        /// <param name="a">One object to test for equality.</param>
        /// <param name="b">One object to test for equality.</param>
        /// <returns>True for inequality, otherwise false.</returns>
        public static bool operator !=(
            AcqFifoBase a,
            AcqFifoBase b)
        {
            // Defined as the negation of == so the two operators stay consistent.
            return !(a == b);
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Properties" and @class="AcquisitionElements"]/property[@name="AutoPrepareEnabled"]/*' />
        public abstract bool AutoPrepareEnabled
        {
            get;
            set;
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Properties" and @class="AcquisitionElements"]/property[@name="CoordinateSpaceTree"]/*' />
        public abstract CoordinateSpaceTree CoordinateSpaceTree
        {
            get;
            set;
        }

        /// <summary>
        /// FrameGrabber has only a getter here; Connect is the member that takes a grabber.
        /// </summary>
        public abstract IFrameGrabber FrameGrabber
        {
            get;
        }
        public abstract string VideoFormat
        {
            get;
        }
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Properties" and @class="AcquisitionElements"]/property[@name="OutputPixelFormat"]/*' />
        public abstract ImagePixelFormatConstants OutputPixelFormat
        {
            get;
            set;
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Properties" and @class="AcquisitionElements"]/property[@name="OwnedBrightnessParams"]/*' />
        public abstract IAcqBrightness OwnedBrightnessParams
        {
            get;
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Properties" and @class="AcquisitionElements"]/property[@name="OwnedContrastParams"]/*' />
        public abstract IAcqContrast OwnedContrastParams
        {
            get;
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Properties" and @class="AcquisitionElements"]/property[@name="OwnedCustomPropertiesParams"]/*' />
        public abstract IAcqCustomProperties OwnedCustomPropertiesParams
        {
            get;
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Properties" and @class="AcquisitionElements"]/property[@name="OwnedExposureParams"]/*' />
        public abstract IAcqExposure OwnedExposureParams
        {
            get;
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Properties" and @class="AcquisitionElements"]/property[@name="OwnedGenTLBuffersParams"]/*' />
        public abstract IAcqGenTLBuffers OwnedGenTLBuffersParams
        {
            get;
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Properties" and @class="AcquisitionElements"]/property[@name="OwnedGenTLTransportParams"]/*' />
        public abstract IAcqGigEVisionTransport OwnedGigEVisionTransportParams
        {
            get;
        }


        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Properties" and @class="AcquisitionElements"]/property[@name="OwnedROIParams"]/*' />
        public abstract IAcqROI OwnedROIParams
        {
            get;
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Properties" and @class="AcquisitionElements"]/property[@name="OwnedTriggerParams"]/*' />
        public abstract IAcqTrigger OwnedTriggerParams
        {
            get;
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Properties" and @class="AcquisitionElements"]/property[@name="SelectedSpaceName"]/*' />
        public abstract string SelectedSpaceName
        {
            get;
            set;
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Properties" and @class="AcquisitionElements"]/property[@name="Timeout"]/*' />
        public abstract double Timeout
        {
            get;
            set;
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Properties" and @class="AcquisitionElements"]/property[@name="TimeoutEnabled"]/*' />
        public abstract bool TimeoutEnabled
        {
            get;
            set;
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Properties" and @class="AcquisitionElements"]/property[@name="ReducedLatencyModeEnabled"]/*' />
        public abstract bool ReducedLatencyModeEnabled
        {
            get;
            set;
        }

        #region IAcqSettingInfo Members
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Properties" and @class="IAcqFifo"]/method[@name="Label"]/*' />
        public abstract string Label
        {
            get;
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Properties" and @class="IAcqFifo"]/method[@name="CameraPort"]/*' />
        public abstract int CameraPort
        {
            get;
            set;
        }

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Properties" and @class="IAcqFifo"]/method[@name="NumCameraPorts"]/*' />
        public abstract int NumCameraPorts
        {
            get;
        }
        #endregion IAcqSettingInfo Members

        #region Acquisition Functions
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Methods" and @class="IAcqFifo"]/method[@name="AcquiredPixelFormat"]/*' />
        public abstract ImagePixelFormatConstants AcquiredPixelFormat();

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Methods" and @class="IAcqFifo"]/method[@name="Acquire"]/*' />
        public abstract IImage Acquire(out int triggerNumber);

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Methods" and @class="IAcqFifo"]/method[@name="StartAcquire"]/*' />
        public abstract int StartAcquire();

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Methods" and @class="IAcqFifo"]/method[@name="CompleteAcquireForFrameNumber"]/*' />
        public abstract IImage CompleteAcquire(
            int requestedTicket,
            out int ticket,
            out int triggerNumber);

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Methods" and @class="IAcqFifo"]/method[@name="Flush"]/*' />
        public abstract void Flush();

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Methods" and @class="IAcqFifo"]/method[@name="Abort"]/*' />
        public abstract void Abort();

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Methods" and @class="IAcqFifo"]/method[@name="GetFifoState"]/*' />
        public abstract void GetFifoState(
            out int numPending,
            out int numReady,
            out bool busy);

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Methods" and @class="IAcqFifo"]/method[@name="Prepare"]/*' />
        public abstract bool Prepare();

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Methods" and @class="IAcqFifo"]/method[@name="CanStart"]/*' />
        public abstract bool CanStart();

        #endregion Acquisition Functions

        #region IAcqSettingInfo Members
        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Methods" and @class="IAcqFifo"]/method[@name="DefaultValue"]/*' />
        public abstract double DefaultValue(ScalarPropertyConstants id);

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Methods" and @class="IAcqFifo"]/method[@name="MinValue"]/*' />
        public abstract double MinValue(ScalarPropertyConstants id);

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Methods" and @class="IAcqFifo"]/method[@name="MaxValue"]/*' />
        public abstract double MaxValue(ScalarPropertyConstants id);

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Methods" and @class="IAcqFifo"]/method[@name="IsPresent"]/*' />
        public abstract bool IsPresent(ScalarPropertyConstants id);
        #endregion IAcqSettingInfo Members

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IAcqFifo"]/methodgroup[@name="Methods" and @class="IAcqFifo"]/method[@name="Connect"]/*' />
        public abstract void Connect(IFrameGrabber fg);
    }
}
