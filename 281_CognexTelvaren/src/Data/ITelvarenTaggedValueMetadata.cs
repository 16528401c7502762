namespace Cognex.Telvaren.Data
{

	/// <summary>
	/// A read-only interface for the data described within a Tagged Value
	/// </summary>
	public interface ITelvarenTaggedValueMetadata: ITelvarenTaggedValue
	{
		/// <summary>
		/// How often the data value is expected to change. Constant, Stable, Transient
		/// </summary>
		TelvarenStabilityType Stability {get;}

		/// <summary>
		/// the data type of the tagged value. Bool, Int, String, Float, Enumeration, 
		/// NameValue, Enumeration, BoundIntegerRange
		/// </summary>
		string Category {get;}

		/// <summary>
		/// Get access to all the unique attributes this tagged value has.
		/// These attributes are outside the properties of all TelvarenTaggedValues.
		/// </summary>
		ITelvarenDynamicValue[] Attributes {get;}

		/// <summary>
		/// Some data types, like numeric types have a Max and a Min value
		/// </summary>
		int Min {get;}

		/// <summary>
		/// Some data types, like numeric types have a Max and a Min value
		/// </summary>
		int Max {get;}

		/// <summary>
		/// For regular expression data types, this announces what the applicable 
		/// expression is so that it can be pre-verified  before transmission
		/// </summary>
		string Match {get;}

		/// <summary>
		/// A human readable description of the format the data is in, available so 
		/// that the pre-formatted regular expression can be displayed in the UIHints
		/// instead of jsut the regular expresion.
		/// </summary>
		string FormatDescription {get;}
	}
}
