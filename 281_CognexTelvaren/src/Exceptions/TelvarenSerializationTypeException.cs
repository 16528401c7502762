using System;
using Cognex.Telvaren.Framework;

namespace Cognex.Telvaren.Exceptions {
    /// <summary>
    /// Cognex Telvaren exception indicating a communication error occurred during serialization.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenSerializationTypeException : TelvarenException {
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenSerializationTypeException"/> class.
        /// </summary>
        public TelvarenSerializationTypeException() : this(Strings.SerializationTypeException) { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenSerializationTypeException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public TelvarenSerializationTypeException(string message) : base(message) { }
        
        /// <summary>
        ///  Initializes a new instance of the <see cref="TelvarenSerializationTypeException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception, or a null reference (Nothing in Visual Basic) if no inner exception is specified.</param>
        public TelvarenSerializationTypeException(string message, Exception innerException) : base(message, innerException) { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenSerializationTypeException"/> class.
        /// </summary>
        /// <param name="innerException">The exception that caused this exception.</param>
        public TelvarenSerializationTypeException(Exception innerException) : base(Strings.SerializationTypeException, innerException) { }

        /// <summary>
        /// HRESULT value for the exception.
        /// </summary>
        /// <value>The error number.</value>
        public override int ErrorNumber {
            // The default and inner-exception-only constructors both use
            // SerializationTypeException text.
            get { return (int)TelvarenErrorNumbers.SerializationTypeException; }
        }
    }
}
