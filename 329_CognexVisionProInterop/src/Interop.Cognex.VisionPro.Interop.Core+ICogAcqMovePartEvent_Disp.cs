/*
 * Hidden COM interface derived from ICogAcqFifo that declares an image-acquisition FIFO surface:
 * coordinate-space selection, timeout and pixel-format settings, camera port and frame grabber,
 * single-call and split start/complete acquisition, FIFO state, preparation, internal value access
 * and event-sink control. A COM-imported interface's vtable holds only the members it declares
 * itself, so the members are listed here in full and their order fixes the slot each early-bound
 * call goes to. The Ticket and TriggerNumber outputs are ints with the same names as the two
 * arguments of ICogAcqMovePartEvent.MovePart.
 */
namespace Cognex.VisionPro.Interop
{
    [global::System.Runtime.InteropServices.ComImport,
     global::System.Runtime.InteropServices.Guid("1C42401F-6D44-11D3-8512-0060082EB7E8"),
     global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable),
     global::System.Security.SuppressUnmanagedCodeSecurity]
    public interface ICogAcqMovePartEvent_Disp : ICogAcqFifo
    {
        /// <summary>
        /// The string is marshaled as a BSTR in both directions, and the getter and setter share
        /// one dispatch ID.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x01001800)]
        string SelectedSpaceName {
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;
        [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        /// <summary>
        /// The tree travels as a COM interface pointer each way, and the setter marks its value as
        /// inbound only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x01001801)]
        global::Cognex.VisionPro.Interop.CogCoordinateSpaceTree CoordinateSpaceTree {
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] get;
        [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] set; }

        /// <summary>
        /// A bool on a COM interface marshals by default as VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x01001802)]
        bool TimeoutEnabled { get;
        [param: global::System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// The output format is settable, while AcquiredPixelFormat on the next line is a method
        /// rather than a property and carries no dispatch ID attribute.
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
        /// This property is read-only; the only member here that takes a CogFrameGrabber is
        /// Connect.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x01001806)]
        global::Cognex.VisionPro.Interop.CogFrameGrabber FrameGrabber {
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

        /// <summary>
        /// A read-only BSTR with no setter in this declaration.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x01001807)]
        string VideoFormat {
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get; }

        /// <summary>
        /// Single-call acquisition that returns an ICogImage interface pointer; the caller may omit
        /// TriggerNumber because it is an optional out.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Cognex.VisionPro.Interop.ICogImage Acquire([global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out int TriggerNumber);
        /// <summary>
        /// Returns an int and takes no arguments, while the Complete methods below take an int
        /// RequestedTicket that becomes -1 when omitted.
        /// </summary>
        int StartAcquire();
        /// <summary>
        /// Returns the image together with optional Ticket and TriggerNumber outputs.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Cognex.VisionPro.Interop.ICogImage CompleteAcquire([global::System.Runtime.InteropServices.DefaultParameterValue(-1), global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional] int RequestedTicket, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out int Ticket, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out int TriggerNumber);
        /// <summary>
        /// Takes the same parameters as CompleteAcquire plus an optional 64-bit Timestamp out.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Cognex.VisionPro.Interop.ICogImage CompleteAcquireEx([global::System.Runtime.InteropServices.DefaultParameterValue(-1), global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional] int RequestedTicket, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out int Ticket, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out int TriggerNumber, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out long Timestamp);
        /// <summary>
        /// These two return IPellaRioData instead of ICogImage, pairing with Acquire and
        /// CompleteAcquireEx; no plain CompleteAcquire form for them is declared.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Cognex.VisionPro.Interop.IPellaRioData AcquireVisionData([global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out int TriggerNumber);
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Cognex.VisionPro.Interop.IPellaRioData CompleteAcquireVisionDataEx([global::System.Runtime.InteropServices.DefaultParameterValue(-1), global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Optional] int RequestedTicket, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out int Ticket, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out int TriggerNumber, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out long Timestamp);
        void Flush();
        [global::System.Runtime.InteropServices.DispId(0x0100180C)]
        int NumCameraPorts { get; }

        /// <summary>
        /// NumPending, NumReady and Busy are all optional outs, so a caller can ask for any subset
        /// of them.
        /// </summary>
        void GetFifoState([global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out int NumPending, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out int NumReady, [global::System.Runtime.InteropServices.Optional, global::System.Runtime.InteropServices.Out] out bool Busy);
        /// <summary>
        /// Unlike the other setters in this interface, this set accessor carries no In attribute on
        /// its value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x01001805)]
        bool AutoPrepareEnabled { get; set; }

        /// <summary>
        /// Prepare and Connect return void without PreserveSig, so a failing HRESULT reaches
        /// managed callers as an exception.
        /// </summary>
        void Prepare();
        void Connect([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogFrameGrabber Fg);
        /// <summary>
        /// Both take a caller-chosen int Select and return a bool; GetInternal writes its double
        /// through a required out, unlike the optional outs elsewhere.
        /// </summary>
        bool GetInternal(out double Val, [global::System.Runtime.InteropServices.In] int Select);
        bool SetInternal([global::System.Runtime.InteropServices.In] double Val, [global::System.Runtime.InteropServices.In] int Select);
        /// <summary>
        /// The string goes in as a BSTR and the result comes back as an IUnknown pointer, typed as
        /// object on the managed side.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object CreateEventSink([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)][global::System.Runtime.InteropServices.In] string ProgIDOrClassID);
        /// <summary>
        /// SuspendEventDelivery and ResumeAndFireEvent take no arguments, and
        /// EventDeliverySuspended reads back an int rather than a bool.
        /// </summary>
        void SuspendEventDelivery();
        void ResumeAndFireEvent();
        [global::System.Runtime.InteropServices.DispId(0x01003007)]
        int EventDeliverySuspended { get; }
    }
}
