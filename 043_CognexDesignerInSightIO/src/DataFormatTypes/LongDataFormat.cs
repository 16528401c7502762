/*
 * Maps a double on the PLC side to a 64-bit integer in eight bytes, truncating fractions and
 * rejecting values outside long range.
 */
using System;
using System.ComponentModel;
using Cognex.Designer.Core;
using Cognex.Designer.Communications.DataFormatProviders;

namespace Cognex.Designer.InSight.IO.DataFormatTypes
{
    public class LongDataFormat : PlcDataFormat<double, long>
    {
        /// <inheritdoc />
        public override byte[] ConvertToByteArray(object value)
        {
            // The value must be a boxed double; the long cast truncates toward zero, so 3.7
            // becomes 3 and -3.7 becomes -3.
            return BitConverter.GetBytes((long)(double)value);
        }

        /// <inheritdoc />
        public override object ReadFromByteArray(byte[] value)
        {
            return (double)BitConverter.ToInt64(value, 0);
        }

        /// <inheritdoc />
        public override bool IsConversionLossless => false;

        /// <inheritdoc />
        public override void VerifyDataBounds(object valueToSet)
        {
            // (double)long.MaxValue rounds up to 2^63, which exceeds long, so equality is rejected
            // too; long.MinValue is exactly -2^63 and stays allowed.
            if ((double)valueToSet >= (double)long.MaxValue || (double)valueToSet < long.MinValue)
            {
                throw new InvalidOperationException(ResourceExtensions.GetLocalizedText("ArgumentOutOfRangeExceptionMessage"));
            }
        }

    }
}
