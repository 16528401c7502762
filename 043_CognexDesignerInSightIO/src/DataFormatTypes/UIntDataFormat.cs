using System;
using Cognex.Designer.Communications.DataFormatProviders;
using Cognex.Designer.Communications.DataFormatProviders.Internal;

namespace Cognex.Designer.InSight.IO.DataFormatTypes
{
    /// <summary>
    /// Provides a 32-bit unsigned data type.
    /// </summary>
    public class UIntDataFormat : PlcDataFormat<Double, UInt32>
    {
        /// <summary>
        /// Returns the byte array representation of an unsigned 32-bit value.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The value converted to a byte array.</returns>
        public override byte[] ConvertToByteArray(Object value)
        {
            // The value must be a boxed double. The cast drops any fraction, so 3.7 sends 3.
            // BitConverter uses machine byte order, so on little-endian hardware 1 becomes 01 00
            // 00 00.
            return BitConverter.GetBytes((UInt32)(double)value);
        }

        /// <summary>
        /// Returns the value of an unsigned 32-bit value found within a byte array.
        /// </summary>
        /// <param name="value">The value stored in a byte array.</param>
        /// <returns>The byte array imported as the specified type.</returns>
        public override Object ReadFromByteArray(byte[] value)
        {
            // At least four bytes are required; any bytes past the first four are ignored.
            return (double)BitConverter.ToUInt32(value, 0);
        }    

        /// <summary>
        /// The range check is done in double, so fractional values inside the range pass and are
        /// then truncated on conversion.
        /// </summary>
        public override void VerifyDataBounds(object valueToSet)
        {
            if ((double)valueToSet > UInt32.MaxValue || (double)valueToSet < UInt32.MinValue)
            {
                throw new System.InvalidOperationException(Properties.Resources.DataBoundsError);
            }
        }
    }
}
