using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// An _asynchronous_ method that immediately completes when it is started.
    /// </summary>
    [CoverageExclude]
    public class TelvarenAsyncMethodComplete : ITelvarenAsyncMethod
    {
        #region Fields

        private readonly string _message;
        private readonly object _result;

        #endregion

        /// <summary>
        /// Optional action run synchronously by Start before completion is raised.
        /// </summary>
        public delegate void StartMethod();
        private readonly StartMethod _startMethod;

        #region Construction, Initialization, and Destruction

        /// <summary>
        /// This constructor simply requires a message to display when this is used.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="result"></param>
        /// <param name="startDel"></param>
        public TelvarenAsyncMethodComplete(string message, object result, StartMethod startDel)
        {
            this._message = message;
            this._result = result;
            _startMethod = startDel;
        }

        #endregion

        #region Implement ITelvarenAsyncMethod i

        /// <summary>
        /// Each call to this method simply runs the _startMethod, and then raises
        /// the completion event indicating success.
        /// </summary>
        void ITelvarenAsyncMethod.Start()
        {
            // Start and completion both happen synchronously on the caller's thread, so Completed
            // fires before Start returns.
            if (_startMethod != null) _startMethod();
            if (Completed != null) Completed(this, new TelvarenCompletedEventArgs(_result, null));
        }

        void ITelvarenAsyncMethod.Abort()
        {
            // Abort also raises Completed, with no result and no error.
            if (Completed != null) Completed(this, new TelvarenCompletedEventArgs(null, null));
        }

        /// <summary>
        /// This method simply returns 100%.
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        int ITelvarenAsyncMethod.GetProgress(out string status)
        {
            status = _message;
            // Always reports finished, whether or not Start has been called.
            return 100;

        }

        /// <summary>
        /// This event is raised when the async method completes, successfully or
        /// unsuccessfully.
        /// </summary>
        public event TelvarenCompletedEventHandler Completed;
        #endregion

    }
}
