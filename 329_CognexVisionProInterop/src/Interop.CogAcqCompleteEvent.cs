/*
 * Declares two runtime-callable wrapper classes for COM coclasses, plus the dispatch IDs of one
 * event. Creating either class with new makes the runtime activate the coclass named by its Guid.
 * Each extern InternalCall method has no managed body; the runtime forwards the call to the
 * matching member of that COM object. CogAcqCompleteEventClass exposes the acquisition FIFO calls
 * and four event source interfaces. CogAcqFieldCalibrationClass exposes name getters and setters
 * whose dispatch IDs equal the field-calibration entries of CogAcqFifoStateIDs.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ComSourceInterfaces takes one string of interface names, each ended by \0, with an extra \0
    /// closing the list. The runtime treats the first name, ICogAcqCompleteEvent, as the default
    /// event source; CogAcqFifoClass lists the same four but starts with ICogAcqFifoEvents.
    /// SuppressUnmanagedCodeSecurity skips the code-access security stack walk on each call into
    /// native code.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("38D4A734-BF46-447B-B25A-5156B60F2D32")]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogAcqCompleteEvent\0Cognex.VisionPro.Interop.ICogAcqFifoEvents\0Cognex.VisionPro.Interop.ICogAcqMovePartEvent\0Cognex.VisionPro.Interop.ICogAcqOverrunEvent\0\0")]
    [SuppressUnmanagedCodeSecurity]
    public class CogAcqCompleteEventClass : ICogAcqFifo, Cognex.VisionPro.Interop.CogAcqCompleteEvent, ICogAcqCompleteEvent_Event, ICogChangeEventConfiguration, ICogAcqFifoEvents_Event, ICogAcqMovePartEvent_Event, ICogAcqOverrunEvent_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020008)]
        public virtual extern CogImagePixelFormatConstants AcquiredPixelFormat();
        [DispId(0x1001808)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogImage Acquire([Optional] out int TriggerNumber);
        [DispId(0x1001809)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int StartAcquire();
        /// <summary>
        /// RequestedTicket is passed in by value and becomes -1 when the caller omits it, through
        /// DefaultParameterValue. Ticket and TriggerNumber come back as out values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x100180a)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogImage CompleteAcquire([Optional, DefaultParameterValue(-1), In] int RequestedTicket, [Optional] out int Ticket, [Optional] out int TriggerNumber);
        /// <summary>
        /// Takes the same parameters as CompleteAcquire, with the same -1 ticket default, plus a
        /// 64-bit Timestamp out value.
        /// </summary>
        [DispId(0x100180f)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogImage CompleteAcquireEx([Optional, DefaultParameterValue(-1), In] int RequestedTicket, [Optional] out int Ticket, [Optional] out int TriggerNumber, [Optional] out long Timestamp);
        [DispId(0x100104e)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPellaRioData AcquireVisionData([Optional] out int TriggerNumber);
        /// <summary>
        /// Uses the same ticket parameters as CompleteAcquireEx but returns IPellaRioData instead
        /// of ICogImage.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x1001a38)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPellaRioData CompleteAcquireVisionDataEx([Optional, DefaultParameterValue(-1), In] int RequestedTicket, [Optional] out int Ticket, [Optional] out int TriggerNumber, [Optional] out long Timestamp);
        [DispId(0x100180b)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Flush();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x100180d)]
        public virtual extern void GetFifoState([Optional] out int NumPending, [Optional] out int NumReady, [Optional] out bool Busy);
        [DispId(0x100180e)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Prepare();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x1001a18)]
        public virtual extern void Connect([In, MarshalAs(UnmanagedType.Interface)] CogFrameGrabber Fg);
        /// <summary>
        /// GetInternal and SetInternal move one double keyed by an int selector and report success
        /// as a bool. Val is out for the getter and in for the setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x1001a14)]
        public virtual extern bool GetInternal(out double Val, [In] int Select);
        [DispId(0x1001a15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetInternal([In] double Val, [In] int Select);
        /// <summary>
        /// The argument crosses as a BSTR. The sink comes back as a raw IUnknown typed object, so
        /// callers cast it to the interface they need.
        /// </summary>
        [DispId(0x1001107)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateEventSink([MarshalAs(UnmanagedType.BStr), In] string ProgIDOrClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }

    /// <summary>
    /// FHidden keeps this enum out of type-library browsers. It holds the single event dispatch ID,
    /// 1.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public enum CogAcqCompleteEventIDs
    {
        cogAcqComplete_Complete = 1,
    }

    /// <summary>
    /// Lists no event source interfaces, so this wrapper raises no COM events, unlike the FIFO
    /// classes.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3C40347F-B738-4201-B7DA-4E19AE3EF5F6")]
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    public class CogAcqFieldCalibrationClass : ICogAcqFieldCalibration, Cognex.VisionPro.Interop.CogAcqFieldCalibration
    {
        /// <summary>
        /// Each DispId in this class equals a cogAcqFieldCalibration_ member of CogAcqFifoStateIDs,
        /// for example 0x1001a2b here. The same number therefore names both the dispatch call and
        /// the state ID. Names cross the boundary as BSTRs.
        /// </summary>
        [DispId(0x1001a2b)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFieldCalibrationSpaceName3D([In] CogFieldCalibrationSpaceConstants Space);
        [DispId(0x1001a34)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFieldCalibrationSpaceName3D([In] CogFieldCalibrationSpaceConstants Space, [In, MarshalAs(UnmanagedType.BStr)] string NewValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x1001a2c)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFieldCalibrationSpaceName2D([In] CogFieldCalibrationSpaceConstants Space);
        [DispId(0x1001a35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFieldCalibrationSpaceName2D([In] CogFieldCalibrationSpaceConstants Space, [In, MarshalAs(UnmanagedType.BStr)] string NewValue);
        /// <summary>
        /// Index is passed straight to the COM object with no managed check, so any range rule
        /// rests with that object.
        /// </summary>
        [DispId(0x1001a36)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFieldCalibrationSensorId([In] int Index);
    }
}
