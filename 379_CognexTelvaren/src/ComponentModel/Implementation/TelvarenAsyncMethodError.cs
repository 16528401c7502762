using System;

using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// Simulates an async method whose Start method always fails.
    /// </summary>
    [CoverageExclude]
    public class TelvarenAsyncMethodError : ITelvarenAsyncMethod
    {
        #region Fields
        private readonly Exception _exception;
        #endregion

        #region Construction, Initialization, and Destruction
        /// <summary>
        /// This constructor simply requires the exception to report when this is used.
        /// </summary>
        /// <param name="ex"></param>
        public TelvarenAsyncMethodError(Exception ex)
        {
            _exception = ex;
        }

        #endregion

        #region Implement ITelvarenAsyncMethod i

        /// <summary>
        /// Each call to this method simply raises the completion event
        /// with the stored exception.
        /// </summary>
        void ITelvarenAsyncMethod.Start()
        {
            // Completed is raised synchronously on the caller's thread, before Start returns.
            if (Completed != null) Completed(this, new TelvarenCompletedEventArgs(null, _exception));
        }

        void ITelvarenAsyncMethod.Abort()
        {
            // Abort reports the same stored exception as Start.
            if (Completed != null) Completed(this, new TelvarenCompletedEventArgs(null, _exception));
        }

        /// <summary>
        /// This method simply returns an empty string, and -1 for the progress.
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        int ITelvarenAsyncMethod.GetProgress(out string status)
        {
            status = string.Empty;
            // -1 means progress cannot be determined.
            return -1;
        }


        /// <summary>
        /// This event is raised with the stored exception when the method is
        /// started or aborted.
        /// </summary>
        public event TelvarenCompletedEventHandler Completed;

        #endregion
    }
}
