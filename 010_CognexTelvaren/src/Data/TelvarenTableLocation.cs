/*
 * Represents a cell address as a zero-based column and a row number, and converts between that
 * pair and spreadsheet-style text such as "B3" or "$AB$12". Parsing reads the column letters
 * first, then the row digits from where the letters stopped. Each step reports how many characters
 * it consumed and whether a '$' marked it absolute, so a caller can walk through longer text. A
 * failed part collapses both fields to int.MinValue, which equals Invalid. ColumnToString reverses
 * ColumnFromString, and rows are kept exactly as the digits read, with no offset.
 */
#region

using System;
using System.Globalization;
using System.Text;
using Cognex.Telvaren.Data;
#endregion

namespace Cognex.Telvaren.Data
{
	public struct TelvarenTableLocation
	{
		/// <summary>
		/// Zero-based: A is 0, Z is 25, AA is 26.
		/// </summary>
		public int Column;
		/// <summary>
		/// Stored as parsed, so "A1" gives Row 1; the valid range is 0 to MaxRow.
		/// </summary>
		public int Row;

		public TelvarenTableLocation(int column, int row)
			:
			this()
		{
			Column = column;
			Row = row;
		}

		/// <summary>
		/// Parses a column and then a row from str at index. numChars is the total consumed, '$'
		/// signs included, even when parsing fails. Example: "B$3" at 0 gives Column 1, Row 3,
		/// absoluteRow true and numChars 3. Characters after the row digits are left unread.
		/// </summary>
		public TelvarenTableLocation(string str, int index, out bool absoluteColumn, out bool absoluteRow, out int numChars)
		{
			int numColumnChars;
			int column = ColumnFromString(str, index, out absoluteColumn, out numColumnChars);

			int numRowChars;
			int row = RowFromString(str, index + numColumnChars, out absoluteRow, out numRowChars);

			// A failed column still advances by its consumed characters, so the row is parsed
			// anyway; this check then discards both parts, so a half-parsed address never comes
			// out.
			if (column < 0 || row < 0)
			{
				column = row = Int32.MinValue;
			}

			numChars = numColumnChars + numRowChars;
			Column = column;
			Row = row;
		}

		/// <summary>
		/// These receive the out values that the single-string constructor discards; they are
		/// shared statics and nothing here reads them.
		/// </summary>
		private static int DummyInt;
		private static bool DummyBool;

		/// <summary>
		/// Text after the row digits is ignored, so "A1xyz" gives the same location as "A1".
		/// </summary>
		public TelvarenTableLocation(string str)
			: this(str, 0, out DummyBool, out DummyBool, out DummyInt)
		{
		}

		public bool IsValid
		{
			get
			{
				// Invalid's int.MinValue fields fail the first test.
				return Column >= 0 && Column <= MaxColumn && Row >= 0 && Row <= MaxRow;
			}
		}

		public static readonly TelvarenTableLocation Invalid = new TelvarenTableLocation(int.MinValue, int.MinValue);

		public static bool operator ==(TelvarenTableLocation a, TelvarenTableLocation b)
		{
			return a.Row == b.Row && a.Column == b.Column;
		}

		public static bool operator !=(TelvarenTableLocation a, TelvarenTableLocation b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is TelvarenTableLocation && (TelvarenTableLocation)obj == (this);
		}

		public override int GetHashCode()
		{
			// A valid Column stays below 2^14, so it fits in the low 16 bits and the row takes the
			// bits above it without overlap.
			return (Row << 16) | Column;
		}

		/// <summary>
		/// The maximum valid row number.
		/// </summary>
		public const int MaxRow = (1 << 15) - 2;

		/// <summary>
		/// The maximum valid column number.
		/// </summary>
		public const int MaxColumn = (1 << 14) - 1;

