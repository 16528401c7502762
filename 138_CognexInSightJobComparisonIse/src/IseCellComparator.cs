using System;
using System.Collections;
using System.Collections.Generic;
using Cognex.InSight.Job.Comparison.Common;
using Cognex.InSight.Job.Ise;
using Cognex.InSight.Job.Common;

namespace Cognex.InSight.Job.Comparison.Ise
{
    /// <summary>
    /// Provides helper methods for comparing two <see cref="IseCell"/>s.
    /// </summary>
    public static class IseCellComparator
    {
        /// <summary>
        /// Compares the specified job cells.
        /// </summary>
        /// <param name="cellA">The base cell to compare.</param>
        /// <param name="cellB">The compare-to cell to compare.</param>
        /// <returns>
        /// The comparison of the two job cells, <c>null</c> if they are equal. All nested differences are <c>null</c> if those two nested objects are equal.
        /// </returns>
        public static IseCellDifference Compare(IseCell cellA, IseCell cellB)
        {
            if (cellA == null)
            {
                throw new ArgumentNullException(nameof(cellA));
            }
            if (cellB == null)
            {
                throw new ArgumentNullException (nameof (cellB));
            }
            // The difference object is built up front so FillCellDifference can write into it; it
            // is dropped if nothing differed.
            IseCellDifference result = new IseCellDifference(cellA.Location, cellB.Location);
            if (!FillCellDifference(cellA, cellB, result))
            {
                return null;
            }
            return result;
        }

        /// <summary>
        /// Fills in Ise cell differences.
        /// </summary>
        /// <param name="cellA">The base cell to compare.</param>
        /// <param name="cellB">The compare-to cell to compare.</param>
        /// <param name="diff">The cell differences.</param>
        /// <returns>If differences were found.  If none it returns false and does not modify <paramref name="diff"/>.</returns>
        public static bool FillCellDifference(IseCell cellA, IseCell cellB, IseCellDifference diff)
        {
            if (cellA == null)
            {
                throw new ArgumentNullException(nameof(cellA));
            }
            if (cellB == null)
            {
                throw new ArgumentNullException(nameof(cellB));
            }
            // Non-short-circuit | is used so every comparison runs and every property of diff is
            // assigned; with || the later fields would be left unset once an earlier difference
            // was found.
            bool anyDiffs =
                CellComparator.FillCellDifference(cellA, cellB, diff) |
                (diff.Value = BasicComparators.Compare(cellA.Value, cellB.Value, CellValueCompare)) != null |
                (diff.Saved = BasicComparators.Compare(cellA.Saved, cellB.Saved, CellValueCompare)) != null |
                (diff.EasyBuilderTag = BasicComparators.Compare(cellA.EasyBuilderTag, cellB.EasyBuilderTag)) != null |
                (diff.OpcTagEnabled = BasicComparators.Compare(cellA.OpcTagOn, cellB.OpcTagOn)) != null |
                (diff.AuditTagEnabled = BasicComparators.Compare(cellA.AuditTagOn, cellB.AuditTagOn)) != null |
                (diff.EasyViewTagEnabled = BasicComparators.Compare(cellA.EasyViewTagOn, cellB.EasyViewTagOn)) != null;

            return anyDiffs;
        }


        /// <summary>
        /// Compares the values of two cells since unmodified values may differ by a relative amount.
        /// </summary>
        /// <param name="value1">A base value.</param>
        /// <param name="value2">A compare-to value.</param>
        /// <returns>Whether the values of the two cells matches.</returns>
        private static bool CellValueCompare(object value1, object value2)
        {
            double doubleValue1;
            double doubleValue2;
            // Cell values can be arrays or directly have a double value
            ICollection collection1 = value1 as ICollection;
            if (collection1 != null)
            {
                ICollection collection2 = value2 as ICollection;
                if (collection2 != null)
                {
                    return CollectionComparator.AreEqual(collection1, collection2);
                }
            }
            // Reached when either value is not a collection, or only one side is; a mixed pair
            // then falls through to numeric conversion or object.Equals.
            if (TryConvertToDouble(value1, out doubleValue1) && TryConvertToDouble(value2, out doubleValue2))
            {
                // Both cell values are numeric, so give a little leeway
                double tolerance = Math.Abs(doubleValue1 * 0.000000001d);
                // NaN never satisfies <=, so two NaN values are reported as different.
                return Math.Abs(doubleValue1 - doubleValue2) <= tolerance;
            }
            // Non-numeric values fall back to Equals, which handles null on either side.
            return object.Equals(value1, value2);
        }

        /// <summary>
        /// Attempts to convert a value to a double, without an exception if it fails.
        /// </summary>
        /// <param name="value">The value of interest.</param>
        /// <param name="outValue">The value converted to a double, or zero if value is not convertible.</param>
        /// <returns>Whether the value was convertible to a double.</returns>
        private static bool TryConvertToDouble(object value, out double outValue)
        {
            outValue = 0.0;
            // Doubles are unboxed directly so the common case avoids Convert and its exception
            // path.
            if (value is double)
            {
                double doubleValue = (double)value;
                outValue = doubleValue;
                return true;
            }
            if (value == null)
            {
                return false;
            }
            try 
            {
                outValue = Convert.ToDouble (value);
                return true;
            }
            catch (Exception)
            {
                // Not convertible to double
                return false;
            }
        }
    }
}
