using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions
{
    /// <summary>
    /// Defines the Exception type for errors that occur when no valid data
    /// ready signal is received.
    /// </summary>
    [Serializable]
    public class CogNoDataReadySignalException : CogException
    {
        /// <summary>
        /// This class has no constructor taking a job name, so every shown path sets this field to
        /// "Unspecified".
        /// </summary>
        private readonly string _jobName;

        ///<summary>
        ///Initializes a new instance of the CogNoDataReadySignalException class.
        ///</summary>
        public CogNoDataReadySignalException() : base()
        {
            // Placeholder value. JobName is therefore never null for this type.
            _jobName = "Unspecified";
        }

        ///<summary>
        ///Initializes a new instance of the CogNoDataReadySignalException class with the specified information.
        ///</summary>
        ///<param name="msg">The error message that explains the reason for the exception.</param>
        public CogNoDataReadySignalException(string msg) : base(msg)
        {
            _jobName = "Unspecified";
        }

        ///<summary>
        ///Initializes a new instance of the CogNoDataReadySignalException class with a specified error message and a reference
        ///to the inner exception that is the cause of this exception.
        ///</summary>
        ///<param name="msg">The error message that explains the reason for the exception.</param>
        ///<param name="innerException">The exception that is the cause of the current exception.</param>
        public CogNoDataReadySignalException(string msg, Exception innerException) : base(msg, innerException)
        {
            _jobName = "Unspecified";
        }

        ///<summary>
        ///Initializes a new instance of the CogNoDataReadySignalException class with serialized data.
        ///</summary>
        ///<param name="info">The object that holds the serialized object data.</param>
        ///<param name="context">An object that provides contextual information about the source or destination.</param>
        protected CogNoDataReadySignalException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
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
