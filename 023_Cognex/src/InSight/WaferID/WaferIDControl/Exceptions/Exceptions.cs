using System;
using System.Runtime.Serialization;

namespace Cognex.InSight.WaferID.WaferIDControl.Exceptions
{
    //
    // Summary:
    //     Generic exception class for WaferID control
    [Serializable]
    public abstract class WaferIDException : Exception
    {
        /// <summary>
        /// Abstract with only protected constructors, so only the concrete types below can be
        /// thrown. Callers can catch this one type to handle a bad reply, a bad cell and an
        /// out-of-range value together.
        /// </summary>
        protected WaferIDException()
        {
        }

        /// <summary>
        /// The message is passed through unchanged; a null message makes Exception.Message fall
        /// back to the framework's default text.
        /// </summary>
        protected WaferIDException(string message) : base(message)
        {
        }

        /// <summary>
        /// The inner exception is exposed as InnerException and may be null, which is the same as
        /// using the message-only constructor.
        /// </summary>
        protected WaferIDException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Chained by the protected deserialization constructor of every derived type, so removing
        /// it breaks deserialization of all of them. This type adds no fields, so nothing beyond
        /// the base Exception state is restored. A field added here or in a subclass would have to
        /// be read back here and written in a GetObjectData override, or it comes back with its
        /// default value after a round trip.
        /// </summary>
        protected WaferIDException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    //
    // Summary:
    //     Exception class signifying an ill-formed native mode response
    [Serializable]
    public class IllFormedNativeModeResponseException : WaferIDException
    {
        /// <summary>
        /// Constructs a class instance.
        /// </summary>
        public IllFormedNativeModeResponseException()
        { }
        /// <summary>
        /// Constructs class instance and formats the error message.
        /// <param name="command">The command that produced the error.</param>
        /// </summary>
        /// <remarks>
        /// Supplies the error message automatically mentioning the command 
        /// and meaning of the response and constructs a class instance from that.
        /// </remarks>
        /// <example>
        /// This sample shows how to call the <see cref="IllFormedNativeModeResponseException(string)"/> constructor.
        /// <code lang="CS">
        /// if (receivedIID != validIID)
        /// {
        ///     throw new IllFormedNativeModeResponseException(getIIDCmd);
        /// }
        /// </code>
        /// </example>
        public IllFormedNativeModeResponseException(string command) : 
            base(Cognex.InSight.WaferID.WaferIDControl.Resources.Strings.IllFormedNativeModeResponseMessage(command))
        { }
        /// <summary>
        /// Constructs class instance and formats the error message.
        /// <param name="command">The command that produced the error.</param>
        /// <param name="innerException">An inner exception if applicable.</param>
        /// </summary>
        /// <example>
        /// This sample shows how to call the <see cref="IllFormedNativeModeResponseException(string, Exception)"/> constructor.
        /// <code lang="CS">
        /// if (receivedIID != validIID)
        /// {
        ///     throw new IllFormedNativeModeResponseException(getIIDCmd, innerEx);
        /// }
        /// </code>
        /// </example>
        public IllFormedNativeModeResponseException(string command, Exception innerException) : 
            base(Cognex.InSight.WaferID.WaferIDControl.Resources.Strings.IllFormedNativeModeResponseMessage(command), innerException)
        { }
        /// <summary>
        /// Serialization-deserialization constructor.
        /// </summary>
        /// <param name="info">The serialization info (passed through to Exception).</param>
        /// <param name="context">The serialization context (passed through to Exception).</param>
        protected IllFormedNativeModeResponseException(SerializationInfo info, StreamingContext context)
        : base(info, context)
        { }
    }

    //
    // Summary:
    //     Exception class signifying an invalid cell
    [Serializable]
    public class InvalidCellException : WaferIDException
    {
        /// <summary>
        /// Constructs a class instance.
        /// </summary>
        public InvalidCellException() {}

        /// <summary>
        /// Constructs a class instance using an error message.
        /// </summary>
        /// <param name="message">The error message.</param>
        public InvalidCellException(string message) : base(message) {}

