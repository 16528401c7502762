using System;
using Cognex.Telvaren.Framework;

namespace Cognex.Telvaren.Exceptions {
    /// <summary>
    /// Cognex Telvaren exception indicating a file operation has failed.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenFileOperationFailedException : TelvarenException {
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenFileOperationFailedException"/> class.
        /// </summary>
        public TelvarenFileOperationFailedException() : this(Strings.FileOperationFailedException) { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenFileOperationFailedException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public TelvarenFileOperationFailedException(string message) : base(message) { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenFileOperationFailedException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception, or a null reference (Nothing in Visual Basic) if no inner exception is specified.</param>
        public TelvarenFileOperationFailedException(string message, Exception innerException) : base(message, innerException) { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenFileOperationFailedException"/> class.
        /// </summary>
        /// <param name="innerException">The exception that caused this exception.</param>
        public TelvarenFileOperationFailedException(Exception innerException): base(Strings.FileOperationFailedException, innerException) { }

        /// <summary>
        /// HRESULT value for the exception.
        /// </summary>
        /// <value>The error number.</value>
        public override int ErrorNumber
        {
            // The property is read during base construction, so it must stay a constant that does
            // not depend on any field.
            get { return (int)TelvarenErrorNumbers.FileOperationFailedException; }
        }
    }
}
