/*
 * Exposes integer X and Y sample values on a COM object, the list of values each axis supports,
 * and a read-only flag that reports whether the sample values are locked.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    [ComImport]
    [Guid("D4F4C2C9-B97E-4321-BE7C-7F29B8DC4DE0")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [SuppressUnmanagedCodeSecurity]
    public interface ICogAcqSample_Disp : ICogAcqSample
    {
        [DispId(0x10010E8)]
        int SampleX { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x10010E9)]
        int SampleY { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// The int arrays arrive through COM interop's default SAFEARRAY marshaling, so a caller
        /// can check a candidate SampleX against this list before setting it.
        /// </summary>
        [DispId(0x1001101)]
        int[] SupportedSampleXValues { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x1001102)]
        int[] SupportedSampleYValues { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x1001104)]
        bool SampleValuesLocked { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
