/*
 * Runs delegates on one long-lived background thread and blocks each caller until that thread
 * hands back a result or an exception. Run and ThreadFunction share a set of static fields guarded
 * by a lock. Run stores the delegate and sets the request event, then waits on the response event.
 * The worker runs the delegate and fills in the result or the captured exception. On process exit
 * the worker is signalled to stop and then joined.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Threading;

namespace Cognex.Explorer.Common
{
    public static class DedicatedThreadRunner
    {
        static DedicatedThreadRunner()
        {
            m_Thread = new Thread(ThreadFunction)
            {
                Name = typeof(DedicatedThreadRunner).Name,
                IsBackground = true
            };
            m_Thread.Start();

            // The exit handler signals the worker and waits for it, so the worker finishes its
            // loop and shutdown step before the process ends.
            AppDomain.CurrentDomain.ProcessExit += new EventHandler(delegate
            {
                m_ProcessExit.Set();
                m_Thread.Join();
            });
        }

        private static void ThreadFunction()
        {
            while (true)
            {
                // When both events are set, WaitAny returns the lowest index, so an exit request
                // wins over a pending call.
                var index = WaitHandle.WaitAny(new WaitHandle[] { m_ProcessExit, m_RequestSignal });
                if (index == 0)
                {
                    break;
                }

                try
                {
                    m_Result = m_Function();
                }
                catch (Exception ex)
                {
                    m_Exception = ExceptionDispatchInfo.Capture(ex);
                }
                m_ResponseSignal.Set();
            }

            // If a delegate created a WPF dispatcher on this thread, it is shut down before the
            // thread ends.
            var dispatcher = Dispatcher.FromThread(Thread.CurrentThread);
            if (dispatcher != null)
            {
                dispatcher.InvokeShutdown();
            }
        }

        public static T Run<T>(Func<T> function)
        {
            // Calls made from the worker itself run inline, because queuing them would make the
            // worker wait on its own response forever.
            if (m_Thread.ManagedThreadId == Thread.CurrentThread.ManagedThreadId)
            {
                return function();
            }

            // The lock lets only one caller at a time use the shared request, result and exception
            // fields.
            lock (m_Lock)
            {
                // Wrapping the delegate as Func<object> boxes value results, and the cast at the
                // return unboxes them.
                m_Function = () => function();
                m_RequestSignal.Set();
                m_ResponseSignal.WaitOne();

                // The stored exception is cleared so the next call does not rethrow it, and Throw
                // keeps the original stack trace.
                var exception = m_Exception;
                m_Exception = null;
                if (exception != null)
                {
                    exception.Throw();
                }

                return (T)m_Result;
            }
        }

        private static readonly AutoResetEvent m_RequestSignal = new AutoResetEvent(false);
        private static readonly AutoResetEvent m_ResponseSignal = new AutoResetEvent(false);
        private static readonly AutoResetEvent m_ProcessExit = new AutoResetEvent(false);
        private static readonly object m_Lock = new object();
        private static readonly Thread m_Thread;
        private static object m_Result;
        private static Func<object> m_Function;
        private static ExceptionDispatchInfo m_Exception;
    }
}
