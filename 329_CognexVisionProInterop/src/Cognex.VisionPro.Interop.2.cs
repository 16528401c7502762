/*
 * Declares the COM-imported dual interface for a graphic label, so managed code can set its font,
 * place text at a point, map it through a linear transform and copy it, with the runtime
 * forwarding each call to the native object.
 */
namespace Cognex.VisionPro.Interop;

using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::System.Security;

/// <summary>
/// No InterfaceType attribute is given, so the runtime treats the interface as dual and calls
/// through the vtable; declaration order must match the native slots.
/// </summary>
[SuppressUnmanagedCodeSecurity]
[Guid("376B982F-EC63-4050-81E8-8F0CC26897FF")]
[ComImport]
[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
public interface ICogGraphicLabel
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName]
    [DispId(16879814)]
    void let_Font([In][MarshalAs(UnmanagedType.Interface)][ComAliasName("stdole.IFontDisp")] stdole.IFontDisp ppFont);

    [DispId(16879983)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetXYText([In] double X, [In] double Y, [In][MarshalAs(UnmanagedType.BStr)] string Text);

    /// <summary>
    /// A caller that omits CopyFlags passes cogCopyShapeAll; the new label returns as an interface
    /// pointer that the runtime wraps.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(16879838)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    CogGraphicLabel MapLinear([In][MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear Transform, [In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);

    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(16879833)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    CogGraphicLabel Copy([In] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
}
