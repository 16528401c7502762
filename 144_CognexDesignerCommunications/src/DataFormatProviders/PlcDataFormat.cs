namespace Cognex.Designer.Communications.DataFormatProviders
{
	/// <summary>
	/// Provides basic implementation for managed PLC data format. This class is abstract, however it does not provide a public constructor, since we may want to add properties later.
	/// </summary>
	/// <typeparam name="TGeneratedPinType"> Type of the generated pin. </typeparam>
	/// <typeparam name="TUiDataType">       The type of the ui data type. </typeparam>
	/// <seealso cref="Cognex.Designer.Communications.DataFormatProviders.SimplePlcDataFormat{TUiDataType}" />
	public abstract class PlcDataFormat<TGeneratedPinType, TUiDataType> : SimplePlcDataFormat<TUiDataType>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PlcDataFormat{TGeneratedPinType,TUiDataType}" /> class.
		/// </summary>
		/// 
		/// <param name="id">           The identifier. </param>
		/// <param name="plcTypeName">  . </param>
		protected PlcDataFormat(string id, string plcTypeName) : base(id, plcTypeName)
		{
		}

		/// <summary>
		/// Gets the type of the pin that will be created beyond this data format using code generation.
		/// </summary>
		/// 
		/// <value> . </value>
		public override System.Type GeneratedPinType => typeof(TGeneratedPinType);
	}
}
