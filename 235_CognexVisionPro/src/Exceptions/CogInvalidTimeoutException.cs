using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions
{
    /// <summary>
    /// Defines the Exception type for errors that occur when a program attemps
    /// to specify a time out of 0.
    /// </summary>
    [Serializable]
    public class CogInvalidTimeoutException : CogException
    {
        /// <summary>
        /// Read-only. It holds "Unspecified" except when built through the jobName overload.
        /// </summary>
        private readonly string _jobName;

        ///<summary>
        ///Initializes a new instance of the CogInvalidTimeoutException class.
        ///</summary>
        public CogInvalidTimeoutException() : base()
        {
            // The placeholder means JobName is never null for a parameterless throw.
            _jobName = "Unspecified";
        }

        ///<summary>
        ///Initializes a new instance of the CogInvalidTimeoutException class with the specified information.
        ///</summary>
        ///<param name="msg">The error message that explains the reason for the exception.</param>
        public CogInvalidTimeoutException(string msg) : base(msg)
        {
            _jobName = "Unspecified";
        }

        ///<summary>
        ///Initializes a new instance of the CogInvalidTimeoutException class with the specified information.
        ///</summary>
        ///<param name="jobName">The name of the Job that the exception was generated on.</param>
        ///<param name="msg">The error message that explains the reason for the exception.</param>
        public CogInvalidTimeoutException(string jobName, string msg) : base(msg)
        {
            _jobName = jobName;
        }

        ///<summary>
        ///Initializes a new instance of the CogInvalidTimeoutException class with a specified error message and a reference
        ///to the inner exception that is the cause of this exception.
        ///</summary>
        ///<param name="msg">The error message that explains the reason for the exception.</param>
        ///<param name="innerException">The exception that is the cause of the current exception.</param>
        public CogInvalidTimeoutException(string msg, Exception innerException) : base(msg, innerException)
        {
            _jobName = "Unspecified";
        }

        ///<summary>
        ///Initializes a new instance of the CogInvalidTimeoutException class with serialized data.
        ///</summary>
        ///<param name="info">The object that holds the serialized object data.</param>
        ///<param name="context">An object that provides contextual information about the source or destination.</param>
        protected CogInvalidTimeoutException(SerializationInfo info, StreamingContext context)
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
