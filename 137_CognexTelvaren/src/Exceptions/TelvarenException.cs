using System;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.Exceptions
{
    /// <summary>
    /// Base class for all the exceptions thrown by the framework.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    [CoverageExclude]
    public abstract class TelvarenException : Exception
    {
        /// <summary>
        /// Creates an instance of this exception with specific error code.
        /// </summary>
        protected TelvarenException()
        {
            // This is a virtual call from a constructor: it runs the derived override before the
            // derived constructor body. That only works because every override returns a constant
            // and reads no instance state.
            HResult = ErrorNumber;
        }

        /// <summary>
        /// Creates an instance of this exception with specific message.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        protected TelvarenException(string message)
            : base(message)
        {
            // Each overload must make the same assignment, or HResult would fall back to the
            // framework default for that path.
            HResult = ErrorNumber;
        }

        /// <summary>
        /// Creates an instance of this exception with specific message and inner exception.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        /// <param name="innerException">The inner exception.</param>
        protected TelvarenException(string message, Exception innerException)
            : base(message, innerException)
        {
            // An inner exception does not change HResult; this type's own code always wins.
            HResult = ErrorNumber;
        }

        /// <summary>
        /// The error code associated with this exception. Should be an HRESULT.
        /// </summary>
        public abstract int ErrorNumber {get;}
    }
}
