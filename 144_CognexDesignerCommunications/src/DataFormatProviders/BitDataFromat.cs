namespace Cognex.Designer.Communications.DataFormatProviders
{
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;

	using Cognex.Designer.Communications.Properties;

	/// <summary>
	/// Bit data type. Boolean on PLC size.
	/// </summary>
	/// <seealso cref="Cognex.Designer.Communications.DataFormatProviders.SimplePlcDataFormat{System.Boolean}" />
	public class BitDataFromat : SimplePlcDataFormat<bool>
	{
		/// <summary>
		/// Gets a value indicating whether gets whether bit address can be specified in UI.
		/// </summary>
		/// 
		/// <value> <c>true</c> if bit address can be specified in UI; otherwise, <c>false</c>. </value>
		public override bool BitAddressEditable => true;

		/// <summary>
		/// Gets a value indicating whether get whether this format applies byte-swapping.
		/// </summary>
		/// 
		/// <value> <c>true</c> if this format applies byte-swapping; otherwise, <c>false</c>. </value>
		public override bool ByteSwappingApplied => false;

		/// <summary>
		/// Gets the default length of the byte in PLC.
		/// </summary>
		/// 
		/// <value> The default length of the byte in PLC. </value>
		public override int DefaultByteLengthInPlc => 1;

		/// <summary>
		/// Gets a value indicating whether get whether this format applies endianness.
		/// </summary>
		/// 
		/// <value> <c>true</c> if this format applies endianness; otherwise, <c>false</c>. </value>
		public override bool EndiannessApplied => false;

		/// <summary>
		/// Gets the editor identifier.
		/// </summary>
		/// 
		/// <value> The editor identifier. </value>
		public override string TypeEditorId => CommunicationsPackageResources.BitTypeEditorId;

		/// <summary>
		/// Throws InvalidOperationException. Byte array for bit data type must contain bit entry(with or without length). Below level API does not know that information.
		/// </summary>
		/// 
		/// <param name="value"> The value. </param>
		/// 
		/// <returns> Never returns; throws InvalidOperationException. </returns>
		public override byte[] ConvertToByteArray(object value) => throw new InvalidOperationException(CommunicationsPackageResources.BitTypeByteArrayNeedsBitAddress);

		/// <summary>
		/// Converts to byte array.
		/// </summary>
		/// 
		/// <param name="value">      The value. </param>
		/// <param name="bitAddress"> The bit address. </param>
		/// 
		/// <returns> . </returns>
		public override byte[] ConvertToByteArray(object value, int bitAddress)
		{
			// Unboxes directly, so value must be a boxed bool. Null or any other type throws
			// rather than being converted.
			if ((bool)value == true)
			{
				// The output is always a single byte, so only bit addresses 0 to 7 can be
				// represented.
				var result = new byte[] { 1 };
				// The shift runs on int and is cut back to byte: bitAddress 3 gives 0x08, while 8
				// shifts the bit out and gives 0. C# masks an int shift count to its low 5 bits,
				// so 33 acts like 1.
				result[0] <<= bitAddress;
				return result;
			}

			// False yields one zero byte whatever the bit address, so the bit address has no
			// effect on the result.
			return new byte[1];
		}

		/// <summary>
		/// Reads from byte array.
		/// </summary>
		/// 
		/// <param name="value">      The value. </param>
		/// <param name="bitAddress"> The bit address. </param>
		/// 
		/// <returns> . </returns>
		public override object ReadFromByteArray(byte[] value, int bitAddress) => (new BitArray(value)[bitAddress]);

		/// <summary>
		/// Throws InvalidOperationException. Byte array for bit data type must contain bit entry. Below level API does not know that information.
		/// </summary>
		/// 
		/// <param name="value"> The value. </param>
		/// 
		/// <returns> . </returns>
		public override object ReadFromByteArray(byte[] value) => throw new InvalidOperationException(CommunicationsPackageResources.BitTypeByteArrayNeedsBitAddress);
	}
}
