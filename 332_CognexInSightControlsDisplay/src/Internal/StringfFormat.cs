using System;
using System.Collections;
using System.Text;

// Disable documentation warnings
#pragma warning disable 1591

namespace Cognex.InSight.Controls.Display.Internal {
	/// <summary>
	/// The field width policies available. These dictate whether the field is
	/// left aligned or right aligned. Right aligned fields can have the added
	/// option of the padding character being a 0 instead of a space.
	/// </summary>
	/// <seealso cref="StringfFormat.Pad"/>
	public enum StringfPad {

		/// <summary>
		/// If the converted value is longer than the field width it is not
		/// truncated. If it is shorter then it is right aligned, having any
		/// extra space ahead of it in the field filled with spaces.
		/// </summary>
		LeadingSpaces,
		/// <summary>
		/// If the converted value is longer than the field width it is not
		/// truncated. If it is shorter then it is left aligned, having any
		/// extra space after it in the field filled with spaces.
		/// </summary>
		TrailingSpaces,
		/// <summary>
		/// If the converted value is longer than the field width it is not
		/// truncated. If it is shorter then it is right aligned, having any
		/// extra space ahead of it in the field filled with zeros.
		/// </summary>
		LeadingZeros
	}

	/// <summary>
	/// The StringfFormat class parses and manipulates the format strings
	/// used by the Stringf format type.
	/// </summary>
	/// <remarks>
	/// <para>
	/// The format string must follow the printf() conventions.
	/// </para>
	/// <para>
	/// A format string definition starts with '%', followed by an
	/// optional field width definition, followed by an optional decimal
	/// point followed by a precision specifier, and ending in a 
	/// character from the set [duxXofecs]. "%%" inserts a literal '%'.
	/// </para>
	/// <para>
	/// The Field Width specifier defines the width of the output field
	/// for the value. If the value takes less space than this then the
	/// output is padded with whitespace (on the left or the right); if
	/// the value takes more space than this then the value is NOT 
	/// truncated.
	/// </para>
	/// <para>
	/// The Precision specifier defines the number of decimal points to
	/// display for floating point number conversions.
	/// </para>
	/// </remarks>
	public class StringfFormat {



		/// <summary>
		/// Create a new instance of the StringfFormat class.
		/// </summary>
		internal StringfFormat() {
			// Builds the format text from the field defaults, so Format is never null even before
			// any property is set.
			UpdateFormat();
		}

