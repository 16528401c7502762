using System;
using System.Net.Sockets;
using Cognex.Telvaren.Common;

namespace Cognex.Telvaren.Exceptions
{
    using Strings = Cognex.Telvaren.Common.Strings;
    /// <summary>
    /// The exception that is thrown when data type cannot be serialized or deserialized.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenSerializationTypeException : TelvarenException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenSerializationTypeException"/> class.
        /// </summary>
        public TelvarenSerializationTypeException() : this(Strings.SerializationTypeException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenSerializationTypeException"/> class
        /// with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        public TelvarenSerializationTypeException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenSerializationTypeException"/> class
        /// with a specified error message and a reference to the inner exception that is the cause
        /// of this exception.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="innerException">
        /// The inner exception, or null if no inner exception is specified.
        /// </param>
        public TelvarenSerializationTypeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenSerializationTypeException"/> class
        /// with a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="innerException">
        /// The inner exception, or null if no inner exception is specified.
        /// </param>
        public TelvarenSerializationTypeException(Exception innerException)
            : base(Strings.SerializationTypeException, innerException)
        {
        }

        /// <summary>
        /// The error number.
        /// </summary>
        public override int ErrorNumber
        {
            // This error number is fixed for this type.
            get { return -2147217407; }
        }
    }
}
