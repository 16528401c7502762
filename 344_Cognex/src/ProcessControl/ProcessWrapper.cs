/*
 * Wraps an existing System.Diagnostics.Process behind IProcess and re-publishes its exit and
 * output events through the wrapper's own subscriber lists. The constructor always hooks the
 * process Exited event, and hooks output only when asked, then starts asynchronous line reading.
 * Each property and method passes the stored process to a static helper that casts it back from
 * object and makes the single Process call. The two event fields are updated without locks, so
 * subscribers can be added or removed from any thread while the process raises events.
 */
namespace ProcessControl
{
    using System;
    using System.Diagnostics;
    using System.Threading;
    using Cognex.Dependency;

    internal sealed partial class ProcessWrapper : IProcess
    {
        /// <summary>
        /// Set once in the constructor; every member reads or acts on this process.
        /// </summary>
        private readonly Process wrappedProcess;

        /// <summary>
        /// Holds the combined Exited subscribers and is replaced atomically by the event accessors;
        /// it is null while nobody is subscribed.
        /// </summary>
        private EventHandler<System.EventArgs> exitedHandler;

        /// <summary>
        /// Holds the combined output subscribers and follows the same atomic replacement rule as
        /// exitedHandler.
        /// </summary>
        private EventHandler<DataReceivedEventArgs> outputHandler;
        /// <summary>
        /// Process raises Exited only while EnableRaisingEvents is true, which this constructor
        /// leaves untouched. With readOutput true, the process must already have
        /// RedirectStandardOutput set and have been started, or BeginOutputReadLine throws
        /// InvalidOperationException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ProcessWrapper(Process process, bool readOutput)
        {
            DelegateToCore();
            // Receives this instance before wrappedProcess is assigned, so it sees that field
            // still null.
            YIZNeYXP9uARyqUiKvR(this);
            wrappedProcess = process;
            AddExitedHandler(wrappedProcess, new EventHandler(OnProcessExited));
            // Without output reading the wrapper's OutputDataReceived event never fires.
            if (!readOutput)
            {
                return;
            }
            // The handler is attached before reading begins so lines that arrive at once are not
            // lost.
            AddOutputDataHandler(wrappedProcess, new DataReceivedEventHandler(OnOutputDataReceived));
            BeginReadOutput(wrappedProcess);
        }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                internal static void DelegateToCore()
                {
                    pkjFnraPcfDCvU4IwX.CoreRunner.mSZO1XszcbUYB();
                }
                /// <summary>
                /// Every helper below takes object and casts to Process, so any other argument
                /// throws InvalidCastException.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                internal static void AddExitedHandler(object target, object handler)
                {
                    ((Process)target).Exited += (EventHandler)handler;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                internal static void AddOutputDataHandler(object target, object handler)
                {
                    ((Process)target).OutputDataReceived += (DataReceivedEventHandler)handler;
                }
                /// <summary>
                /// Throws if asynchronous reading of standard output has already been started on
                /// this process.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                internal static void BeginReadOutput(object target)
                {
                    ((Process)target).BeginOutputReadLine();
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                internal static bool AlwaysTrue()
                {
                    return true;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                internal static bool AlwaysFalse()
                {
                    return false;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                internal static bool GetHasExited(object target)
                {
                    return ((Process)target).HasExited;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                internal static void SetEnableRaisingEvents(object target, bool enable)
                {
                    ((Process)target).EnableRaisingEvents = enable;
                }
                /// <summary>
                /// Process throws InvalidOperationException here if the process has not exited yet.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                internal static int GetExitCode(object target)
                {
                    return ((Process)target).ExitCode;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                internal static void KillProcess(object target)
                {
                    ((Process)target).Kill();
                }
                /// <summary>
                /// Returns true if the process exited within the timeout and false if the wait
                /// timed out.
                /// </summary>
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                internal static bool WaitProcessForExit(object target, int milliseconds)
                {
                    return ((Process)target).WaitForExit(milliseconds);
                }
        public event EventHandler<System.EventArgs> Exited
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                // Lock-free subscribe: the new combined delegate is published only if the field
                // still holds the value it was built from. Otherwise another thread changed the
                // field, and the loop retries with that newer value, so no subscriber is lost.
                var current = exitedHandler;
                EventHandler<System.EventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<System.EventArgs> combined = (EventHandler<System.EventArgs>)System.Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref exitedHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                var current = exitedHandler;
                EventHandler<System.EventArgs> previous;
                do
                {
                    previous = current;
                    // Removing a handler that is not in the list returns the list unchanged.
                    // Removing the last one yields null.
                    EventHandler<System.EventArgs> combined = (EventHandler<System.EventArgs>)System.Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref exitedHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        /// <summary>
        /// Uses the same compare-and-swap loop as Exited, applied to outputHandler.
        /// </summary>
        public event EventHandler<DataReceivedEventArgs> OutputDataReceived
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add
            {
                var current = outputHandler;
                EventHandler<DataReceivedEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<DataReceivedEventArgs> combined = (EventHandler<DataReceivedEventArgs>)System.Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref outputHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove
            {
                var current = outputHandler;
                EventHandler<DataReceivedEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<DataReceivedEventArgs> combined = (EventHandler<DataReceivedEventArgs>)System.Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref outputHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        public bool HasExited
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return GetHasExited(wrappedProcess); }
        }
        public bool EnableRaisingEvents
        {
            // The getter reads the process directly, while the setter goes through a helper.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return wrappedProcess.EnableRaisingEvents; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { SetEnableRaisingEvents(wrappedProcess, value); }
        }
        public int ExitCode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return GetExitCode(wrappedProcess); }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Kill()
        {
            KillProcess(wrappedProcess);
        }
        /// <summary>
        /// The default of int.MaxValue waits up to 2,147,483,647 ms, about 24.8 days, rather than
        /// indefinitely.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool WaitForExit(int milliseconds = int.MaxValue)
        {
            return WaitProcessForExit(wrappedProcess, milliseconds);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnProcessExited(object sender, System.EventArgs e)
        {
            // Subscribers receive the wrapper as sender, not the underlying Process. A null list
            // skips the call.
            exitedHandler?.Invoke(this, e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnOutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // The original sender, the Process, is passed through unchanged. At end of stream
            // Process raises this event once more with e.Data null.
            outputHandler?.Invoke(sender, e);
        }
    }
}
