/*
 * Exception raised when a requested file cannot be found; constructors without a message fall back
 * to Strings.FileNotFoundException, and it reports a fixed error number.
 */
using System;

using Cognex.Telvaren.Framework;

namespace Cognex.Telvaren.Exceptions {
    [Serializable]
    /// <summary>
    /// This <see cref="T:System.Exception">exception</see> is thrown when the
    /// file specified was not found.
    /// </summary>
    [CoverageExclude]
    public class TelvarenFileNotFoundException : TelvarenException {
        /// <summary>
        /// Chains to the message constructor so the default text is set in one place.
        /// </summary>
        public TelvarenFileNotFoundException()
            : this(Strings.FileNotFoundException) {
        }

        public TelvarenFileNotFoundException(string message)
            : base(message) {
        }

        public TelvarenFileNotFoundException(string message, Exception innerException)
            : base(message, innerException) {
        }

        /// <summary>
        /// Wraps a cause while keeping the default message.
        /// </summary>
        public TelvarenFileNotFoundException(Exception innerException)
            : base(Strings.FileNotFoundException, innerException) {
        }

        /// <summary>
        /// Error Number: -2147221498
        /// </summary>
        public override int ErrorNumber {
            get {
                // The literal exceeds int.MaxValue, so unchecked wraps it to the negative value
                // -2147221498 instead of failing to compile.
                return unchecked((int)0x80040006);
            }
        }
    }
}
