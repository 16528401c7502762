/*
 * Declares the dispatch view of a single I/O line: its number, whether it is enabled and whether
 * it can be, plus the event-suspension members shared with the other _Disp interfaces.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("10D23715-868E-4BEB-A65A-94B0A1C5FECF"), TypeLibType((short) 0x1010), ComImport, SuppressUnmanagedCodeSecurity]
    public interface ICogIOLine_Disp : ICogIOLine
    {
        [DispId(0x1001009)]
        bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// This is read-only and separate from the writable Enabled, so it reports capability
        /// rather than the current state.
        /// </summary>
        [DispId(0x60020002)]
        bool CanBeEnabled { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x60020003)]
        int LineNumber { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        [DispId(0x1003007)]
        int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
