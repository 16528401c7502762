namespace Cognex.Designer.Communications.DataFormatProviders
{
	using System;

	/// <summary>
	/// Byte array data format.
	/// </summary>
	/// <seealso cref="Cognex.Designer.Communications.DataFormatProviders.SimplePlcDataFormat{System.Byte[]}" />
	public class ByteArrayDataFormat : SimplePlcDataFormat<byte[]>
	{
		/// <summary>
		/// Gets a value indicating whether in UI this type can only be a target of an idref connection.
		/// </summary>
		/// 
		/// <value> <c>true</c> if editable in UI; otherwise, <c>false</c>. </value>
		public override bool EditableInUI => false;

		/// <summary>
		/// Gets a value indicating whether get whether this format applies endianness.
		/// </summary>
		/// 
		/// <value> <c>true</c> if this format applies endianness; otherwise, <c>false</c>. </value>
		public override bool EndiannessApplied => false;

		/// <summary>
		/// Gets a value indicating whether this data format has variable length (as opposed to fixed size type like <see
		///  cref="BitDataFromat" /> ).
		/// </summary>
		/// 
		/// <value> <c>true</c> if length editable; otherwise, <c>false</c>. </value>
		public override bool LengthEditable => true;

		/// <summary>
		/// Converts to byte array.
		/// </summary>
		/// 
		/// <param name="value"> The value. </param>
		/// 
		/// <returns> . </returns>
		public override byte[] ConvertToByteArray(object value)
		{
			// A null value throws at data.Length, and a value that is not a byte[] throws
			// InvalidCastException.
			var data = (byte[])value;

			// Returns a fresh copy, so later changes to the caller's array do not alter the
			// returned bytes, and the reverse holds too.
			return (byte[])ConvertWorker(data, 0, data.Length);
		}

		/// <summary>
		/// Reads from byte array.
		/// </summary>
		/// 
		/// <param name="value"> The value. </param>
		/// 
		/// <returns> . </returns>
		public override object ReadFromByteArray(byte[] value) => ConvertWorker(value, 0, value.Length);

		/// <summary>
		/// Copies howMany bytes starting at from into a new array. Both callers pass the whole
		/// array, so an empty input gives an empty result.
		/// </summary>
		private static byte[] ConvertWorker(byte[] data, int from, int howMany)
		{
			var result = new byte[howMany];

			Buffer.BlockCopy(data, from, result, 0, howMany);

			return result;
		}
	}
}
