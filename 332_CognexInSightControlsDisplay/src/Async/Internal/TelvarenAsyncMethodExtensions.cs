/*
 * Turns an IWaitableTelvarenAsyncMethod into a Task<object>. A private wrapper subscribes to the
 * method's UnsafeCompleted event, starts the method and then completes a TaskCompletionSource with
 * the event's result or exception. A cancellation token, or a timeout turned into one, cancels the
 * task instead. Because both paths use the Try setters, whichever happens first decides the task's
 * outcome.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.InSight.Controls.Display.Async.Internal
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class TelvarenAsyncMethodExtensions
    {
        /// <summary>
        /// The timeout starts when this call creates the CancellationTokenSource, so it covers the
        /// whole run; when it elapses the task ends cancelled, not faulted.
        /// </summary>
        public static Task<object> ToTask(this IWaitableTelvarenAsyncMethod method, TimeSpan timeSpan)
        {
            return ToTask(method, new CancellationTokenSource(timeSpan).Token);
        }

        public static Task<object> ToTask(this IWaitableTelvarenAsyncMethod method, CancellationToken token)
        {
            return new WaitableTelvarenAsyncMethodWrapper(method, token).Task;
        }

        private class WaitableTelvarenAsyncMethodWrapper
        {
            private readonly TaskCompletionSource<object> mSource;
            private CancellationTokenRegistration mRegistration;

            public WaitableTelvarenAsyncMethodWrapper(IWaitableTelvarenAsyncMethod method, CancellationToken token)
            {
                if (method == null)
                    throw new ArgumentNullException("mMethod");

                mSource = new TaskCompletionSource<object>();
                // Registering first means an already-cancelled token cancels the task at once
                // inside Register, before the method is even started.
                mRegistration = token.Register(HandleCancelled);
                method.UnsafeCompleted += MethodOnUnsafeCompleted;
                // Start comes last, so a completion raised synchronously from Start still finds
                // the handler attached.
                method.Start();
            }

            public Task<object> Task
            {
                get { return mSource.Task; }
            }

            private void HandleCancelled()
            {
                mSource.TrySetCanceled();
            }

            private void MethodOnUnsafeCompleted(object sender, TelvarenCompletedEventArgs telvarenCompletedEventArgs)
            {
                if (telvarenCompletedEventArgs.Exception != null)
                    mSource.TrySetException(telvarenCompletedEventArgs.Exception);
                else
                    mSource.TrySetResult(telvarenCompletedEventArgs.Result);
                // Disposing the registration keeps a later cancellation from calling
                // HandleCancelled; if cancellation won first, the Try setters above just return
                // false.
                mRegistration.Dispose();
            }
        }
    }
}
