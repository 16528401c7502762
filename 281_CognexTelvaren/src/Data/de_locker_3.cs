/*
 * Holds an event's sender and arguments as one value, and represents, parses and prints
 * spreadsheet cell references of the form [sheet!][$]column[$]row. The string constructors call
 * SheetFromString, ColumnFromString and RowFromString in turn, each starting where the previous
 * one stopped, and mark sheet, column and row invalid together if any part fails. Columns are
 * zero-based runs of one to three letters, and rows are plain decimal numbers up to MaxRow.
 * ColumnToString and the ToString overloads turn numbers back into text, writing out-of-range
 * columns and negative rows as bracketed numbers.
 */
using System;
using System.Globalization;
using System.Text;

namespace Cognex.Telvaren.Data
{
    /// <summary>
    /// Pairs an event's sender with its arguments; both are fixed at construction and neither is
    /// checked for null.
    /// </summary>
    public class TelvarenEvent
    {
        private readonly object _sender;
        private readonly EventArgs _args;
        public object Sender { get { return _sender; } }
        public EventArgs Args { get { return _args; } }
        public TelvarenEvent(object sender, EventArgs args)
        {
            _sender = sender;
            _args = args;
        }
    }

    /// <summary>
    /// Spreadsheet location [sheet][column][row]
    /// normally expressed as [column][row] eg B17 where A is column 0. The sheet is optional and given as a prefix (S7!B10)
    /// </summary>
    public struct TelvarenTableLocation
    {
        /// <summary>
        /// Built through the packed constructor: int.MinValue masks to sheet 0 and column 0, while
        /// the row stays int.MinValue because it is not above MaxRow, so only the row makes IsValid
        /// false.
        /// </summary>
        public static readonly TelvarenTableLocation Invalid = new TelvarenTableLocation(int.MinValue, int.MinValue);
        public int Sheet;
        public int Column;
        public int Row;

        /// <summary>
        /// 32767 * 2 = 65534, the largest row number RowFromString accepts.
        /// </summary>
        public const int MaxRow = short.MaxValue * 2;
        /// <summary>
        /// 1022 is the three-letter column "AMI": A=0 and M=12 give (0+1)*26+12 = 38, then I=8
        /// gives (38+1)*26+8 = 1022.
        /// </summary>
        public const int MaxColumn = 1022;
        public const int MaxSheet = 62;
        /// <summary>
        /// 25, the index of "Z".
        /// </summary>
        public const int MaxOneLetterColumn = 'Z' - 'A';
        /// <summary>
        /// 26*26+25 = 701, the index of "ZZ"; columns above it need three letters.
        /// </summary>
        public const int MaxTwoLetterColumn = 26 * (MaxOneLetterColumn + 1) + MaxOneLetterColumn;

        /// <summary>
        /// Unpacks a combined value whose low 10 bits are the column and bits 10-15 the sheet, e.g.
        /// (7 &lt;&lt; 10) | 1 = 7169 gives sheet 7, column 1. A value above its maximum becomes
        /// -1, while a negative row is kept as it is.
        /// </summary>
        public TelvarenTableLocation(int sheetColumn, int row)
        {
            int s = (sheetColumn >> 10) & 0x3F;
            int c = sheetColumn & 0x3FF;
            Sheet = (s <= MaxSheet) ? s : -1;
            Column = (c <= MaxColumn) ? c : -1;
            Row = (row <= MaxRow) ? row : -1;
        }

        /// <summary>
        /// Only upper bounds are checked here, so negative arguments are stored unchanged and it is
        /// IsValid that rejects them.
        /// </summary>
        public TelvarenTableLocation(int sheet, int column, int row)
        {
            Sheet = (sheet <= MaxSheet) ? sheet : -1;
            Column = (column <= MaxColumn) ? column : -1;
            Row = (row <= MaxRow) ? row : -1;
        }

        public TelvarenTableLocation(string str, int index, out bool absoluteColumn, out bool absoluteRow, out int numChars) :
            this(str, index, out absoluteColumn, out absoluteRow, out numChars, null, -1)
        {
        }

