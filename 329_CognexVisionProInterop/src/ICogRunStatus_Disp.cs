/*
 * Gives dispatch callers a view of a run status object that combines read-only getters for
 * ErrorCode, ErrorString, TimeRaw, Time and ErrorSource with the Init and InitWithSource setters.
 * It also carries general object members: GetLocalComputerName, Clone, CreateObject, Tag, let_Tag
 * and HasChanged. Every member is an InternalCall stub. Strings cross as BSTRs, object values
 * cross as VARIANTs, and interface results cross as COM interface pointers.
 */
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Interop;

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("DC037258-1AA6-11D3-855B-00104B1CAA62")]
[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | 
                                            System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
[System.Security.SuppressUnmanagedCodeSecurity]
public interface ICogRunStatus_Disp : ICogRunStatus
{
    /// <summary>
    /// Read-only, and it has no setter here, so the only way this interface writes it is through
    /// Init or InitWithSource.
    /// </summary>
    [System.Runtime.InteropServices.DispId(16834563)]
    int ErrorCode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Getter only; the value is returned as a BSTR.
    /// </summary>
    [System.Runtime.InteropServices.DispId(16834564)]
    string ErrorString
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
    }

    /// <summary>
    /// TimeRaw and Time are separate read-only doubles with their own DispIds, and Init takes them
    /// as separate arguments.
    /// </summary>
    [System.Runtime.InteropServices.DispId(16834565)]
    double TimeRaw { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    [System.Runtime.InteropServices.DispId(16834566)]
    double Time { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Redeclares Init from ICogRunStatus without a DispId, with the same four parameters, which
    /// are all marked Optional.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Init(
      [Optional] [In] int ErrorCode, 
      [Optional] [In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ErrorString, 
      [Optional] [In] double TimeRaw, 
      [Optional] [In] double Time);

    /// <summary>
    /// ErrorSource can only be read here; the only member on this interface that takes it as an
    /// input is InitWithSource.
    /// </summary>
    [System.Runtime.InteropServices.DispId(16834717)]
    string ErrorSource
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
    }

    /// <summary>
    /// This interface inherits only ICogRunStatus, so InitWithSource is declared directly here
    /// rather than inherited from ICogRunStatusInternal.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void InitWithSource(
      [Optional] [In] int ErrorCode, 
      [Optional] [In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ErrorString, 
      [Optional] [In] double TimeRaw, 
      [Optional] [In] double Time, 
      [Optional] [In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ErrorSource);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetLocalComputerName();

    /// <summary>
    /// The copy comes back as a COM interface pointer typed only as ICogObject, so callers must
    /// cast it to reach run-status members.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    ICogObject Clone();

    /// <summary>
    /// The argument is a single BSTR holding either a ProgID or a class ID. The result is marshaled
    /// as IUnknown and arrives as an untyped object that the caller must cast.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
    object CreateObject([In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);

    /// <summary>
    /// UnmanagedType.Struct on an object makes the value cross as a COM VARIANT, so Tag can hold
    /// any value a VARIANT can carry.
    /// </summary>
    object Tag
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        set;
    }

    /// <summary>
    /// SpecialName marks this as an accessor-style method rather than an ordinary call. It is a
    /// separate let-style setter for Tag that also takes the value as a VARIANT.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void let_Tag([In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);

    /// <summary>
    /// In a COM interface a bool is marshaled by default as VARIANT_BOOL, and the value can be both
    /// read and written.
    /// </summary>
    [System.Runtime.InteropServices.DispId(16822289)]
    bool HasChanged
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }
}
