/*
 * Exposes an EventWaitHandle through the IEventWaitHandle interface. The constructor calls
 * Initialize before storing the handle, and WaitOne forwards the timeout to WaitHandle.WaitOne.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using Cognex.Dependency;

namespace WaitHandles
{
    internal class EventWaitHandleAdapter : IEventWaitHandle
    {
        private readonly EventWaitHandle waitHandle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EventWaitHandleAdapter(EventWaitHandle handle)
        {
            Initialize();
            waitHandle = handle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WaitOne(int timeout)
        {
            return WaitOneOn(waitHandle, timeout);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            pkjFnraPcfDCvU4IwX.CoreRunner.mSZO1XszcbUYB();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool WaitOneOn(object handle, int timeout)
        {
            // The timeout is in milliseconds; -1 waits indefinitely. The call returns true when
            // the handle is signaled and false when the timeout elapses.
            return ((WaitHandle)handle).WaitOne(timeout);
        }
    }
}
