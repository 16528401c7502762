/*
 * Converts between Modbus register arrays and typed tag values through a byte buffer in the
 * machine's own byte order. Reads go from ConvertRegisterValuesToTagType to
 * ConvertByteArrayToTagType, and fall back to ConvertEx.ChangeType when the type is not one of the
 * listed primitives or arrays. Writes go from ConvertTagValueToRegisterFormat to
 * ConvertTagValueToByteArray, and the bytes are then fitted into a fixed number of registers. The
 * ConvertArray pair reinterprets short and ushort arrays bit for bit. No byte swapping or word
 * reordering happens here.
 */
using System;
using System.Text;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Modbus.Internal.Helpers
{
    public class Conversion
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(Conversion));

        /// <summary>
        /// Registers are flattened with Buffer.BlockCopy, so on a little-endian machine register
        /// 0x1234 becomes bytes 0x34, 0x12, and ToInt16 reads back 0x1234. A null intermediate
        /// result means the type is not supported, and the raw short[] is passed to
        /// ConvertEx.ChangeType instead.
        /// </summary>
        public static object ConvertRegisterValuesToTagType(short[] registerValues, Type tagType)
        {
            // Copy the register array into a byte array.
            var bytes = new byte[registerValues.Length * 2];
            Buffer.BlockCopy(registerValues, 0, bytes, 0, bytes.Length);

            // Convert the register array to the tag type.
            var tagValue = ConvertByteArrayToTagType(bytes, tagType);
            if (tagValue != null)
            {
                if (!TypeHelper.IsSubType(tagValue.GetType(), tagType))
                    return ConvertEx.ChangeType(tagValue, tagType, null, false);
                else
                    return tagValue;
            }
            else
            {
                return ConvertEx.ChangeType(registerValues, tagType, null, false);
            }
        }

        /// <summary>
        /// Returns exactly registerUnitCount registers. Shorter data is zero-padded, and longer
        /// data is cut after a warning; for example, a double (8 bytes) written into 2 registers
        /// keeps only its first 4 bytes. Returns null for a tagType that is not supported, and
        /// tagSelectedPath appears only in the warning text.
        /// </summary>
        public static short[] ConvertTagValueToRegisterFormat(object tagValue, Type tagType, int registerUnitCount, string tagSelectedPath = "")
        {
            // Convert the tag value to an intermediate byte array.
            var bytes = ConvertTagValueToByteArray(tagValue, tagType);

            if (bytes != null)
            {
                // Copy the byte array into the register array.
                var registers = new short[registerUnitCount];
                if (bytes.Length > registers.Length * 2)
                    Logger.Warn($"The source data is too large for the destination storage defined by {tagSelectedPath}, data has been truncated.");

                Buffer.BlockCopy(bytes, 0, registers, 0, Math.Min(bytes.Length, registers.Length * 2));
                return registers;
            }
            else
            {
                return null;
            }
        }

        internal static short[] ConvertArray(ushort[] array)
        {
            return ConvertArray<ushort, short>(array, 2);
        }

        internal static ushort[] ConvertArray(short[] array)
        {
            return ConvertArray<short, ushort>(array, 2);
        }

        /// <summary>
        /// The destination gets as many elements as the source, and unitSize bytes are copied per
        /// element, so this works only when both element types are unitSize bytes wide. For
        /// example, ushort 65535 reinterprets as short -1.
        /// </summary>
        private static TDest[] ConvertArray<TSource, TDest>(TSource[] sourceArray, int unitSize)
        {
            var bytesCount = sourceArray.Length;
            var destinationArray = new TDest[bytesCount];
            Buffer.BlockCopy(sourceArray, 0, destinationArray, 0, bytesCount * unitSize);
            return destinationArray;
        }

        /// <summary>
        /// Reads from offset 0, so the buffer needs at least 2 bytes for short or ushort, 4 for
        /// int, uint or float, and 8 for double, or BitConverter throws; any extra bytes are
        /// ignored. A byte[] is returned as the same array, and any type not listed yields null,
        /// which the caller treats as not supported.
        /// </summary>
        private static object ConvertByteArrayToTagType(byte[] bytes, Type tagType)
        {
            object result = null;

            if (tagType == typeof(short))
            {
                result = BitConverter.ToInt16(bytes, 0);
            }
            else if (tagType == typeof(ushort))
            {
                result = BitConverter.ToUInt16(bytes, 0);
            }
            else if (tagType == typeof(int))
            {
                result = BitConverter.ToInt32(bytes, 0);
            }
            else if (tagType == typeof(uint))
            {
                result = BitConverter.ToUInt32(bytes, 0);
            }
            else if (tagType == typeof(float))
            {
                result = BitConverter.ToSingle(bytes, 0);
            }
            else if (tagType == typeof(double))
            {
                result = BitConverter.ToDouble(bytes, 0);
            }
            else if (tagType == typeof(string))
            {
                result = Encoding.ASCII.GetString(bytes);
            }
            else if (tagType == typeof(byte[]))
            {
                result = bytes;
            }
            else if (tagType == typeof(short[]))
            {
                short[] values = new short[bytes.Length / 2];
                Buffer.BlockCopy(bytes, 0, values, 0, bytes.Length);
                result = values;
            }

            return result;
        }

        /// <summary>
        /// Convert.To* checks ranges, so 40000 for a short tag throws OverflowException. A byte[]
        /// is returned without copying, and a tagValue of the wrong runtime type for byte[] or
        /// short[] throws InvalidCastException.
        /// </summary>
        private static byte[] ConvertTagValueToByteArray(object tagValue, Type tagType)
        {
            byte[] result = null;

            if (tagType == typeof(short))
            {
                result = BitConverter.GetBytes(Convert.ToInt16(tagValue));
            }
            else if (tagType == typeof(ushort))
            {
                result = BitConverter.GetBytes(Convert.ToUInt16(tagValue));
            }
            else if (tagType == typeof(int))
            {
                result = BitConverter.GetBytes(Convert.ToInt32(tagValue));
            }
            else if (tagType == typeof(uint))
            {
                result = BitConverter.GetBytes(Convert.ToUInt32(tagValue));
            }
            else if (tagType == typeof(float))
            {
                result = BitConverter.GetBytes(Convert.ToSingle(tagValue));
            }
            else if (tagType == typeof(double))
            {
                result = BitConverter.GetBytes(Convert.ToDouble(tagValue));
            }
            else if (tagType == typeof(string))
            {
                result = Encoding.ASCII.GetBytes(Convert.ToString(tagValue));
            }
            else if (tagType == typeof(byte[]))
            {
                result = (byte[])tagValue;
            }
            else if (tagType == typeof(short[]))
            {
                short[] values = (short[])tagValue;
                result = new byte[values.Length * 2];
                Buffer.BlockCopy(values, 0, result, 0, result.Length);
            }

            return result;
        }
    }
}
