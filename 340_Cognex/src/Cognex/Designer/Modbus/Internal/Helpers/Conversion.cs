/*
 * Converts between Modbus 16-bit register arrays and typed tag values through a raw byte buffer in
 * the host's native byte order. Reading runs ConvertRegisterValuesToTagType into
 * ConvertTagFromByteArrayToTagTypeFormat, and writing runs ConvertTagValueToRegisterFormat into
 * ConvertTagFromTagTypeToByteArrayFormat. Both helpers recognise a fixed set of types and yield
 * null for any other. Two small extension classes decide whether an endianness needs a byte swap
 * and map data formats to array types.
 */
using System;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Modbus.Internal.Helpers;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Modbus.Internal.Helpers
{
    /// <summary>
    /// Provides Modbus data conversion logic
    /// </summary>
    public class Conversion
    {
        /// <summary>
        /// Shared by all calls and used only to warn when a written value is cut down to fit its
        /// registers.
        /// </summary>
        private static readonly ILogger Log = LogManager.GetLogger(typeof(Conversion));

        /// <summary>
        /// Reinterprets the bits rather than converting values, so 65535 becomes -1 and 32768
        /// becomes -32768.
        /// </summary>
        internal static short[] ToInt16Array(ushort[] ushorts)
        {
            return ConvertArrayType<ushort, short>(ushorts, 2);
        }

        internal static ushort[] ToUInt16Array(short[] shorts)
        {
            return ConvertArrayType<short, ushort>(shorts, 2);
        }

        /// <summary>
        /// Converts the register values to the provided tag type
        /// </summary>
        /// <param name="registerValues">Register values to convert</param>
        /// <param name="tagType">Type of variable to create</param>
        /// <returns>Returns a new variable of the provided type containing register values</returns>
        public static object ConvertRegisterValuesToTagType(short[] registerValues, Type tagType)
        {
            // Each register supplies two bytes in native memory order, so on a little-endian host
            // the registers {1, 2} give the bytes 01 00 02 00.
            byte[] resultBuffer = new byte[registerValues.Length * 2];
            Buffer.BlockCopy(registerValues, 0, resultBuffer, 0, resultBuffer.Length);

            // Only as many leading bytes as the tag type needs are read. Extra registers are
            // ignored, and too few registers for the type make BitConverter throw.
            object tagValue = ConvertTagFromByteArrayToTagTypeFormat(resultBuffer, tagType);
            if (tagValue != null)
            {
                // The decoded value already fits the requested type, so no further conversion is
                // attempted.
                if (TypeHelper.IsSubType(tagValue.GetType(), tagType))
                {
                    return tagValue;
                }

                return ConvertEx.ChangeType(tagValue, tagType);
            }
            else
            {
                // The decoder does not know this tag type, so the raw register array itself is
                // handed to the general converter.
                return ConvertEx.ChangeType(registerValues, tagType);
            }
        }

        /// <summary>
        /// Converts Controller variable to Modbus tag value
        /// </summary>
        /// <param name="tagValue">Tag Value</param>
        /// <param name="tagType">Type of variable on Controller</param>
        /// <param name="registerUnitCount">Number of Modbus Unit to represent tag value</param>
        /// <param name="tagSelectedPath">Tag Name to be log if tag value is out of range</param>
        /// <returns>Returns a <see cref="short"/> array that contains the passed value</returns>
        public static short[] ConvertTagValueToRegisterFormat(object tagValue, Type tagType, int registerUnitCount, string tagSelectedPath = "")
        {
            var byteData = (byte[])ConvertTagFromTagTypeToByteArrayFormat(tagValue, tagType);

            if (byteData != null)
            {
                // Registers that the value's bytes do not reach stay zero, which pads short
                // strings and odd-length byte arrays.
                var tagValues = new short[registerUnitCount];

                // Validate that the tag value fits within the number of modbus units specified
                if (byteData.Length > tagValues.Length * 2)
                {
                    Log.Warn("Tag value of " + tagSelectedPath + " is out of range, some data will be lost.");
                }

                // Copies at most registerUnitCount * 2 bytes. An int written into one register
                // keeps only its first two bytes in memory order, which is the low half on a
                // little-endian host.
                Buffer.BlockCopy(byteData, 0, tagValues, 0, System.Math.Min(byteData.Length, tagValues.Length * 2));

                return tagValues;
            }

            // Reached for unsupported tag types and for a null byte[] value.
            return null;
        }

        /// <summary>
        /// Copies length * elementSize raw bytes, so elementSize must equal the byte size of both
        /// element types. The bits are kept as they are, with no range check, and an empty source
        /// gives an empty result.
        /// </summary>
        private static TTarget[] ConvertArrayType<TSource, TTarget>(TSource[] source, int elementSize)
        {
            int length = source.Length;
            TTarget[] result = new TTarget[length];
            Buffer.BlockCopy(source, 0, result, 0, length * elementSize);
            return result;
        }

        private static object ConvertTagFromByteArrayToTagTypeFormat(byte[] registerBuffer, Type tagType)
        {
            object tagValue = null;

            if (tagType == typeof(short[]))
            {
                short[] ushortData = new short[registerBuffer.Length / 2];
                Buffer.BlockCopy(registerBuffer, 0, ushortData, 0, registerBuffer.Length);
                tagValue = ushortData;
            }
            else if (tagType == typeof(ushort))
            {
                tagValue = BitConverter.ToUInt16(registerBuffer, 0);
            }
            else if (tagType == typeof(short))
            {
                tagValue = BitConverter.ToInt16(registerBuffer, 0);
            }
            else if (tagType == typeof(int))
            {
                // For the registers {1, 2}, the bytes 01 00 02 00 read as 0x00020001, which is
                // 131073 on a little-endian host, so the first register is the low word.
                tagValue = BitConverter.ToInt32(registerBuffer, 0);
            }
            else if (tagType == typeof(uint))
            {
                tagValue = BitConverter.ToUInt32(registerBuffer, 0);
            }
            else if (tagType == typeof(float))
            {
                tagValue = BitConverter.ToSingle(registerBuffer, 0);
            }
            else if (tagType == typeof(double))
            {
                tagValue = BitConverter.ToDouble(registerBuffer, 0);
            }
            else if (tagType == typeof(byte[]))
            {
                // The buffer itself is returned, not a copy.
                tagValue = registerBuffer;
            }
            else if (tagType == typeof(string))
            {
                // Each register yields two characters. Zero padding bytes stay in the string as
                // '\0', and bytes above 127 become '?'.
                tagValue = System.Text.Encoding.ASCII.GetString(registerBuffer);
            }

            return tagValue;
        }

        private static byte[] ConvertTagFromTagTypeToByteArrayFormat(object tagValue, Type tagType)
        {
            byte[] tagValueByte = null;

            // Numeric values go through System.Convert first, so other numeric types and parsable
            // strings are accepted. An out-of-range value, such as 70000 for ushort, throws
            // OverflowException.
            if (tagType == typeof(ushort))
            {
                tagValueByte = BitConverter.GetBytes(System.Convert.ToUInt16(tagValue));
            }
            else if (tagType == typeof(short))
            {
                tagValueByte = BitConverter.GetBytes(System.Convert.ToInt16(tagValue));
            }
            else if (tagType == typeof(int))
            {
                tagValueByte = BitConverter.GetBytes(System.Convert.ToInt32(tagValue));
            }
            else if (tagType == typeof(uint))
            {
                tagValueByte = BitConverter.GetBytes(System.Convert.ToUInt32(tagValue));
            }
            else if (tagType == typeof(float))
            {
                tagValueByte = BitConverter.GetBytes(System.Convert.ToSingle(tagValue));
            }
            else if (tagType == typeof(double))
            {
                tagValueByte = BitConverter.GetBytes(System.Convert.ToDouble(tagValue));
            }
            else if (tagType == typeof(byte[]))
            {
                // Returned as is, so a null array makes the caller return null.
                tagValueByte = (byte[])tagValue;
            }
            else if (tagType == typeof(short[]))
            {
                // Convert array of short into array of bytes, two bytes per element
                var ushortArray = (short[])tagValue;
                // A null short array throws here when its Length is read.
                tagValueByte = new byte[ushortArray.Length * 2];
                Buffer.BlockCopy(ushortArray, 0, tagValueByte, 0, tagValueByte.Length);
            }
            else if (tagType == typeof(string))
            {
                // Non-ASCII characters are encoded as '?'.
                tagValueByte = System.Text.Encoding.ASCII.GetBytes(System.Convert.ToString(tagValue));
            }

            return tagValueByte;
        }
    }
}

