/*
 * Serializable blur effect settings holding just the blur radius as a double.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.Internal.AdvEffects
{
	[DataContract]
	public class AdvBlurEffect
	{
		[DataMember(Order = 1)]
		public double BlurRadius { get; set; }
	}
}
