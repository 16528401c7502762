using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions
{
    /// <summary>
    /// Defines the Exception type for errors that occur when a queue is empty.
    /// </summary>
    [Serializable]
    public class CogQueueEmptyException : CogException
    {
        ///<summary>
        ///Initializes a new instance of the CogQueueEmptyException class.
        ///</summary>
        public CogQueueEmptyException() : base()
        {}

        ///<summary>
        ///Initializes a new instance of the CogQueueEmptyException class with the specified information.
        ///</summary>
        ///<param name="msg">The error message that explains the reason for the exception.</param>
        public CogQueueEmptyException(string msg) : base(msg)
        {}

        ///<summary>
        ///Initializes a new instance of the CogQueueEmptyException class with a specified error message and a reference
        ///to the inner exception that is the cause of this exception.
        ///</summary>
        ///<param name="msg">The error message that explains the reason for the exception.</param>
        ///<param name="innerException">The exception that is the cause of the current exception.</param>
        public CogQueueEmptyException(string msg, Exception innerException) : base(msg, innerException)
        {}

        ///<summary>
        ///Initializes a new instance of the CogQueueEmptyException class with serialized data.
        ///</summary>
        ///<param name="info">The object that holds the serialized object data.</param>
        ///<param name="context">An object that provides contextual information about the source or destination.</param>
        protected CogQueueEmptyException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {}
    }
}
