/*
 * Extends the result collection interface with Count and an integer indexer for index-based loops
 * beside foreach. It redeclares the enumerator, FindItem, the info methods and GetTrainArea from
 * the base interface. It adds the common object members: computer name, cloning, object creation,
 * a VARIANT tag and a change flag. Member order fixes the vtable slots used for calls, so it must
 * stay as declared.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using Cognex.VisionPro.Interop;

namespace Cognex.VisionPro.Interop;

[Guid("43025947-969D-11D2-8A1E-006097F7CFE2")]
[TypeLibType((short)4112)]
[SuppressUnmanagedCodeSecurity]
[ComImport]
public interface ICogPMAlignResults_Disp : ICogPMAlignResults
{
    /// <summary>
    /// Uses the same enumerator marshaler as the base declaration but has no EditorBrowsable
    /// attribute, so editors still list it here.
    /// </summary>
    [TypeLibFunc((short)1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new IEnumerator GetEnumerator();

    [DispId(16916487)]
    int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Pair with Count for an indexed loop; each get returns the stored result as a COM interface
    /// wrapper.
    /// </summary>
    [DispId(0)]
    CogPMAlignResult this[[In] int Index]
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Unlike the base declaration, this FindItem carries no DispId and is reached through its slot
    /// position.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    int FindItem([In][MarshalAs(UnmanagedType.Interface)] CogPMAlignResult Item);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    CogStringCollection GetInfoStrings();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    CogCollection GetInfoIDs();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    CogRectangle GetTrainArea();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetLocalComputerName();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ICogObject Clone();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

    /// <summary>
    /// Marshaled as a VARIANT in both directions, like the Tag on the single-result interface.
    /// </summary>
    object Tag
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        [param: MarshalAs(UnmanagedType.Struct)]
        set;
    }

    /// <summary>
    /// A second way to assign Tag, also taking a VARIANT.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

    /// <summary>
    /// Shares its DispId with HasChanged on the single-result interface, so late-bound callers use
    /// one ID for both.
    /// </summary>
    [DispId(16822289)]
    bool HasChanged
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }
}
