using System;

namespace Cognex.Telvaren.Exceptions {
    /// <summary>
    /// Cognex Telvaren general exception.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    [System.Runtime.InteropServices.ComVisible(false)]
    public abstract class TelvarenException : System.Exception {
        /// <summary>
        /// Gets the error number for this <see cref="TelvarenException"/>.
        /// </summary>
        /// <value>The error number.</value>
        public abstract int ErrorNumber {
            // Each subclass returns a constant here because the base constructors read it before
            // the subclass constructor body has run.
            get;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenException"/> class.
        /// </summary>
        protected TelvarenException() {
            // This is a virtual call made during construction. It works only because every
            // override returns a fixed enum value and touches no instance fields.
            this.HResult = this.ErrorNumber;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        protected TelvarenException(string message) : base(message) {
            // HResult is set after the base message constructor so that the error code is kept.
            this.HResult = this.ErrorNumber;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception, or a null reference (Nothing in Visual Basic) if no inner exception is specified.</param>
        protected TelvarenException(string message, Exception innerException) : base(message, innerException) {
            // The inner exception's HResult is not carried over; this exception always reports its
            // own code.
            this.HResult = this.ErrorNumber;
        }
    }
}
