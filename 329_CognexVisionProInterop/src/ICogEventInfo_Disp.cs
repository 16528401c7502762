/*
 * Declares the read-only record that describes a COM event: its event ID, how many arguments it
 * carries, each argument by index, and the source object with its index. Each getter is an
 * InternalCall stub that the runtime sends to the COM object, so the order of declaration fixes
 * the vtable slot order.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, SuppressUnmanagedCodeSecurity, TypeLibType((TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)), Guid("976ede18-52dd-410b-a9d4-f601ae9f5e1a")]
    public interface ICogEventInfo_Disp : ICogEventInfo
    {
        [DispId(0x1003009)]
        int EventID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x100300d)]
        int ArgumentCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// IndexerName publishes this indexer as the Arguments property, and each value arrives as
        /// a VARIANT converted to object.
        /// </summary>
        [IndexerName("Arguments"), DispId(0x100300a)]
        object this[[In] int Index] { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x100300b)]
        object Source { [return: MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x100300c)]
        int SourceIndex { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
