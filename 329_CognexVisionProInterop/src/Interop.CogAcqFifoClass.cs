/*
 * Wraps the acquisition FIFO coclass and defines the enums for its event IDs, record flags, pixel
 * formats and state IDs. Constructing CogAcqFifoClass activates the COM object by its Guid, and
 * the runtime forwards each extern method to it, with DispId giving the number used for late-bound
 * calls. An image comes either from one Acquire call or from a split path: StartAcquire returns an
 * int, and CompleteAcquire or CompleteAcquireEx take an int RequestedTicket, defaulting to -1, and
 * hand back a Ticket. CogAcqFifoStateIDs numbers act as selectors for settings, and several equal
 * DispIds declared on CogAcqFieldCalibrationClass.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// The first name in this \0-separated list, ICogAcqFifoEvents, becomes the default event
    /// source. The same four interfaces appear in CogAcqCompleteEventClass in a different order.
    /// Each *_Event interface the class implements is what exposes those COM events as .NET events.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogAcqFifoEvents\0Cognex.VisionPro.Interop.ICogAcqMovePartEvent\0Cognex.VisionPro.Interop.ICogAcqCompleteEvent\0Cognex.VisionPro.Interop.ICogAcqOverrunEvent\0\0")]
    [Guid("37E5315F-8C80-408C-8788-042F0EEE2959")]
    [SuppressUnmanagedCodeSecurity]
    public class CogAcqFifoClass : ICogAcqFifo, Cognex.VisionPro.Interop.CogAcqFifo, ICogAcqFifoEvents_Event, ICogChangeEventConfiguration, ICogAcqMovePartEvent_Event, ICogAcqCompleteEvent_Event, ICogAcqOverrunEvent_Event
    {
        /// <summary>
        /// The member list and each DispId match CogAcqCompleteEventClass one for one, since both
        /// implement ICogAcqFifo. A dispatch ID edited in one class but not the other would make
        /// the two wrappers disagree.
        /// </summary>
        [DispId(0x60020008)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern CogImagePixelFormatConstants AcquiredPixelFormat();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x1001808)]
        public virtual extern ICogImage Acquire([Optional] out int TriggerNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x1001809)]
        public virtual extern int StartAcquire();
        /// <summary>
        /// RequestedTicket defaults to -1 when omitted. Ticket and TriggerNumber return through out
        /// parameters alongside the image.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x100180a)]
        public virtual extern ICogImage CompleteAcquire([Optional, In, DefaultParameterValue(-1)] int RequestedTicket, [Optional] out int Ticket, [Optional] out int TriggerNumber);
        /// <summary>
        /// Same as CompleteAcquire plus a 64-bit Timestamp out value, so a caller gets image,
        /// ticket, trigger number and time from one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x100180f)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogImage CompleteAcquireEx([Optional, DefaultParameterValue(-1), In] int RequestedTicket, [Optional] out int Ticket, [Optional] out int TriggerNumber, [Optional] out long Timestamp);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x100104e)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IPellaRioData AcquireVisionData([Optional] out int TriggerNumber);
        /// <summary>
        /// The vision-data counterpart of CompleteAcquireEx. It takes the same ticket and out
        /// parameters but returns IPellaRioData.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x1001a38)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IPellaRioData CompleteAcquireVisionDataEx([Optional, DefaultParameterValue(-1), In] int RequestedTicket, [Optional] out int Ticket, [Optional] out int TriggerNumber, [Optional] out long Timestamp);
        [DispId(0x100180b)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Flush();
        /// <summary>
        /// Returns two counts and a busy flag together through out parameters, so one call to the
        /// COM object yields a consistent set.
        /// </summary>
        [DispId(0x100180d)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetFifoState([Optional] out int NumPending, [Optional] out int NumReady, [Optional] out bool Busy);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x100180e)]
        public virtual extern void Prepare();
        /// <summary>
        /// The frame grabber is marshalled as an interface pointer (UnmanagedType.Interface) into
        /// the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x1001a18)]
        public virtual extern void Connect([MarshalAs(UnmanagedType.Interface), In] CogFrameGrabber Fg);
        /// <summary>
        /// Val is an out parameter filled for the int Select key. The bool result is the only
        /// success signal, since nothing here throws on a false return.
        /// </summary>
        [DispId(0x1001a14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetInternal(out double Val, [In] int Select);
        [DispId(0x1001a15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetInternal([In] double Val, [In] int Select);
        /// <summary>
        /// The ProgID or class ID string crosses as a BSTR. The result is a bare IUnknown, so the
        /// caller must cast it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [DispId(0x1001107)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object CreateEventSink([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }

    /// <summary>
    /// As an int, -1 has every bit set, so All covers any flag bit, while None, 0, selects nothing.
    /// </summary>
    public enum CogAcqFifoCurrentRecordConstants
    {
        cogAcqFifoCurrentRecordNone = 0,
        cogAcqFifoCurrentRecordAll = -1,
    }

    /// <summary>
    /// FHidden hides the enum from type-library browsers but not from C#. The two event IDs are
    /// consecutive, 0x1d20 and 0x1d21.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public enum CogAcqFifoEventIDs
    {
        cogAcqFifo_Change = 0x1d20,
        cogAcqFifo_Flushed = 0x1d21,
    }

    /// <summary>
    /// OutputImage, 1, and OutputVisionData, 2, occupy separate bits, so both together are 1 | 2 =
    /// 3. All is -1, every bit set, which also includes bits not named here. The enum has no
    /// [Flags] attribute, but C# still allows the bitwise operators on it.
    /// </summary>
    public enum CogAcqFifoLastRunRecordConstants
    {
        cogAcqFifoLastRunRecordNone = 0,
        cogAcqFifoLastRunRecordOutputImage = 1,
        cogAcqFifoLastRunRecordOutputVisionData = 2,
        cogAcqFifoLastRunRecordAll = -1,
    }

    /// <summary>
    /// Same None-or-everything shape as the current-record flags: 0 selects nothing and -1 sets
    /// every bit.
    /// </summary>
    public enum CogAcqFifoLastRunRecordDiagConstants
    {
        cogAcqFifoLastRunRecordDiagNone = 0,
        cogAcqFifoLastRunRecordDiagAll = -1,
    }

    /// <summary>
    /// Members start at 1, so default(CogAcqFifoPixelFormatConstants) and any unassigned field of
    /// this type hold 0, which matches no named format.
    /// </summary>
    public enum CogAcqFifoPixelFormatConstants
    {
        cogAcqFifoPixelFormat8Grey = 1,
        cogAcqFifoPixelFormat16Grey = 2,
        cogAcqFifoPixelFormat565RGB = 3,
        cogAcqFifoPixelFormat32RGB = 4,
        cogAcqFifoPixelFormat3Plane = 5,
    }

    /// <summary>
    /// Every member except cogAcqUser lies between 0x1001038 and 0x1001a36. Values do not follow
    /// declaration order, even within one prefix group, so code must match them by equality; a
    /// numeric range cannot pick out a group. Several IDs are shared with the field-calibration
    /// class's DispIds.
    /// </summary>
    public enum CogAcqFifoStateIDs
    {
        cogAcq_SelectedSpaceName = 0x1001800,
        cogAcq_CoordinateSpaceTree = 0x1001801,
        cogAcq_TimeoutEnabled = 0x1001802,
        cogAcq_Timeout = 0x1001803,
        cogAcq_CameraPort = 0x1001804,
        cogAcq_AutoPrepareEnabled = 0x1001805,
        cogAcq_OutputPixelFormat = 0x1001818,
        cogAcqLight_LightPower = 0x1001810,
        cogAcqLight_LightEnabled = 0x1001811,
        cogAcqLight_LightBrightFieldPowerRatio = 0x1001812,
        cogAcqLight_LightDelay = 0x1001813,
        cogAcqLight_AuxLightEnabled = 0x1001814,
        cogAcqLight_AuxLightPort = 0x1001815,
        cogAcqLight_AuxLightPower = 0x1001816,
        cogAcqLight_AuxLightBrightFieldPowerRatio = 0x1001817,
        cogAcqBrightness_Brightness = 0x1001820,
        cogAcqContrast_Contrast = 0x1001830,
        cogAcqLineScan_TestEncoderEnabled = 0x1001840,
        cogAcqLineScan_TestEncoderDirectionPositive = 0x1001841,
        cogAcqLineScan_StepsPerLine = 0x1001842,
        cogAcqLineScan_EncoderPort = 0x1001843,
        cogAcqLineScan_NumEncoderPorts = 0x1001844,
        cogAcqLineScan_AcquireDirectionPositive = 0x1001845,
        cogAcqLineScan_CurrentEncoderCount = 0x1001846,
        cogAcqLineScan_ResetCounterOnHardwareTrigger = 0x1001847,
        cogAcqLineScan_TriggerFromEncoder = 0x1001848,
        cogAcqLineScan_EncoderOffset = 0x1001849,
        cogAcqLineScan_UseSingleChannel = 0x100184a,
        /// <summary>
        /// The LineScan group continues outside its 0x100184x block: 0x1001038 here is lower than
        /// every member declared above it.
        /// </summary>
        cogAcqLineScan_StartAcqOnEncoderCount = 0x1001038,
        cogAcqLineScan_EndAcqOnEncoderCount = 0x1001051,
        cogAcqLineScan_IgnoreBackwardsMotionBetweenAcquires = 0x100103a,
        cogAcqLineScan_EncoderResolution = 0x100103b,
        cogAcqLineScan_IgnoreTooFastEncoder = 0x1001112,
        cogAcqLineScan_DistancePerCycle = 0x1001997,
        cogAcqLineScan_ProfileCameraPositiveEncoderDirection = 0x100103c,
        cogAcqLineScan_ProfileCameraAcquireDirection = 0x100103d,
        cogAcqLineScan_MotionInput = 0x1001a0d,
        cogAcqLineScan_ExpectedMotionSpeed = 0x1001a0e,
        cogAcqLineScan_ExpectedDistancePerLine = 0x1001a0f,
        cogAcqLineScan_DistancePerLine = 0x1001a13,
        cogAcqLineScan_LineFrequency = 0x1001a10,
        cogAcqLineScan_MaximumLineFrequency = 0x1001a11,
        cogAcqLineScan_MaximumMotionSpeed = 0x1001a12,
        /// <summary>
        /// TypeLibVar FHidden hides this member in type-library browsers; C# code can still use it.
        /// </summary>
        [TypeLibVar(TypeLibVarFlags.FHidden)]
        cogAcqHorizontalAdjustment_HorizontalAdjustment = 0x1001850,
        cogAcqSyncModel_SyncModel = 0x1001860,
        [TypeLibVar(TypeLibVarFlags.FHidden)]
        cogAcqChargeTransferInterval_ChargeTransferInterval = 0x1001870,
        cogAcqLookupTable_LookupTable = 0x1001880,
        cogAcqExposure_Exposure = 0x1001890,
        cogAcqStrobe_Enabled = 0x10018a0,
        cogAcqStrobe_PulseDuration = 0x10018a1,
        cogAcqStrobe_PulsePolarityHigh = 0x10018a2,
        cogAcqTrigger_Model = 0x10018b0,
        cogAcqTrigger_Enabled = 0x10018b1,
        cogAcqTrigger_LowToHigh = 0x10018b2,
        cogAcqSettlingTime_Time = 0x10018c0,
        cogAcqGenTLBuffers_NumGenTLBuffers = 0x10018d0,
        cogAcqDigitalCamera_HighGainSelected = 0x10018f0,
        cogAcqMasterClockFrequency_MasterClockFrequency = 0x10018f8,
        cogAcqROI_ROI = 0x1001910,
        cogAcqROI_ROIMode = 0x1001912,
        cogAcqSimultaneous_Master = 0x1001920,
        cogAcqSimultaneous_Slaves = 0x1001921,
        cogAcqBrightnessMultiChannel_BrightnessMultiChannel = 0x1001930,
        cogAcqBrightnessMultiChannel_NumBrightnessChannels = 0x1001931,
        cogAcqContrastMultiChannel_ContrastMultiChannel = 0x1001940,
        cogAcqContrastMultiChannel_NumContrastChannels = 0x1001941,
        cogAcqOffsetClamp_OffsetClamp = 0x10010e6,
        cogAcqSample_SampleX = 0x10010e8,
        cogAcqSample_SampleY = 0x10010e9,
        cogAcqReadoutDirection_HorizontalReversed = 0x10010eb,
        cogAcqReadoutDirection_VerticalReversed = 0x10010ec,
        cogAcqTriggerFilter_MinTriggerWidth = 0x10010ee,
        cogAcqTriggerFilter_MinTriggerPeriod = 0x10010ef,
        cogAcqTriggerFilter_TriggerDelay = 0x10010f0,
        cogAcqTriggerFilter_IgnoreMissedTrigger = 0x1001113,
        cogAcqStrobeDelay_StrobeDelay = 0x10010f2,
        cogAcqCameraCalibration_OutlierPixelCorrectionEnabled = 0x10010f3,
        cogAcqCameraCalibration_RowColumnCalibrationEnabled = 0x10010f4,
        cogAcq1394DCAM_CameraBandwidth = 0x1001950,
        cogAcqWhiteBalance_UGain = 0x1001951,
        cogAcqWhiteBalance_VGain = 0x1001952,
        cogAcqHardwareImagePool_HardwareImagePool = 0x1001953,
        cogAcqHardwareImagePool_HardwareImagePoolRecommended = 0x1001954,
        cogAcqHardwareImagePool_OverrideHardwareImagePool = 0x1001955,
        cogAcqCustomProperties_String = 0x1001111,
        cogAcqGigEVisionTransport_TransportTimeout = 0x1001970,
        cogAcqGigEVisionTransport_PacketSize = 0x1001972,
        cogAcqGigEVisionTransport_LatencyLevel = 0x1001974,
        /// <summary>
        /// The ProfileCamera group also interleaves ranges: 0x1001a07 sits among 0x100197x and
        /// 0x100198x values.
        /// </summary>
        cogAcqProfileCamera_ZDetectionEnable = 0x1001a07,
        cogAcqProfileCamera_ZDetectionBase = 0x1001975,
        cogAcqProfileCamera_ZDetectionHeight = 0x1001976,
        cogAcqProfileCamera_ZDetectionSampling = 0x1001978,
        cogAcqProfileCamera_DetectionSensitivity = 0x1001980,
        cogAcqProfileCamera_Mode = 0x1001982,
        cogAcqProfileCamera_LaserMode = 0x1001983,
        cogAcqProfileCamera_HighDynamicRange = 0x1001984,
        cogAcqProfileCamera_LaserDetectionMode = 0x1001a00,
        cogAcqProfileCamera_PeakDetectionMode = 0x1001a20,
        cogAcqProfileCamera_MinimumBinarizationLineWidth = 0x1001a22,
        cogAcqProfileCamera_BinarizationThreshold = 0x1001a23,
        cogAcqProfileCamera_TriggerType = 0x1001a01,
        cogAcqProfileCamera_TriggerSignal = 0x1001a16,
        /// <summary>
        /// The members ending in 2 are a second set of Z-detection IDs, numbered in the 0x1001a0x
        /// block apart from the first set.
        /// </summary>
        cogAcqProfileCamera_ZDetectionEnable2 = 0x1001a08,
        cogAcqProfileCamera_ZDetectionBase2 = 0x1001a02,
        cogAcqProfileCamera_ZDetectionHeight2 = 0x1001a03,
        cogAcqProfileCamera_ZDetectionSampling2 = 0x1001a05,
        cogAcqProfileCamera_BridgeDetectionZones = 0x1001a04,
        cogAcqProfileCamera_LinkDetectionZones = 0x1001a06,
        cogAcqProfileCamera_Set2ZDetectionZones = 0x1001a0b,
        cogAcqProfileCamera_Binning = 0x100104d,
        cogAcqRangeImage_XScale = 0x1001985,
        cogAcqRangeImage_FirstPixelLocation = 0x1001988,
        cogAcqRangeImage_YScale = 0x1001990,
        cogAcqRangeImage_ZScale = 0x1001991,
        cogAcqRangeImage_ZOffset = 0x1001994,
        cogAcqRangeImage_ZContinuityThreshold = 0x100199a,
        cogAcqRangeImage_ZContinuityThresholdEnable = 0x100199d,
        cogAcqRangeImage_AutoCorrectPixelRowOrder = 0x1001040,
        cogAcqRangeImage_CalibratedSpaceName2D = 0x1001043,
        cogAcqRangeImage_SelectCalibratedSpace2D = 0x1001046,
        cogAcqRangeImage_CalibratedSpaceName3D = 0x100104b,
        /// <summary>
        /// The Get/Set...SpaceName and FieldCalibrationSensorId values in this group equal the
        /// DispIds of the matching CogAcqFieldCalibrationClass methods, for example 0x1001a34 for
        /// SetFieldCalibrationSpaceName3D. Changing one without the other leaves the two out of
        /// step.
        /// </summary>
        cogAcqFieldCalibration_UseFieldCalibration = 0x1001a25,
        cogAcqFieldCalibration_FieldCalibrationFile = 0x1001a26,
        cogAcqFieldCalibration_FieldCalibrationFileSuccess = 0x1001a27,
        cogAcqFieldCalibration_RemoveSkewFromRangeImage = 0x1001a28,
        cogAcqFieldCalibration_FieldCalibrationSpace3D = 0x1001a2a,
        cogAcqFieldCalibration_GetFieldCalibrationSpaceName3D = 0x1001a2b,
        cogAcqFieldCalibration_GetFieldCalibrationSpaceName2D = 0x1001a2c,
        cogAcqFieldCalibration_SetFieldCalibrationSpaceName3D = 0x1001a34,
        cogAcqFieldCalibration_SetFieldCalibrationSpaceName2D = 0x1001a35,
        cogAcqFieldCalibration_UseDefaultScales = 0x1001a2d,
        cogAcqFieldCalibration_FieldCalibrationSensorCount = 0x1001a2e,
        cogAcqFieldCalibration_FieldCalibrationSensorId = 0x1001a36,
        cogAcqFieldCalibration_AcqFifoSensorIndex = 0x1001a2f,
        cogAcqFieldCalibration_FieldCalibrationXScale = 0x1001a30,
        cogAcqFieldCalibration_FieldCalibrationYScale = 0x1001a31,
        cogAcqFieldCalibration_FieldCalibrationZScale = 0x1001a32,
        cogAcqFieldCalibration_FieldCalibrationSpace3DSensorIndex = 0x1001a33,
        /// <summary>
        /// Hidden from type-library browsers. At 0x7000000 it lies far above every other member,
        /// none of which exceeds 0x1001a36.
        /// </summary>
        [TypeLibVar(TypeLibVarFlags.FHidden)]
        cogAcqUser = 0x7000000,
    }
}