		/// <summary>
		/// Converts a column string (A, B, ..., Z, AA, ...) to a column number, where A converts to 0.
		/// Returns int.MinValue if the whole string is not a column.
		/// </summary>
		public static int ColumnFromString(string str)
		{
			int numChars;
			bool absoluteColumn;
			int r = ColumnFromString(str, 0, out absoluteColumn, out numChars);
			// Rejects partial matches: "A1" consumes one letter of its two characters, so it
			// returns int.MinValue. An empty string consumes nothing and has already parsed to
			// int.MinValue.
			if (numChars != str.Length)
			{
				return int.MinValue;
			}
			return r;
		}

		/// <summary>
		/// These are the highest columns written with one letter and with two: Z is 25 and ZZ is
		/// (25+1)*26+25 = 701.
		/// </summary>
		public const int MaxOneLetterColumn = 25;
		public const int MaxTwoLetterColumn = 701;

		/// <summary>
		/// Parses a column of up to three letters, optionally preceded by a '$' character, starting at the given index.
		/// </summary>
		/// <param name="str"></param>
		/// <param name="index"></param>
		/// <param name="absoluteColumn"></param>
		/// <param name="numChars"></param>
		/// <returns></returns>
		public static int ColumnFromString(string str, int index, out bool absoluteColumn, out int numChars)
		{
			absoluteColumn = false;
			// A start at or past the end consumes nothing.
			if (str == null || str.Length <= index)
			{
				numChars = 0;
				return int.MinValue;
			}
			int i = index;
			if (str[i] == '$')
			{
				i++;

				absoluteColumn = true;
			}
			// A lone '$' counts as one consumed character but is not a column.
			if (str.Length == i)
			{
				numChars = i - index;
				return int.MinValue;
			}
			int result1 = (int)char.ToUpper(str[i], CultureInfo.InvariantCulture) - (int)'A';
			// A non-letter first character ends the parse; a digit, for instance, gives a negative
			// offset.
			if (result1 < 0 || result1 > MaxOneLetterColumn)
			{
				numChars = i - index;
				return int.MinValue;
			}
			i++;

			if (str.Length == i)
			{
				numChars = i - index;
				return result1;
			}
			int result2 = (int)char.ToUpper(str[i], CultureInfo.InvariantCulture) - (int)'A';
			// A non-letter second character, typically the first row digit, ends the column after
			// one letter without consuming it, so "A1" returns 0 with numChars 1.
			if (result2 < 0 || result2 > MaxOneLetterColumn)
			{
				numChars = i - index;
				return result1;
			}
			i++;
			// The first letter counts from 1 so that "AA" follows "Z": "AB" gives (0+1)*26+1 = 27.
			result1 = (result1 + 1) * (MaxOneLetterColumn + 1) + result2;

			if (str.Length == i)
			{
				numChars = i - index;
				return result1;
			}
			int result3 = (int)char.ToUpper(str[i], CultureInfo.InvariantCulture) - (int)'A';
			if (result3 < 0 || result3 > MaxOneLetterColumn)
			{
				numChars = i - index;
				return result1;
			}
			i++;
			// "AAA" gives (26+1)*26+0 = 702. "XFD" gives (23+1)*26+5 = 629 and then (629+1)*26+3 =
			// 16383, which is MaxColumn; anything past it becomes int.MinValue.
			result1 = (result1 + 1) * (MaxOneLetterColumn + 1) + result3;
			if (result1 > MaxColumn)
			{
				result1 = int.MinValue;
			}
			// A fourth letter is never consumed, so the row parser that follows finds no digit
			// there.
			numChars = i - index;
			return result1;
		}

