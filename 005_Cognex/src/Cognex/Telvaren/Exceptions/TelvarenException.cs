using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Common;

namespace Cognex.Telvaren.Exceptions
{
    /// <summary>
    /// Base class for exceptions thrown by the TELVAREN API.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    [ComVisible(false)]
    public abstract class TelvarenException : Exception
    {
        /// <summary>
        /// The error number.
        /// </summary>
        public abstract int ErrorNumber
        {
            get;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenException"/> class.
        /// </summary>
        protected TelvarenException()
        {
          // ErrorNumber is a virtual call made from the base constructor. It works because every
          // override returns a constant and reads no derived field. An override must never rely on
          // state set in a derived constructor, because that state is not yet assigned here.
          base.HResult = ErrorNumber;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenException"/> class
        /// with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        protected TelvarenException(string message) : 
          base(message)
        {
          // Every constructor sets HResult from ErrorNumber, so callers that see only the HResult
          // still get the type-specific error number.
          base.HResult = ErrorNumber;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenException"/> class
        /// with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="innerException">
        /// The inner exception, or null if no inner exception is specified.
        /// </param>
        protected TelvarenException(string message, Exception innerException)
          : base(message, innerException)
        {
          // The inner exception does not change the HResult. It always takes this type's
          // ErrorNumber.
          base.HResult = ErrorNumber;
        }
    }
}
