namespace Cognex.Designer.Sequences.Internal.Blocks.Helpers
{
	using System;

	/// <summary>
	/// Provides extension methods for working with <see cref="DataType"/>.
	/// </summary>
	public static class DataTypeExtensions
	{
		/// <summary>
		/// Converts the <paramref name="dataType"/> into the appropriate PLC <see cref="Type"/>.
		/// </summary>
		/// <param name="dataType"></param>
		/// <returns></returns>
		public static Type ToPlcType(this DataType dataType)
		{
			// Unlike ToPinType, this keeps the exact width and signedness of each code, so the two
			// methods must not be swapped.
			switch (dataType)
			{
				case DataType.Bit:
					return typeof(bool);
				case DataType.Byte:
					return typeof(byte);
				case DataType.Int16:
					return typeof(short);
				case DataType.UInt16:
					return typeof(ushort);
				case DataType.Int32:
					return typeof(int);
				case DataType.UInt32:
					return typeof(uint);
				case DataType.Int64:
					return typeof(long);
				case DataType.UInt64:
					return typeof(ulong);
				case DataType.Single:
					return typeof(float);
				case DataType.Double:
					return typeof(double);
				case DataType.ByteArray:
					return typeof(byte[]);
				case DataType.ASCIIText:
					return typeof(string);

				default:
					throw new NotSupportedException(@"[""{0}"": {0}] not supported here.");
			}
		}

		/// <summary>
		/// Converts the <paramref name="dataType"/> into the appropriate pin <see cref="Type"/>.
		/// </summary>
		/// <param name="dataType"></param>
		/// <returns></returns>
		public static Type ToPinType(this DataType dataType)
		{
			// Unsigned codes widen to the next signed type so every value fits a pin; UInt16 maps
			// to int, UInt32 to long and UInt64 to decimal, because ulong.MaxValue exceeds long.
			switch (dataType)
			{
				case DataType.Bit:
					return typeof(bool);
				case DataType.Byte:
					return typeof(byte);
				case DataType.Int16:
					return typeof(short);
				case DataType.UInt16:
					return typeof(int);
				case DataType.Int32:
					return typeof(int);
				case DataType.UInt32:
					return typeof(long);
				case DataType.Int64:
					return typeof(long);
				case DataType.UInt64:
					return typeof(decimal);
				// Single widens to double so pins carry one floating type.
				case DataType.Single:
					return typeof(double);
				case DataType.Double:
					return typeof(double);
				case DataType.ByteArray:
					return typeof(byte[]);
				case DataType.ASCIIText:
					return typeof(string);

				default:
					throw new NotSupportedException(@"[""{0}"": {0}] not supported here.");
			}
		}

		/// <summary>
		/// Returns <c>true</c> if the <paramref name="dataType"/> applies byte swapping.
		/// </summary>
		/// <param name="dataType"></param>
		/// <returns></returns>
		public static bool AppliesByteSwapping(this DataType dataType)
		{
			// Single-byte codes have nothing to swap; every other code, including ByteArray and
			// ASCIIText, returns true.
			if (dataType == DataType.Bit || dataType == DataType.Byte)
				return false;

			return true;
		}

		/// <summary>
		/// Returns <c>true</c> if the <paramref name="dataType"/> applies endianess.
		/// </summary>
		/// <param name="dataType"></param>
		/// <returns></returns>
		public static bool AppliesEndianness(this DataType dataType)
		{
			// Text and byte arrays are handled byte by byte, so word order does not apply to them,
			// unlike byte swapping.
			switch (dataType)
			{
				case DataType.Bit:
				case DataType.Byte:
				case DataType.ASCIIText:
				case DataType.ByteArray:
					return false;

				default:
					return true;
			}
		}
	}
}