		/// <summary>
		/// Locates and parses the formats in the format string "fmt".
		/// </summary>
		/// <remarks>For each valid format in fmt, a StringfFormat is created
		/// and added to the formats array, and the format is replaced in the
		/// returned string by a "{n}" placeholder, where n is its index in
		/// that array. Invalid formats are copied unchanged.</remarks>
		/// <param name="fmt">Lead-in string containing string substitution format
		/// data.</param>
		/// <param name="formats">Array of format elements.</param>
		/// <returns>The format string with each parsed format replaced by its
		/// placeholder.</returns>
		public static string ParseFormats(string fmt, out StringfFormat[] formats) {

			// Parser state; the flag, width and precision values are reset at each '%' so nothing
			// carries over from the previous format.
			ArrayList newFormats = new ArrayList();
			char[] charArr = fmt.ToCharArray();
			StringBuilder newFormat = new StringBuilder();
			int start = 0;
			bool leftAlign = false;
			bool padWithZeros = false;
			int fieldWidth = -1;
			int decimalPlaces = -1;
			// States advance from flags to width to precision; any character that is none of these
			// ends the format and is looked up as the type character.
			StringfParseState state = StringfParseState.FindPercentSign;

			for (int i = 0; i < charArr.Length; i += 1) {
				char ch = charArr[i];
				switch (state) {

					case StringfParseState.FindPercentSign:{
						if (ch == '%') {
							leftAlign = false;
							padWithZeros = false;
							fieldWidth = -1;
							decimalPlaces = -1;
							// Remembers where the format began so an unrecognised format can be
							// copied through unchanged.
							start = i;
							state = StringfParseState.FindFlag;
						}
						else {
							newFormat.Append(ch);
						}

						break;
					}

					case StringfParseState.FindFlag:{
						// chars [+ ' ' #] are ignored
						if (ch == '-') {
							leftAlign = true;
							state = StringfParseState.FindWidth0;
						}
						else if (ch == '+') {
							state = StringfParseState.FindWidth0;
						}
						else if (ch == ' ') {
							state = StringfParseState.FindWidth0;
						}
						else if (ch == '#') {
							state = StringfParseState.FindWidth0;
						}
						else if (ch == '%') {
							// "%%" produces a single literal '%' and no entry in formats.
							state = StringfParseState.FindPercentSign;
							newFormat.Append(ch);
						}
						else if (ch == '0') {
							// A '0' here sets zero padding but keeps the state, so "%00d" is
							// accepted and repeated zeros change nothing.
							padWithZeros = true;
						}
						else if (ch == '.') {
							// A '.' with no digits after it means precision 0, for example "%.f"
							// gives 0 decimal places.
							decimalPlaces = 0;
							state = StringfParseState.FindPrecision;
						}
						else if (Char.IsDigit(ch)) {
							// The first nonzero digit starts the width; the '0' branch above comes
							// first so a leading zero is read as the pad flag and not as part of
							// the width.
							fieldWidth = ch - '0';
							state = StringfParseState.FindWidth;
						}
						else {
							// A failed lookup returns null and the whole "%..." text up to this
							// character is copied as-is.
							StringfFormat parsedFormat = GetFormat(ch, leftAlign, padWithZeros, 
								fieldWidth, decimalPlaces);
							if (parsedFormat != null) {
								newFormats.Add(parsedFormat);
								// The doubled braces give a literal "{n}", where n is the index of
								// the format just added, for example "{0}" for the first.
								newFormat.Append(
									String.Format("{{{0}}}", newFormats.Count - 1));
							}
							else {

								newFormat.Append(fmt.Substring(start,
									i - start + 1));
							}
							state = StringfParseState.FindPercentSign;
						}
						break;
					}

					case StringfParseState.FindWidth0:{
						if (ch == '0') {
							padWithZeros = true;
						}
						else if (Char.IsDigit(ch)) {
							fieldWidth = ch - '0';
							state = StringfParseState.FindWidth;
						}
						else {
							StringfFormat parsedFormat = GetFormat(ch, leftAlign, padWithZeros, 
								fieldWidth, decimalPlaces);
							if (parsedFormat != null) {
								newFormats.Add(parsedFormat);
								newFormat.Append(
									String.Format("{{{0}}}", newFormats.Count - 1));
							}
							else {

								newFormat.Append(fmt.Substring(start,
									i - start + 1));
							}
							state = StringfParseState.FindPercentSign;
						}
						break;
					}

					case StringfParseState.FindWidth: {
						if (Char.IsDigit(ch)) {
							// Width digits accumulate in base 10, for example "%12d" gives 1 and
							// then 12; there is no upper bound or overflow check.
							fieldWidth = fieldWidth * 10 + (ch - '0');
						}
						else if (ch == '.') {
							decimalPlaces = 0;
							state = StringfParseState.FindPrecision;
						}
						else {
							StringfFormat parsedFormat = GetFormat(ch, leftAlign, padWithZeros, 
								fieldWidth, decimalPlaces);
							if (parsedFormat != null) {
								newFormats.Add(parsedFormat);
								newFormat.Append(
									String.Format("{{{0}}}", newFormats.Count - 1));
							}
							else {

								newFormat.Append(fmt.Substring(start,
									i - start + 1));
							}
							state = StringfParseState.FindPercentSign;
						}
						break;
					}

					case StringfParseState.FindPrecision: {
						if (Char.IsDigit(ch)) {
							// Precision accumulates the same way; DecimalPlaces later clamps it to
							// the range 0 to 8.
							decimalPlaces = decimalPlaces * 10 + (ch - '0');
						}
						else {
							StringfFormat parsedFormat = GetFormat(ch, leftAlign, padWithZeros, 
								fieldWidth, decimalPlaces);
							if (parsedFormat != null) {
								newFormats.Add(parsedFormat);
								newFormat.Append(
									String.Format("{{{0}}}", newFormats.Count - 1));
							}
							else {

								newFormat.Append(fmt.Substring(start,
									i - start + 1));
							}
							state = StringfParseState.FindPercentSign;
						}
						break;
					}

				}
			}

			// A format still open when the string ends, for example a trailing "%5", is dropped:
			// it is neither added nor copied to the output.
			formats = (StringfFormat[])newFormats.ToArray(typeof(StringfFormat));
			return newFormat.ToString();
		}

