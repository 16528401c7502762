/*
 * Data-contract record identifying a source image by its block's path, its own path and its pin
 * key.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Internal.Blocks.GraphicsConsolidation
{
	[DataContract(Name = "MergeGraphicsSourceImage")]
	public class MergeGraphicsSourceImage
	{
		[DataMember]
		public string BlockPath { get; set; }

		[DataMember]
		public string Path { get; set; }

		[DataMember]
		public string PinKey { get; set; }
	}
}
