using Cognex.InSight.WaferID.WaferIDControl.Utility;
using R = Cognex.InSight.WaferID.WaferIDControl.Resources;

namespace Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues
{
	/// <summary>
	/// A class that holds all of the possible Mark values.
	/// </summary>
	public sealed class Mark
	{
		/// <summary>
		/// The private constructor means no instances; only the static items are used.
		/// </summary>
		private Mark() { }

		/// <summary>
		/// Must precede every item so that each is built with this class's type number.
		/// </summary>
		private static readonly int type = EnumerationItem.NextType;

		/// <summary>
		/// A list of all of the valid EnumerationItems for marks.
		/// </summary>
		public static ROEnumerationItemCollection Items
		{
			// Holds every mark item, numbered 0 to 12 with no item for 3. DefaultValue is excluded
			// so CharsSemi appears once.
			get { return items; }
		}

		/// <summary>
		/// A list of all of the 2D bar code types.
		/// </summary>
		public static ROEnumerationItemCollection TwoDItems
		{
			// Holds only T7. DataMatrix and QRCode are in TwoDDMItems instead.
			get { return twoDItems; }
		}

		/// <summary>
		/// A list of all of the bar code types.
		/// </summary>
		public static ROEnumerationItemCollection BarCodeItems
		{
			get { return barCodeItems; }
		}

		/// <summary>
		/// A list of all of the OCRs.
		/// </summary>
		public static ROEnumerationItemCollection OcrItems
		{
			get { return ocrItems; }
		}

		/// <summary>
		/// A list of all of the 2D DataMatrix and QRCode types.
		/// </summary>
		public static ROEnumerationItemCollection TwoDDMItems
		{
			// Holds DataMatrix and QRCode but not T7, even though T7 shows the DataMatrix text.
			get { return twoDDMItems; }
		}

		/// <summary>
		/// Whether the mark type has associated graphics.
		/// </summary>
		/// <param name="mark">Mark to test.</param>
		/// <returns>True if the mark has or may have associated graphics, false if the mark has absolutely no associated graphics.</returns>
		public static bool HasAssociatedGraphics(EnumerationItem mark)
		{
			// True only for the six Chars items. SEMI_M1_15 is in OcrItems but returns false here,
			// as do all barcode and 2D marks.
			return mark == CharsSemi || mark == CharsIbm || mark == CharsTriple || mark == CharsOcra || mark == CharsCharter || mark == CharsCanon;
		}

		/// <summary>
		/// T7 2D DataMatrix mark type.
		/// </summary>
		public static readonly EnumerationItem T7 = new EnumerationItem(0, R.Strings.MarkDataMatrix(), type);

		/// <summary>
		/// Bar code 4:12 mark type.
		/// </summary>
		public static readonly EnumerationItem BarcodeBarcode412 = new EnumerationItem(1, R.Strings.MarkBarcodeBarcode412(), type);

		/// <summary>
		/// IBM 4:12 bar code mark type.
		/// </summary>
		public static readonly EnumerationItem BarcodeIbm412 = new EnumerationItem(2, R.Strings.MarkBarcodeIbm412(), type);

		/// <summary>
		/// SEMI OCR mark type.
		/// </summary>
		public static readonly EnumerationItem CharsSemi = new EnumerationItem(4, R.Strings.MarkCharsSemi(), type);

		/// <summary>
		/// IBM OCR mark type.
		/// </summary>
		public static readonly EnumerationItem CharsIbm = new EnumerationItem(5, R.Strings.MarkCharsIbm(), type);

		/// <summary>
		/// Triple-line OCR mark type.
		/// </summary>
		public static readonly EnumerationItem CharsTriple = new EnumerationItem(6, R.Strings.MarkCharsTriple(), type);

		/// <summary>
		/// OCRA OCR mark type.
		/// </summary>
		public static readonly EnumerationItem CharsOcra = new EnumerationItem(7, R.Strings.MarkCharsOcra(), type);

		/// <summary>
		/// New 2DDataMatrix mark type.
		/// </summary>
		public static readonly EnumerationItem DataMatrix = new EnumerationItem(8,R.Strings.Mark2DDataMatrix(),type);

		/// <summary>
		/// Charter OCR mark type.
		/// </summary>
		public static readonly EnumerationItem CharsCharter = new EnumerationItem(9, R.Strings.MarkCharsCharter(), type);

		/// <summary>
		/// QR code mark type.
		/// </summary>
		public static readonly EnumerationItem QRCode = new EnumerationItem(10,R.Strings.MarkQRCode(),type);

		/// <summary>
		/// SEMI M1.15 type.
		/// </summary>
		public static readonly EnumerationItem SEMI_M1_15 = new EnumerationItem(11, R.Strings.MarkSemiM1_15(), type);

		/// <summary>
		/// Canon mark type.
		/// </summary>
		public static readonly EnumerationItem CharsCanon = new EnumerationItem(12, R.Strings.MarkCharsCanon(), type);

		/// <summary>
		/// The default enumeration item.
		/// </summary>
		[EnumerationItemExclude]
		public static readonly EnumerationItem DefaultValue = CharsSemi;

		/// <summary>
		/// Must stay after every item declaration. Static fields are set in textual order, so items
		/// declared later would be null when the lists are built.
		/// </summary>
		private static ROEnumerationItemCollection items = EnumerationItem.GetItems(typeof(Mark));
		/// <summary>
		/// The four subset lists below are built from fields already set above. Moving any of them
		/// above an item it names would put a null in the list.
		/// </summary>
		private static ROEnumerationItemCollection twoDItems = new ROEnumerationItemCollection(new EnumerationItem[]{T7});
		private static ROEnumerationItemCollection barCodeItems = new ROEnumerationItemCollection(new EnumerationItem[]{BarcodeBarcode412, BarcodeIbm412});
		private static ROEnumerationItemCollection ocrItems = new ROEnumerationItemCollection(new EnumerationItem[]{SEMI_M1_15, CharsSemi, CharsIbm, CharsTriple, CharsOcra, CharsCharter, CharsCanon});
		private static ROEnumerationItemCollection twoDDMItems = new ROEnumerationItemCollection(new EnumerationItem[]{DataMatrix, QRCode});
	}
}
