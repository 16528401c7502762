/*
 * Data-contract record identifying one source graphic by block path, full path, pin key, index and
 * record key.
 */
using System;
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Internal.Blocks.GraphicsConsolidation
{
	[DataContract(Name = "MergeGraphicsSourceGraphic")]
	public class MergeGraphicsSourceGraphic
	{
		[DataMember]
		public string BlockPath { get; set; }

		[DataMember]
		public int Index { get; set; }

		[DataMember]
		public string Path { get; set; }

		[DataMember]
		public string PinKey { get; set; }

		/// <summary>
		/// Serialized under this contract name, not the property name; changing it would leave
		/// saved values unread.
		/// </summary>
		[DataMember(Name = "VisionProToolBlockRecordSafeName")]
		public string GraphicRecordKey { get; set; }
	}
}
