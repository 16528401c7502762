using System;
using System.Threading;

using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// Provides information about the status of an AsyncMethod/BackgroundTask.
    /// </summary>
    public class TelvarenAsyncMethodWaiter
    {
        readonly ITelvarenAsyncMethod _method;
        TelvarenCompletedEventArgs _methodResult;
        readonly ManualResetEvent _methodCompleted;

        /// <summary>
        /// Constructs a new wait object for a method.
        /// <param name="method">The method to be watched.</param>
        /// </summary>
        public TelvarenAsyncMethodWaiter(ITelvarenAsyncMethod method)
        {
            _method = method;
            _methodCompleted = new ManualResetEvent(false);
            // Subscribed before Start so a method that completes synchronously inside Start is
            // still observed.
            _method.Completed += delegate(object sender, TelvarenCompletedEventArgs e)
                    {
                        _methodResult = e;
                        // A manual-reset event stays signaled, so Wait returns at once on every
                        // later call.
                        _methodCompleted.Set();
                    };
        }

        /// <summary>
        /// Starts the async method.
        /// </summary>
        public void Start()
        {
            _method.Start();
        }

        /// <summary>
        /// Requests that the async operation abort if it can.
        /// </summary>
        public void Abort()
        {
            _method.Abort();
        }

        /// <summary>
        /// Waits for the request to be completed.
        /// </summary>
        public void Wait()
        {
            // Blocks with no timeout; if completion is posted to the UI thread and this is called
            // on that thread, the callback cannot run.
            _methodCompleted.WaitOne();
        }

        /// <summary>
        /// When <see cref="Wait"/> returns, this property provides the result of the operation.
        /// </summary>
        public object Result
        {
            // _methodResult stays null until completion, so reading this before Wait returns
            // throws NullReferenceException.
            get { return _methodResult.Result; }
        }

        /// <summary>
        /// When <see cref="Wait"/> returns, this property provides any exception from the operation.
        /// </summary>
        public Exception Exception
        {
            get { return _methodResult.Exception; }
        }

        /// <summary>
        /// When <see cref="Wait"/> returns, this property provides any error message
        /// from the operation.
        /// </summary>
        public string ErrorMessage
        {
            get { return _methodResult.ErrorMessage; }
        }
    }
}
