using System;
using Cognex.Telvaren.Framework;

namespace Cognex.Telvaren.Exceptions {
    /// <summary>
    /// Cognex Telvaren exception indicating a Telvaren address could not be parsed.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenInvalidAddressException : TelvarenException {
        /// <summary>
        /// This holds the raw input that failed to parse, and it is null if a caller passes null.
        /// </summary>
        string _address;

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenInvalidAddressException"/> class.
        /// This TelvarenException is thrown when an address fails to parse due to invalid input.
        /// </summary>
        /// <param name="address">The address param which triggered this exception</param>
        public TelvarenInvalidAddressException(string address)
            : base(string.Format(Strings.InvalidAddressException_1, address)) {

            // The address is both formatted into the message and kept here, so Address matches the
            // text shown.
            _address = address;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenInvalidAddressException"/> class.
        /// This TelvarenException is thrown when an address fails to parse due to invalid input.
        /// </summary>
        /// <param name="message">The error message of why the address failed to parse.</param>
        /// <param name="address">The address param which triggered this exception</param>
        public TelvarenInvalidAddressException(string message, string address)
            : base(message) {

            // The message is used as given, so the address is not inserted into it.
            _address = address;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenInvalidAddressException"/> class.
        /// This TelvarenException is thrown when an address fails to parse due to invalid input.
        /// </summary>
        /// <param name="innerException">The exception that is triggering this TelvarenInvalidAddressException.</param>
        /// <param name="message">The error message of why the address failed to parse.</param>
        /// <param name="address">The address param which triggered this exception</param>
        public TelvarenInvalidAddressException(Exception innerException, string message, string address)
            : base(message, innerException) {

            // The argument order differs from the other constructors: the inner exception comes
            // first, then the message, then the address.
            _address = address;
        }

        /// <summary>
        /// Gets a string representing the specified Address, Service and Operation.
        /// </summary>
        public string Address
        {
            // Returns exactly what the constructor received, with no normalisation.
            get { return _address;  }
        }

        /// <summary>
        /// HRESULT value for the exception.
        /// </summary>
        /// <value>The error number.</value>
        public override int ErrorNumber
        {
            // All three constructors report this one code.
            get { return (int)TelvarenErrorNumbers.InvalidAddressException; }
        }
    }
}
