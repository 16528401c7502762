using System;
using System.ComponentModel;

namespace System.ComponentModel
{
    /// <summary>
    /// Provides data for the <see cref="E:System.ComponentModel.BackgroundWorker.RunWorkerCompleted" /> event.
    /// </summary>
    /// <filterpriority>2</filterpriority>
    public class RunWorkerCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Set only by a constructor; no setter, so the result is fixed once the event data is
        /// built.
        /// </summary>
        private object _result;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:System.ComponentModel.RunWorkerCompletedEventArgs" /> class.
        /// </summary>
        /// 
        /// <param name="result">The result of an asynchronous operation.</param>
        /// <param name="error">The error that occurred during an asynchronous operation.</param>
        /// <param name="cancelled">true if the asynchronous operation was canceled; otherwise, false.</param>
        public RunWorkerCompletedEventArgs(object result, Exception error, bool cancelled) 
            : base(error, cancelled, null)
        {
            // This overload passes null as the user state to the base class.
            _result = result;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:System.ComponentModel.RunWorkerCompletedEventArgs" /> class.
        /// </summary>
        /// 
        /// <param name="result">The <see cref="P:System.ComponentModel.RunWorkerCompletedEventArgs.Result" /> value, if the operation was not canceled or resulted in an error.</param><param name="error">The <see cref="P:System.ComponentModel.AsyncCompletedEventArgs.Error" /> value, if the operation resulted in an error.</param><param name="canceled">The <see cref="P:System.ComponentModel.AsyncCompletedEventArgs.Cancelled" /> value, if the operation was canceled.</param><param name="userState">The optional state object passed to the <see cref="M:System.ComponentModel.BackgroundWorker.RunWorkerAsync(System.Object)" /> method.</param>
        public RunWorkerCompletedEventArgs(object result, object userState, Exception error, bool canceled) 
            : base(error, canceled, userState)
        {
            // The argument order differs from the base constructor: result and userState come
            // first, then error and cancelled.
            _result = result;
        }

        /// <summary>
        /// Gets the result of an asynchronous operation.
        /// </summary>
        /// 
        /// <returns>
        /// Returns an <see cref="T:System.Object" /> representing the result of an asynchronous operation.
        /// </returns>
        public object Result
        {
            get
            {
                // Returned as stored, with no check of Error or Cancelled, so a failed or
                // cancelled run can still report a result.
                return _result;
            }
        }
    } // class RunWorkerCompletedEventArgs

    /// <summary>
    /// Provides data for the <see cref="E:System.ComponentModel.BackgroundWorker.ProgressChanged" /> event.
    /// </summary>
    /// <filterpriority>2</filterpriority>
    public class ProgressChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Stored as given: values outside 0 to 100 are not clamped or rejected.
        /// </summary>
        private int _progress;
        private object _state;

        /// <summary>
        /// Gets the asynchronous task progress percentage.
        /// </summary>
        /// 
        /// <returns>
        /// One of the <see cref="P:System.Int32" /> values.
        /// </returns>
        public int ProgressPercentage
        {
            get
            {
                return _progress;
            }
        }

        /// <summary>
        /// Gets a user-supplied state object.
        /// </summary>
        /// 
        /// <returns>
        /// Returns an <see cref="T:System.Object" /> representing the user-supplied state object.
        /// </returns>
        public object UserState
        {
            get
            {
                return _state;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:System.ComponentModel.ProgressChangedEventArgs" /> class.
        /// </summary>
        /// 
        /// <param name="progressPercentage">The percentage, from 0 to 100, of the background operation that is complete.</param><param name="userState">The state object passed to <see cref="M:System.ComponentModel.BackgroundWorker.RunWorkerAsync(System.Object)" />.</param>
        public ProgressChangedEventArgs(int progressPercentage, Object userState)
        {
            // No range check; a caller passing 150 gets 150 back from ProgressPercentage.
            _progress = progressPercentage;
            _state = userState;
        }
    } // class ProgressChangedEventArgs

    /// <summary>
    /// Provides data for the <see cref="E:System.ComponentModel.BackgroundWorker.DoWork" /> event.
    /// </summary>
    /// <filterpriority>2</filterpriority>
    public class DoWorkEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Read-only after construction; the handler sees the value passed in, possibly null.
        /// </summary>
        private object _argument;
        /// <summary>
        /// Starts as null and stays null unless the handler assigns Result.
        /// </summary>
        private object _results;

        /// <summary>
        /// Gets a value that represents the argument of an asynchronous operation.
        /// </summary>
        /// 
        /// <returns>
        /// Returns an <see cref="T:System.Object" /> representing the argument of an asynchronous operation.
        /// </returns>
        public object Argument
        {
            get
            {
                return _argument;
            }
        }

        /// <summary>
        /// Gets or sets a value that represents the result of an asynchronous operation started by a worker thread.
        /// </summary>
        /// 
        /// <returns>
        /// Returns an <see cref="T:System.Object" /> representing the result of an asynchronous operation started by a worker thread.
        /// </returns>
        public object Result
        {
            get
            {
                return _results;
            }
            // Writable, so the handler can hand back its output through this property.
            set
            {
                _results = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:System.ComponentModel.DoWorkEventArgs" /> class.
        /// </summary>
        /// 
        /// <param name="argument">The argument of <see cref="M:System.ComponentModel.BackgroundWorker.RunWorkerAsync(System.Object)" />, which contains the argument of the asynchronous operation.</param>
        public DoWorkEventArgs(object argument)
        {
            _argument = argument;
        }
    } // class DoWorkEventArgs
} // namespace System.ComponentModel
