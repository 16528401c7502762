/*
 * Wraps a native acquisition-FIFO object in a managed class. The native instance is either created
 * lazily through a shared static factory the first time EnsureCom runs, or started from a pointer
 * handed in by CreatorClass. Serialization and GetImpl both go through EnsureCom, so either one
 * brings the native object into being. The managed-only UserData dictionary travels next to the
 * native data in the serialization stream and is deep copied on clone. Changed and Flushed keep
 * their handler lists under a lock on the instance, while the StateFlags collection is built once
 * per type and shared.
 */
#pragma warning disable 0109
#pragma warning restore


namespace Cognex.VisionPro.FG8504.Implementation.Internal
{
   using System;
   using Cognex.VisionPro;
   using Cognex.VisionPro.Implementation;
   using Cognex.VisionPro.Implementation.Internal;
   using System.Runtime.Serialization;
   using System.Runtime.InteropServices;
   using System.Runtime.CompilerServices;
   [Serializable()]
   [CogDocSummary("This object may only be created from a CogFrameGrabber8504 class.")]
   [CogDocRemarks("<include file='Cognex8504.merged.xml' path='//interface[@name=\"ICogAcqFifo\"]/CONTENT' />")]
   public partial class CogAcqFifo8504 : CogObjectBase, IDaltaVanInternal, IDisposable, ICogAcqFifo, ICogAcqSettingInfo, ICloneable, ISerializable, ICogHasChanged, IDeserializationCallback, ICogChangedEvent
   {
      /// <summary>
      /// Shared by every instance. EnsureCom calls its CreateInstance whenever an instance has no
      /// native object yet, so it must be set before the first such call.
      /// </summary>
      [CogDocNone()]
      protected static ccComFactory __factory;
      /// <summary>
      /// Raw native interface pointer, null until EnsureCom attaches one. It is marked
      /// NonSerialized, and the serialization constructor obtains a native object through EnsureCom
      /// instead.
      /// </summary>
      [CogDocNone()]
      [NonSerialized()]
      protected unsafe ICogAcqFifo8504_Disp* __com;
      /// <summary>
      /// Read first in EnsureCom. Once it is true, every path that needs the native object throws
      /// ObjectDisposedException instead of creating a new one.
      /// </summary>
      [CogDocNone()]
      protected bool __disposed;
      /// <summary>
      /// Typed to ICogComanagedCreator, the interface that the nested CreatorClass implements.
      /// </summary>
      [CogDocNone()]
      protected static ICogComanagedCreator Creator;
      #pragma warning disable 1591
      /// <summary>
      /// Each Sf constant is a bit mask for the flags carried by a Changed event. A handler tests a
      /// property with a bitwise AND: for example, a mask of 24 (8 | 16) tells it that both Timeout
      /// and CameraPort may have changed.
      /// </summary>
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedSpaceName may have changed.")]
      public const Int64 SfSelectedSpaceName = 1L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CoordinateSpaceTree may have changed.")]
      public const Int64 SfCoordinateSpaceTree = 2L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TimeoutEnabled may have changed.")]
      public const Int64 SfTimeoutEnabled = 4L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Timeout may have changed.")]
      public const Int64 SfTimeout = 8L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CameraPort may have changed.")]
      public const Int64 SfCameraPort = 16L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by AutoPrepareEnabled may have changed.")]
      public const Int64 SfAutoPrepareEnabled = 32L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LightPower may have changed.")]
      public const Int64 SfLightPower = 64L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LightEnabled may have changed.")]
      public const Int64 SfLightEnabled = 128L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LightBrightFieldPowerRatio may have changed.")]
      public const Int64 SfLightBrightFieldPowerRatio = 256L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LightDelay may have changed.")]
      public const Int64 SfLightDelay = 512L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by AuxLightEnabled may have changed.")]
      public const Int64 SfAuxLightEnabled = 1024L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by AuxLightPort may have changed.")]
      public const Int64 SfAuxLightPort = 2048L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by AuxLightPower may have changed.")]
      public const Int64 SfAuxLightPower = 4096L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by AuxLightBrightFieldPowerRatio may have changed.")]
      public const Int64 SfAuxLightBrightFieldPowerRatio = 8192L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Brightness may have changed.")]
      public const Int64 SfBrightness = 16384L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Contrast may have changed.")]
      public const Int64 SfContrast = 32768L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TestEncoderEnabled may have changed.")]
      public const Int64 SfTestEncoderEnabled = 64L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TestEncoderDirectionPositive may have changed.")]
      public const Int64 SfTestEncoderDirectionPositive = 128L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetStepsPerLine may have changed.")]
      public const Int64 SfGetStepsPerLine = 256L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EncoderPort may have changed.")]
      public const Int64 SfEncoderPort = 512L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by NumEncoderPorts may have changed.")]
      public const Int64 SfNumEncoderPorts = 1024L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by AcquireDirectionPositive may have changed.")]
      public const Int64 SfAcquireDirectionPositive = 2048L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentEncoderCount may have changed.")]
      public const Int64 SfCurrentEncoderCount = 4096L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ResetCounterOnHardwareTrigger may have changed.")]
      public const Int64 SfResetCounterOnHardwareTrigger = 8192L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TriggerFromEncoder may have changed.")]
      public const Int64 SfTriggerFromEncoder = 4398046511104L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EncoderOffset may have changed.")]
      public const Int64 SfEncoderOffset = 8796093022208L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by UseSingleChannel may have changed.")]
      public const Int64 SfUseSingleChannel = 17592186044416L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by StartAcqOnEncoderCount may have changed.")]
      public const Int64 SfStartAcqOnEncoderCount = 16384L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EndAcqOnEncoderCount may have changed.")]
      public const Int64 SfEndAcqOnEncoderCount = 4503599627370496L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by IgnoreBackwardsMotionBetweenAcquires may have changed.")]
      public const Int64 SfIgnoreBackwardsMotionBetweenAcquires = 32768L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EncoderResolution may have changed.")]
      public const Int64 SfEncoderResolution = 65536L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by HorizontalAdjustment may have changed.")]
      public const Int64 SfHorizontalAdjustment = 65536L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SyncModel may have changed.")]
      public const Int64 SfSyncModel = 131072L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ChargeTransferInterval may have changed.")]
      public const Int64 SfChargeTransferInterval = 262144L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetLookupTable may have changed.")]
      public const Int64 SfGetLookupTable = 524288L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Exposure may have changed.")]
      public const Int64 SfExposure = 1048576L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by StrobeEnabled may have changed.")]
      public const Int64 SfStrobeEnabled = 2097152L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by StrobePulseDuration may have changed.")]
      public const Int64 SfStrobePulseDuration = 4194304L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by StrobePulsePolarityHigh may have changed.")]
      public const Int64 SfStrobePulsePolarityHigh = 8388608L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TriggerModel may have changed.")]
      public const Int64 SfTriggerModel = 16777216L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TriggerEnabled may have changed.")]
      public const Int64 SfTriggerEnabled = 33554432L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TriggerLowToHigh may have changed.")]
      public const Int64 SfTriggerLowToHigh = 67108864L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SettlingTime may have changed.")]
      public const Int64 SfSettlingTime = 134217728L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DigitalHighGainSelected may have changed.")]
      public const Int64 SfDigitalHighGainSelected = 268435456L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MasterClockFrequency may have changed.")]
      public const Int64 SfMasterClockFrequency = 536870912L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetROIXYWidthHeight may have changed.")]
      public const Int64 SfGetROIXYWidthHeight = 1073741824L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Master may have changed.")]
      public const Int64 SfMaster = 2147483648L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetSlaves may have changed.")]
      public const Int64 SfGetSlaves = 4294967296L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OffsetClampMode may have changed.")]
      public const Int64 SfOffsetClampMode = 8589934592L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SampleX may have changed.")]
      public const Int64 SfSampleX = 17179869184L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SampleY may have changed.")]
      public const Int64 SfSampleY = 34359738368L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by HorizontalReadoutReversed may have changed.")]
      public const Int64 SfHorizontalReadoutReversed = 68719476736L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by VerticalReadoutReversed may have changed.")]
      public const Int64 SfVerticalReadoutReversed = 137438953472L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MinTriggerWidth may have changed.")]
      public const Int64 SfMinTriggerWidth = 274877906944L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MinTriggerPeriod may have changed.")]
      public const Int64 SfMinTriggerPeriod = 549755813888L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TriggerDelay may have changed.")]
      public const Int64 SfTriggerDelay = 1099511627776L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by StrobeDelay may have changed.")]
      public const Int64 SfStrobeDelay = 2199023255552L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OutlierPixelCorrectionEnabled may have changed.")]
      public const Int64 SfOutlierPixelCorrectionEnabled = 4398046511104L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RowColumnCalibrationEnabled may have changed.")]
      public const Int64 SfRowColumnCalibrationEnabled = 8796093022208L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetBrightnessMultiChannel may have changed.")]
      public const Int64 SfGetBrightnessMultiChannel = 17592186044416L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetContrastMultiChannel may have changed.")]
      public const Int64 SfGetContrastMultiChannel = 35184372088832L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CameraBandwidth may have changed.")]
      public const Int64 SfCameraBandwidth = 70368744177664L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by UGain may have changed.")]
      public const Int64 SfUGain = 140737488355328L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by VGain may have changed.")]
      public const Int64 SfVGain = 281474976710656L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputPixelFormat may have changed.")]
      public const Int64 SfOutputPixelFormat = 562949953421312L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the HardwareImagePool setting has changed.")]
      public const Int64 SfHardwareImagePool = 140737488355328L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the RecommendedHardwareImagePool setting has changed.")]
      public const Int64 SfRecommendedHardwareImagePool = 281474976710656L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the UseCustomHardwareImagePool setting has changed.")]
      public const Int64 SfUseCustomHardwareImagePool = 70368744177664L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CustomProperties may have changed.")]
      public const Int64 SfCustomProps = 4294967296L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by IgnoreMissedTrigger may have changed.")]
      public const Int64 SfIgnoreMissedTrigger = 1125899906842624L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by IgnoreTooFastEncoder may have changed.")]
      public const Int64 SfIgnoreTooFastEncoder = 2251799813685248L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ROIMode may have changed.")]
      public const Int64 SfROIMode = 4503599627370496L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DistancePerCycle may have changed.")]
      public const Int64 SfDistancePerCycle = 549755813888L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ProfileCameraPositiveEncoderDirection may have changed.")]
      public const Int64 SfProfileCameraPositiveEncoderDirection = 2199023255552L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ProfileCameraAcquireDirection may have changed.")]
      public const Int64 SfProfileCameraAcquireDirection = 70368744177664L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TransportTimeout may have changed.")]
      public const Int64 SfTransportTimeout = 16L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DetectionSensitivity may have changed.")]
      public const Int64 SfDetectionSensitivity = 262144L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by PacketSize may have changed.")]
      public const Int64 SfPacketSize = 1024L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by NumGenTLBuffers may have changed.")]
      public const Int64 SfNumGenTLBuffers = 4611686018427387904L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LatencyLevel may have changed.")]
      public const Int64 SfLatencyLevel = 134217728L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ZDetectionBase may have changed.")]
      public const Int64 SfZDetectionBase = 268435456L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ZDetectionHeight may have changed.")]
      public const Int64 SfZDetectionHeight = 536870912L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ZDetectionSampling may have changed.")]
      public const Int64 SfZDetectionSampling = 2147483648L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Mode may have changed.")]
      public const Int64 SfCameraMode = 8589934592L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LaserMode may have changed.")]
      public const Int64 SfLaserMode = 17179869184L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by HighDynamicRange may have changed.")]
      public const Int64 SfHighDynamicRange = 34359738368L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ZDetectionBase2 may have changed.")]
      public const Int64 SfZDetectionBase2 = 36028797018963968L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ZDetectionExcludeHeight2 may have changed.")]
      public const Int64 SfZDetectionHeight2 = 72057594037927936L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ZDetectionSampling2 may have changed.")]
      public const Int64 SfZDetectionSampling2 = 2147483648L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ZDetectionEnable may have changed.")]
      public const Int64 SfZDetectionEnable = 2147483648L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ZDetectionEnable2 may have changed.")]
      public const Int64 SfZDetectionEnable2 = 576460752303423488L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LinkDetectionZones may have changed.")]
      public const Int64 SfLinkDetectionZones = 1152921504606846976L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by BridgeDetectionZones may have changed.")]
      public const Int64 SfBridgeDetectionZones = 2305843009213693952L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TriggerType may have changed.")]
      public const Int64 SfTriggerType = 144115188075855872L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LaserDetectionMode may have changed.")]
      public const Int64 SfLaserDetectionMode = 288230376151711744L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by XScale may have changed.")]
      public const Int64 SfXScale = 68719476736L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by FirstPixelLocation may have changed.")]
      public const Int64 SfFirstPixelLocation = 137438953472L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ZScale may have changed.")]
      public const Int64 SfZScale = 549755813888L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ZOffset may have changed.")]
      public const Int64 SfZOffset = 1099511627776L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ZContinuityThreshold may have changed.")]
      public const Int64 SfZContinuityThreshold = 35184372088832L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ZContinuityThresholdEnable may have changed.")]
      public const Int64 SfZContinuityThresholdEnable = 4194304L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by PeakDetectionMode may have changed.")]
      public const Int64 SfPeakDetectionMode = 274877906944L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MinimumBinarizationLineWidth may have changed.")]
      public const Int64 SfMinimumBinarizationLineWidth = 131072L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by BinarizationThreshold may have changed.")]
      public const Int64 SfBinarizationThreshold = 2097152L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Binning may have changed.")]
      public const Int64 SfBinning = 8388608L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by AutoCorrectPixelRowOrder may have changed.")]
      public const Int64 SfAutoCorrectPixelRowOrder = 140737488355328L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CalibratedSpaceName2D may have changed.")]
      public const Int64 SfCalibratedSpaceName2D = 281474976710656L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectCalibratedSpace2D may have changed.")]
      public const Int64 SfSelectCalibratedSpace2D = 9007199254740992L;
      /// <summary>
      /// These masks have no doc summary but are declared as plain Int64 bit values like the
      /// documented ones above.
      /// </summary>
      public const Int64 SfMotionInput = 18014398509481984L;
      public const Int64 SfExpectedDistancePerLine = 18014398509481984L;
      public const Int64 SfExpectedMotionSpeed = 18014398509481984L;
      public const Int64 SfDistancePerLine = 18014398509481984L;
      public const Int64 SfLineFrequency = 18014398509481984L;
      public const Int64 SfMaximumLineFrequency = 576460752303423488L;
      public const Int64 SfMaximumMotionSpeed = 576460752303423488L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CalibratedSpaceName3D may have changed.")]
      public const Int64 SfCalibratedSpaceName3D = 4611686018427387904L;
      [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TriggerSignal may have changed.")]
      public const Int64 SfTriggerSignal = 524288L;
      /// <summary>
      /// A further group of masks for field-calibration and sensor settings, also declared without
      /// doc summaries.
      /// </summary>
      public const Int64 SfUseFieldCalibration = 1L;
      public const Int64 SfFieldCalibrationFile = 2L;
      public const Int64 SfFieldCalibrationFileSuccess = 4L;
      public const Int64 SfRemoveSkewFromRangeImage = 8L;
      public const Int64 SfFieldCalibrationSpace3D = 16L;
      public const Int64 SfGetFieldCalibrationSpaceName3D = 32L;
      public const Int64 SfGetFieldCalibrationSpaceName2D = 64L;
      public const Int64 SfUseDefaultScales = 128L;
      public const Int64 SfFieldCalibrationSensorCount = 256L;
      public const Int64 SfAcqFifoSensorIndex = 512L;
      public const Int64 SfFieldCalibrationXScale = 1024L;
      public const Int64 SfFieldCalibrationYScale = 2048L;
      public const Int64 SfFieldCalibrationZScale = 4096L;
      public const Int64 SfFieldCalibrationSpace3DSensorIndex = 8192L;
      #pragma warning restore 1591

      /// <summary>
      /// Int64.MinValue has only the top (sign) bit set, and adding zero leaves it unchanged. This
      /// is the one bit that none of the positive constants above uses.
      /// </summary>
      private const Int64 Sf0 = (Int64)(Int64.MinValue+0);
      /// <summary>
      /// Created on the first read of UserData, so it stays null for instances that never touch it.
      /// Both serialization and the copy helper skip it while it is null.
      /// </summary>
      private CogDictionary _UserData;
      [CogDocNone()]
      private bool __initialized;

      /// <summary>
      /// Returns the native pointer, creating it on first use. The serialization constructor,
      /// GetObjectData and GetImpl all reach the native side through here, so this is where a
      /// disposed instance is rejected and where lazy creation happens.
      /// </summary>
      [CogDocNone()]
      internal virtual unsafe ICogAcqFifo8504_Disp* EnsureCom()
      {
         // Checked before the null test so that a disposed instance never reaches the factory and
         // never gets a fresh native object.
         if (__disposed)
            throw new System.ObjectDisposedException("CogAcqFifo8504");
         // The factory result is handed to attachCom, and __com is read only afterwards, so the
         // value returned is whatever attachCom stored.
         if (__com == null)
            attachCom((ICogAcqFifo8504_Disp*)__factory.CreateInstance());
         return __com;
      }

      /// <summary>
      /// Deserialization constructor. EnsureCom runs first so that a native object exists before
      /// Module1.jx is given it together with the stream data; the managed UserData is read
      /// afterwards by ExtraDotNetSerializationCtor.
      /// </summary>
      private unsafe CogAcqFifo8504(SerializationInfo info, StreamingContext context)
      {
         #pragma warning disable 168, 219
         Module1.jx((IUnknown*)EnsureCom(), info, context); ExtraDotNetSerializationCtor(info, context);
         // Keeps this wrapper reachable until the call that used its raw pointer has returned, so
         // the garbage collector cannot collect it while that pointer is still in use.
         GC.KeepAlive(this);
         #pragma warning restore 168, 219
      }
      /// <summary>
      /// One collection per type, built lazily by getStateFlags and shared by all instances.
      /// </summary>
      private static StateFlagsCollection _stateFlags;

      /// <summary>
      /// Does no work. The native object is created later, on the first call that reaches
      /// EnsureCom.
      /// </summary>
      [CogDocSummary("Constructs a new instance of this class.")]
      public CogAcqFifo8504()
      {
      }
      /// <summary>
      /// Wraps an existing native pointer instead of asking the factory for one;
      /// CreatorClass.CreateInstance builds instances this way.
      /// </summary>
      [CogDocSummary("Constructs a new instance of this class using com pointer.")]
      public CogAcqFifo8504(System.IntPtr impl)
      {
         SetImpl(impl);
      }
      /// <summary>
      /// Exposes the native pointer as an IntPtr. Because it goes through EnsureCom, asking a new
      /// instance for its impl creates the native object, and asking a disposed one throws.
      /// </summary>
      [CogDocNone()]


      unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
      {
         IntPtr ret;
         ret = new System.IntPtr((void*)EnsureCom());
         return ret;
      }

      /// <summary>
      /// Managed branch of disposal. It makes the same ReleaseNative call as the other branch of
      /// Dispose(bool), so the native part is released on both paths.
      /// </summary>
      [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]

      private void DisposeManaged()
      {
         ReleaseNative();
      }
      /// <summary>
      /// Always null here, so callers get no owned white-balance parameters from this class. The
      /// property is virtual, so a subclass can return one.
      /// </summary>
      public virtual ICogAcqWhiteBalance OwnedWhiteBalanceParams
      {
         get
         {
            return null;
         }
      }

      /// <summary>
      /// Returns null in the same way for the hardware image pool; overriding it is the only way to
      /// supply one.
      /// </summary>
      public virtual ICogAcqHardwareImagePool OwnedHardwareImagePoolParams
      {
         get
         {
            return null;
         }
      }

      /// <summary>
      /// Invokes MovePart subscribers only when at least one is attached; with none, the call does
      /// nothing.
      /// </summary>
      protected virtual void raise_MovePart(object sender, CogMovePartEventArgs args)
      {if (_MovePart != null)
      {
      _MovePart(sender, args);
      }
}

      /// <summary>
      /// Forwards sender and args unchanged to every Complete subscriber, and does nothing when
      /// there are none.
      /// </summary>
      protected virtual void raise_Complete(object sender, CogCompleteEventArgs args)
      {if (_Complete != null)
      {
      _Complete(sender, args);
      }
}



      /// <summary>
      /// Same pattern for Overrun: skipped when no handler is attached, otherwise every handler
      /// gets the same sender and args.
      /// </summary>
      protected virtual void raise_Overrun(object sender, CogOverrunEventArgs args)
      {if (_Overrun != null)
      {
      _Overrun(sender, args);
      }
}

      /// <summary>
      /// Returns the same dictionary on every call after the first, so entries added through one
      /// reference are seen by every caller. Callers never see null here even though the backing
      /// field can be null.
      /// </summary>
      [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqFifo\"]/function[@vbname=\"UserData\"]/parameter[@retval=\"1\"]/CONTENT' />")]
      [CogDocSummary("Gets a CogDictionary object that can be used to store application-specific information for this acquisition fifo. Internal use only.")]
      [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqFifo\"]/function[@vbname=\"UserData\"]/EVENTS' />")]
      [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqFifo\"]/function[@vbname=\"UserData\"]/CONTENT' />")]
      [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqFifo\"]/function[@vbname=\"UserData\"]/ERROR_HRESULTS' />")]
      public virtual CogDictionary UserData
      {
         get
         {
            if (_UserData == null)
               _UserData = new CogDictionary();
            return _UserData;
         }
      }


      /// <summary>
      /// Writes UserData under the key "UserData", but only when the dictionary exists.
      /// ExtraDotNetSerializationCtor reads back by that same key name, so the two must stay in
      /// step.
      /// </summary>
      [CogDocNone()]
      private void ExtraDotNetGetObjectData(SerializationInfo info, StreamingContext context)
      {
         // Runs even when there is nothing to write, so a null info is rejected whether or not
         // UserData was ever used.
         if (info == null)
         {
            throw new ArgumentNullException("info");
         }
         if (_UserData != null)
         {
            info.AddValue("UserData", (CogDictionary)_UserData, typeof(CogDictionary));
         }
      }
      /// <summary>
      /// Reads UserData back. Since the writer omits the key when the dictionary was null, GetValue
      /// can throw; the empty catch turns that into a null field, which the UserData getter later
      /// replaces. Trace: saved without UserData, GetValue throws SerializationException, _UserData
      /// stays null, first UserData read creates an empty dictionary.
      /// </summary>
      [CogDocNone()]
      private void ExtraDotNetSerializationCtor(SerializationInfo info, StreamingContext context)
      {
         try
         {
            _UserData = (CogDictionary)info.GetValue("UserData", typeof(CogDictionary));
         }
         catch (System.Exception)
         {
         }
      }
      /// <summary>
      /// Copy-constructor helper. A null source, or a source whose dictionary was never created,
      /// leaves this instance's _UserData null.
      /// </summary>
      [CogDocNone()]
      private void ExtraDotNetCopyCtor(CogAcqFifo8504 Other)
      {
         if (Other != null)
         {
            CogDictionary xOther = Other._UserData;
            if (xOther != null)
            {
               // The dictionary is deep copied from the source object, so later changes through
               // either instance's UserData are not seen by the other.
               _UserData = (CogDictionary)CogSerializer.DeepCopyObject(xOther);
            }
         }
      }

      /// <summary>
      /// Explicit interface entry that forwards to the protected virtual GetObjectData, so a
      /// subclass override is what the formatter ends up calling.
      /// </summary>
      void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
      {
         GetObjectData(info, context);
      }
      /// <summary>
      /// Writes the native data first and UserData second into the same SerializationInfo, matching
      /// the order in which the serialization constructor reads them back.
      /// </summary>
      protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
      {
         #pragma warning disable 168, 219
         Module1.jw((IUnknown*)EnsureCom(), info, context); ExtraDotNetGetObjectData(info, context);
         // HasChanged is cleared only when the context carries the Persistence flag, so saving
         // counts as bringing the object up to date. A context whose State is only Clone gives
         // zero from the AND and leaves HasChanged as it was.
         if ((context.State & StreamingContextStates.Persistence) != 0)
            ((ICogHasChanged)this).HasChanged = false;
         GC.KeepAlive(this);
         #pragma warning restore 168, 219
      }

      /// <summary>
      /// Public route for cloning. It forwards to the protected virtual Clone, so an override in a
      /// subclass is the one that runs.
      /// </summary>
      object System.ICloneable.Clone()
      {
         return Clone();
      }

      [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
      protected virtual object Clone()
      {
         // Uses a copy constructor that takes the source instance; UserData is duplicated rather
         // than shared with the source.
         return new CogAcqFifo8504(this);
      }

      /// <summary>
      /// Synchronized on a static method locks on the type, so two threads calling at the same
      /// moment cannot each build a collection; the first builds it and both get that same
      /// instance.
      /// </summary>
      [MethodImpl(MethodImplOptions.Synchronized)]
      private static StateFlagsCollection getStateFlags()
      {
         if (_stateFlags == null)
            _stateFlags = new StateFlagsCollection(typeof(CogAcqFifo8504));
         return _stateFlags;
      }

      /// <summary>
      /// Every instance returns the single collection held by getStateFlags.
      /// </summary>
      StateFlagsCollection ICogChangedEvent.StateFlags
      {
         get
         {
            return getStateFlags();
         }
      }

      [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]

      public virtual event CogChangedEventHandler Changed
      {
         // Adding and removing handlers lock on this instance, so concurrent subscribe and
         // unsubscribe calls cannot overwrite each other's update to the combined delegate.
         [MethodImpl(MethodImplOptions.Synchronized)]
         add
         {
            unchecked { _changedHandlers = (CogChangedEventHandler)System.Delegate.Combine(_changedHandlers, value); }
         }

         [MethodImpl(MethodImplOptions.Synchronized)]
         remove
         {
            unchecked { _changedHandlers = (CogChangedEventHandler)System.Delegate.Remove(_changedHandlers, value); }
         }
      }

      /// <summary>
      /// The handler field is read once into a local, so a concurrent remove cannot leave a null
      /// delegate between the null check and the call.
      /// </summary>
      protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
      {CogChangedEventHandler handlers = _changedHandlers;
      if (handlers != null)
         {
            handlers((object)(value0), (CogChangedEventArgs)(value1));
         }
}

      [CogDocSummary("Occurs after an acquisition FIFO is flushed.")]

      public virtual event System.EventHandler Flushed
      {
         // Flushed subscriptions use the same per-instance locking as Changed.
         [MethodImpl(MethodImplOptions.Synchronized)]
         add
         {
            unchecked { _flushedHandlers = (System.EventHandler)System.Delegate.Combine(_flushedHandlers, value); }
         }

         [MethodImpl(MethodImplOptions.Synchronized)]
         remove
         {
            unchecked { _flushedHandlers = (System.EventHandler)System.Delegate.Remove(_flushedHandlers, value); }
         }
      }

      /// <summary>
      /// The Flushed handler field is read once into a local in the same way as in raise_Changed.
      /// </summary>
      protected virtual void raise_Flushed(object value0, System.EventArgs value1)
      {System.EventHandler handlers = _flushedHandlers;
      if (handlers != null)
         {
            handlers((object)(value0), (System.EventArgs)(value1));
         }
}

      /// <summary>
      /// Dispose() passes true, which goes through DisposeManaged; false goes straight to
      /// ReleaseNative. Both end in ReleaseNative, so the native part is released whichever flag is
      /// given. The bool is marshalled as a single byte.
      /// </summary>
      [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
      protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool value0)
      {
         if (value0)
         {
            DisposeManaged();
         }
         else
         {
            ReleaseNative();
         }
      }

      /// <summary>
      /// Sealed override of the base Dispose; subclasses customize disposal through Dispose(bool)
      /// instead.
      /// </summary>
      public sealed override void Dispose()
      {
         Dispose((bool)true);
         // Tells the runtime not to run a finalizer for this object, because its native part has
         // just been released.
         GC.SuppressFinalize(this);
      }

      /// <summary>
      /// CreateInstance wraps the given pointer in a new CogAcqFifo8504 and returns a GCHandle to
      /// it, converted to an IntPtr.
      /// </summary>
      [CogDocNone()]
      protected class CreatorClass : ICogComanagedCreator
      {
         public virtual System.IntPtr CreateInstance(System.IntPtr impl)
         {
            // GCHandle.Alloc makes a normal handle that roots the new wrapper until the holder of
            // the IntPtr converts it back and calls Free. The caller owns the handle and must free
            // it before the wrapper can be collected.
            return (System.IntPtr)GCHandle.Alloc(new CogAcqFifo8504(impl));
         }         
         public CreatorClass() {}
      }
      /// <summary>
      /// Handler list behind Changed. It is replaced whole on every add or remove and read once
      /// into a local per raise.
      /// </summary>
      private CogChangedEventHandler _changedHandlers;
      private System.EventHandler _flushedHandlers;
      /// <summary>
      /// Backing fields for MovePart, Complete and Overrun, invoked by the raise_ methods above.
      /// </summary>
      [NonSerialized()]
      private CogMovePartEventHandler _MovePart;
      [NonSerialized()]
      private CogCompleteEventHandler _Complete;
      [NonSerialized()]
      private CogOverrunEventHandler _Overrun;
      private static long forceInit;
   }
}
