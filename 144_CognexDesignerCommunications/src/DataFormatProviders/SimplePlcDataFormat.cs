namespace Cognex.Designer.Communications.DataFormatProviders
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Provides basic implementation for managed communications data format.
	/// </summary>
	/// <typeparam name="TDataType"> The type of the data type. </typeparam>
	/// <seealso cref="Cognex.Designer.Communications.DataFormatProviders.IPlcDataFormat" />
	public abstract class SimplePlcDataFormat<TDataType> : IPlcDataFormat
	{
		/// <summary>
		/// Fixed-size formats report Marshal.SizeOf of TDataType as DefaultByteLengthInPlc, for
		/// example 4 for int and 8 for double. Bool marshals as 4, which is why BitDataFromat
		/// overrides it to 1. Length-editable formats report 0. Because LengthEditable is checked
		/// first, Marshal.SizeOf is never reached for byte[], which it would reject.
		/// </summary>
		private string _id;
		/// <summary>
		/// Set only by the constructor through the private setter, so neither the name nor Id
		/// changes after construction. Id is the key DataFormatProvider registers the format under.
		/// </summary>
		private string _plcTypeName;

		/// <summary>
		/// Initializes a new instance of the <see cref="SimplePlcDataFormat{TDataType}" /> class.
		/// </summary>
		/// 
		/// <param name="id">           The identifier. </param>
		/// <param name="plcTypeName">  Name of the PLC type. </param>
		protected SimplePlcDataFormat(string id, string plcTypeName)
		{
			// Unless overridden, the bitAddress overloads ignore the address and call the plain
			// conversions. VerifyDataBounds accepts every value.
			_id = id;
			// A null id is kept as is and would make DataFormatProvider.Add throw when the format
			// is registered.
			PlcTypeName = plcTypeName;
		}

		/// <summary>
		/// Gets the name of the PLC type.
		/// </summary>
		/// 
		/// <value> . </value>
		public string PlcTypeName
		{
			get => _plcTypeName;
			private set => _plcTypeName = value;
		}

		/// <summary>
		/// Gets the type of the pin that will be created beyond this data format using code generation.
		/// </summary>
		/// 
		/// <value> . </value>
		public virtual Type GeneratedPinType => typeof(TDataType);

		/// <summary>
		/// Gets the type of the data on UI level.
		/// </summary>
		/// 
		/// <value> The type of the user interface. </value>
		public virtual Type UiType => typeof(TDataType);

		/// <summary>
		/// Gets the type of the editor identifier.
		/// </summary>
		/// 
		/// <value> The editor identifier. </value>
		public virtual string TypeEditorId => string.Empty;

		/// <summary>
		/// Gets the default length of the byte in PLC.
		/// </summary>
		/// 
		/// <value> The default length of the byte in PLC. </value>
		public virtual int DefaultByteLengthInPlc =>
			LengthEditable ? 0 : Marshal.SizeOf(typeof(TDataType));

		/// <summary>
		/// Gets a value indicating whether bit address can be specified in UI.
		/// </summary>
		/// 
		/// <value> <c>true</c> if bit address can be specified in UI; otherwise, <c>false</c>. </value>
		public virtual bool BitAddressEditable => false;

		/// <summary>
		/// Gets a value indicating whether this data format has variable length (as opposed to fixed size type like <see
		///  cref="BitDataFromat" /> ).
		/// </summary>
		/// 
		/// <value> <c>true</c> if length editable; otherwise, <c>false</c>. </value>
		public virtual bool LengthEditable => false;

		/// <summary>
		/// Gets a value indicating whether in UI this type can only be a target of an idref connection.
		/// </summary>
		/// 
		/// <value> <c>true</c> if editable in UI; otherwise, <c>false</c>. </value>
		public virtual bool EditableInUI => true;

		/// <summary>
		/// Gets a value indicating whether gets whether null is a valid value for this format.
		/// </summary>
		/// 
		/// <value> <c>true</c> if this format allows null values; otherwise, <c>false</c>. </value>
		public virtual bool IsNullAccepted => false;

		/// <summary>
		/// Gets a value indicating whether get whether this format applies endianness.
		/// </summary>
		/// 
		/// <value> <c>true</c> if this format applies endianness; otherwise, <c>false</c>. </value>
		public virtual bool EndiannessApplied => true;

		/// <summary>
		/// Gets a value indicating whether get whether this format applies byte-swapping.
		/// </summary>
		/// 
		/// <value> <c>true</c> if this format applies byte-swapping; otherwise, <c>false</c>. </value>
		public virtual bool ByteSwappingApplied => true;

		/// <summary>
		/// Gets a value indicating whether data format conversion is lossless. <c>false</c> if converting from UI format
		/// causes truncation and other changes on UI level.
		/// </summary>
		/// 
		/// <value> <c>true</c> if this format is lossless conversion; otherwise, <c>false</c>. </value>
		public virtual bool IsConversionLossless => true;

		/// <summary>
		/// Gets the format identifier.
		/// </summary>
		/// 
		/// <value> The format identifier. </value>
		public string Id => _id;

		/// <summary>
		/// Converts to byte array.
		/// </summary>
		/// 
		/// <param name="value">    The value. </param>
		/// 
		/// <returns> . </returns>
		public abstract byte[] ConvertToByteArray(object value);

		/// <summary>
		/// Reads from byte array.
		/// </summary>
		/// 
		/// <param name="value"> The value. </param>
		/// 
		/// <returns> . </returns>
		public abstract object ReadFromByteArray(byte[] value);

		/// <summary>
		/// Converts to byte array.
		/// </summary>
		/// 
		/// <param name="value">      The value. </param>
		/// <param name="bitAddress"> The bit address. </param>
		/// 
		/// <returns> . </returns>
		public virtual byte[] ConvertToByteArray(object value, int bitAddress) => ConvertToByteArray(value);

		/// <summary>
		/// Reads from byte array.
		/// </summary>
		/// 
		/// <param name="value">      The value. </param>
		/// <param name="bitAddress"> The bit address. </param>
		/// 
		/// <returns> . </returns>
		public virtual object ReadFromByteArray(byte[] value, int bitAddress) => ReadFromByteArray(value);

		/// <summary>
		/// Verifies the data bounds. Throws exception if out of bounds.
		/// </summary>
		/// 
		/// <param name="valueToSet"> The value to set. </param>
		public virtual void VerifyDataBounds(object valueToSet)
		{
		}
	}
}
