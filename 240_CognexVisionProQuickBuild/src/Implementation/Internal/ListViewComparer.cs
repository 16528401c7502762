using System;
using System.Collections;
using System.Windows.Forms;


namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
	/// <summary>
    /// This class implements IComparer to sort the first column base on the number at the end of the text
    /// </summary>
    class ListViewComparer : IComparer
	{
		/// <summary>
		/// Case insensitive comparer object
		/// </summary>
        private ListViewCaseInsensitiveComparer _columnObjectCompare;

        /// <summary>
        /// Constructor
        /// </summary>
        public ListViewComparer()
		{
            // Compares only the last space-separated word of each item's Text, numerically when
            // both words are all digits.
            _columnObjectCompare = new ListViewCaseInsensitiveComparer();
		}

        /// <summary>
        /// Compare just the number at the end of the text in each of the ListViewItem objects
        /// </summary>
        /// <param name="x">The first object to be compared</param>
        /// <param name="y">The second object to be compared</param>
        /// <returns>
        /// Return -1 if x &lt; y, return 0 if x == y, and return 1 if x &gt; y
        /// </returns>
        public int Compare(object x, object y)
        {
            // Nulls sort first, and two nulls are equal.
            if (x == null && y == null)
                return 0;

            // treat null as the smallest number, will be in other columns if null
            else if (x == null && y != null)
                return -1;
            else if (x != null && y == null)
                return 1;

            ListViewItem a = (ListViewItem)x;
            ListViewItem b = (ListViewItem)y;

            char[] delimiters = { ' ' };
            // Splits on single spaces. Text without a space is compared whole. A trailing space
            // leaves an empty last word, which is compared as text.
            string[] nameArray = a.Text.Split(delimiters);
            string[] nameArray2 = b.Text.Split(delimiters);

            // The prefix is ignored: "Camera 2" sorts before "Job 10" because 2 < 10.
            return _columnObjectCompare.Compare(nameArray[nameArray.Length - 1], nameArray2[nameArray2.Length - 1]);
        }
    }
}
