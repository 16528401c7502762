using System;
using Cognex.VisionPro.Implementation.Internal;
using System.Xml.Serialization;


namespace Cognex.VisionPro
{
/// <summary>
/// Not a Flags enum, so each value is a whole code, not a bit. The values skip 3, so RangeWithGrey
/// = 4 is a mode of its own rather than Range plus something. A cast from 3 gives an unnamed value
/// that Enum.IsDefined rejects.
/// </summary>
[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqCameraModeConstants\"]/CONTENT' />")] 
[CogDocSummary("Laser Height Camera Mode.")]
public enum CogAcqCameraModeConstants 
{
/// <summary>
/// Camera outputs intensity image from sensor. Ouput format is 8-bit greyscale.
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqCameraModeConstants\"]/constant[@name=\"Intensity\"]/CONTENT' />")] 
    [CogDocSummary("Camera outputs intensity image from sensor. Ouput format is 8-bit greyscale.")]
Intensity = 0,

/// <summary>
/// Camera outputs intensity image from sensor with added graphics showing the results of the laser peak detection algorithm. Output format is RGB planar.
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqCameraModeConstants\"]/constant[@name=\"IntensityWithGraphics\"]/CONTENT' />")] 
    [CogDocSummary("Camera outputs intensity image from sensor with added graphics showing the results of the laser peak detection algorithm. Output format is RGB planar.")]
IntensityWithGraphics = 1,

/// <summary>
/// Camera operates as a linescan camera and outputs range data in real world units. Output format is range data.
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqCameraModeConstants\"]/constant[@name=\"Range\"]/CONTENT' />")] 
    [CogDocSummary("Camera operates as a linescan camera and outputs range data in real world units. Output format is range data.")]
Range = 2,

/// <summary>
/// Camera operates as a linescan camera and outputs combined range and grey data. Output format is range data.
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqCameraModeConstants\"]/constant[@name=\"Range\"]/CONTENT' />")] 
    [CogDocSummary("Camera operates as a linescan camera and outputs combined range and grey data. Output format is range data.")]
RangeWithGrey = 4,

// the names 222's camera-setup wizard gives its camera modes
IntensityOnly = 5,
RangeOnly = 6,
RangeGreyInLeftRightHalves = 7,
FreescanMode3D = 8,

/// <summary>
/// Camera operates as a linescan camera and outputs the laser peak positions (alone, or with grey data).
/// </summary>
Peak = 9,
PeakWithGrey = 10,

/// <summary>
/// Camera operates as a linescan camera that acquires while the encoder moves in the positive direction (222's line-scan plus edit).
/// </summary>
PositiveEncoderTracking = 11,
}

/// <summary>
/// A Flags enum that names only None and All. All = -1 sets all 32 bits, so it covers any bit,
/// including bits no constant names.
/// </summary>
[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqFifoCurrentRecordConstants\"]/CONTENT' />")] 
[CogDocSummary("Enumeration of data that can be returned by the Tool's CreateCurrentRecord function.")]
[Flags]
public enum CogAcqFifoCurrentRecordConstants 
{
    /// <summary>
    /// HasFlag(None) is true for every value because x &amp; 0 is always 0. Test for an empty
    /// request with == None.
    /// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqFifoCurrentRecordConstants\"]/constant[@name=\"cogAcqFifoCurrentRecordNone\"]/CONTENT' />")] 
None = 0,

    /// <summary>
    /// Every bit is set, so All &amp; x == x for any x, and (value &amp; All) != 0 holds for any
    /// nonzero value.
    /// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqFifoCurrentRecordConstants\"]/constant[@name=\"cogAcqFifoCurrentRecordAll\"]/CONTENT' />")] 
All = -1,
}

