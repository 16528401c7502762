using System.Runtime.Serialization;
using Cognex.Designer.EZ.Models.Terminals;

namespace Cognex.Designer.EZ.Common.Data
{
	/// <summary>
	/// One token of an output buffer: the tool output it writes, or null once that link is cut.
	/// </summary>
	[DataContract(Name = "FormatBufferDataDescription")]
	public class FormatBufferDataDescription
	{
		public IOutputTerminal Terminal { get; set; }
	}
}
