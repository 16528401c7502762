/*
 * Declares a COM-imported interface through which managed code reads a single alignment result
 * from a native COM object. It exposes read-only numeric measures, an accepted flag, a pose
 * transform, info strings and IDs, and a factory for result graphics. It also carries common
 * object members: cloning, a VARIANT tag, a change flag, the local computer name and creation of
 * objects from a ProgID or class ID. Every call goes through COM interop to the native object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using Cognex.VisionPro.Interop;

namespace Cognex.VisionPro.Interop;

/// <summary>
/// ComImport makes the runtime query the COM object for this Guid as its interface ID, so changing
/// it makes the cast to this interface fail.
/// </summary>
[Guid("43025949-969D-11D2-8A1E-006097F7CFE2")]
[TypeLibType((short)4112)]
[SuppressUnmanagedCodeSecurity]
[ComImport]
public interface ICogPMAlignResult_Disp : ICogPMAlignResult
{
    /// <summary>
    /// In a COM-imported interface, vtable calls bind by declaration order, so reordering or
    /// inserting members breaks them; DispIds matter only to late-bound IDispatch callers.
    /// </summary>
    [DispId(16867383)]
    int ID { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// The pose comes back as a COM interface pointer that the runtime wraps for managed use.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    CogTransform2DLinear GetPose();

    [DispId(16867348)]
    double Score { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(16867349)]
    double FitError { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(16867350)]
    double Coverage { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(16867351)]
    double Clutter { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(16867352)]
    bool Accepted { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(16867429)]
    double Contrast { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    CogStringCollection GetInfoStrings();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    CogCollection GetInfoIDs();

    /// <summary>
    /// The option flags pass by value as an enum, and the shapes come back as a new composite shape
    /// interface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    CogCompositeShape CreateResultGraphics([In] CogPMAlignResultGraphicConstants GraphicOptions);

    [DispId(16867480)]
    ICogImage UnwarpedInputImage { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(16867490)]
    double OutsideRegionFeatureProportion { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(16867491)]
    double OutsideRegionAreaProportion { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(16867498)]
    double MaxCoarseAcceptThreshold { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(16867501)]
    bool FineStage { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// The native BSTR is converted to a managed string and the BSTR is freed by the marshaler.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetLocalComputerName();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ICogObject Clone();

    /// <summary>
    /// The result is the raw IUnknown as object, so callers must cast it to the interface they
    /// expect.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

    /// <summary>
    /// UnmanagedType.Struct marshals the tag as a VARIANT, so any value the VARIANT can carry
    /// round-trips through get and set.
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
    /// A separate assignment entry point beside the Tag setter, taking the value as a VARIANT in
    /// the same way.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

    /// <summary>
    /// Writable as well as readable, so callers can clear or set the flag themselves.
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
