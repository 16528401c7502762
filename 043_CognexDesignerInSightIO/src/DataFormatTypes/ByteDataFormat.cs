using System;
using System.Linq;
using Cognex.Designer.Communications.DataFormatProviders;
using Cognex.Designer.Communications.DataFormatProviders.Internal;

namespace Cognex.Designer.InSight.IO.DataFormatTypes
{
    /// <summary>
    /// Provides an 8-bit unsigned data type.
    /// </summary>
    public class ByteDataFormat : PlcDataFormat<Int32, byte>
    {
        /// <summary>
        /// Returns the byte array representation of an unsigned 8-bit value.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The value converted to a byte array.</returns>
        public override byte[] ConvertToByteArray(Object value)
        {
            // The value must be a boxed int, or the unboxing throws. The byte cast silently drops
            // the upper bits, so 300 becomes 44; call VerifyDataBounds first.
            return new byte[] { (byte)(int)value };
        }
        /// <summary>
        /// Returns the value of an unsigned 8-bit value found within a byte array.
        /// </summary>
        /// <param name="value">The value stored in a byte array.</param>
        /// <returns>The byte array imported as the specified type.</returns>
        public override Object ReadFromByteArray(byte[] value)
        {
            // Single() throws unless the array holds exactly one byte, so an empty or longer
            // buffer fails instead of being truncated.
            return (int)value.Single();
        }

        /// <summary>
        /// Gets a value indicating whether consideration of the transmission byte order and the consumer byte order has been applied
        /// in the default conversions of this format type.
        /// </summary>
        public override bool EndiannessApplied => false;

        /// <summary>
        /// Gets a value indicating whether consideration of byte swapping in order to match the consumer
        /// byte order has been applied in the default conversions of this format type.
        /// </summary>
        public override bool ByteSwappingApplied => false;

        /// <summary>
        /// Accepts only 0 to 255. A value outside that range would otherwise be wrapped by the byte
        /// cast.
        /// </summary>
        public override void VerifyDataBounds(object valueToSet)
        {
            if ((int)valueToSet > Byte.MaxValue || (int)valueToSet < Byte.MinValue)
            {
                throw new System.InvalidOperationException(Properties.Resources.DataBoundsError);
            }
        }
    }
}
