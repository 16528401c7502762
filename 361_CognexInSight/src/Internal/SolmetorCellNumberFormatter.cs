/*
 * Formats integers, doubles and decimals as text with a given format provider, using fixed-point
 * notation for the non-integer types. Shared instances for the invariant and current cultures are
 * built once with three default decimal places. Format strings F0 to F5 are cached in a static
 * array, and larger counts are built on demand. Decimals with zero places are formatted directly;
 * other place counts go through the double overload.
 */
using System;
using System.Globalization;

namespace Cognex.InSight.Internal
{
    internal class SolmetorCellNumberFormatter : ISolmetorCellNumberFormatter
    {
        #region Fields

        /// <summary>
        /// Cached F0 to F5 strings, indexed by the number of decimal places.
        /// </summary>
        private static readonly string[] sFloatingPointFormatStrings;
        
        private static readonly ISolmetorCellNumberFormatter sInvariantCulture;
        private static readonly ISolmetorCellNumberFormatter sCurrentCulture;

        private readonly IFormatProvider mCultureInfo;
        private readonly int mDefaultDecimalPlaces;

        #endregion

        #region Static Constructor

        static SolmetorCellNumberFormatter()
        {
            sFloatingPointFormatStrings = new string[6];
            for (var i = 0; i < sFloatingPointFormatStrings.Length; i++)
            {
                sFloatingPointFormatStrings[i] = CreateFloatingPointFormatString(i);
            }

            sInvariantCulture = new SolmetorCellNumberFormatter(System.Globalization.CultureInfo.InvariantCulture);
            // CurrentCulture is captured once, when the type is first used, so later changes to
            // the thread's culture do not reach this shared instance.
            sCurrentCulture = new SolmetorCellNumberFormatter(System.Globalization.CultureInfo.CurrentCulture);
        }

        #endregion

        #region Constructors

        public SolmetorCellNumberFormatter(IFormatProvider cultureInfo, int defaultDecimalPlaces)
        {
            mDefaultDecimalPlaces = defaultDecimalPlaces;
            mCultureInfo = cultureInfo;
        }

        /// <summary>
        /// Defaults to three decimal places; e.g. Format(2.34567) with invariant culture gives
        /// "2.346".
        /// </summary>
        public SolmetorCellNumberFormatter(IFormatProvider cultureInfo)
            : this(cultureInfo, 3)
        {
        }
        
        #endregion

        #region Public Static Properties

        public static ISolmetorCellNumberFormatter InvariantCulture
        {
            get { return sInvariantCulture; }
        }

        public static ISolmetorCellNumberFormatter CurrentCulture
        {
            get { return sCurrentCulture; }
        }

        #endregion

        #region Public Properties

        public IFormatProvider CultureInfo
        {
            get { return mCultureInfo; }
        }

        public int DefaultDecimalPlaces
        {
            get { return mDefaultDecimalPlaces; }
        }

        #endregion

        #region Public Methods

        public string Format(int value)
        {
            return value.ToString(CultureInfo);
        }

        /// <summary>
        /// Negative decimalPlaces act as zero, e.g. Format(1.25, -2) uses F0.
        /// </summary>
        public string Format(double value, int decimalPlaces)
        {
            string format = GetFloatingPointFormatString(decimalPlaces);

            return value.ToString(format, CultureInfo);
        }

        public string Format(double value)
        {
            return Format(value, DefaultDecimalPlaces);
        }

        public string Format(decimal value, int decimalPlaces)
        {
            ISolmetorCellNumberFormatter thisObj = this;

            if (decimalPlaces == 0)
            {
                // With 0 decimal places the decimal is rounded directly, so 2.7m gives "3".
                return value.ToString(GetFloatingPointFormatString(0), CultureInfo);
            }

            // Every other count, including negatives, which become F0, is converted to double
            // before formatting.
            return thisObj.Format((double) value, decimalPlaces);
        }

        public string Format(decimal value)
        {
            return Format(value, DefaultDecimalPlaces);
        }

        #endregion

        #region Private Static Methods

        private static string CreateFloatingPointFormatString(int decimalPlaces)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "F{0}", decimalPlaces);
        }

        /// <summary>
        /// Clamps negatives to 0, returns the cached string for 0 to 5, and builds a new one for
        /// larger counts, e.g. 8 gives F8.
        /// </summary>
        private static string GetFloatingPointFormatString(int decimalPlaces)
        {
            // correct negative input
            if (decimalPlaces < 0)
            {
                decimalPlaces = 0;
            }

            // use static string array for existing format strings
            if (decimalPlaces < sFloatingPointFormatStrings.Length)
            {
                return sFloatingPointFormatStrings[decimalPlaces];
            }

            // create string
            return CreateFloatingPointFormatString(decimalPlaces);
        }

        #endregion
    }
}
