/*
 * Data contract for a drop shadow effect, holding its blur radius, ARGB color, direction and
 * shadow depth in that member order.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.Internal.AdvEffects {

	[DataContract]
	public class AdvDropShadowEffect {

		[DataMember(Order = 1)]
		public double BlurRadius { get; set; }

		[DataMember(Order = 2)]
		[JsonProperty("Color")]
		public Argb ColorSerialized { get; set; }

		[DataMember(Order = 3)]
		public double Direction { get; set; }

		[DataMember(Order = 4)]
		public double ShadowDepth { get; set; }

	}

}
