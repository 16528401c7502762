using System;
using System.Net.Sockets;
using Cognex.Telvaren.Common;

namespace Cognex.Telvaren.Exceptions
{
    using Strings = Cognex.Telvaren.Common.Strings;
    /// <summary>
    /// The exception that is thrown when an invalid PLC address is detected or
    /// failed to create from a PLC address was detected or when
    /// a PLC driver that does not have its own implementation of the address was used.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenInvalidAddressException : TelvarenException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenInvalidAddressException"/> class
        /// with a specified error message.
        /// </summary>
        /// <param name="address">The invalid address.</param>
        public TelvarenInvalidAddressException(string address)
            : base(string.Format(Strings.InvalidAddressException_1, address))
        {
            _address = address;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenInvalidAddressException"/> class
        /// with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="address">The invalid address.</param>
        public TelvarenInvalidAddressException(string message, string address)
            : base(message)
        {
            _address = address;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenInvalidAddressException"/> class
        /// with a specified error message and a reference to the inner exception that is the cause
        /// of this exception.
        /// </summary>
        /// <param name="innerException">
        /// The inner exception, or null if no inner exception is specified.
        /// </param>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="address">The invalid address.</param>
        public TelvarenInvalidAddressException(Exception innerException, string message, string address)
            : base(message, innerException)
        {
            _address = address;
        }

        /// <summary>
        /// Gets the invalid address that caused <see cref="TelvarenInvalidAddressException"/> exception.
        /// </summary>
        /// <value>
        /// The invalid address that caused <see cref="TelvarenInvalidAddressException"/> exception.
        /// </value>
        public string Address
        {
            // This returns the address exactly as the caller passed it, and it may be null.
            get { return _address; }
        }

        /// <summary>
        /// The error number.
        /// </summary>
        public override int ErrorNumber
        {
            // This error number is fixed for this type.
            get { return -2147217408; }
        }

        /// <summary>
        /// The address is set once in each constructor and never changes after that.
        /// </summary>
        private readonly string _address;
    }
}
