namespace Cognex.InSight.Controls.Display.Internal
{
    using System;

    /// <summary>
    /// The format string's reading helpers: what ends a format string (its terminator) and what separates its
    /// fields (its delimiter), read back from a format as StringfFormat.ParseFormats returns it, with the
    /// escapes written as in the expression text (a carriage return as the two characters \r).
    /// </summary>
    public partial class FormatStringController
    {
        private const string CarriageReturn = @"\r";
        private const string LineFeed = @"\n";
        private const string HtmlBreakTag = "<br>";

        /// <summary>The terminator the format ends with; None when it ends with none.</summary>
        public static FormatStringTerminator DetermineTerminator(string format)
        {
            if (string.IsNullOrEmpty(format))
            {
                return FormatStringTerminator.None;
            }
            if (format.EndsWith(CarriageReturn + LineFeed, StringComparison.Ordinal))
            {
                return FormatStringTerminator.CarriageReturnAndLineFeed;
            }
            if (format.EndsWith(CarriageReturn, StringComparison.Ordinal))
            {
                return FormatStringTerminator.CarriageReturn;
            }
            if (format.EndsWith(LineFeed, StringComparison.Ordinal))
            {
                return FormatStringTerminator.LineFeed;
            }
            return format.EndsWith(HtmlBreakTag, StringComparison.OrdinalIgnoreCase) ? FormatStringTerminator.HtmlBreakTag : FormatStringTerminator.None;
        }

        /// <summary>
        /// The text between the first and the second field of the format (the terminator's characters, of the
        /// given length, left off the end); empty when the format has fewer than two fields.
        /// </summary>
        public static string DetermineDelimiter(string format, int terminatorLength)
        {
            if (string.IsNullOrEmpty(format))
            {
                return string.Empty;
            }
            string body = format.Substring(0, Math.Max(0, format.Length - Math.Max(0, terminatorLength)));
            int first = FindField(body, 0);
            if (first < 0)
            {
                return string.Empty;
            }
            int end = FieldEnd(body, first);
            int second = FindField(body, end);
            return second < 0 ? string.Empty : body.Substring(end, second - end);
        }

        /// <summary>The index of the next field ('%' not written as "%%") from start on; -1 when none.</summary>
        private static int FindField(string format, int start)
        {
            for (int i = start; i < format.Length; i++)
            {
                if (format[i] != '%')
                {
                    continue;
                }
                if (i + 1 < format.Length && format[i + 1] == '%')
                {
                    i++;
                    continue;
                }
                return i;
            }
            return -1;
        }

        /// <summary>The index after the field's conversion letter (d, u, x, X, o, f, e, c, s...).</summary>
        private static int FieldEnd(string format, int field)
        {
            int i = field + 1;
            while (i < format.Length && !char.IsLetter(format[i]))
            {
                i++;
            }
            return Math.Min(format.Length, i + 1);
        }
    }
}
