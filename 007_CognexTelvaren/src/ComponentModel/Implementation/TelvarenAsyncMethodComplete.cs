/*
 * Start runs the optional start delegate and then raises Completed synchronously with the stored
 * result and a null exception. Nothing is deferred, so only handlers attached before Start see the
 * event.
 */
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// Async Telvaren method that has already completed.
    /// </summary>
    [CoverageExclude]
    public class TelvarenAsyncMethodComplete : ITelvarenAsyncMethod
    {
        public delegate void StartMethod();

        private readonly string _message;
        private readonly object _result;
        private readonly StartMethod _startMethod;

        public TelvarenAsyncMethodComplete(string message, object result, StartMethod startDel)
        {
            _message = message;
            _result = result;
            _startMethod = startDel;
        }

        
        void ITelvarenAsyncMethod.Start()
        {
            if (_startMethod != null)
                _startMethod();
            if (Completed != null)
                Completed(this, new TelvarenCompletedEventArgs(_result, null));
        }

        /// <summary>
        /// Abort also reports completion, but with a null result instead of the stored one.
        /// </summary>
        void ITelvarenAsyncMethod.Abort()
        {
            if (Completed != null)
                Completed(this, new TelvarenCompletedEventArgs(null, null));
        }

        /// <summary>
        /// Always reports 100 together with the constructor's message, before or after Start.
        /// </summary>
        int ITelvarenAsyncMethod.GetProgress(out string status)
        {
            status = _message;
            return 100;
        }

        public event TelvarenCompletedEventHandler Completed;
    }
}
