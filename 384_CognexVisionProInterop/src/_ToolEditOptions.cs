/*
 * Declares a hidden dual COM interface with one Refresh method, called through its dispatch id.
 */
namespace Cognex.VisionPro.Interop
{
    using Microsoft.Win32;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Its Refresh dispatch id differs from the one the edit control interfaces use.
    /// </summary>
    [ComImport, Guid("680D5405-81E6-4BFF-BB84-10A6432EDD33"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDispatchable), SuppressUnmanagedCodeSecurity]
    public interface _ToolEditOptions
    {
        /// <summary>member Refresh</summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030002)]
        void Refresh();
    }
}