/// <summary>
/// Two named bits plus None and All. OutputImage | OutputVisionData is 3, which ToString prints as
/// "OutputImage, OutputVisionData". It does not equal All (-1), so test single bits rather than
/// equality with All.
/// </summary>
[CogDocSummary("Enumeration of Non-Diagnostic data that can be provided in the Tool's LastRunRecord.")]
[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqFifoLastRunRecordConstants\"]/CONTENT' />")] 
[Flags]
public enum CogAcqFifoLastRunRecordConstants
{
    /// <summary>
    /// As with any Flags None = 0, HasFlag(None) is always true, so compare with == None instead.
    /// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqFifoLastRunRecordConstants\"]/constant[@name=\"cogAcqFifoLastRunRecordNone\"]/CONTENT' />")] 
None = 0,

    /// <summary>
    /// Bit 0x1. OutputVisionData is 0x2, so a further flag needs the next unused power of two, 0x4,
    /// to stay separable.
    /// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqFifoLastRunRecordConstants\"]/constant[@name=\"cogAcqFifoLastRunRecordOutputImage\"]/CONTENT' />")] 
OutputImage = 0x00000001,

    /// <summary>
    /// Combined with OutputImage it gives 3 when both are requested.
    /// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqFifoLastRunRecordConstants\"]/constant[@name=\"cogAcqFifoLastRunRecordOutputVisionData\"]/CONTENT' />")] 
OutputVisionData = 0x00000002,

    /// <summary>
    /// -1 is 0xFFFFFFFF, so it contains both named bits and every unnamed one.
    /// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqFifoLastRunRecordConstants\"]/constant[@name=\"cogAcqFifoLastRunRecordAll\"]/CONTENT' />")] 
All = -1,
}

/// <summary>
/// Only None and All are named, so any other nonzero value, such as 5, prints as the bare number.
/// </summary>
[CogDocSummary("Enumeration of Diagnostic data that can be returned by the Tool's CreateLastRunRecord function.")]
[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqFifoLastRunRecordDiagConstants\"]/CONTENT' />")] 
[Flags]
public enum CogAcqFifoLastRunRecordDiagConstants
{
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqFifoLastRunRecordDiagConstants\"]/constant[@name=\"cogAcqFifoLastRunRecordDiagNone\"]/CONTENT' />")] 
None = 0,

    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqFifoLastRunRecordDiagConstants\"]/constant[@name=\"cogAcqFifoLastRunRecordDiagAll\"]/CONTENT' />")] 
All = -1,
}

/// <summary>
/// Values start at 1, so default(CogAcqFifoPixelFormatConstants) and a zeroed field hold 0, which
/// names no format. This is not a Flags enum: Format565RGB = 3 is a format of its own, not
/// Format8Grey | Format16Grey.
/// </summary>
[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqFifoPixelFormatConstants\"]/CONTENT' />")] 
[CogDocSummary("Enumeration of types of acquisition fifo.")]
public enum CogAcqFifoPixelFormatConstants 
{
/// <summary>
/// 8 bit grey scale images.
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqFifoPixelFormatConstants\"]/constant[@name=\"cogAcqFifoPixelFormat8Grey\"]/CONTENT' />")] 
    [CogDocSummary("8 bit grey scale images.")]
Format8Grey = 1,

/// <summary>
/// 16 bit grey scale images.
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqFifoPixelFormatConstants\"]/constant[@name=\"cogAcqFifoPixelFormat16Grey\"]/CONTENT' />")] 
    [CogDocSummary("16 bit grey scale images.")]
Format16Grey = 2,

/// <summary>
/// Packed 5-6-5 RGB images.
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqFifoPixelFormatConstants\"]/constant[@name=\"cogAcqFifoPixelFormat565RGB\"]/CONTENT' />")] 
    [CogDocSummary("Packed 5-6-5 RGB images.")]
Format565RGB = 3,

/// <summary>
/// 24 bit RGB with an 8 bit alpha byte.
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqFifoPixelFormatConstants\"]/constant[@name=\"cogAcqFifoPixelFormat32RGB\"]/CONTENT' />")] 
    [CogDocSummary("24 bit RGB with an 8 bit alpha byte.")]
