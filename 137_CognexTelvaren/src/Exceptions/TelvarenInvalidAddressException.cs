using System;

namespace Cognex.Telvaren.Exceptions
{
    /// <summary>
    /// An ethernet or USB address was not recognized.
    /// </summary>
    [Serializable]
    [CoverageExclude]
    public class TelvarenInvalidAddressException : TelvarenException
    {
        /// <summary>
        /// Readonly and set by every constructor, though it may hold null if null is passed.
        /// </summary>
        private readonly string _address;

        /// <summary>
        /// Creates an instance of this exception with specific invalid address causing the problem.
        /// </summary>
        /// <param name="address">Invalid address causing the problem.</param>
        public TelvarenInvalidAddressException(string address)
            :base(string.Format(Cognex.Telvaren.Common.Strings.InvalidAddressException_1, address))
        {
            // The address appears in the formatted message and is also available through Address.
            this._address = address;
        }

        /// <summary>
        /// Creates an instance of this exception with specific message and invalid address.
        /// </summary>
        /// <param name="message">A string that describes this exception.</param>
        /// <param name="address">Invalid address causing the problem.</param>
        public TelvarenInvalidAddressException(string message, string address)
            : base(message)
        {
            // The caller's message is used as-is; the address is not inserted into it.
            this._address = address;
        }

        /// <summary>
        /// Creates an instance of this exception with specific message, inner exception
        /// and invalid address.
        /// </summary>
        /// <param name="innerException">the inner exception.</param>
        /// <param name="message">A string that describes this exception.</param>
        /// <param name="address">Invalid address causing the problem.</param>
        public TelvarenInvalidAddressException(Exception innerException, string message, string address)
            : base(message, innerException)
        {
            // The inner exception comes first in this overload, unlike the other exception types,
            // which may catch callers passing arguments positionally.
            this._address = address;
        }

        /// <summary>
        /// The address that was invalid.
        /// </summary>
        public string Address
        {
            get
            {
                // Returns the address exactly as supplied, with no normalisation.
                return _address;
            }
        }

        /// <summary>
        /// The error code associated with this exception.
        /// </summary>
        public override int ErrorNumber
        {
            get
            {
                // Copied to HResult at construction by the base class.
                return (int)TelvarenHResult.TELVAREN_E_INVALID_ADDRESS;
            }
        }
    }
}
