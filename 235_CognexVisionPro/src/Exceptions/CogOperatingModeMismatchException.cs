using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions
{
    /// <summary>
    /// Defines the Exception type for errors that occur when a third party
    /// specifies a timeout or trigger model that does not match the operating
    /// mode on which they are being specified.
    /// </summary>
    [Serializable]
    public class CogOperatingModeMismatchException : CogException
    {
        ///<summary>
        ///Initializes a new instance of the CogOperatingModeMismatchException class.
        ///</summary>
        public CogOperatingModeMismatchException() : base()
        {}

        ///<summary>
        ///Initializes a new instance of the CogOperatingModeMismatchException class with the specified information.
        ///</summary>
        ///<param name="msg">The error message that explains the reason for the exception.</param>
        public CogOperatingModeMismatchException(string msg) : base(msg)
        {}

        ///<summary>
        ///Initializes a new instance of the CogOperatingModeMismatchException class with a specified error message and a reference
        ///to the inner exception that is the cause of this exception.
        ///</summary>
        ///<param name="msg">The error message that explains the reason for the exception.</param>
        ///<param name="innerException">The exception that is the cause of the current exception.</param>
        public CogOperatingModeMismatchException(string msg, Exception innerException) : base(msg, innerException)
        {}

        ///<summary>
        ///Initializes a new instance of the CogOperatingModeMismatchException class with serialized data.
        ///</summary>
        ///<param name="info">The object that holds the serialized object data.</param>
        ///<param name="context">An object that provides contextual information about the source or destination.</param>
        protected CogOperatingModeMismatchException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {}
    }
}
