using System;
using Cognex.Designer.Communications.DataFormatProviders;

namespace Cognex.Designer.InSight.IO.DataFormatTypes
{
    /// <summary>
    /// Provides a 64-bit unsigned data type.
    /// </summary>
    public class ULongDataFormat : PlcDataFormat<Double, UInt64>
    {
        public ULongDataFormat() : base("ULong", "ULINT") { }

        /// <summary>
        /// Returns the byte array representation of an unsigned 64-bit value.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The value converted to a byte array.</returns>
        public override byte[] ConvertToByteArray(Object value)
        {
                // The value must be a boxed double. The fraction is truncated, and the bytes
                // follow machine byte order.
                return BitConverter.GetBytes((UInt64)(double)value);
        }

        /// <summary>
        /// Returns the value of an unsigned 64-bit value found within a byte array.
        /// </summary>
        /// <param name="value">The value stored in a byte array.</param>
        /// <returns>The byte array imported as the specified type.</returns>
        public override Object ReadFromByteArray(byte[] value)
        {
            // Eight bytes are required. A double holds only 53 bits exactly, so 2^53 + 1 reads
            // back as 2^53, which is why the conversion is declared lossy.
            return (double)BitConverter.ToUInt64(value, 0);
        }


        /// <summary>
        /// Gets a value indicating whether the conversion of the source value to this data format type is lossless.
        /// </summary>
        public override bool IsConversionLossless => false;

        /// <summary>
        /// The limits are compared as doubles, so UInt64.MaxValue is rounded up to 2^64 before the
        /// comparison.
        /// </summary>
        public override void VerifyDataBounds(object valueToSet)
        {
            if ((double)valueToSet >= UInt64.MaxValue || (double)valueToSet < UInt64.MinValue)
            {
                throw new System.InvalidOperationException(Properties.Resources.DataBoundsError);
            }
        }
    }
}
