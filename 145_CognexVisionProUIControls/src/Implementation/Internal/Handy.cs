/*
 * Wraps text into lines no longer than the requested length, breaking at whitespace where it can.
 */
using System;
using System.Drawing.Design;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
#pragma warning disable 1591 // supress XML comment warnings

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    // various handy functions
    public class Handy
    {
        public static string WrapText(string toFormat, int lineLength)
        {
            if (toFormat == null)
            {
                throw new ArgumentNullException(nameof(toFormat));
            }

            // Existing line breaks are removed first, so the output's line structure comes only
            // from this method.
            toFormat = toFormat.Replace(Environment.NewLine, "");

            StringBuilder sb = new StringBuilder();

            while (toFormat.Length > lineLength)
            {
                int breakPos = lineLength;

                char c = toFormat[breakPos];
                // Scans back from lineLength for whitespace but stops at index 20. For example,
                // with lineLength 30 and a space at index 25, the scan stops at 25.
                while (breakPos > 20 && !char.IsWhiteSpace(c))
                {
                    breakPos--;
                    c = toFormat[breakPos];
                }

                // If no whitespace is found down to index 20, the line is cut hard at lineLength
                // instead of being shortened further.
                if (breakPos == 20 && !char.IsWhiteSpace(c))
                {
                    breakPos = lineLength;
                }

                sb.AppendLine(toFormat.Substring(0, breakPos));
                // Spaces at the start of the remainder are trimmed so that the next line does not
                // begin with the space where the break was made.
                toFormat = toFormat.Substring(breakPos).TrimStart(' ');
            }

            // AppendLine puts a newline after the last piece as well, so the result always ends
            // with a newline.
            sb.AppendLine(toFormat);
            return sb.ToString();
        }
    }
}
