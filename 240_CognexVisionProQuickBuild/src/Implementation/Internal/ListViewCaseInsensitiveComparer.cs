using System;
using System.Windows.Forms;
using System.Collections;
using System.Text.RegularExpressions;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
	/// <summary>
    /// This class implements 'IComparer' and provides a case insenstive comparison of objects that are passed.
	/// </summary>
    class ListViewCaseInsensitiveComparer : CaseInsensitiveComparer
	{
        /// <summary>
        /// Class constructor.
        /// </summary>
        public ListViewCaseInsensitiveComparer()
        {
        }

		/// <summary>
		/// Compares two objects and returns a value indicating whether one is less than, equal to, or greater than the other.
		/// </summary>
		/// <param name="x">First object to be compared</param>
		/// <param name="y">Second object to be compared</param>
		/// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y'and positive if 'x' is greater than 'y'</returns>
        public new int Compare(object x, object y)
        {
            // When both strings are all digits, they are compared as integers, so "9" < "10".
            // Otherwise the case-insensitive text compare puts "10" before "9". Digit strings
            // of any length are compared by value. Because this
            // method hides the base one, it runs only when called through this class's type.
            if (x is string && IsWholeNumber((string)x) && y is string && IsWholeNumber((string)y))
                return CompareWholeNumbers((string)x, (string)y);
            else
                return base.Compare(x, y);
        }

        /// <summary>
        /// Determines whether the object is whole number.
        /// </summary>
        /// <param name="strNumber">object to be checked</param>
        /// <returns>Return true if the object is whole number</returns>
        private bool IsWholeNumber(string strNumber)
        {
            // An empty string is not a number, so it is compared as text.
            if (strNumber == string.Empty)
                return false;

            // Any character outside 0–9 makes the string non-numeric. Signs, spaces and decimal
            // points count, so "-5" and "3.5" compare as text.
            Regex objNotWholePattern = new Regex("[^0-9]");
            return !objNotWholePattern.IsMatch(strNumber);
        }

        /// <summary>
        /// Compares two digit-only strings by numeric value.
        /// </summary>
        private int CompareWholeNumbers(string strX, string strY)
        {
            string a = strX.TrimStart('0');
            string b = strY.TrimStart('0');
            if (a.Length != b.Length)
                return a.Length.CompareTo(b.Length);
            return Math.Sign(string.CompareOrdinal(a, b));
        }
    }
}
