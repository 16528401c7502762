/*
 * Declares the managed wrapper for a COM options object whose only member is Refresh; the
 * interface's CoClass attribute lets callers construct ToolEditOptionsClass through
 * ToolEditOptions.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("D538362B-7547-11D5-BF9D-006008BE1019"), CoClass(typeof(ToolEditOptionsClass)), TypeLibType((short) 0x10d0)]
    public interface ToolEditOptions : _ToolEditOptions
    {
    }

    [ComImport, Guid("D538362B-7547-11D5-BF9D-006008BE1019"), SuppressUnmanagedCodeSecurity, ClassInterface(ClassInterfaceType.None)]
    public class ToolEditOptionsClass : _ToolEditOptions, ToolEditOptions
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030002)]
        public virtual extern void Refresh();
    }
}
