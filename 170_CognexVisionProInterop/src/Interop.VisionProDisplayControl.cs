/*
 * Declares managed views of COM interfaces for a display component, plus one delegate per display
 * event. None of the members has a managed body. Each is a runtime-implemented call, so invoking
 * it forwards to the underlying COM object, and a failing HRESULT from that object is raised in
 * managed code as a mapped exception. Two interfaces are called through interface pointers, while
 * ICogDisplayEvents is a pure dispatch interface used as an event source, and each delegate
 * matches one of its methods. The GUIDs and dispatch IDs must match what the native component
 * registers, or binding fails at run time.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// With no InterfaceType attribute this interface defaults to dual. It can be called through
    /// its vtable, where slots follow declaration order, or through IDispatch by the DispIds given,
    /// so reordering members or editing the GUID breaks binding to the native object.
    /// </summary>
    [ComImport, Guid("14B16E03-AEF2-4918-9257-524AC2400FC3"), SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface ICogDisplayCoordinateSpaceData_Disp : ICogDisplayCoordinateSpaceData
    {
        /// <summary>
        /// These DispIds are not sequential in declaration order (…250, …251, …273, …252, …253), so
        /// each must stay exactly as written rather than be renumbered to look tidy.
        /// </summary>
        [DispId(16859250)]
        ICogImage Image { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)]
        set; }
        [DispId(16859251)]
        ICogTransform2D DisplayFromPixelTransform { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)]
        set; }
        [DispId(16859273)]
        ICogTransform2D DisplayFromPercentTransform { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)]
        set; }
        [DispId(16859252)]
        CogCoordinateSpaceTree UserDisplayTree { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)]
        set; }
        [DispId(16859253)]
        CogCoordinateSpaceTree UserPixelTree { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)]
        set; }
        /// <summary>
        /// Both space names go over as BSTRs with ToSpace first and FromSpace second, the reverse
        /// of a from-to reading, so callers must keep this argument order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        ICogTransform2D GetTransform([In, MarshalAs(UnmanagedType.BStr)] string ToSpace, [In, MarshalAs(UnmanagedType.BStr)] string FromSpace);
        /// <summary>
        /// The returned BSTR is turned into a new managed string by the marshaler, so the caller
        /// gets an ordinary string and has no native buffer to free.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        string FullyQualify([In, MarshalAs(UnmanagedType.BStr)] string InSpace);
        /// <summary>
        /// This method and ResumeAndFireEvent take no arguments and return nothing. Any pairing or
        /// counting between them is kept by the COM object, and EventDeliverySuspended reads that
        /// state back as an int rather than a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResumeAndFireEvent();
        [DispId(16789511)]
        int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();
        /// <summary>
        /// The ProgID or CLSID goes over as a BSTR, and the created object comes back as a bare
        /// IUnknown typed as object. Callers must cast it to a specific COM interface, and that
        /// cast performs a QueryInterface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// Tag crosses as a VARIANT in both directions, so the managed value is converted to and
        /// from a VARIANT on every get and set.
        /// </summary>
        object Tag { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)]
        get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Struct)]
        set; }
        /// <summary>
        /// COM distinguishes assignment by value (propput) from assignment by reference
        /// (propputref). The set accessor and this SpecialName method occupy those two write slots
        /// for Tag, and both take a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
    }

    /// <summary>
    /// InterfaceIsIDispatch makes this a pure dispinterface. The native source fires each event
    /// through IDispatch::Invoke with the member's DispId, so member order does not matter here but
    /// every DispId must stay as declared.
    /// </summary>
    [ComImport, Guid("13EE5DBE-2597-4588-8639-55F4FD857D2E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface ICogDisplayEvents
    {
        /// <summary>
        /// Value arrives as a VARIANT unpacked into an object, so a handler must check its runtime
        /// type before using it. PropId and FunctionalArea are plain ints whose meanings are set by
        /// the native component.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7456)]
        void Change([In] int PropId, [In, MarshalAs(UnmanagedType.Struct)] object Value, [In] int FunctionalArea);
        /// <summary>
        /// Compared with MouseDown and MouseUp, MouseMove carries two more arguments, InImage and
        /// PelValue, after the double X and Y coordinates.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5206)]
        void MouseMove([In] int Button, [In] int Shift, [In] double X, [In] double Y, [In] bool InImage, [In] int PelValue);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5207)]
        void Click();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5208)]
        void DblClick();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5209)]
        void MouseDown([In] int Button, [In] int Shift, [In] double X, [In] double Y);
        [DispId(5210), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MouseUp([In] int Button, [In] int Shift, [In] double X, [In] double Y);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5211)]
        void KeyPress([In] int KeyAscii);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5212)]
        void KeyUp([In] int KeyCode, [In] int Shift);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5213)]
        void KeyDown([In] int KeyCode, [In] int Shift);
        [DispId(5215), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DraggingStopped();
    }

    /// <summary>
    /// Each delegate below matches one ICogDisplayEvents method in parameter types and order, ten
    /// delegates for ten methods, so a method with that signature fits the corresponding event.
    /// ComVisible(false) keeps the delegates out of the assembly's COM type exposure.
    /// </summary>
    [ComVisible(false)]
    public delegate void ICogDisplayEvents_ChangeEventHandler([In] int PropId, [In, MarshalAs(UnmanagedType.Struct)] object Value, [In] int FunctionalArea);

    [ComVisible(false)]
    public delegate void ICogDisplayEvents_ClickEventHandler();

    [ComVisible(false)]
    public delegate void ICogDisplayEvents_DblClickEventHandler();

    [ComVisible(false)]
    public delegate void ICogDisplayEvents_DraggingStoppedEventHandler();

    [ComVisible(false)]
    public delegate void ICogDisplayEvents_KeyDownEventHandler([In] int KeyCode, [In] int Shift);

    [ComVisible(false)]
    public delegate void ICogDisplayEvents_KeyPressEventHandler([In] int KeyAscii);

    [ComVisible(false)]
    public delegate void ICogDisplayEvents_KeyUpEventHandler([In] int KeyCode, [In] int Shift);

    [ComVisible(false)]
    public delegate void ICogDisplayEvents_MouseDownEventHandler([In] int Button, [In] int Shift, [In] double X, [In] double Y);

    /// <summary>
    /// The parameter list must stay identical to ICogDisplayEvents.MouseMove; changing one without
    /// the other leaves the two signatures out of step.
    /// </summary>
    [ComVisible(false)]
    public delegate void ICogDisplayEvents_MouseMoveEventHandler([In] int Button, [In] int Shift, [In] double X, [In] double Y, [In] bool InImage, [In] int PelValue);

    [ComVisible(false)]
    public delegate void ICogDisplayEvents_MouseUpEventHandler([In] int Button, [In] int Shift, [In] double X, [In] double Y);

    /// <summary>
    /// Unlike the other two interfaces, this one is InterfaceIsIUnknown, so calls through it bind
    /// only by vtable slot in declaration order. The DispIds on its members play no part in those
    /// calls, and moving a member changes which native method runs.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden), Guid("43F133F2-DD66-47B2-B469-5D442A59B457"), SuppressUnmanagedCodeSecurity]
    public interface ICogDisplayNoImageReference_Disp : ICogDisplayNoImageReference
    {
        /// <summary>
        /// A bool with no MarshalAs on a COM interface member is marshaled as VARIANT_BOOL by
        /// default, where true is -1 rather than 1.
        /// </summary>
        [DispId(1610678272)]
        bool NoImageReferenceEnabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In]
        set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        object Tag { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)]
        get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Struct)]
        set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// HasChanged has both a getter and a setter, so managed code can write the flag as well as
        /// poll it. What sets it otherwise is decided by the COM object.
        /// </summary>
        [DispId(16822289)]
        bool HasChanged { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In]
        set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResumeAndFireEvent();
        /// <summary>
        /// This member uses the same DispId, 16789511, as EventDeliverySuspended on
        /// ICogDisplayCoordinateSpaceData_Disp, and like that one it has only a getter returning
        /// int.
        /// </summary>
        [DispId(16789511)]
        int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }
}
