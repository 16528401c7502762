/*
 * Declares the managed view of a COM pattern-inspection tool object, so .NET code can assign its
 * input image, pose, run parameters and pattern, call Run, and read RunStatus and Result through
 * the runtime's COM interop. No member has a managed body: each call is forwarded to the native
 * object, and arguments are converted by their MarshalAs rules, with COM objects passed as
 * interface pointers, strings as BSTRs and object values as VARIANTs.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// ComImport with this Guid binds the interface to an existing COM interface rather than
    /// defining a new one. No InterfaceType is given, so it is treated as dual and calls go through
    /// vtable slots laid out in declaration order; reordering or inserting members would send later
    /// calls to the wrong native slot. SuppressUnmanagedCodeSecurity skips the per-call
    /// unmanaged-code permission stack walk.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), Guid("FA94A347-52FC-4158-B2FB-F401E64219E5"), SuppressUnmanagedCodeSecurity]
    public interface ICogPatInspectTool_Disp : ICogPatInspectTool
    {
        /// <summary>
        /// DispId gives each member's dispatch identifier for late-bound IDispatch callers and must
        /// match the native type library; the getter wraps the returned interface pointer in a
        /// runtime callable wrapper.
        /// </summary>
        [DispId(0x101d000)]
        CogRunStatus RunStatus { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// InternalCall means the runtime, not managed code, supplies the body by forwarding the
        /// call to the native method in this member's slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Run();
        /// <summary>
        /// Both accessors convert between System.String and BSTR, and the In setter passes the
        /// string toward native code only.
        /// </summary>
        [DispId(0x101d002)]
        string ToolName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Terminate();
        [DispId(0x101d004)]
        CogPatInspectLastRunRecordConstants LastRunRecordEnable { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x101d005)]
        CogPatInspectLastRunRecordDiagConstants LastRunRecordDiagEnable { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x101d006)]
        CogPatInspectCurrentRecordConstants CurrentRecordEnable { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x1040007)]
        CogImage8Grey InputImage { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x1040034)]
        CogTransform2DLinear Pose { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x1040048)]
        CogPatInspectRunParams RunParams { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x1040035)]
        CogPatInspectPattern Pattern { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Result has only a getter, so results come from the native tool and cannot be assigned
        /// from managed code.
        /// </summary>
        [DispId(0x1040036)]
        CogPatInspectResult Result { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x101d00c)]
        CogToolLastRunRecordConstants LastRunRecordEnableBase { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x101d00d)]
        CogToolLastRunRecordDiagConstants LastRunRecordDiagEnableBase { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x101d00e)]
        CogToolCurrentRecordConstants CurrentRecordEnableBase { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x101d012)]
        CogStringCollection ExposedInputProperties { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x101d013)]
        CogStringCollection ExposedOutputProperties { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        CogRecord CreateCurrentRecord();
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        CogRecord CreateLastRunRecord();
        [DispId(0x101d016)]
        string ControlProgID { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        [DispId(0x1003007)]
        int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();
        /// <summary>
        /// The identifier goes in as a BSTR and the created object returns as a raw IUnknown typed
        /// as object, so callers must cast it to the interface they need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([MarshalAs(UnmanagedType.BStr), In] string ProgIDOrClassID);
        /// <summary>
        /// Tag crosses as a VARIANT, so it can hold any value a VARIANT can carry.
        /// </summary>
        object Tag { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// SpecialName marks let_Tag as an accessor-style method beside the Tag setter, giving a
        /// second by-value assignment entry with its own slot.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// Without a MarshalAs attribute, bool in a COM interface crosses as VARIANT_BOOL.
        /// </summary>
        [DispId(0x100b011)]
        bool HasChanged { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
