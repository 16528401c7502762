/*
 * Maps an int to a 16-bit integer in two bytes, written and read in the platform's byte order,
 * with the range checked in a separate step.
 */
using System;
using System.ComponentModel;
using Cognex.Designer.Core;
using Cognex.Designer.Communications.DataFormatProviders;

namespace Cognex.Designer.InSight.IO.DataFormatTypes
{
    public class ShortDataFormat : PlcDataFormat<int, short>
    {
        public ShortDataFormat() : base("Short", "INT") { }

        /// <inheritdoc />
        public override byte[] ConvertToByteArray(object value)
        {
            // The value must be a boxed int; the short cast does not check range, so 40000 would
            // wrap to -25536, and only VerifyDataBounds rejects such values.
            return BitConverter.GetBytes((short)(int)value);
        }

        /// <inheritdoc />
        public override object ReadFromByteArray(byte[] value)
        {
            return (int)BitConverter.ToInt16(value, 0);
        }

        /// <inheritdoc />
        public override void VerifyDataBounds(object valueToSet)
        {
            // Accepts -32768 through 32767 inclusive.
            if ((int)valueToSet > short.MaxValue || (int)valueToSet < short.MinValue)
            {
                throw new InvalidOperationException(ResourceExtensions.GetLocalizedText("ArgumentOutOfRangeExceptionMessage"));
            }
        }

    }
}
