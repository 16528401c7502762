using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions
{
    /// <summary>
    /// Defines the Exception type for errors that occur when a job could not
    /// be stopped.
    /// </summary>
    [Serializable]
    public class CogCouldNotStopException : CogException
    {
        /// <summary>
        /// Read-only. Set to the caller's name only by the two-string constructor.
        /// </summary>
        private readonly string _jobName;

        ///<summary>
        ///Initializes a new instance of the CogCouldNotStopException class.
        ///</summary>
        public CogCouldNotStopException() : base()
        {
            // Default placeholder, keeping JobName non-null.
            _jobName = "Unspecified";
        }

        ///<summary>
        ///Initializes a new instance of the CogCouldNotStopException class with the specified information.
        ///</summary>
        ///<param name="msg">The error message that explains the reason for the exception.</param>
        public CogCouldNotStopException(string msg) : base(msg)
        {
            _jobName = "Unspecified";
        }

        ///<summary>
        ///Initializes a new instance of the CogCouldNotStopException class with the specified information.
        ///</summary>
        ///<param name="jobName">The name of the Job that the exception was generated on.</param>
        ///<param name="msg">The error message that explains the reason for the exception.</param>
        public CogCouldNotStopException(string jobName, string msg) : base(msg)
        {
            _jobName = jobName;
        }

        ///<summary>
        ///Initializes a new instance of the CogCouldNotStopException class with a specified error message and a reference
        ///to the inner exception that is the cause of this exception.
        ///</summary>
        ///<param name="msg">The error message that explains the reason for the exception.</param>
        ///<param name="innerException">The exception that is the cause of the current exception.</param>
        public CogCouldNotStopException(string msg, Exception innerException) : base(msg, innerException)
        {
            _jobName = "Unspecified";
        }

        ///<summary>
        ///Initializes a new instance of the CogCouldNotStopException class with serialized data.
        ///</summary>
        ///<param name="info">The object that holds the serialized object data.</param>
        ///<param name="context">An object that provides contextual information about the source or destination.</param>
        protected CogCouldNotStopException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (_jobName == null)
                _jobName = "Unspecified";
        }
        
        ///<summary>
        ///Gets the name of the Job that the exception was generated on.
        ///</summary>
        public string JobName
        {
            get
            {
                return _jobName;
            }
        }
    }
}
