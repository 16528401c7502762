/*
 * Turns cell numbers into text for a chosen culture using fixed-point "F" format strings. The
 * static constructor caches the strings for 0 to 5 decimal places and builds two shared
 * formatters, one for the invariant culture and one for the current culture; other place counts
 * are built on demand. Doubles and decimals both pass through GetFloatingPointFormatString, which
 * clamps and looks up the format.
 */
using System;
using System.Globalization;
using Cognex.InSight.Cell;



namespace Cognex.InSight.Internal
{
    internal class SolmetorCellNumberFormatter : ISolmetorCellNumberFormatter
    {
        /// <summary>
        /// Indexed by decimal places, so slot 2 holds "F2".
        /// </summary>
        private static readonly string[] sFloatingPointFormatStrings;

        private static readonly ISolmetorCellNumberFormatter sInvariantCulture;

        private static readonly ISolmetorCellNumberFormatter sCurrentCulture;

        private readonly IFormatProvider mCultureInfo;

        private readonly int mDefaultDecimalPlaces;

        static SolmetorCellNumberFormatter()
        {
            sFloatingPointFormatStrings = new string[6];
            for (var i = 0; i < sFloatingPointFormatStrings.Length; ++i)
            {
                sFloatingPointFormatStrings[i] = CreateFloatingPointFormatString(i);
            }

            sInvariantCulture = new SolmetorCellNumberFormatter(System.Globalization.CultureInfo.InvariantCulture);
            // CurrentCulture is read once, when the type is first initialized, so later culture
            // changes on the thread do not reach this shared instance.
            sCurrentCulture = new SolmetorCellNumberFormatter(System.Globalization.CultureInfo.CurrentCulture);
        }

        public SolmetorCellNumberFormatter(IFormatProvider cultureInfo, int defaultDecimalPlaces)
        {
            mDefaultDecimalPlaces = defaultDecimalPlaces;
            mCultureInfo = cultureInfo;
        }

        /// <summary>
        /// Defaults to 3 places, so Format(1.23456) gives "1.235" with the invariant culture.
        /// </summary>
        public SolmetorCellNumberFormatter(IFormatProvider cultureInfo)
            : this(cultureInfo, 3)
        {
        }

        public static ISolmetorCellNumberFormatter InvariantCulture
        {
            get
            {
                return sInvariantCulture;
            }
        }

        public static ISolmetorCellNumberFormatter CurrentCulture
        {
            get
            {
                return sCurrentCulture;
            }
        }

        public IFormatProvider CultureInfo
        {
            get
            {
                return mCultureInfo;
            }
        }

        public int DefaultDecimalPlaces
        {
            get
            {
                return mDefaultDecimalPlaces;
            }
        }

        public string Format(int value)
        {
            return value.ToString(CultureInfo);
        }

        public string Format(double value, int decimalPlaces)
        {
            var format = GetFloatingPointFormatString(decimalPlaces);
            // For example, "F2" with the invariant culture turns 3.14159 into "3.14".
            return value.ToString(format, CultureInfo);
        }

        public string Format(double value)
        {
            return Format(value, DefaultDecimalPlaces);
        }

        public string Format(decimal value, int decimalPlaces)
        {
            // The interface cast sends non-zero place counts to the double overload, so the
            // decimal is converted to double first.
            var formatter = (ISolmetorCellNumberFormatter)this;
            // With zero places the decimal is rounded directly, so 2.7 gives "3".
            return decimalPlaces == 0 ? value.ToString(GetFloatingPointFormatString(0), CultureInfo) : formatter.Format((double)value, decimalPlaces);
        }

        public string Format(decimal value)
        {
            return Format(value, DefaultDecimalPlaces);
        }

        private static string CreateFloatingPointFormatString(int decimalPlaces)
        {
            // Formatted with the invariant culture so the place count is written as plain digits
            // whatever the current culture.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "F{0}", decimalPlaces);
        }

        private static string GetFloatingPointFormatString(int decimalPlaces)
        {
            if (decimalPlaces < 0)
            {
                // Negative counts clamp to zero, so -2 yields "F0".
                decimalPlaces = 0;
            }

            if (decimalPlaces < sFloatingPointFormatStrings.Length)
            {
                return sFloatingPointFormatStrings[decimalPlaces];
            }

            // Counts of 6 or more are not cached; 8 builds "F8" on every call.
            return CreateFloatingPointFormatString(decimalPlaces);
        }
    }
}
