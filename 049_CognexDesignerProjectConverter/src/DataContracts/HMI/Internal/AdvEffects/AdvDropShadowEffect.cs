/*
 * Serializable drop-shadow settings: blur radius, color, direction and depth, written in that
 * order.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.Internal.AdvEffects
{
	[DataContract]
	public class AdvDropShadowEffect
	{
		[DataMember(Order = 1)]
		public double BlurRadius { get; set; }

		/// <summary>
		/// JSON stores the Argb color under the key "Color".
		/// </summary>
		[DataMember(Order = 2)]
		[JsonProperty("Color")]
		public Argb ColorSerialized { get; set; }

		[DataMember(Order = 3)]
		public double Direction { get; set; }

		[DataMember(Order = 4)]
		public double ShadowDepth { get; set; }
	}
}
