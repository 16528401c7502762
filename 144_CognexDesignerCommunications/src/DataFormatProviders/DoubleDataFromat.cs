namespace Cognex.Designer.Communications.DataFormatProviders
{
	using System;
	using System.Globalization;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Double precision floating point data format. Maps to REAL64 PLC type.
	/// </summary>
	/// <seealso cref="Cognex.Designer.Communications.DataFormatProviders.SimplePlcDataFormat{System.Double}" />
	public class DoubleDataFromat : SimplePlcDataFormat<double>
	{
		/// <summary>
		/// Converts to byte array.
		/// </summary>
		/// 
		/// <param name="value"> The value. </param>
		/// 
		/// <returns> . </returns>
		public override byte[] ConvertToByteArray(object value)
		{
			// InvariantCulture makes a string such as "1.5" parse the same on every machine
			// locale. BitConverter gives 8 bytes in the machine's native order, and no endianness
			// is applied here.
			return BitConverter.GetBytes(Convert.ToDouble(value, CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Reads from byte array.
		/// </summary>
		/// 
		/// <param name="value"> The value. </param>
		/// 
		/// <returns> . </returns>
		public override object ReadFromByteArray(byte[] value)
		{
			// Reads the first 8 bytes. A shorter array throws, and any extra bytes are ignored.
			return BitConverter.ToDouble(value, 0);
		}
	}
}