		/// <summary>
		/// Parses a row number, optionally preceded by a '$' character, starting at the given index.
		/// </summary>
		/// <param name="str"></param>
		/// <param name="index"></param>
		/// <param name="absoluteRow">
		/// true: the row is preceded by a '$' character. False: the '$' character is not present in the given string.
		/// </param>
		/// <param name="numChars"></param>
		/// <returns>The calculated row number. When the result is beyond valid values, <c>int.MinValue</c> (<c>0x80000000</c>) is returned.</returns>
		public static int RowFromString(string str, int index, out bool absoluteRow, out int numChars)
		{
			absoluteRow = false;
			if (str == null || str.Length <= index)
			{
				numChars = 0;
				return int.MinValue;
			}
			int i = index;
			if (str[i] == '$')
			{
				i++;

				absoluteRow = true;
			}

			// Tracks whether any digit was read, so "$" alone or a letter gives int.MinValue
			// rather than 0.
			bool gotDigit = false;
			int result = 0;
			while (i < str.Length)
			{
				char ch = str[i];
				if (ch < '0' || ch > '9')
				{
					break;
				}
				i++;

				gotDigit = true;
				result = result * 10 + (int)ch - (int)'0';
				// Checked after every digit, so the value never runs past MaxRow into overflow.
				// The offending digit is still counted in numChars: "40000" fails at its fifth
				// digit with numChars 5.
				if (result > MaxRow)
				{
					result = int.MinValue;
					break;
				}
			}
			if (!gotDigit)
			{
				result = int.MinValue;
			}
			numChars = i - index;
			return result;
		}


		/// <summary>
		/// Appends the letters for column to sb, or "[n]" when column lies outside 0..MaxColumn, so
		/// invalid values still print. It subtracts the count of shorter names first: 27 is above
		/// 25, so 27-26 = 1 gives 'A' and then 'B', making "AB"; 702 is above 701, so 0 remains and
		/// gives "AAA".
		/// </summary>
		public static void ColumnToString(int column, StringBuilder sb)
		{
			if (column < 0 || column > MaxColumn)
			{
				sb.Append('[');
				sb.Append(column.ToString());
				sb.Append(']');
				return;
			}

			int offset = column;
			if (offset > MaxTwoLetterColumn)
			{
				offset -= MaxTwoLetterColumn + 1;
				int c1 = offset / ((MaxOneLetterColumn + 1) * (MaxOneLetterColumn + 1));
				sb.Append((char)((int)'A' + c1));
				offset -= c1 * (MaxOneLetterColumn + 1) * (MaxOneLetterColumn + 1);

				int c2 = offset / (MaxOneLetterColumn + 1);
				sb.Append((char)((int)'A' + c2));
				offset -= c2 * (MaxOneLetterColumn + 1);
			}
			else if (offset > MaxOneLetterColumn)
			{
				offset -= MaxOneLetterColumn + 1;
				int c1 = offset / (MaxOneLetterColumn + 1);
				sb.Append((char)((int)'A' + c1));
				offset -= c1 * (MaxOneLetterColumn + 1);
			}
			sb.Append((char)((int)'A' + offset));
		}

		public static string ColumnToString(int column)
		{
			StringBuilder sb = new StringBuilder();
			ColumnToString(column, sb);
			return sb.ToString();
		}

		/// <summary>
		/// The row is printed as it is, in brackets when negative, so Invalid prints as
		/// "[-2147483648][-2147483648]".
		/// </summary>
		public static string ToString(int column, int row, bool absoluteColumn, bool absoluteRow)
		{
			StringBuilder result = new StringBuilder();
			if (absoluteColumn)
			{
				result.Append('$');
			}
			ColumnToString(column, result);
			if (absoluteRow)
			{
				result.Append('$');
			}
			if (row < 0)
			{
				result.Append('[');
				result.Append(row.ToString());
				result.Append(']');
			}
			else
			{
				result.Append(row.ToString());
			}

			return result.ToString();
		}

		public override string ToString()
		{
			return ToString(Column, Row, false, false);
		}

		public string ToString(bool absoluteColumn, bool absoluteRow)
		{
			return ToString(Column, Row, absoluteColumn, absoluteRow);
		}

		/// <summary>
		/// Orders by row first, and the column only breaks ties within a row, so B1 sorts before
		/// A2.
		/// </summary>
		public static int Compare(TelvarenTableLocation a, TelvarenTableLocation b)
		{
			if (a.Row < b.Row)
			{
				return -1;
			}

			if (a.Row > b.Row)
			{
				return +1;
			}

			if (a.Column < b.Column)
			{
				return -1;
			}

			if (a.Column > b.Column)
			{
				return +1;
			}

			return 0;
		}
	}
}