        /// <summary>
        /// Parses from index onward and reports through numChars how many characters the reference
        /// took, so a caller can keep scanning text after it; the two flags tell whether '$' came
        /// before the column and before the row.
        /// </summary>
        public TelvarenTableLocation(string str, int index, out bool absoluteColumn, out bool absoluteRow, out int numChars, string[] sheets, int activeSheetIndex)
        {
            int len, len2, len3;
            int s = SheetFromString(str, index, out len, sheets, activeSheetIndex);
            int c = ColumnFromString(str, index + len, out absoluteColumn, out len2);
            int r = RowFromString(str, index + len + len2, out absoluteRow, out len3);
            // A failed part makes all three fields -1, not only the part that failed.
            if (s < 0 || c < 0 || r < 0) {
                const int INVALID = -1;
                c = INVALID;
                r = INVALID;
                s = INVALID;
            }
            // numChars is the sum of what each step consumed, even when the result is invalid.
            numChars = len + len2 + len3;
            Column = c;
            Row = r;
            Sheet = s;
        }

        public TelvarenTableLocation(string str) :
            this(str, null, -1)
        {
        }

        /// <summary>
        /// Parses from the start of str without reporting a length, and characters after the row
        /// digits are not looked at, so "B10x" reads as B10. Unlike the indexed constructor,
        /// failure sets every field to int.MinValue.
        /// </summary>
        public TelvarenTableLocation(string str, string[] sheets, int activeSheetIndex)
        {
            bool absolute;
            int len, len2, len3;
            int s = SheetFromString(str, 0, out len, sheets, activeSheetIndex);
            int c = ColumnFromString(str, len, out absolute, out len2);
            int r = RowFromString(str, len + len2, out absolute, out len3);
            if (s < 0 || c < 0 || r < 0) {
                const int INVALID = int.MinValue;
                c = INVALID;
                r = INVALID;
                s = INVALID;
            }
            Column = c;
            Row = r;
            Sheet = s;
        }

        /// <summary>
        /// Without '!' nothing is consumed and the active sheet is returned, never below 0. With
        /// '!' and no sheet list, a prefix of letters, digits or '_' is skipped and also gives the active sheet. Otherwise
        /// a numeric prefix is taken as the index ("7!B10" gives 7), and failing that, names are
        /// matched case-insensitively in list order.
        /// </summary>
        public static int SheetFromString(string str, int index, out int numChars, string[] sheets,  int activeSheetIndex)
        {
            numChars = 0;
            if (str == null || str.Length <= index)
                return int.MinValue;
            // IndexOf searches the rest of the string, so the '!' may lie beyond the cell
            // reference; in the no-list branch any character other than a letter, digit or '_'
            // before it, as in "A1+S7!B2", leaves the prefix unconsumed.
            int i = str.IndexOf('!', index);
            if (i >= 0) {
                if (sheets == null || sheets.Length == 0) {
                    for (int j = index; j < i; ++j)
                        if (!char.IsLetterOrDigit(str[j]) && str[j] != '_')
                            return Math.Max(0, activeSheetIndex);
                    numChars = i - index + 1;
                    return Math.Max(0, activeSheetIndex);
                }

                try {
                    // A negative prefix such as "-1!A1" returns -1, which the constructors then
                    // treat as a failed part.
                    int ii = int.Parse(str.Substring(index, i - index));
                    numChars = i - index + 1;
                    return ii;
                } catch (Exception) {
                    int ii = 0;
                    // ii follows the array position, counting skipped null or empty entries too,
                    // so the returned value indexes sheets directly; numChars covers the name plus
                    // its '!'.
                    foreach (string sheet in sheets) {
                        if (! string.IsNullOrEmpty(sheet) && str.Substring(index).StartsWith(sheet + '!', StringComparison.CurrentCultureIgnoreCase)) {
                            numChars = sheet.Length + 1;
                            return ii;
                        }
                        ++ii;
                    }
                }
            }
            // Reached with no '!' or with no matching name; numChars stays 0 so parsing continues
            // at index.
            return Math.Max(0, activeSheetIndex);
        }

