using Cognex.Designer.Communications.DataFormatProviders;
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;

namespace Cognex.Designer.InSight.IO.DataFormatTypes
{
    /// <summary>
    /// A data format class representing a single unsigned byte number.
    /// This class is not to be used directly by plug-in developers.
    /// </summary>
    public class ByteDataFormat : PlcDataFormat<int, byte>
    {
        public ByteDataFormat() : base("Byte", "USINT") { }

        /// <summary>
        /// Creates a byte array based on a numeric value that is to be sent.
        /// </summary>
        /// <param name="value">The value that is to be sent to the device.</param>
        /// <returns>A byte array that is to be sent to the device.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when the value is null.</exception>
        public override byte[] ConvertToByteArray(object value)
        {
            // The value must be a boxed int; a boxed byte, long or double throws
            // InvalidCastException on unboxing. The byte cast keeps only the low 8 bits, so 300
            // would go out as 44, which is why VerifyDataBounds should run first.
            byte[] converted = new byte[] { (byte)((int)value) };
            return converted;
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
            // Single throws InvalidOperationException if the array is empty or holds more than one
            // byte, so exactly one byte is accepted. The result is widened to int to match the int
            // value type used on the sending side.
            return (int)value.Single();
        }

        /// <summary>
        /// Gets a value indicating whether the Endianness formatting will be performed by this
        /// DataFormat, or must be perfomed by the communication method for this format.
        /// </summary>
        public override bool EndiannessApplied
        {
            // A single byte has no byte order, so neither endianness nor byte swapping applies to
            // this format.
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether the ByteSwapping formatting will be performed by this
        /// DataFormat, or must be perfomed by the communication method for this format.
        /// </summary>
        public override bool ByteSwappingApplied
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
            // Both checks unbox as int, so a value boxed as any other type throws
            // InvalidCastException here rather than the bounds message. The accepted range is 0 to
            // 255 inclusive.
            if ((int)valueToSet > byte.MaxValue || (int)valueToSet < byte.MinValue)
            {
                throw new InvalidOperationException(Properties.Resources.SingleByte);
            }
        }
    }
}
