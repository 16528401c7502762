/*
 * Data contract holding the radius of an advanced blur effect.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.Internal.AdvEffects {

	[DataContract]
	public class AdvBlurEffect {

		[DataMember(Order = 1)]
		public double BlurRadius { get; set; }
	}
}
