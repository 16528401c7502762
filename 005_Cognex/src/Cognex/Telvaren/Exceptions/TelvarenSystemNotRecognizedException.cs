using System;
using System.Net.Sockets;
using Cognex.Telvaren.Common;

namespace Cognex.Telvaren.Exceptions
{
    using Strings = Cognex.Telvaren.Common.Strings;
    /// <summary>
    /// The exception that is thrown when a PLC system was not recognized.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenSystemNotRecognizedException: TelvarenException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenSystemNotRecognizedException"/> class.
        /// </summary>
        public TelvarenSystemNotRecognizedException()
          : base(Strings.NotRecognizedException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenSystemNotRecognizedException"/> class
        /// with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        public TelvarenSystemNotRecognizedException(string message)
          : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenSystemNotRecognizedException"/> class
        /// with a specified error message and a reference to the inner exception that is the cause
        /// of this exception.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="innerException">
        /// The inner exception, or null if no inner exception is specified.
        /// </param>
        public TelvarenSystemNotRecognizedException(string message, Exception innerException)
          : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenSystemNotRecognizedException"/> class
        /// with a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="innerException">
        /// The inner exception, or null if no inner exception is specified.
        /// </param>
        public TelvarenSystemNotRecognizedException(Exception innerException)
          : base(Strings.NotRecognizedException, innerException)
        {
        }

        /// <summary>
        /// The error number.
        /// </summary>
        public override int ErrorNumber
        {
            // This error number is fixed for this type.
            get { return -2147217403; }
        }
    }
}
