using System;
using System.Threading;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// Helper class that waits for a ITelvarenAsyncmethod to finish before continuing.
    /// </summary>
    public class TelvarenAsyncMethodWaiter
    {
        private readonly ITelvarenAsyncMethod _method;
        private TelvarenCompletedEventArgs _methodResult;
        private readonly ManualResetEvent _methodCompleted;

        public TelvarenAsyncMethodWaiter(ITelvarenAsyncMethod method)
        {
            _method = method;
            _methodCompleted = new ManualResetEvent(false);
            // Subscribed in the constructor so a method that completes inside Start, as the
            // completed and error variants do, is not missed.
            _method.Completed += delegate(object sender, TelvarenCompletedEventArgs e)
            {
                _methodResult = e;
                _methodCompleted.Set();
            };
        }

        public void Start()
        {
            _method.Start();
        }

        public void Abort()
        {
            _method.Abort();
        }

        /// <summary>
        /// Sits around and waits for the given ITelvarenAsyncMethod to finish executing before continuing.
        /// </summary>
        public void Wait()
        {
            // Wait for the script to finish executing by waiting for the event indicating completion.
            _methodCompleted.WaitOne();
        }

        /// <summary>
        /// Valid only after Wait returns; before completion _methodResult is null and these
        /// properties throw NullReferenceException.
        /// </summary>
        public object Result
        {
            get { return _methodResult.Result; }
        }
        
        public Exception Exception
        {
            get { return _methodResult.Exception; }
        }

        public string ErrorMessage
        {
            get { return _methodResult.ErrorMessage; }
        }
    }
}
