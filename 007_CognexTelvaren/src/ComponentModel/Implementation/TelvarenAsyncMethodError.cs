/*
 * Start and Abort both raise Completed synchronously with a null result and the stored exception.
 * Nothing runs in the background, so only handlers attached before the call see it.
 */
using System;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// Async method object for an async method that threw an exception.
    /// </summary>
    [CoverageExclude]
    public class TelvarenAsyncMethodError : ITelvarenAsyncMethod
    {
        private readonly Exception _exception;

        public TelvarenAsyncMethodError(Exception ex)
        {
            _exception = ex;
        }

        void ITelvarenAsyncMethod.Start()
        {
            if (Completed != null)
                Completed(this, new TelvarenCompletedEventArgs(null, _exception));
        }

        void ITelvarenAsyncMethod.Abort()
        {
            if (Completed != null)
                Completed(this, new TelvarenCompletedEventArgs(null, _exception));
        }

        /// <summary>
        /// Progress is always -1, with an empty status.
        /// </summary>
        int ITelvarenAsyncMethod.GetProgress(out string status)
        {
            status = string.Empty;
            return -1;
        }

        public event TelvarenCompletedEventHandler Completed;
    }
}