namespace EndiannessExtensions
{
    /// <summary>
    /// Provides Modbus endianness
    /// </summary>
    internal static class EndiannessExtensions2
    {
        /// <summary>
        /// Returns true when the requested order differs from the host's. On a little-endian host
        /// only HighLow needs a swap, on a big-endian host only LowHigh, and any other value
        /// returns false.
        /// </summary>
        internal static bool RequiresByteSwap(this Endianness endianness)
        {
            if (BitConverter.IsLittleEndian)
            {
                return endianness == Endianness.HighLow;
            }
            else
            {
                return endianness == Endianness.LowHigh;
            }
        }
    }
}

namespace ModbusDataFormatTypeExtensions
{
    /// <summary>
    /// Provides mappings between <see cref="ModbusDataFormatType"/> and an MPLC type
    /// </summary>
    internal static class ModbusDataFormatTypeExtensions2
    {
        /// <summary>
        /// Only the three array formats are mapped, and any other format throws
        /// InvalidOperationException.
        /// </summary>
        internal static Type GetSystemType(this ModbusDataFormatType modbusDataFormat)
        {
            switch (modbusDataFormat)
            {
                case ModbusDataFormatType.BooleanArray:
                    return typeof(bool[]);
                case ModbusDataFormatType.ByteArray:
                    return typeof(byte[]);
                case ModbusDataFormatType.ShortArray:
                    return typeof(short[]);
                default:
                    throw new InvalidOperationException();
            }
        }
    }
}
