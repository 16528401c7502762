/*
 * Declares COM interop contracts for an acquisition FIFO, its event interface, a hidden
 * sink-registration interface and a tool with Run and Terminate. None of them holds code: every
 * method is InternalCall, so the runtime forwards each call to the native COM object behind the
 * interface. Each Guid must equal the native interface ID, or casting a COM object to the
 * interface fails. For the dual and IUnknown interfaces, the order in which methods are declared
 * fixes the vtable slot each one maps to, so members must not be reordered, inserted or removed.
 * DispId values must match the native type library wherever calls go through IDispatch.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>Interface ICogAcqFifo</summary>
    [Guid("AFA6BF93-AA7D-4BA0-8B3B-DDB41B6F8557")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [SuppressUnmanagedCodeSecurity]
    public interface ICogAcqFifo {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743816)]
        CogImagePixelFormatConstants AcquiredPixelFormat();

        /// <summary>
        /// TriggerNumber is marked Optional so late-bound callers may leave it out; the image comes
        /// back as a COM interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16783368)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogImage Acquire([Optional] out int TriggerNumber);

        [DispId(16783369)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int StartAcquire();

        /// <summary>
        /// When RequestedTicket is omitted, DefaultParameterValue supplies -1. Its int type matches
        /// the int that StartAcquire returns. Ticket and TriggerNumber are returned as out values
        /// alongside the image.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16783370)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogImage CompleteAcquire([In, Optional, DefaultParameterValue(-1)] int RequestedTicket, [Optional] out int Ticket, [Optional] out int TriggerNumber);

        /// <summary>
        /// Takes the same parameters as CompleteAcquire and adds a 64-bit Timestamp out value. It
        /// has its own DispId, so the two are separate members on the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16783375)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogImage CompleteAcquireEx([In, Optional, DefaultParameterValue(-1)] int RequestedTicket, [Optional] out int Ticket, [Optional] out int TriggerNumber, [Optional] out long Timestamp);

        [DispId(16781390)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPellaRioData AcquireVisionData([Optional] out int TriggerNumber);

        /// <summary>
        /// RequestedTicket again defaults to -1 when omitted, as in CompleteAcquireEx, but this
        /// method returns IPellaRioData instead of ICogImage.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16783928)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPellaRioData CompleteAcquireVisionDataEx([In, Optional, DefaultParameterValue(-1)] int RequestedTicket, [Optional] out int Ticket, [Optional] out int TriggerNumber, [Optional] out long Timestamp);

        [DispId(16783371)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Flush();

        /// <summary>
        /// Returns all three values from a single native call through out parameters, so they are
        /// read together rather than by separate calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16783373)]
        void GetFifoState([Optional] out int NumPending, [Optional] out int NumReady, [Optional] out bool Busy);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16783374)]
        void Prepare();

        /// <summary>
        /// The grabber is marshaled as a COM interface pointer, so it must be a COM-backed object.
        /// </summary>
        [DispId(16783896)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Connect([In, MarshalAs(UnmanagedType.Interface)] CogFrameGrabber Fg);

        /// <summary>
        /// Select picks which value is read into Val, and the bool result is returned directly
        /// rather than as an HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16783892)]
        bool GetInternal(out double Val, [In] int Select);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16783893)]
        bool SetInternal([In] double Val, [In] int Select);

        /// <summary>
        /// The string crosses as a BSTR, and the result is a raw IUnknown wrapped in object, so the
        /// caller must cast it before use.
        /// </summary>
        [DispId(16781575)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateEventSink([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
    }

    /// <summary>Interface ICogAcqFifoEvents</summary>
    [Guid("5BCE4F42-3AB0-4ACB-8431-54B0FF5FDEAF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [SuppressUnmanagedCodeSecurity]
    public interface ICogAcqFifoEvents {
        /// <summary>
        /// This interface is IDispatch-only, so the runtime finds this method by DispId, not by
        /// slot. Value is marshaled as a VARIANT, so its runtime type can vary and handlers should
        /// check it before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        [DispId(7456)]
        void Change([In] int StateID, [In, MarshalAs(UnmanagedType.Struct)] object Value, [In] int FunctionalArea);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7457)]
        [PreserveSig]
        void Flushed();
    }

    /// <summary>Delegate interop.ICogAcqFifoEvents_FlushedEventHandler</summary>
    [ComVisible(false)]
    public delegate void ICogAcqFifoEvents_FlushedEventHandler();

    /// <summary>Interface ICogAcqFifoInternal</summary>
    [Guid("6D1A5944-BC36-4292-9659-61DDC6AECDBB")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FRestricted)]
    [SuppressUnmanagedCodeSecurity]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICogAcqFifoInternal {
        /// <summary>
        /// This interface is IUnknown-only, so each call is bound purely by vtable position in
        /// declaration order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddDotNetMovePartSink();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddDotNetCompleteSink();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddDotNetOverrunSink();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveDotNetMovePartSink();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveDotNetCompleteSink();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveDotNetOverrunSink();
    }

    /// <summary>Interface ICogAcqFifoTool</summary>
    [ComImport]
    [Guid("A4B8D03A-D0AB-4DA8-BB17-F7011DE0397B")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [SuppressUnmanagedCodeSecurity]
    public interface ICogAcqFifoTool {
        [DispId(16896010)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Run();

        [DispId(16896011)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Terminate();
    }
}
