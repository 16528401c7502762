using System;

namespace Cognex.Telvaren.Exceptions
{
    /// <summary>
    /// The serialization cannot deserialize the value as the specified type.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenSerializationTypeException : TelvarenException
    {
        /// <summary>
        /// Creates an instance of this exception with the default message.
        /// </summary>
        public TelvarenSerializationTypeException() :
            this(Cognex.Telvaren.Common.Strings.SerializationTypeException)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific message.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        public TelvarenSerializationTypeException(string message) : base(message)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific message and inner exception.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenSerializationTypeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Creates an instance of this exception with specific inner exception.
        /// </summary>
        /// <param name="innerException">The inner exception.</param>
        public TelvarenSerializationTypeException(Exception innerException)
            : base(Cognex.Telvaren.Common.Strings.SerializationTypeException, innerException)
        {
        }

        /// <summary>
        /// The error code associated with this exception.
        /// </summary>
        public override int ErrorNumber
        {
            get
            {
                // Thrown when deserialising a value to the requested type fails, not for other
                // serialisation errors.
                return (int)TelvarenHResult.TELVAREN_E_SERIALIZATION_TYPE_UNEXPECTED;
            }
        }
    }
}