Format32RGB = 4,

/// <summary>
/// Three planes of 8 bit data.
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqFifoPixelFormatConstants\"]/constant[@name=\"cogAcqFifoPixelFormat3Plane\"]/CONTENT' />")] 
    [CogDocSummary("Three planes of 8 bit data.")]
Format3Plane = 5,
}

/// <summary>
/// Off = 0 is listed second, but it is the default value because it is 0. Enum.GetValues returns
/// values sorted by number, so the order is Off, On, Strobed, not declaration order.
/// </summary>
[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqLaserModeConstants\"]/CONTENT' />")] 
[CogDocSummary("Laser Mode.")]
public enum CogAcqLaserModeConstants 
{
/// <summary>
/// Laser always on.
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqLaserModeConstants\"]/constant[@name=\"On\"]/CONTENT' />")] 
    [CogDocSummary("Laser always on.")]
On = 1,

/// <summary>
/// Laser always off.
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqLaserModeConstants\"]/constant[@name=\"Off\"]/CONTENT' />")] 
    [CogDocSummary("Laser always off.")]
Off = 0,

/// <summary>
/// Laser only on during image exposure.
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqLaserModeConstants\"]/constant[@name=\"Strobed\"]/CONTENT' />")] 
    [CogDocSummary("Laser only on during image exposure.")]
Strobed = 2,

// The names another release gives the strobed (pulsed) and always-on (full power) modes.
Pulsed = Strobed,
FullPower = On,
}

/// <summary>
/// Not a Flags enum. Both = 2 is a separate code, not Clamp combined with another bit, so (mode
/// &amp; Clamp) != 0 is false for Both. Compare with == instead.
/// </summary>
[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqOffsetClampConstants\"]/CONTENT' />")] 
[CogDocSummary("Enumeration for offset and clamping.")]
public enum CogAcqOffsetClampConstants 
{
/// <summary>
/// No clamping or offset.
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqOffsetClampConstants\"]/constant[@name=\"cogAcqOffsetClampNone\"]/CONTENT' />")] 
    [CogDocSummary("No clamping or offset.")]
None = 0,

/// <summary>
/// Clamp output pixel values.
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqOffsetClampConstants\"]/constant[@name=\"cogAcqOffsetClampClamp\"]/CONTENT' />")] 
    [CogDocSummary("Clamp output pixel values.")]
Clamp = 1,

/// <summary>
/// Shift output pixel values and then clamp then.
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqOffsetClampConstants\"]/constant[@name=\"cogAcqOffsetClampBoth\"]/CONTENT' />")] 
    [CogDocSummary("Shift output pixel values and then clamp then.")]
Both = 2,
}

/// <summary>
/// Automatic = 0, so a default or zeroed value yields Automatic.
/// </summary>
[CogDocSummary("ROI Mode.")]
[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqROIModeConstants\"]/CONTENT' />")] 
public enum CogAcqROIModeConstants 
{
/// <summary>
/// Allows the acq software to adjust the ROI to the capabilities of the hardware and apply a window to the acquired image if the ROI is not supported in hardware.
/// </summary>
    [CogDocSummary("Allows the acq software to adjust the ROI to the capabilities of the hardware and apply a window to the acquired image if the ROI is not supported in hardware.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqROIModeConstants\"]/constant[@name=\"Automatic\"]/CONTENT' />")] 
Automatic = 0,

/// <summary>
/// Causes the ROI settings to be written directly to hardware, and the size of the acquired image will not be adjusted if it is larger than the requested ROI.
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqROIModeConstants\"]/constant[@name=\"Manual\"]/CONTENT' />")] 
    [CogDocSummary("Causes the ROI settings to be written directly to hardware, and the size of the acquired image will not be adjusted if it is larger than the requested ROI.")]
Manual = 1,
}

