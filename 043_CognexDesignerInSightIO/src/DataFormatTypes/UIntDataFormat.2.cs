using Cognex.Designer.Communications.DataFormatProviders;
using System;


namespace Cognex.Designer.InSight.IO.DataFormatTypes
{
    /// <summary>
    /// A data format class representing an unsigned integer number.
    /// This class is not to be used directly by plug-in developers.
    /// </summary>
    public class UIntDataFormat : PlcDataFormat<double, uint>
    {
        public UIntDataFormat() : base("UInt", "UDINT") { }

        /// <summary>
        /// Creates a byte array based on a numeric value that is to be sent.
        /// </summary>
        /// <param name="value">The value that is to be sent to the device.</param>
        /// <returns>A byte array that is to be sent to the device.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when the value is null.</exception>
        public override byte[] ConvertToByteArray(object value)
        {
            // The value must be a boxed double. A fractional part is truncated toward zero, so 3.9
            // is sent as 3. The result is four bytes in native byte order.
            return BitConverter.GetBytes((uint)((double)value));
        }

        /// <summary>
        /// Interprets the byte array provided and returns a number in a specific format.
        /// The supported formats are all integer types.
        /// </summary>
        /// <param name="value">Byte array provided.</param>
        /// <returns>A number as an object of its corresponding type.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when the value is null.</exception>
        public override object ReadFromByteArray(byte[] value)
        {
            // At least four bytes are needed from index 0; extra bytes are ignored. Every uint
            // fits exactly in a double, so reading back loses nothing.
            return (double)BitConverter.ToUInt32(value, 0);
        }

        /// <summary>
        /// Checks whether the data to be set is within the bounds for the data type.
        /// If that is not the case it throws a System.Exception.
        /// </summary>
        /// <param name="valueToSet">The numeric data to be set.</param>
        public override void VerifyDataBounds(object valueToSet)
        {
            // The range is 0 to 4294967295 inclusive. Negative fractions such as -0.5 pass this
            // check and then truncate to 0 when cast.
            if ((double)valueToSet > UInt32.MaxValue || (double)valueToSet < UInt32.MinValue)
            {
                throw new InvalidOperationException(Properties.Resources._32bitUnsignedInteger);
            }
        }
    }
}
