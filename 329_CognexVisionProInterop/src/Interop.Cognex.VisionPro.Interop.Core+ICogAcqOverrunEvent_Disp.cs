/*
 * Hidden COM interface derived from ICogAcqFifo that declares the acquisition FIFO members itself:
 * coordinate space, timeout, pixel formats, camera port, frame grabber, acquisition calls, FIFO
 * state, preparation, internal values and event-sink control. A COM-imported interface's vtable
 * contains only the members it declares, so the full list appears here and its order decides which
 * slot each early-bound call uses; reordering, inserting or removing members shifts every later
 * slot. The int Ticket and TriggerNumber outputs share their names with the two arguments of
 * ICogAcqOverrunEvent.Overrun.
 */
namespace Cognex.VisionPro.Interop
{
    [global::System.Runtime.InteropServices.ComImport,
     global::System.Runtime.InteropServices.Guid("B7384E1A-472C-4B51-B23D-72BE42AB7817"),
     global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable),
     global::System.Security.SuppressUnmanagedCodeSecurity]
    public interface ICogAcqOverrunEvent_Disp : ICogAcqFifo
    {
        /// <summary>
        /// The getter and setter share a dispatch ID and move the string as a BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x01001800)]
        string SelectedSpaceName {
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;
        [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// The setter marks the tree as inbound only, and both accessors pass it as an interface
        /// pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x01001801)]
        global::Cognex.VisionPro.Interop.CogCoordinateSpaceTree CoordinateSpaceTree {
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] get;
        [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] set; }

        /// <summary>
        /// By default this bool crosses COM as VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x01001802)]
        bool TimeoutEnabled { get;
        [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// The output format can be set, while AcquiredPixelFormat below is a parameterless method
        /// with no dispatch ID attribute.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x01001818)]
        global::Cognex.VisionPro.Interop.CogImagePixelFormatConstants OutputPixelFormat { get;
        [param: global::System.Runtime.InteropServices.In] set; }

        global::Cognex.VisionPro.Interop.CogImagePixelFormatConstants AcquiredPixelFormat();
        [global::System.Runtime.InteropServices.DispId(0x01001803)]
        double Timeout { get; [param: global::System.Runtime.InteropServices.In] set; }
        [global::System.Runtime.InteropServices.DispId(0x01001804)]
        int CameraPort { get; [param: global::System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// There is no setter; only Connect accepts a CogFrameGrabber.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x01001806)]
        global::Cognex.VisionPro.Interop.CogFrameGrabber FrameGrabber {
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

        [global::System.Runtime.InteropServices.DispId(0x01001807)]
        string VideoFormat {
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        /// <summary>
        /// Returns an ICogImage pointer in one call; TriggerNumber is an optional out.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Cognex.VisionPro.Interop.ICogImage Acquire([global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out int TriggerNumber);
        /// <summary>
        /// Takes nothing and returns an int; the Complete methods take an int RequestedTicket that
        /// defaults to -1.
        /// </summary>
        int StartAcquire();
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Cognex.VisionPro.Interop.ICogImage CompleteAcquire([global::System.Runtime.InteropServices.DefaultParameterValue(-1), global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional] int RequestedTicket, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out int Ticket, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out int TriggerNumber);
        /// <summary>
        /// Takes CompleteAcquire's parameters plus an optional long Timestamp out.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Cognex.VisionPro.Interop.ICogImage CompleteAcquireEx([global::System.Runtime.InteropServices.DefaultParameterValue(-1), global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional] int RequestedTicket, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out int Ticket, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out int TriggerNumber, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out long Timestamp);
        /// <summary>
        /// These return IPellaRioData in place of ICogImage and mirror Acquire and
        /// CompleteAcquireEx.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Cognex.VisionPro.Interop.IPellaRioData AcquireVisionData([global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out int TriggerNumber);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Cognex.VisionPro.Interop.IPellaRioData CompleteAcquireVisionDataEx([global::System.Runtime.InteropServices.DefaultParameterValue(-1), global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional] int RequestedTicket, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out int Ticket, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out int TriggerNumber, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out long Timestamp);
        void Flush();
        [global::System.Runtime.InteropServices.DispId(0x0100180C)]
        int NumCameraPorts { get; }

        /// <summary>
        /// Each of the three outputs is optional.
        /// </summary>
        void GetFifoState([global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out int NumPending, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out int NumReady, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out bool Busy);
        /// <summary>
        /// This setter has no In attribute, unlike the others in this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x01001805)]
        bool AutoPrepareEnabled { get; set; }

        /// <summary>
        /// Without PreserveSig, a failing HRESULT from Prepare or Connect surfaces as a managed
        /// exception.
        /// </summary>
        void Prepare();
        void Connect([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogFrameGrabber Fg);
        /// <summary>
        /// Each returns a bool and takes a caller-chosen int Select; the double here is a required
        /// out.
        /// </summary>
        bool GetInternal(out double Val, [global::System.Runtime.InteropServices.In] int Select);
        bool SetInternal([global::System.Runtime.InteropServices.In] double Val, [global::System.Runtime.InteropServices.In] int Select);
        /// <summary>
        /// Takes a BSTR and returns the new object as an IUnknown pointer.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object CreateEventSink([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string ProgIDOrClassID);
        void SuspendEventDelivery();
        void ResumeAndFireEvent();
        /// <summary>
        /// Reports suspension as an int rather than a bool.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x01003007)]
        int EventDeliverySuspended { get; }
    }
}