        /// <summary>
        /// Reads an optional '$' and then one to three letters in either case, stopping at the
        /// first non-letter without consuming it: "A"=0, "Z"=25, "AA"=26, "ZZ"=701, "AAA"=702.
        /// numChars includes the '$', so a lone "$" returns int.MinValue with numChars 1.
        /// </summary>
        public static int ColumnFromString(string str, int index, out bool absoluteColumn, out int numChars)
        {
            absoluteColumn = false;
            if (str == null || str.Length <= index) {
                numChars = 0;
                return int.MinValue;
            }

            int i = index;
            if (str[i] == '$') {
                ++i;
                absoluteColumn = true;
            }
            if (str.Length == i) {
                numChars = i - index;
                return int.MinValue;
            }

            int column = Char.ToUpper(str[i], CultureInfo.InvariantCulture) - 'A';
            if (column < 0 || column > MaxOneLetterColumn) {
                numChars = i - index;
                return int.MinValue;
            }
            ++i;
            if (str.Length == i) {
                numChars = i - index;
                return column;
            }

            int column2 = Char.ToUpper(str[i], CultureInfo.InvariantCulture) - 'A';
            if (column2 < 0 || column2 > MaxOneLetterColumn) {
                numChars = i - index;
                return column;
            }
            ++i;
            // Each further letter adds one base-26 place plus one, e.g. "AB" gives (0+1)*26+1 =
            // 27.
            column = (column + 1) * 26 + column2;
            if (str.Length == i) {
                numChars = i - index;
                return column;
            }

            int column3 = Char.ToUpper(str[i], CultureInfo.InvariantCulture) - 'A';
            if (column3 < 0 || column3 > MaxOneLetterColumn) {
                numChars = i - index;
                return column;
            }
            ++i;
            column = (column + 1) * 26 + column3;
            // Three-letter values above 1022, from "AMJ" on, fail; a fourth letter is never
            // consumed.
            if (column > MaxColumn)
                column = int.MinValue;
            numChars = i - index;
            return column;
        }

        /// <summary>
        /// Reads an optional '$' and then decimal digits, stopping at the first non-digit. "A0"
        /// gives row 0 and leading zeros are accepted; with no digits the result is int.MinValue
        /// while numChars still counts a '$'.
        /// </summary>
        public static int RowFromString(string str, int index, out bool absoluteRow, out int numChars)
        {
            absoluteRow = false;
            if (str == null || str.Length <= index) {
                numChars = 0;
                return int.MinValue;
            }

            int i = index;
            if (str[i] == '$') {
                ++i;
                absoluteRow = true;
            }

            bool digits = false;
            int row = 0;
            while (i < str.Length) {
                char c = str[i];
                if (c < '0' || c > '9')
                    break;
                ++i;
                digits = true;
                row = row * 10 + (c - '0');
                // Scanning stops with int.MinValue as soon as the value passes 65534, so long
                // digit runs cannot overflow int; the remaining digits are not consumed.
                if (row > MaxRow) {
                    row = int.MinValue;
                    break;
                }
            }
            if (! digits)
                row = int.MinValue;
            numChars = i - index;
            return row;
        }

        /// <summary>
        /// All three fields must lie between 0 and their maximum, so both the -1 and the
        /// int.MinValue markers fail.
        /// </summary>
        public bool IsValid {
            get { return Sheet >= 0 && Sheet <= MaxSheet && Column >= 0 && Column <= MaxColumn && Row >= 0 && Row <= MaxRow; }
        }

        public static bool operator ==(TelvarenTableLocation a, TelvarenTableLocation b)
        {
            return a.Sheet == b.Sheet && a.Row == b.Row && a.Column == b.Column;
        }

        public static bool operator !=(TelvarenTableLocation a, TelvarenTableLocation b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return (obj is TelvarenTableLocation && (TelvarenTableLocation)obj == this);
        }

        /// <summary>
        /// Row goes in the high 16 bits, sheet in bits 10-15 and column in the low 10, the packed
        /// constructor's layout, so valid locations get distinct codes.
        /// </summary>
        public override int GetHashCode()
        {
            return (((int)Row << 16) | ((int)Column & 0x3FF) | ((int)Sheet << 10 & 0xFC00));
        }

        /// <summary>
        /// Succeeds only when the whole string is a column with an optional '$': "B" gives 1, while
        /// "B2" gives int.MinValue because the digit is left over.
        /// </summary>
        public static int ColumnFromString(string str)
        {
            int len;
            bool absoluteColumn;
            int c = ColumnFromString(str, 0, out absoluteColumn, out len);
            if (len != str.Length)
                return int.MinValue;
            return c;
        }