/// <summary>
/// Contiguous codes 0 to 6, with no Flags attribute. InternalComposite = 0 is the default value,
/// and a number outside 0..6 cast to this type names no model.
/// </summary>
[CogDocSummary("Enumeration for camera synchronization models.")]
[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqSyncModelConstants\"]/CONTENT' />")] 
public enum CogAcqSyncModelConstants 
{
/// <summary>
/// Sync is generated in the frame grabber, and is sent to the camera on the H-sync wire.
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqSyncModelConstants\"]/constant[@name=\"cogAcqSyncModelInternalComposite\"]/CONTENT' />")] 
    [CogDocSummary("Sync is generated in the frame grabber, and is sent to the camera on the H-sync wire.")]
InternalComposite = 0,

/// <summary>
/// Sync is generated in the frame grabber, and is sent to the camera as logic levels on the H- and V-wires.
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqSyncModelConstants\"]/constant[@name=\"cogAcqSyncModelInternalDrive\"]/CONTENT' />")] 
    [CogDocSummary("Sync is generated in the frame grabber, and is sent to the camera as logic levels on the H- and V-wires.")]
InternalDrive = 1,

/// <summary>
/// The frame grabber derives sync from the camera using the composite video/sync signal. The pixel clock used to acquire samples is derived on the frame grabber using phase locked loop circuitry and the horizontal sync signal from the camera. 
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqSyncModelConstants\"]/constant[@name=\"cogAcqSyncModelExternalPLLComposite\"]/CONTENT' />")] 
    [CogDocSummary("The frame grabber derives sync from the camera using the composite video/sync signal. The pixel clock used to acquire samples is derived on the frame grabber using phase locked loop circuitry and the horizontal sync signal from the camera.")]
ExternalPLLComposite = 2,

/// <summary>
/// The frame grabber derives sync from the camera using the negative-going analog sync signals coming from the camera on the H- and V-wires. The pixel clock is regenerated on the frame grabber using the phase locked loop.
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqSyncModelConstants\"]/constant[@name=\"cogAcqSyncModelExternalPLLSync\"]/CONTENT' />")] 
    [CogDocSummary("The frame grabber derives sync from the camera using the negative-going analog sync signals coming from the camera on the H- and V-wires. The pixel clock is regenerated on the frame grabber using the phase locked loop.")]
ExternalPLLSync = 3,

/// <summary>
/// The frame grabber derives sync from the camera using the positive-going logic drive signals coming from the camera on the H- and V-wires. The pixel clock is regenerated on the frame grabber using the phase locked loop circuitry.
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqSyncModelConstants\"]/constant[@name=\"cogAcqSyncModelExternalPLLDrive\"]/CONTENT' />")] 
    [CogDocSummary("The frame grabber derives sync from the camera using the positive-going logic drive signals coming from the camera on the H- and V-wires. The pixel clock is regenerated on the frame grabber using the phase locked loop circuitry.")]
ExternalPLLDrive = 4,

/// <summary>
/// The frame grabber derives sync from the camera using the negative-going analog sync signals coming from the camera on the H- and V-wires.  The pixel clock coming from the camera is used directly to sample the image.
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqSyncModelConstants\"]/constant[@name=\"cogAcqSyncModelExternalPixelSync\"]/CONTENT' />")] 
    [CogDocSummary("The frame grabber derives sync from the camera using the negative-going analog sync signals coming from the camera on the H- and V-wires.  The pixel clock coming from the camera is used directly to sample the image.")]
ExternalPixelSync = 5,

/// <summary>
/// The frame grabber derives sync from the camera using the positive-going logic drive signals coming from the camera on the H- and V- wires.  The pixel clock coming from the camera is used directly to sample the image.
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqSyncModelConstants\"]/constant[@name=\"cogAcqSyncModelExternalPixelDrive\"]/CONTENT' />")] 
    [CogDocSummary("The frame grabber derives sync from the camera using the positive-going logic drive signals coming from the camera on the H- and V- wires.  The pixel clock coming from the camera is used directly to sample the image.")]
