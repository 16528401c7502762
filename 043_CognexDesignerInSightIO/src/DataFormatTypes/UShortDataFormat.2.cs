using System;

namespace Cognex.Designer.InSight.IO.DataFormatTypes
{
    using Cognex.Designer.Communications.DataFormatProviders;

    /// <summary>
    /// A data format class representing an unsigned short number.
    /// This class is not to be used directly by plug-in developers.
    /// </summary>
    public class UShortDataFormat : PlcDataFormat<int, ushort>
    {
        public UShortDataFormat() : base("UShort", "UINT") { }

        /// <summary>
        /// Creates a byte array based on a numeric value that is to be sent.
        /// </summary>
        /// <param name="value">The value that is to be sent to the device.</param>
        /// <returns>A byte array that is to be sent to the device.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when the value is null.</exception>
        public override byte[] ConvertToByteArray(object value)
        {
            // The value must be a boxed int. The ushort cast keeps the low 16 bits, so 70000 would
            // become 4464. That is why VerifyDataBounds has to be called before this.
            return BitConverter.GetBytes((ushort)((int)value));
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
            // At least two bytes are needed from index 0, or ToUInt16 throws. The result is boxed
            // as int so it matches the value type used when sending.
            return (int)BitConverter.ToUInt16(value, 0);
        }

        /// <summary>
        /// Checks whether the data to be set is within the bounds for the data type.
        /// If that is not the case it throws a System.Exception.
        /// </summary>
        /// <param name="valueToSet">The numeric data to be set.</param>
        public override void VerifyDataBounds(object valueToSet)
        {
            // The accepted range is 0 to 65535 inclusive. A value that is not a boxed int throws
            // InvalidCastException instead of the range message.
            if ((int)valueToSet > ushort.MaxValue || (int)valueToSet < ushort.MinValue)
            {
                throw new InvalidOperationException(Properties.Resources._16bitUnsignedInteger);
            }
        }
    }
}
