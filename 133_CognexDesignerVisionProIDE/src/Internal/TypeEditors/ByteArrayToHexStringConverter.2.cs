/*
 * Converts between byte arrays and dash-separated hex text for WPF bindings, with "(null)" and
 * "(empty)" as marker strings for a missing or zero-length array. Convert uses BitConverter
 * formatting such as "0A-1B", cut to the first Length bytes when Length is positive. ConvertBack
 * accepts those markers, an empty string, or hex tokens separated by dashes, commas or whitespace,
 * and parses each token to one byte.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace Cognex.Designer.VisionPro.IDE.Internal.TypeEditors
{
    [ValueConversion(typeof(byte[]), typeof(string))]
    public class ByteArrayToHexStringConverter : IValueConverter
    {
        /// <summary>
        /// -1 means no limit, and so does any other non-positive value, because Convert only
        /// truncates when Length &gt; 0; the setter rejects only 0.
        /// </summary>
        private int m_length = -1;
        public int Length
        {
            get { return m_length; }
            set
            {
                if (value == 0)
                {
                    throw new ArgumentOutOfRangeException("Length", "Length can not be 0");
                }
                m_length = value;
            }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if(!(value is byte[] v))
            {
                return "(null)";
            }

            if(v.Length == 0)
            {
                return "(empty)";
            }

            if(Length > 0)
            {
                // Example: bytes {01, 02, 03} with Length 2 give "01-02"; the dropped bytes are
                // not marked in the text.
                return BitConverter.ToString(v, 0, Math.Min(v.Length, Length));
            }

            return BitConverter.ToString(v);

        }

        /// <summary>
        /// Effects: Converts a given object of the hex string type or a list of dashed- or comma-separated hex strings to a byte array.
        /// </summary>
        /// <param name="value">The object to be converted.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The converted object.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is string strValue) || strValue == "(null)")
            {
                return null;
            }

            if (strValue == "(empty)")
            {
                return Array.Empty<byte>();
            }

            if (strValue == "")
            {
                return Array.Empty<byte>();
            }

            string[] strHex;
            // Dash is tested first, so input containing both dashes and commas is split on dashes
            // only.
            if (strValue.Contains("-"))
            {
                strHex = strValue.Split('-');
            }
            else if (strValue.Contains(","))
            {
                strHex = strValue.Split(',');
            }
            else
            {
                // An empty separator array makes Split break on whitespace, so "0A 1B" gives two
                // tokens.
                strHex = strValue.Split(Array.Empty<char>());
            }

            // Example: "0A, ff" splits on the comma and Trim removes the space, giving {0x0A,
            // 0xFF}; a token that is not hex, or is above FF, makes byte.Parse throw to the
            // caller.
            return strHex.Select(b => byte.Parse(b.Trim(), System.Globalization.NumberStyles.HexNumber)).ToArray();
        }

    }
}
