using System;
using System.Runtime.InteropServices;

namespace VProTabWizard
{
    /// <summary>
    /// Declares the OLE IMessageFilter interface as IVProMessageFilter.
    /// </summary>
    /// <remarks>
    /// This is so if your app calls some OLE automation function
    /// and the other app is busy it will retry after the specified period
    /// of time instead of just failing with the message "Server Busy"
    /// </remarks>

    [ComImport(), Guid("00000016-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IVProMessageFilter
    {
        /// <summary>
        /// PreserveSig keeps the raw int return that COM reads as the filter's decision; without
        /// it, .NET would treat the return value as an HRESULT and turn failures into exceptions.
        /// </summary>
        [PreserveSig]
        int HandleInComingCall(
            int dwCallType,
            IntPtr hTaskCaller,
            int dwTickCount,
            IntPtr lpInterfaceInfo);

        /// <summary>
        /// The return value is the retry delay in milliseconds, or -1 to cancel the call.
        /// </summary>
        [PreserveSig]
        int RetryRejectedCall(
            IntPtr hTaskCallee,
            int dwTickCount,
            int dwRejectType);

        /// <summary>
        /// The return value chooses how a pending message is handled; 2 means
        /// PENDINGMSG_WAITDEFPROCESS.
        /// </summary>
        [PreserveSig]
        int MessagePending(
            IntPtr hTaskCallee,
            int dwTickCount,
            int dwPendingType);
    }
}
