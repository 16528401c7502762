/*
 * Lets managed code ask a COM object to create a slave acquisition FIFO, which comes back as a COM
 * interface pointer wrapped as ICogAcqFifo.
 */
using Cognex.VisionPro.Interop;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    [ComImport]
    [Guid("BA68F56F-CBF5-4E7B-AA40-8CC5E159C165")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    [SuppressUnmanagedCodeSecurity]
    public interface ICogAcqSimultaneous
    {
        /// <summary>
        /// The AutoPrepare default of true is compiled into each C# call site, so changing it
        /// requires rebuilding the callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x1001922)]
        ICogAcqFifo CreateSlaveAcqFifo([In] bool AutoPrepare = true);
    }
}