        /// <summary>
        /// Constructs a class instance using an error message and 
        /// containing a lower level inner exception.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="innerException">Lower level exception to be included.</param>
        public InvalidCellException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Serialization-deserialization constructor.
        /// </summary>
        /// <param name="info">The serialization info (passed through to Exception).</param>
        /// <param name="context">The serialization context (passed through to Exception).</param>
        protected InvalidCellException(SerializationInfo info, StreamingContext context)
        : base(info, context)
        { }
    }

    //
    // Summary:
    //     Exception class signifying an invalid native mode value
    [Serializable]
    public class InvalidNativeModeValueException : WaferIDException
    {
        /// <summary>
        /// Constructs a class instance.
        /// </summary>
        public InvalidNativeModeValueException() {}

        /// <summary>
        /// Constructs a class instance using an error message.
        /// </summary>
        /// <param name="message">The error message.</param>
        public InvalidNativeModeValueException(string message) : base(message) { }

        /// <summary>
        /// Constructs a class instance for a invalid command value.
        /// </summary>
        /// <param name="command">The command that was handing the invalid value.</param>
        /// <param name="value">The value that is not acceptable.</param>
        /// <param name="expectedValues">The list of valid values for command.</param>
        /// <example>
        /// This sample shows how to call the <see cref="InvalidNativeModeValueException(string, string, string)"/>.
        /// <code lang="CS">
        /// private void SetINP_HOR_POS( int iMin, int iMax)
        /// {
        ///     if ((iMin> iMax) || (iMin > 9) || (iMax>9 )) 
        ///         throw new InvalidNativeModeValueException(&quot;INP_HOR_POS&quot;, iMin + &quot;,&quot; + iMax, &quot;0..9,0..9&quot;);
        /// 
        /// </code>
        /// </example>
        public InvalidNativeModeValueException(string command, string value, string expectedValues) : 
            base(CreateMessage(command, value, expectedValues)) { }

        /// <summary>
        /// Constructs a class instance using an error message and 
        /// containing a lower level inner exception.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="innerException">Lower level exception to be included.</param>
        public InvalidNativeModeValueException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Constructs a class instance using an error message created from the parameters
        /// and containing a lower level inner exception.
        /// <param name="command">The command that was handing the invalid value.</param>
        /// <param name="value">The value that is not acceptable.</param>
        /// <param name="expectedValues">The list of valid values for command.</param>
        /// <param name="innerException">Lower level exception to be included.</param>
        /// </summary>
        /// <example>
        /// This sample shows how to call the <see cref="InvalidNativeModeValueException(string, string, string, Exception)"/>.
        /// <code lang="CS">
        /// private void SetINP_HOR_POS( int iMin, int iMax)
        /// {
        ///     if ((iMin> iMax) || (iMin > 9) || (iMax>9 )) 
        ///         throw new InvalidNativeModeValueException(&quot;INP_HOR_POS&quot;, iMin + &quot;,&quot; + iMax, &quot;0..9,0..9&quot;, ex);
        /// 
        /// </code>
        /// </example>
        public InvalidNativeModeValueException(string command, string value, string expectedValues, Exception innerException) : 
            base(CreateMessage(command, value, expectedValues), innerException) { }

        /// <summary>
        /// Serialization-deserialization constructor.
        /// </summary>
        /// <param name="info">The serialization info (passed through to Exception).</param>
        /// <param name="context">The serialization context (passed through to Exception).</param>
        protected InvalidNativeModeValueException(SerializationInfo info, StreamingContext context)
        : base(info, context)
        { }


        /// <summary>
        /// Static because it runs inside the base constructor initializer, before the instance
        /// exists. Both command-based constructors call it, so the text is the same whether or not
        /// an inner exception is attached.
        /// </summary>
        private static string CreateMessage(string command, string value, string expectedValues)
        {
            // The resource formatter takes value first, then command, then the expected values,
            // which is not the order the constructors receive them in. Keep this mapping when
            // either side changes: swapping the first two still compiles, because all three are
            // strings, but puts the command where the value belongs. For command "INP_HOR_POS",
            // value "3,1" and expected "0..9,0..9", "3,1" goes first.
            return Cognex.InSight.WaferID.WaferIDControl.Resources.Strings.InvalidNativeModeValueMessage(value,command, expectedValues);
        }


    }
}
