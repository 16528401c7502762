using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop;

/// <summary>
/// Dispatch interface of the GenTL buffer settings.
/// </summary>
[ComImport()]
[Guid("C00A4DC5-8447-4A1B-8DED-AB20F1EAA221")]
[SuppressUnmanagedCodeSecurity()]
[TypeLibType((short)0x1010)]
public interface ICogAcqGenTLBuffers_Disp : ICogAcqGenTLBuffers
{
    /// <summary>
    /// Gets or sets the number of GenTL buffers.
    /// </summary>
    /// <value>
    /// The number of GenTL buffers.
    /// </value>
    [DispId(0x010018D0)]
    int NumGenTLBuffers { [MethodImpl(MethodImplOptions.InternalCall)]
    get; [MethodImpl(MethodImplOptions.InternalCall)]
    [param: In] set; }
}
