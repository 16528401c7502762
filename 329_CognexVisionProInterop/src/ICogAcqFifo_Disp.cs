using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop;

/// <summary>
/// Dispatch interface of the acquisition fifo.
/// </summary>
[ComImport()]
[Guid("C81ACEA0-8C80-408C-8788-042F0EEE2959")]
[SuppressUnmanagedCodeSecurity()]
[TypeLibType((short)0x1010)]
public interface ICogAcqFifo_Disp : Cognex.VisionPro.Interop.ICogAcqFifo
{
    /// <summary>
    /// Gets and sets the name of the selected coordinate space.
    /// </summary>
    /// <value>
    /// Name of the selected coordinate space.
    /// </value>
    [DispId(0x01001800)]
    string SelectedSpaceName { [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)]
    [param: MarshalAs(UnmanagedType.BStr)] set; }

    /// <summary>
    /// Gets and sets the coordinate space tree of the fifo.
    /// </summary>
    /// <value>
    /// Coordinate space tree of the fifo.
    /// </value>
    [DispId(0x01001801)]
    CogCoordinateSpaceTree CoordinateSpaceTree { [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)]
    [param: In, MarshalAs(UnmanagedType.Interface)] set; }

    /// <summary>
    /// Gets and sets whether the acquisition timeout is used when the fifo attempts to acquire an image.
    /// </summary>
    /// <value>
    /// <b>true</b> if the acquisition timeout is used when the fifo attempts to acquire an image.
    /// </value>
    [DispId(0x01001802)]
    bool TimeoutEnabled { [MethodImpl(MethodImplOptions.InternalCall)]
    get; [MethodImpl(MethodImplOptions.InternalCall)]
    [param: In] set; }

    /// <summary>
    /// Gets and sets the pixel format of the acquired images.
    /// </summary>
    /// <value>
    /// Pixel format of the acquired images.
    /// </value>
    [DispId(0x01001818)]
    CogImagePixelFormatConstants OutputPixelFormat { [MethodImpl(MethodImplOptions.InternalCall)]
    get; [MethodImpl(MethodImplOptions.InternalCall)]
    [param: In] set; }

    /// <summary>
    /// Gets the pixel format of the acquired image.
    /// </summary>
    /// <returns>
    /// Pixel format of the acquired image.
    /// </returns>
    [MethodImpl(MethodImplOptions.InternalCall)]
    CogImagePixelFormatConstants AcquiredPixelFormat();

    /// <summary>
    /// Gets and sets the maximum amount of time to wait for an acquired image.
    /// </summary>
    /// <value>
    /// Time to wait for acquisition.
    /// </value>
    [DispId(0x01001803)]
    double Timeout { [MethodImpl(MethodImplOptions.InternalCall)]
    get; [MethodImpl(MethodImplOptions.InternalCall)]
    [param: In] set; }

    /// <summary>
    /// Gets and sets the port on the frame grabber to acquire an image from.
    /// </summary>
    /// <value>
    /// Port on the frame grabber to acquire an image from.
    /// </value>
    [DispId(0x01001804)]
    int CameraPort { [MethodImpl(MethodImplOptions.InternalCall)]
    get; [MethodImpl(MethodImplOptions.InternalCall)]
    [param: In] set; }

    /// <summary>
    /// Gets the frame grabber object that has been connected to this fifo.
    /// </summary>
    /// <remarks>Inspect only.</remarks>
    /// <value>
    /// The Frame grabber object connected to the fifo.
    /// </value>
    [DispId(0x01001806)]
    CogFrameGrabber FrameGrabber { [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// Gets the video format used by the fifo.
    /// </summary>
    /// <remarks>Inspect only.</remarks>
    /// <value>
    /// The video format of the fifo.
    /// </value>
    [DispId(0x01001807)]
    string VideoFormat { [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)] get; }

    /// <summary>
    /// Acquires an image from the camera.
    /// </summary>
    /// <param name="TriggerNumber">
    /// The number of the trigger that generated the image.
    /// </param>
    /// <returns>
    /// The acquired image.
    /// </returns>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ICogImage Acquire([Optional] out int TriggerNumber);

    /// <summary>
    /// Starts an acquisition without waiting for it to finish.
    /// This function is used in conjunction with CompleteAcquire.
    /// </summary>
    /// <returns>
    /// The request ticket.
    /// </returns>
    [MethodImpl(MethodImplOptions.InternalCall)]
    int StartAcquire();

    /// <summary>
    /// Completes an acquisition by retrieving a previously started acquisition.
    /// It is generally called after calling StartAcquire.
    /// </summary>
    /// <param name="RequestedTicket">
    /// The request ticket to retrieve. The default is -1.
    /// </param>
    /// <param name="Ticket">
    /// The request ticket of the image that was retrieved.
    /// </param>
    /// <param name="TriggerNumber">
    /// The number of the trigger that generated the image.
    /// </param>
    /// <returns>
    /// The completed acquisition.
    /// </returns>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ICogImage CompleteAcquire([In][Optional][DefaultParameterValue(-1)] int RequestedTicket, [Optional] out int Ticket, [Optional] out int TriggerNumber);

    /// <summary>
    /// Completes an acquisition by retrieving a previously started acquisition,
    /// plus the trigger number and a 64-bit timestamp for that acquisition.
    /// It is generally called after calling StartAcquire.
    /// </summary>
    /// <param name="RequestedTicket">
    /// The request ticket to retrieve. The default is -1.
    /// </param>
    /// <param name="Ticket">
    /// The request ticket of the image that was retrieved.
    /// </param>
    /// <param name="TriggerNumber">
    /// The number of the trigger that generated the image.
    /// </param>
    /// <param name="Timestamp">
    /// The timestamp of the acquisition.
    /// </param>
    /// <returns>
    /// The completed acquisition.
    /// </returns>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ICogImage CompleteAcquireEx([In][Optional][DefaultParameterValue(-1)] int RequestedTicket, [Optional] out int Ticket, [Optional] out int TriggerNumber, [Optional] out long Timestamp);

    /// <summary>
    /// Acquires vision data from the camera.
    /// </summary>
    /// <param name="TriggerNumber">
    /// The number of the trigger that generated the image.
    /// </param>
    /// <returns>
    /// The acquired vision data.
    /// </returns>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IPellaRioData AcquireVisionData([Optional] out int TriggerNumber);

    /// <summary>
    /// Completes an acquisition of vision data started with StartAcquire.
    /// </summary>
    /// <param name="RequestedTicket">
    /// The request ticket to retrieve. The default is -1.
    /// </param>
    /// <param name="Ticket">
    /// The request ticket of the data that was retrieved.
    /// </param>
    /// <param name="TriggerNumber">
    /// The number of the trigger that generated the image.
    /// </param>
    /// <param name="Timestamp">
    /// The timestamp of the acquisition.
    /// </param>
    /// <returns>
    /// The completed vision data.
    /// </returns>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IPellaRioData CompleteAcquireVisionDataEx([In][Optional][DefaultParameterValue(-1)] int RequestedTicket, [Optional] out int Ticket, [Optional] out int TriggerNumber, [Optional] out long Timestamp);

    /// <summary>
    /// Flushes the acquisitions of the fifo.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Flush();

    /// <summary>
    /// Gets the number of camera ports supported by the frame grabber.
    /// </summary>
    /// <remarks>Inspect only.</remarks>
    /// <value>
    /// The number of camera ports supported by the frame grabber.
    /// </value>
    [DispId(0x0100180C)]
    int NumCameraPorts { [MethodImpl(MethodImplOptions.InternalCall)]
    get; }

    /// <summary>
    /// Gets the state of the acquisition fifo.
    /// </summary>
    /// <param name="NumPending">
    /// Number of images that are in the process of being acquired.
    /// </param>
    /// <param name="NumReady">
    /// Number of images that have been acquired but not yet retrieved.
    /// </param>
    /// <param name="Busy">
    /// Whether the fifo is busy.
    /// </param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetFifoState([Optional] out int NumPending, [Optional] out int NumReady, [Optional] out bool Busy);

    /// <summary>
    /// Gets or sets whether the fifo will automatically prepare following an acquisition.
    /// </summary>
    /// <value>
    /// <b>true</b> to prepare automatically following an acquisition.
    /// </value>
    [DispId(0x01001805)]
    bool AutoPrepareEnabled { [MethodImpl(MethodImplOptions.InternalCall)]
    get; [MethodImpl(MethodImplOptions.InternalCall)]
    set; }

    /// <summary>
    /// Prepares the fifo for acquisition.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Prepare();

    /// <summary>
    /// Connects the fifo to a frame grabber.
    /// </summary>
    /// <param name="Fg">
    /// The frame grabber to connect to the fifo.
    /// </param>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Connect([In][MarshalAs(UnmanagedType.Interface)] CogFrameGrabber Fg);

    /// <summary>
    /// Gets a property of the fifo that is not directly exposed by the fifo's API.
    /// </summary>
    /// <param name="Val">
    /// Fifo setting to retrieve.
    /// </param>
    /// <param name="Select">
    /// Parameter determining settings to retrieve
    /// </param>
    /// <returns>
    /// True if the setting is supported, false otherwise.
    /// </returns>
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool GetInternal(out double Val, [In] int Select);

    /// <summary>
    /// Sets a property of the fifo that is not directly exposed by the fifo's API.
    /// </summary>
    /// <param name="Val">
    /// Fifo setting to set.
    /// </param>
    /// <param name="Select">
    /// Parameter determining settings to set
    /// </param>
    /// <returns>
    /// True if the setting is supported, false otherwise.
    /// </returns>
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool SetInternal([In] double Val, [In] int Select);

    /// <summary>
    /// Creates an event sink for the fifo.
    /// </summary>
    /// <param name="ProgIDOrClassID">
    /// The ProgID or class ID of the event sink to create.
    /// </param>
    /// <returns>
    /// The created event sink.
    /// </returns>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    object CreateEventSink([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

    /// <summary>
    /// Suspends event delivery for the fifo.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SuspendEventDelivery();

    /// <summary>
    /// Resumes event delivery for the fifo and fires pending events.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ResumeAndFireEvent();

    /// <summary>
    /// Gets the number of outstanding suspension requests for event delivery.
    /// </summary>
    /// <value>
    /// Number of outstanding suspension requests for event delivery.
    /// </value>
    [DispId(0x01003007)]
    int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall)]
    get; }
}
