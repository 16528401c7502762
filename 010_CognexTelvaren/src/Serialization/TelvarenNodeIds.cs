namespace Cognex.Telvaren.Serialization
{
	/// <summary>
	/// A table of built-in TELVAREN defined data type identifiers.
	/// </summary>
	public enum TelvarenNodeIds
	{
		/// <summary>
		/// Built-in type ids begin at 1000.
		/// </summary>
		TelvarenVector2F = 1000,
		TelvarenRectangleF = 1001,
		TelvarenVector2 = 1002,
		TelvarenRectangle = 1003,
		TelvarenThickness = 1004
	}
}
