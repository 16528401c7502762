namespace Cognex.Designer.Communications.DataFormatProviders
{
	using System;
	using System.Globalization;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Integer data format. Corresponds to DINT on Logix PLC.
	/// </summary>
	/// <seealso cref="Cognex.Designer.Communications.DataFormatProviders.SimplePlcDataFormat{System.Int32}" />
	public class IntegerDataFormat : SimplePlcDataFormat<int>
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
			// Convert.ToInt32 rounds to the nearest even number, so 2.5 gives 2 and 3.5 gives 4.
			// Values outside the int range throw OverflowException. The result is 4 bytes in
			// native order.
			return BitConverter.GetBytes(Convert.ToInt32(value, CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Reads from byte array.
		/// </summary>
		/// 
		/// <param name="value"> The value. </param>
		/// 
		/// <returns> . </returns>
		public override object ReadFromByteArray(byte[] value) => BitConverter.ToInt32(value, 0);
	}
}
