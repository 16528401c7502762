using System;

namespace Cognex.Designer.Modbus.Internal.Helpers
{
    static class Verification
    {
        internal static void VerifyIoParameters(int address)
        {
            // Single-address check used for reads of one value.
            if (address < 0)
                throw new ArgumentOutOfRangeException(nameof(address), $"Address must be greater or equal than 0.");

            // Since the last reserved address is 65535, the accepted maximum value is 65534 to enable the user read at least one value.
            if (address > (65535 - 1))
                throw new ArgumentOutOfRangeException(nameof(address), $"Address must be less or equal than 65534.");
        }

        /// <summary>
        /// Write form that takes the array so null and empty arrays are rejected before addresses
        /// are checked.
        /// </summary>
        internal static void VerifyIoParameters<TValue>(int startingAddress, TValue[] valuesToWrite, int opertaionLimit = 65536)
        {
            if (valuesToWrite == null)
                throw new ArgumentNullException(nameof(valuesToWrite), "Values to write cannot be null.");

            if (valuesToWrite.Length == 0)
                throw new ArgumentOutOfRangeException(nameof(valuesToWrite), "Values to write cannot be an empty array.");

            if (valuesToWrite.Length > opertaionLimit)
                throw new ArgumentOutOfRangeException(nameof(valuesToWrite), $"This operation cannot performed on more than {opertaionLimit} elements.");

            if (startingAddress < 0)
                throw new ArgumentOutOfRangeException(nameof(startingAddress), $"Starting address must be greater or equal than 0.");

            // Since the last reserved address is 65535, the accepted maximum value is 65534 to enable the user read at least one value.
            if ((startingAddress + valuesToWrite.Length) > (65535))
                throw new ArgumentOutOfRangeException(nameof(startingAddress), $"The sum of starting address and the number of values must be less or equal than 65535.");
        }

        internal static void VerifyIoParameters(int startingAddress, int count, int opertaionLimit = 65536)
        {
            if (startingAddress < 0)
                throw new ArgumentOutOfRangeException(nameof(startingAddress), $"Starting address must be greater or equal than 0.");

            // Negative counts pass this check, because only zero is rejected.
            if (count == 0)
                throw new ArgumentOutOfRangeException(nameof(count), $"Count cannot be zero.");

            if (count > opertaionLimit)
                throw new ArgumentOutOfRangeException(nameof(count), $"This operation cannot performed on more than {opertaionLimit} elements.");

            // Since the last reserved address is 65535, the accepted maximum value is 65534 to enable the user read at least one value.
            if ((startingAddress + count) > (65535))
                throw new ArgumentOutOfRangeException(nameof(startingAddress), $"The sum of starting address and the number of values must be less or equal than 65535.");
        }
    }
}
