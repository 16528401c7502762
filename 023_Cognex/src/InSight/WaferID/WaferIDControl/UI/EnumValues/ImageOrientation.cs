using Cognex.InSight.WaferID.WaferIDControl.Utility;
using R = Cognex.InSight.WaferID.WaferIDControl.Resources;

namespace Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues
{
	/// <summary>
	/// A class that holds all of the possible Orientation values for OCRs and Data Matrix codes.
	/// </summary>
	public sealed class ImageOrientation
	{
		/// <summary>
		/// The private constructor means no instances; only the static items are used.
		/// </summary>
		private ImageOrientation() { }

		/// <summary>
		/// Must precede the items so that each one gets this class's type number and not zero.
		/// </summary>
		private static readonly int type = EnumerationItem.NextType;

		/// <summary>
		/// The list of all of the enumeration values.
		/// </summary>
		public static ROEnumerationItemCollection Items
		{
			// Holds the four orientations, numbered 0 to 3. DefaultValue is excluded so Normal is
			// not listed twice.
			get { return items; }
		}

		/// <summary>
		/// Indicates Orientation normal.
		/// </summary>
		public static readonly EnumerationItem Normal = new EnumerationItem(0, R.Strings.OrientationNormal(), type);

		/// <summary>
		/// Orientation mirrored horizontally.
		/// </summary>
		public static readonly EnumerationItem MirroredHorizontally = new EnumerationItem(1, R.Strings.OrientationMirroredHorizontally(), type);

		/// <summary>
		/// Orientation flipped vertically.
		/// </summary>
		public static readonly EnumerationItem FlippedVertically = new EnumerationItem(2, R.Strings.OrientationFlippedVertically(), type);

		/// <summary>
		/// Orientation rotated 180 degrees.
		/// </summary>
		public static readonly EnumerationItem Rotated180Degrees = new EnumerationItem(3, R.Strings.OrientationRotated180Degrees(), type);

		/// <summary>
		/// The default value. 
		/// </summary>
		[EnumerationItemExclude]
		public static readonly EnumerationItem DefaultValue = Normal;

		/// <summary>
		/// Must stay the last field, because static initializers run top to bottom and later items
		/// would still be null here.
		/// </summary>
		private static ROEnumerationItemCollection items = EnumerationItem.GetItems(typeof(ImageOrientation));
	}
}