ExternalPixelDrive = 6,
}

/// <summary>
/// enumeration of ways CogAcqFifo can be triggered
/// </summary>
[CogDocSummary("Enumeration for triggering image acquisitions.")]
[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqTriggerModelConstants\"]/CONTENT' />")] 
public enum CogAcqTriggerModelConstants 
{
/// <summary>
/// Acquires are initiated by a call to StartAcquire.
/// </summary>
    [CogDocSummary("Acquires are initiated by a call to StartAcquire.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqTriggerModelConstants\"]/constant[@name=\"cogAcqTriggerModelManual\"]/CONTENT' />")] 
Manual = 0,

/// <summary>
/// Acquires are initiated by an external trigger. It is an error to call StartAcquire.
/// </summary>
    [CogDocSummary("Acquires are initiated by an external trigger. It is an error to call StartAcquire.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqTriggerModelConstants\"]/constant[@name=\"cogAcqTriggerModelAuto\"]/CONTENT' />")] 
Auto = 1,

/// <summary>
/// Acquires are primed by a call to StartAcquire. An external trigger initiates the acquire.
/// </summary>
    [CogDocSummary("Acquires are primed by a call to StartAcquire. An external trigger initiates the acquire.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqTriggerModelConstants\"]/constant[@name=\"cogAcqTriggerModelSemi\"]/CONTENT' />")] 
Semi = 2,

// The name the Trevista acquisition set-up (part 222) gives Semi.
SemiAuto = Semi,

/// <summary>
/// Trigger model used by slave fifos - this is not settable.
/// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqTriggerModelConstants\"]/constant[@name=\"cogAcqTriggerModelSlave\"]/CONTENT' />")] 
    [CogDocSummary("Trigger model used by slave fifos - this is not settable.")]
Slave = 3,

/// <summary>
/// Acquires occur automatically at frame rate.
/// </summary>
    [CogDocSummary("Acquires occur automatically at frame rate.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqTriggerModelConstants\"]/constant[@name=\"cogAcqTriggerModelFreeRun\"]/CONTENT' />")] 
FreeRun = 4,
}

/// <summary>
/// A Flags enum with five single-bit values and no None or All. Zero has no name and prints as "0".
/// For example, CameraManufacturer | CameraModel = 0x03.
/// </summary>
[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqVideoFormatOptionConstants\"]/CONTENT' />")] 
[CogDocSummary("Enumeration of types that can be returned from GetAvailableVideoFormatOptions.")]
[Flags]
public enum CogAcqVideoFormatOptionConstants
{
    /// <summary>
    /// Bit 0x01. Each following option doubles the value up to 0x10, so another option would take
    /// 0x20 to stay distinct.
    /// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqVideoFormatOptionConstants\"]/constant[@name=\"cogAcqVideoFormatOptionCameraManufacturer\"]/CONTENT' />")] 
CameraManufacturer = 0x01,

    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqVideoFormatOptionConstants\"]/constant[@name=\"cogAcqVideoFormatOptionCameraModel\"]/CONTENT' />")] 
CameraModel = 0x02,

    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqVideoFormatOptionConstants\"]/constant[@name=\"cogAcqVideoFormatOptionCameraResolution\"]/CONTENT' />")] 
CameraResolution = 0x04,

    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqVideoFormatOptionConstants\"]/constant[@name=\"cogAcqVideoFormatOptionCameraDriveType\"]/CONTENT' />")] 
CameraDriveType = 0x08,

    /// <summary>
    /// Highest bit in use. A mask holding all five named options is 0x1F (31).
    /// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogAcqVideoFormatOptionConstants\"]/constant[@name=\"cogAcqVideoFormatOptionCameraOptions\"]/CONTENT' />")] 
CameraOptions = 0x10,
}

}
