/*
 * Declares a COM interface, bound by its GUID, that exposes a single read-write double,
 * HorizontalAdjustment, whose property and both accessors share one dispatch ID.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop;

[ComImport()]
[Guid("8E235DD0-D565-11D2-AD1D-006097FE57F1")]
[TypeLibType((short)0x10D0)]
[SuppressUnmanagedCodeSecurity()]
public interface ICogAcqHorizontalAdjustment
{
    [DispId(0x01001850)]
    double HorizontalAdjustment { [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(0x01001850)]
    get; [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(0x01001850)]
    [param: In] set; }
}