        public static void SheetToString(int sheet, string[] sheets, int activeSheetIndex, StringBuilder sb)
        {
        }

        /// <summary>
        /// Reverses ColumnFromString by removing the one- and two-letter ranges before splitting
        /// into base-26 digits: 27 gives "AB", 702 gives "AAA", and -1 is written "[-1]".
        /// </summary>
        public static void ColumnToString(int column, StringBuilder sb)
        {
            if (column < 0 || column > MaxColumn) {
                sb.Append('[');
                sb.Append(column.ToString(CultureInfo.InvariantCulture));
                sb.Append(']');
                return;
            }

            int c = column;
            // Three letters: 1022 - 702 = 320, which splits into 0, 12 and 8, that is "AMI".
            if (c > MaxTwoLetterColumn) {
                c -= (MaxTwoLetterColumn + 1);
                int d = c / (26 * 26);
                sb.Append((char)('A' + d));
                c -= d * 26 * 26;
                d = c / 26;
                sb.Append((char)('A' + d));
                c -= d * 26;
            } else if (c > MaxOneLetterColumn) {
                c -= (MaxOneLetterColumn + 1);
                int d = c / 26;
                sb.Append((char)('A' + d));
                c -= d * 26;
            }
            sb.Append((char)('A' + c));
        }

        public static string ColumnToString(int column)
        {
            StringBuilder sb = new StringBuilder();
            ColumnToString(column, sb);
            return sb.ToString();
        }

        /// <summary>
        /// Passes sheet 0 and no sheet list, so the text holds just the column and row.
        /// </summary>
        public static string ToString(int column, int row, bool absoluteColumn, bool absoluteRow)
        {
            return ToString(0, column, row, absoluteColumn, absoluteRow, null, -1);
        }

        public static string ToString(string sheetName, int column, int row, bool absoluteColumn, bool absoluteRow)
        {
            StringBuilder sb = new StringBuilder();
            if (absoluteColumn)
                sb.Append('$');
            ColumnToString(column, sb);
            if (absoluteRow)
                sb.Append('$');
            // A negative row is bracketed, e.g. column 1 with row -1 gives "B[-1]".
            if (row < 0) {
                sb.Append('[');
                sb.Append(row.ToString());
                sb.Append(']');
            } else {
                sb.Append(row.ToString());
            }
            return sb.ToString();
        }


        public static string ToString(int sheet, int column, int row, bool absoluteColumn, bool absoluteRow, string[] sheets, int activeSheetIndex)
        {
            StringBuilder sb = new StringBuilder();
            SheetToString(sheet, sheets, activeSheetIndex, sb);
            if (absoluteColumn)
                sb.Append('$');
            ColumnToString(column, sb);
            if (absoluteRow)
                sb.Append('$');
            if (row < 0) {
                sb.Append('[');
                sb.Append(row.ToString());
                sb.Append(']');
            } else {
                sb.Append(row.ToString());
            }
            return sb.ToString();
        }

        public override string ToString()
        {
            return ToString(Sheet, Column, Row, false, false, new string[0], 0);
        }

        public string ToString(string[] sheets, int activeSheetIndex)
        {
            return ToString(Sheet, Column, Row, false, false, sheets, activeSheetIndex);
        }

        public string ToString(bool absoluteColumn, bool absoluteRow)
        {
            return ToString(absoluteColumn, absoluteRow, null, -1);
        }

        public string ToString(bool absoluteColumn, bool absoluteRow, string[] sheets, int activeSheetIndex)
        {
            return ToString(Sheet, Column, Row, absoluteColumn, absoluteRow, sheets, activeSheetIndex);
        }

        /// <summary>
        /// Orders by sheet, then row, then column, so within a sheet B1 sorts before A2; the result
        /// is -1, 0 or 1.
        /// </summary>
        public static int Compare(TelvarenTableLocation a, TelvarenTableLocation b)
        {
            if (a.Sheet < b.Sheet) return -1;
            if (a.Sheet > b.Sheet) return 1;
            if (a.Row < b.Row) return -1;
            if (a.Row > b.Row) return 1;
            if (a.Column < b.Column) return -1;
            if (a.Column > b.Column) return 1;
            return 0;
        }
    }
}
