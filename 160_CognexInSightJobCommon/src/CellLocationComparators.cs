/*
 * Orders cell locations by packing both coordinates into one long and comparing the longs, with
 * the row or the column as the major key.
 */
using System;
using System.Collections.Generic;

namespace Cognex.InSight.Job.Common {
  /// <summary>
  /// A standard set of comparator implementations for ordering CellLocations.
  /// </summary>
  public static class CellLocationComparators {
    public static readonly IComparer<CellLocation> LeftRightTopBottom =
        new LeftRightTopBottomComparator();

    public static readonly IComparer<CellLocation> TopBottomLeftRight =
        new TopBottomLeftRightComparator();

    /// <remarks>
    /// The default ordering is LeftRight-TopBottom.
    /// </remarks>
    public static readonly IComparer<CellLocation> Default =
        LeftRightTopBottom;

    class LeftRightTopBottomComparator : IComparer<CellLocation> {
      public int Compare(CellLocation x, CellLocation y) {
        // Rows differ by at least 2^32 and any int column is smaller than that, so the row decides
        // first. For example, row 1 column 0 packs to 4294967296, which sorts after row 0 column
        // 16383.
        long xValue = (((long)x.Row) << 32) + x.Column;
        long yValue = (((long)y.Row) << 32) + y.Column;
        return xValue.CompareTo(yValue);
      }
    }

    class TopBottomLeftRightComparator : IComparer<CellLocation> {
      public int Compare(CellLocation x, CellLocation y) {
        // The same packing with the column as the major key and the row as the minor key.
        long xValue = (((long)x.Column) << 32) + x.Row;
        long yValue = (((long)y.Column) << 32) + y.Row;
        return xValue.CompareTo(yValue);
      }
    }
  }
}
