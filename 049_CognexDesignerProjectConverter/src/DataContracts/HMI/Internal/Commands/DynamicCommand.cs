/*
 * A serializable command record pairing a trigger and a target string with parameter values kept
 * as a DataStateDictionary.
 */
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.Internal.Commands
{
	[DataContract]
	public class DynamicCommand
	{
		[DataMember(Order = 1)]
		public string Trigger { get; set; }

		[DataMember(Order = 2)]
		public string Target { get; set; }

		[DataMember(Order = 3)]
		public DataStateDictionary ParameterValues { get; set; }
	}
}
