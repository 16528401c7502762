/*
 * Runs a delegate on a dedicated background MTA thread whose OS thread can be pinned to the
 * processors chosen by a bit mask. A constructor stores one of two delegate kinds and creates the
 * managed thread over ThreadProc. Callers set Name, Priority and ProcessorAffinityMask, then call
 * Start once. ThreadProc applies the mask to the OS thread, runs the stored delegate, and on exit
 * resets that OS thread to the process affinity. The started flag blocks both a second Start and
 * any mask change after starting, and AbortSafe waits up to a timeout before aborting.
 */
using System;

using Cognex.Diagnostics.Logging;



using System.Diagnostics;

using System.Threading;

namespace Cognex.Designer.Implementation
{
    public sealed class ProcessorLockedThread
    {
        /// <summary>
        /// Shared by all instances and assigned once in the static constructor.
        /// </summary>
        private static readonly ILogger Logger;

        private readonly ParameterizedThreadStart parameterizedThreadStart;

        private readonly ThreadStart threadStart;

        /// <summary>
        /// Bit i set allows processor i, so 0x5 allows processors 0 and 2. The default of 0 makes
        /// ThreadProc leave the OS affinity as it is.
        /// </summary>
        private int processorAffinityMask;

        /// <summary>
        /// Set by Start before the thread runs, so the mask that ThreadProc reads cannot change
        /// while the thread is running.
        /// </summary>
        private bool started;

        private readonly System.Threading.Thread managedThread;

        public ProcessorLockedThread(ThreadStart threadStart) : this()
        {
            this.threadStart = threadStart;
        }

        public ProcessorLockedThread(ParameterizedThreadStart threadStart) : this()
        {
            parameterizedThreadStart = threadStart;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ProcessorLockedThread()
        {
            // The managed thread runs ThreadProc rather than the user delegate, so the affinity
            // set-up and restore always wrap the user's code.
            managedThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(ThreadProc));

            // A background thread does not keep the process alive when foreground threads end.
            ManagedThread.IsBackground = true;

            ManagedThread.SetApartmentState(System.Threading.ApartmentState.MTA);
        }

        public System.Threading.Thread ManagedThread
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return managedThread;
            }
        }

        public string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ManagedThread.Name;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                ManagedThread.Name = value;
            }
        }

        public System.Threading.ThreadPriority Priority
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ManagedThread.Priority;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                ManagedThread.Priority = value;
            }
        }

        public int ProcessorAffinityMask
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return processorAffinityMask;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // After start, ThreadProc may already have applied the mask, so a later value
                // could never take effect.
                if (started)
                {
                    throw new System.Threading.ThreadStateException("Thread affinity mask is immutable once thread starts.");
                }

                processorAffinityMask = value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AbortSafe(int millisecondsTimeout)
        {
            // Give the thread the chance to finish within the timeout; if it doesn't finish, abort it.
            try
            {
                // With a timeout of zero or less there is no wait, and the thread is aborted at
                // once.
                if (millisecondsTimeout > 0)
                {
                    if (ManagedThread.Join(millisecondsTimeout))
                    {
                        return;
                    }
                }

                ManagedThread.Abort();
            }
            catch (Exception ex)
            {
                // Failures from Join or Abort are logged at debug level and not passed on, so a
                // caller's shutdown path continues.
                Logger.DebugException("When trying to abort thread an exception has been caught: {0}.", ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Start(object parameter = null)
        {
            if (started)
            {
                throw new System.Threading.ThreadStateException("Processor locked thread is not supposed to be restarted.");
            }

            // The flag is set before the thread starts, so the mask setter already rejects changes
            // when ThreadProc first reads the mask.
            started = true;

            // With the ThreadStart constructor, the parameter reaches ThreadProc but is not passed
            // to the delegate.
            ManagedThread.Start(parameter);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ThreadProc(object parameter)
        {
            System.Diagnostics.ProcessThread processThread = null;

            try
            {
                // This keeps the managed thread bound to its current OS thread, so the affinity
                // set on that OS thread applies to the code that runs next.
                System.Threading.Thread.BeginThreadAffinity();

                processThread = (System.Diagnostics.ProcessThread)ProcessorLockedThreadHelper.GetCurrentThread();

                // A failed affinity change is only logged, and the delegate still runs without
                // pinning.
                if (ProcessorAffinityMask != 0)
                {
                    try
                    {
                        processThread.ProcessorAffinity = new System.IntPtr(ProcessorAffinityMask);
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorException(string.Concat("Cannot set affinity to thread {0}", Name), ex);
                    }
                }

                // With the x8 format, a mask of 0x5 is logged as 00000005.
                Logger.Trace(string.Format("Starting locked thread {0} on processor(s) {1:x8}", System.Threading.Thread.CurrentThread.ManagedThreadId, ProcessorAffinityMask));

                // Each constructor sets only one of the two delegates, so at most one of these
                // calls runs.
                System.Threading.ThreadStart start = threadStart;

                if (start != null)
                {
                    start();
                }

                System.Threading.ParameterizedThreadStart parameterizedStart = parameterizedThreadStart;

                if (parameterizedStart == null)
                {
                    return;
                }

                parameterizedStart(parameter);
            }
            finally
            {
                if (processThread != null)
                {
                    try
                    {
                        // Restores the process mask before the OS thread returns to the runtime,
                        // so a later user of this OS thread is not left pinned to the chosen cores.
                        using (System.Diagnostics.Process process = System.Diagnostics.Process.GetCurrentProcess())
                        {
                            processThread.ProcessorAffinity = process.ProcessorAffinity;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorException(string.Concat("Cannot restore to default affinity to thread {0}", Name), ex);
                    }

                    // The ProcessThread is disposed whether or not the restore succeeded.
                    processThread.Dispose();
                }

                // This matches the BeginThreadAffinity call and runs even when the delegate
                // throws.
                System.Threading.Thread.EndThreadAffinity();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static ProcessorLockedThread()
        {
            // Runs once before the type is first used, so Logger is set before any instance can
            // log.
            Logger = LogManager.GetLogger<ProcessorLockedThread>();
        }
    }
}
