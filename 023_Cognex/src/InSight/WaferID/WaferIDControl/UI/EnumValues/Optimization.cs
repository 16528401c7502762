using Cognex.InSight.WaferID.WaferIDControl.Utility;
using R = Cognex.Telvaren.WaferID.LocalStrings;

namespace Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues
{
	/// <summary>
	/// A class that holds all of the possible optimization values.
	/// </summary>
	public sealed class Optimization
	{
		/// <summary>
		/// The private constructor means no instances; only the static items are used.
		/// </summary>
		private Optimization() { }

		/// <summary>
		/// Must precede the items so that they carry this class's type number.
		/// </summary>
		private static readonly int type = EnumerationItem.NextType;

		/// <summary>
		/// The list of all of the enumeration values.
		/// </summary>
		public static ROEnumerationItemCollection Items
		{
			// Unlike the other option lists, this one takes its display text from the LocalStrings
			// properties Mode0 and Mode1.
			get { return items; }
		}

		/// <summary>
		/// The speed mode.
		/// </summary>
		public static readonly EnumerationItem Speed = new EnumerationItem(0, R.Mode0, type);

		/// <summary>
		/// The reliability mode.
		/// </summary>
		public static readonly EnumerationItem Reliability = new EnumerationItem(1, R.Mode1, type);

		/// <summary>
		/// The default value
		/// </summary>
		[EnumerationItemExclude]
		public static readonly EnumerationItem DefaultValue = Speed;

		/// <summary>
		/// Must stay the last field; static initializers run in order, so later items would still
		/// be null here.
		/// </summary>
		private static ROEnumerationItemCollection items = EnumerationItem.GetItems(typeof(Optimization));
	}
}
