using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Cognex.Designer.Sequences
{
	/// <summary>
	/// Stores a Pin's Value, Name, and Data Type
	/// </summary>
	/// <remarks>
	/// Used to transmit execution data along the pipeline and over remote connections.
	/// </remarks>
	[DataContractAttribute(Name = "PinResult")]
	public class PinResult
	{

		//--------------------------------------------------------
		//   PROPERTIES
		//--------------------------------------------------------
		[DataMember]
		public string Name { get; set; }
		/// <summary>
		/// Carried as a string rather than a Type so the result can be sent to remote viewers.
		/// </summary>
		[DataMember]
		public string PinType { get; set; }
		/// <summary>
		/// Typed as object, so the serializer must be able to handle whatever the pin holds.
		/// </summary>
		[DataMember]
		public object Value { get; set; }
	}
}
