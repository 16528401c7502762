namespace Cognex.Telvaren.Serialization
{
	/// <summary>
	/// A class interface that represents a NodeId.
	/// </summary>
	public interface ITelvarenNodeId
	{
		int NamespaceIndex { get; }
		string NamespaceUri { get; }
		TelvarenNodeIdentifierType IdentifierType { get; }
		/// <summary>
		/// Only meaningful when IdentifierType is Numeric; StringValue applies to the string-like
		/// types.
		/// </summary>
		int NumericValue { get; }
		string StringValue { get; }
	}
}