		/// <summary>
		/// Maps a type character and the parsed flags to a new StringfFormat, or returns null when
		/// the character is not one of [duxXofecs].
		/// </summary>
		private static StringfFormat GetFormat(char ch, bool leftAlign, bool padWithZeros, 
			int fieldWidth, int decimalPlaces) 
		{

			StringfFormat format = null;
			StringfDataType formatType = StringfDataType.FloatingPoint;
			bool validFormat = true;
			switch (ch) {
				case 'd': {
					formatType = StringfDataType.Integer;
					break;
				}
				case 'u': {
					formatType = StringfDataType.UnsignedInteger;
					break;
				}
				case 'x': {
					formatType = StringfDataType.IntegerHexLowerCase;
					break;
				}
				case 'X': {
					formatType = StringfDataType.IntegerHexUpperCase;
					break;
				}
				case 'o': {
					formatType = StringfDataType.IntegerOctal;
					break;
				}
				case 'f': {
					formatType = StringfDataType.FloatingPoint;
					break;
				}
				case 'e': {
					formatType = StringfDataType.ScientificNotation;
					break;
				}
				case 'c': {
					formatType = StringfDataType.Character;
					break;
				}
				case 's': {
					formatType = StringfDataType.String;
					break;
				}
				default: {
					validFormat = false;
					break;
				}
			}
			if (validFormat) {
				format = new StringfFormat();
				// Width 0 or unset (-1) leaves FixedWidth false, so the pad flags only matter
				// together with a width. '-' takes priority over '0'.
				if (fieldWidth > 0) {
					format.FixedWidth = true;
					format.FieldWidth = fieldWidth;
					if (leftAlign) {
						format.Pad = StringfPad.TrailingSpaces;
					}
					else if (padWithZeros) {
						format.Pad = StringfPad.LeadingZeros;
					}
					else {
						format.Pad = StringfPad.LeadingSpaces;
					}
				}
				// Precision is applied only to f and e. When none is given (-1) the default of 6
				// is kept.
				if ((formatType == StringfDataType.FloatingPoint ||
					formatType == StringfDataType.ScientificNotation) && decimalPlaces >= 0)
				{
						format.DecimalPlaces = decimalPlaces;
				}
				if (formatType == StringfDataType.String) {
					// For %s the precision becomes the maximum length; -1 (none given) is raised
					// to 0 by the MaxStringLength setter.
					format.MaxStringLength = decimalPlaces;
				}


				// DataType is set last; every setter above rebuilds Format, so this final call
				// leaves it consistent with all the settings.
				format.DataType = formatType;
			}

			return format;
		}

		/// <summary>
		/// Creates a format whose argument is the cell reference and whose type is guessed from the
		/// cell's current text.
		/// </summary>
		internal static StringfFormat FromCell(SolmetorResultSet results, SolmetorCellLocation location) {
			StringfFormat format = new StringfFormat();
			format.Arg = location.ToString(Cognex.InSight.Internal.SheetToStringOptions.Index,
				true, true);
			if (results != null) {
				Cell.SolmetorCell cell = results.Cells[location];
				if (cell != null) {
					string text = cell.Text;
					try {
						// Text that is not a number goes to the catch and becomes String. A whole
						// number such as "3.0" becomes Integer, while "3.5" becomes FloatingPoint.
						float num = float.Parse(text);
						int integerNum = (int) num;
						if (integerNum == num) {
							format.DataType = StringfDataType.Integer;
						}
						else {
							format.DataType = StringfDataType.FloatingPoint;
						}
					}
					catch {
						format.DataType = StringfDataType.String;
					}
				}
			}
			return format;
		}

		internal static StringfFormat FromElement(SolmetorResultSet results, EZBuilder.FormatElement element) {
			// The element key replaces the cell reference as the argument.
			StringfFormat format = FromCell(results, element.CellLocation);
			format.Arg = element.Key;
			return format;
		}

		private bool mFixedWidth = false;
		private StringfPad mPad;
		private StringfDataType mDataType = StringfDataType.FloatingPoint;
		private int mDecimalPlaces = 6;
		private int mMaxStringLength = -1;
		private int mFieldWidth = 8;
		private string mFormat;
		private string mArg = "0";
		private string mLabel = "Label";
		private bool mIncludeLabel = false;

		internal StringfDataType DataType {
			get {
				return mDataType;
			}
			set {
				// Each setter rebuilds Format only when the value actually changes.
				if (mDataType != value) {
					mDataType = value;
					UpdateFormat();
				}
			}
		}

		internal string DataTypeString {
			get {
				string tmp = "";
				int idx = (int) DataType;
				// Falls back to an empty string when the enum value has no display text.
				if (idx < sDataTypeStrings.Length) { tmp = sDataTypeStrings[idx]; }
				return tmp;
			}
		}

		internal int DecimalPlaces {
			get {
				return mDecimalPlaces;
			}
			set {
				if (mDecimalPlaces != value) {
					// Clamped to the range 0 to 8, for example 12 becomes 8 and -1 becomes 0. The
					// change check compares the unclamped value, so setting 12 again still
					// triggers a rebuild.
					mDecimalPlaces = Math.Max(0, Math.Min(value, 8));
					UpdateFormat();
				}
			}
		}

