using Cognex.Designer.Communications.DataFormatProviders;
using System;

namespace Cognex.Designer.InSight.IO.DataFormatTypes
{
    /// <summary>
    /// A data format class representing a signed long number.
    /// This class is not to be used directly by plug-in developers.
    /// </summary>
    public class LongDataFormat : PlcDataFormat<double, long>
    {
        public LongDataFormat() : base("Long", "LINT") { }

        /// <summary>
        /// Creates a byte array based on a numeric value that is to be sent.
        /// </summary>
        /// <param name="value">The value that is to be sent to the device.</param>
        /// <returns>A byte array that is to be sent to the device.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when the value is null.</exception>
        public override byte[] ConvertToByteArray(object value)
        {
            // The value must be a boxed double. BitConverter writes the bytes in the machine's
            // native order, little-endian on typical Windows hosts. A double outside the long range
            // gives an unspecified result when cast, so VerifyDataBounds has to run first.
            return BitConverter.GetBytes((long)((double)value));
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
            // At least eight bytes must be present from index 0, or ToInt64 throws. Extra bytes
            // are ignored. Values above 2^53 in magnitude may round when widened to double.
            return (double)BitConverter.ToInt64(value, 0);
        }

        /// <summary>
        /// Gets a value indicating whether this format is lossless.
        /// </summary>
        /// <remarks>
        /// This specific format is lossy because it's based of a fundamental
        /// double, which can represent less digits than this format can.
        /// </remarks>
        /// <returns><b>true</b> if this format is lossless; otherwise, <b>false</b> if this format is lossy.</returns>
        public override bool IsConversionLossless
        {
            get { return false; }
        }

        /// <summary>
        /// Checks whether the data to be set is within the bounds for the data type.
        /// If that is not the case it throws a System.Exception.
        /// </summary>
        /// <param name="valueToSet">The numeric data to be set.</param>
        public override void VerifyDataBounds(object valueToSet)
        {
            // This constant is long.MaxValue as a double, which rounds up to 2^63, so 2^63 itself
            // is out of range. The lower bound stops at -2^63, which is long.MinValue.
            if ((double)valueToSet >= 9.22337203685477579E18D || (double)valueToSet < -9.22337203685477579E18D)
            {
                throw new InvalidOperationException(Properties.Resources._64bitSignedInteger);
            }
        }
    }
}
