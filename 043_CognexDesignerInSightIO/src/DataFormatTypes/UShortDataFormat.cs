using System;
using Cognex.Designer.Communications.DataFormatProviders;
using Cognex.Designer.Communications.DataFormatProviders.Internal;

namespace Cognex.Designer.InSight.IO.DataFormatTypes
{
    /// <summary>
    /// Provides a 16-bit unsigned data type.
    /// </summary>
    public class UShortDataFormat : PlcDataFormat<Int32, UInt16>
    {
        /// <summary>
        /// Returns the byte array representation of an unsigned 16-bit value.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The value converted to a byte array.</returns>
        public override byte[] ConvertToByteArray(Object value)
        {
            // The value must be a boxed int. The ushort cast wraps values out of range, so 70000
            // becomes 4464. On little-endian hardware 65535 becomes FF FF.
            return BitConverter.GetBytes((UInt16)(int)value);
        }
        /// <summary>
        /// Returns the value of an unsigned 16-bit value found within a byte array.
        /// </summary>
        /// <param name="value">The value stored in a byte array.</param>
        /// <returns>The byte array imported as the specified type.</returns>
        public override Object ReadFromByteArray(byte[] value)
        {
            // At least two bytes are required; any bytes past the first two are ignored.
            return (int)BitConverter.ToUInt16(value, 0);
        }

        /// <summary>
        /// Accepts only 0 to 65535, the range that survives the ushort cast unchanged.
        /// </summary>
        public override void VerifyDataBounds(object valueToSet)
        {
            if ((int)valueToSet > UInt16.MaxValue || (int)valueToSet < UInt16.MinValue)
            {
                throw new System.InvalidOperationException(Properties.Resources.DataBoundsError);
            }
        }
    }
}
