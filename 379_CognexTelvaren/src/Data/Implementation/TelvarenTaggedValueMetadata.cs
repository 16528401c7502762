/*
 * Extends a tagged value with descriptive metadata: stability, category, attributes, min and max,
 * a match string and a format description. Both constructors pass an empty options array, and
 * apart from stability and category every property stays at its default until set.
 */
namespace Cognex.Telvaren.Data.Implementation
{
	public class TelvarenTaggedValueMetadata<T> : TelvarenTaggedValue<T>, ITelvarenTaggedValueMetadata<T>
	{
		/// <summary>
		/// A tagged value with default metadata 
		/// </summary>
		public TelvarenTaggedValueMetadata(long id, string browseName) : base(id, new string[] { }, browseName)
		{
			// Category stays null here, so callers must allow for a missing category.
			Stability = TelvarenStabilityType.Advisory;
		}

		public TelvarenTaggedValueMetadata(long id, string browseName, string category, TelvarenStabilityType stability) : base(id, new string[] { }, browseName)
		{
			// Attributes, Min, Max, Match and FormatDescription are not set here, leaving them
			// null or zero.
			Category = category;
			Stability = stability;
		}

		public TelvarenStabilityType Stability { get; set; }

		public string Category { get; set; }

		public ITelvarenDynamicValue[] Attributes { get; set; }

		public int Min { get; set; }

		public int Max { get; set; }

		public string Match { get; set; }

		public string FormatDescription { get; set; }
	}


}
