/*
 * Compares two cells' Expression, Name and CellState ignoring case, and their Comment exactly,
 * recording each property's difference in a CellDifference that is returned only if at least one
 * property differs.
 */
using System;
using Cognex.InSight.Job.Common;

namespace Cognex.InSight.Job.Comparison.Common
{
    public static class CellComparator
    {
        public static CellDifference Compare(IReadOnlyCell cellA, IReadOnlyCell cellB)
        {
            if (cellA == null) throw new ArgumentNullException(nameof(cellA));
            if (cellB == null) throw new ArgumentNullException(nameof(cellB));

            var difference = new CellDifference(cellA.Location, cellB.Location);

            return FillCellDifference(cellA, cellB, difference) ? difference : null;
        }

        public static bool FillCellDifference(IReadOnlyCell cellA, IReadOnlyCell cellB, CellDifference diff)
        {
            if (cellA == null) throw new ArgumentNullException(nameof(cellA));
            if (cellB == null) throw new ArgumentNullException(nameof(cellB));

            var isDifferent = false;

            // The non-short-circuit |= assigns every property even after a difference is found, so
            // matching properties end up null rather than keeping earlier values.
            isDifferent |= (diff.Expression = BasicComparators.CaseInsensitiveCompare(cellA.Expression, cellB.Expression)) != null;
            isDifferent |= (diff.Name = BasicComparators.CaseInsensitiveCompare(cellA.Name, cellB.Name)) != null;
            isDifferent |= (diff.CellState = BasicComparators.CaseInsensitiveCompare(cellA.CellState, cellB.CellState)) != null;
            // Comment uses object.Equals, so "note" and "Note" count as different.
            isDifferent |= (diff.Comment = BasicComparators.Compare(cellA.Comment, cellB.Comment)) != null;

            return isDifferent;
        }
    } 
}
