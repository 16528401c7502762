/*
 * Runs an action on the thread that owns a WPF Dispatcher: directly when already there, otherwise
 * through a blocking Invoke.
 */
namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    using System;
    using System.Diagnostics;
    using System.Windows.Threading;

    /// <summary>
    /// WPF Dispatcher 확장 메소드.
    /// </summary>
    public static class DispatcherExtensions
    {
        #region Public Methods

        /// <summary>
        /// UI 스레드로 작업객체를 전달.
        /// http://stackoverflow.com/a/13267310.
        /// </summary>
        /// <param name="dispatcher">전달자.</param>
        /// <param name="operation">작업객체.</param>
        [DebuggerStepThrough]
        [DebuggerNonUserCode]
        public static void Rout(this Dispatcher dispatcher, Action operation)
        {
            // CheckAccess is true on the owning thread, so the action runs inline there.
            if (dispatcher.CheckAccess())
            {
                // On this path any exception from the action reaches the caller.
                operation();
            }
            else
            {
                // Invoke blocks the calling thread until the dispatcher thread has run the wrapped
                // action.
                dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        operation();
                    }
                    catch (Exception exception)
                    {
                        // The exception is handed to Log and not rethrown, so Invoke returns
                        // normally to the calling thread.
                        exception.Log();
                    }
                }));
            }
        }

        #endregion Public Methods
    }
}
