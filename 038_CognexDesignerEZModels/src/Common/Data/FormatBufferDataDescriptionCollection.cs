using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Cognex.Designer.EZ.Common.Data
{
	/// <summary>
	/// The ordered tokens of an output buffer that a communication model sends.
	/// </summary>
	[CollectionDataContract(Name = "FormatBufferDataDescriptionCollection")]
	public class FormatBufferDataDescriptionCollection : Collection<FormatBufferDataDescription>
	{
	}
}
