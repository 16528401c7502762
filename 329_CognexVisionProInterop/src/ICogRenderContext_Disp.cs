/*
 * Gives dispatch callers a view of ICogRenderContext that adds a single read-only DCHandle
 * property.
 */
namespace Cognex.VisionPro.Interop;

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("D449F17D-A9C8-11D3-9727-0060089571FC")]
[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | 
                                            System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
[System.Security.SuppressUnmanagedCodeSecurity]
public interface ICogRenderContext_Disp : ICogRenderContext
{
    /// <summary>
    /// The DispId 16846877 is shared with DCHandle on ICogRenderContext2_Disp, so a late-bound call
    /// by this identifier names the same property on both interfaces.
    /// </summary>
    [System.Runtime.InteropServices.DispId(16846877)]
    long DCHandle { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
}
