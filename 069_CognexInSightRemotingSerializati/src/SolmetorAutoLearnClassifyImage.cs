/*
 * Describes a classified image: the base image type plus a label, a prediction and a confidence,
 * each read from JSON as text.
 */
using Newtonsoft.Json;

namespace Cognex.InSight.Remoting.Serialization
{
	[SolmetorSerializable(JsonName = "AutoLearnClassifyImageObject")]
	public class SolmetorAutoLearnClassifyImage : SolmetorCogImage
	{
		[JsonProperty("label")]
		public string Label { get; set; }

		[JsonProperty("prediction")]
		public string Prediction { get; set; }

		[JsonProperty("confidence")]
		public string Confidence { get; set; }
	}


}