		public int MaxStringLength {
			get {
				return mMaxStringLength;
			}
			set {
				if (mMaxStringLength != value) {
					// Negative values are stored as 0.
					mMaxStringLength = Math.Max(0, value);
					UpdateFormat();
				}
			}
		}

		internal bool FixedWidth {
			get {
				return mFixedWidth;
			}
			set {
				if (mFixedWidth != value) {
					mFixedWidth = value;
					UpdateFormat();
				}
			}
		}

		internal int FieldWidth {
			get {
				return mFieldWidth;
			}
			set {
				if (mFieldWidth != value) {
					mFieldWidth = value;
					UpdateFormat();
				}
			}
		}

		internal StringfPad Pad {
			get {
				return mPad;
			}
			set {
				if (mPad != value) {
					mPad = value;
					UpdateFormat();
				}
			}
		}

		internal string PadString {
			get {
				string tmp = "";
				int idx = (int) Pad;
				if (idx < sPadStrings.Length) {
					tmp = sPadStrings[idx];
				}
				return tmp;
			}
		}

		public string Format {
			get { return mFormat; }
		}

		internal string Arg {
			get{ return mArg; }
			set{ mArg = value; }
		}

		public string Label {
			get{ return mLabel; }
			set{ mLabel = value; }
		}

		public bool IncludeLabel {
			get{ return mIncludeLabel; }
			set{ mIncludeLabel = value; }
		}

		private void UpdateFormat() {
			// Builds the printf text, for example a fixed width of 8 with LeadingZeros and
			// FloatingPoint with 2 decimal places gives "%08.2f".
			StringBuilder format = new StringBuilder("%");
			if (mFixedWidth) {
				switch (mPad) {
					case StringfPad.TrailingSpaces:
						format.Append('-');
						break;
					case StringfPad.LeadingZeros:
						format.Append('0');
						break;
					case StringfPad.LeadingSpaces:
						break;
				}
				format.Append(mFieldWidth);
			}

			switch (mDataType) {
				case StringfDataType.Integer:
					format.Append('d');
					break;
				case StringfDataType.UnsignedInteger:
					format.Append('u');
					break;
				case StringfDataType.IntegerHexLowerCase:
					format.Append('x');
					break;
				case StringfDataType.IntegerHexUpperCase:
					format.Append('X');
					break;
				case StringfDataType.IntegerOctal:
					format.Append('o');
					break;
				case StringfDataType.FloatingPoint:
					format.Append('.');
					format.Append(mDecimalPlaces);
					format.Append('f');
					break;
				case StringfDataType.ScientificNotation:
					format.Append('.');
					format.Append(mDecimalPlaces);
					format.Append('e');
					break;
				case StringfDataType.Character:
					format.Append('c');
					break;
				case StringfDataType.String:
					// The string length limit is written whenever one has been set.
					if (mMaxStringLength >= 0) {
						format.Append('.');
						format.Append(mMaxStringLength);
					}
					format.Append('s');
					break;
			}
			mFormat = format.ToString();
		}

		private enum StringfParseState {
			FindPercentSign,
			FindFlag,
			FindWidth0,
			FindWidth,
			FindPrecision
		}

		/// <summary>
		/// Indexed by the StringfDataType value, so the order must match the enum.
		/// </summary>
		private static readonly string[] sDataTypeStrings = new string[] {
																		  Controls.Display.Resources.InSightDisplay.StringfFormatInteger,
																		  Controls.Display.Resources.InSightDisplay.StringfFormatUnsignedInteger,
																		  Controls.Display.Resources.InSightDisplay.StringfFormatIntegerHexLower,
																		  Controls.Display.Resources.InSightDisplay.StringfFormatIntegerHexUpper,
																		  Controls.Display.Resources.InSightDisplay.StringfFormatIntegerOctal,
																		  Controls.Display.Resources.InSightDisplay.StringfFormatFloatingPoint,
																		  Controls.Display.Resources.InSightDisplay.StringfFormatScientificNotation,
																		  Controls.Display.Resources.InSightDisplay.StringfFormatCharacter,
																		  Controls.Display.Resources.InSightDisplay.StringfFormatString
																	  };

		/// <summary>
		/// Indexed by the StringfPad value, so the order must match the enum.
		/// </summary>
		private static readonly string[] sPadStrings = new string[] {
																		Controls.Display.Resources.InSightDisplay.StringfFormatLeadingSpaces,
																		Controls.Display.Resources.InSightDisplay.StringfFormatTrailingSpaces,
																		Controls.Display.Resources.InSightDisplay.StringfFormatLeadingZeros
																	};

		internal static string[] DataTypeStrings {
			get { return sDataTypeStrings; }
		}

		internal static string[] PadStrings {
			get { return sPadStrings; }
		}

	}
}
