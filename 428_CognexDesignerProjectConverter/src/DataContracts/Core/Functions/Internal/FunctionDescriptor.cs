/*
 * Serializable description of a function: its name, a type name and its argument descriptors.
 */
namespace Cognex.Designer.ProjectConverter.DataContracts.Core.Functions.Internal
{
	using Cognex.Designer.ProjectConverter.DataContracts.Core.Functions;
	using System.Runtime.Serialization;
	
	[DataContract]
	public class FunctionDescriptor
	{
		[DataMember(Order=1)]
		public string Name { get; set; }

		[DataMember(Order=2)]
		public ArgumentDescriptor[] Arguments { get; set; }

		[DataMember(Order=2)]
		public string TypeName { get; set; }

		public FunctionDescriptor()
		{
			// A new instance starts with an empty argument array rather than null, so it can be
			// enumerated directly.
			Arguments = new ArgumentDescriptor[0];
		}
	}
}
