/*
 * Keeps the horizontal and vertical scroll bars of a cell grid in step with a shared scroll
 * position, in both directions. InternalUpdate reads the scroll range, the visible non-hidden
 * range and the scroll position, then sets each bar's bounds, step sizes and value from them. The
 * two Scroll handlers write the bar's new value back into the scroll position and change only
 * their own axis. Nothing is touched while the active range is empty, and a null bar is skipped.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// General class for synchronizing the scroll bars with the display.
  /// </summary>
  internal sealed class DisplayGridScrolling : DisplayScrollingBase
  {
    private readonly DisplayActiveRange mActiveRange;

    private readonly DisplayScrollRange mScrollRange;

    private readonly DisplayVisibleRangeNonHidden mVisibleRangeNonHidden;

    private readonly DisplayScrollPosition mScrollPosition;

    public DisplayGridScrolling(
      DisplayActiveRange activeRange,
      DisplayScrollRange scrollRange,
      DisplayVisibleRangeNonHidden visibleRangeNonHidden,
      DisplayScrollPosition scrollPosition
      )
      : base(
        activeRange,
        scrollRange,
        visibleRangeNonHidden,
        scrollPosition
      )
    {
      mActiveRange = activeRange;
      mScrollRange = scrollRange;
      mVisibleRangeNonHidden = visibleRangeNonHidden;
      mScrollPosition = scrollPosition;
    }

    /// <summary>
    /// Synchronize the scroll bars with the display.
    /// </summary>
    protected override void InternalUpdate()
    {
      if (mActiveRange.Value.IsEmpty)
      {
        // Nothing to scroll
        return;
      }

      var scrollRange = mScrollRange.Value;

      mVisibleRangeNonHidden.Validate();
      mScrollPosition.Validate();
      
      if (mHScrollBar != null)
      {
        mHScrollBar.Minimum = scrollRange.Column;
        // A WinForms scroll bar lets the user reach only Maximum - LargeChange + 1, so adding the
        // visible column count minus one makes LastColumn the furthest reachable start. For
        // example, Column 0, LastColumn 9 and 4 visible columns give Maximum 12 and a top value of
        // 9. Taking the larger value with the current column keeps a position beyond the range
        // inside the bar.
        mHScrollBar.Maximum =
          Math.Max(
            scrollRange.LastColumn + mVisibleRangeNonHidden.Value.Columns - 1,
            mScrollPosition.Value.Column
          );
        mHScrollBar.SmallChange = 1;
        mHScrollBar.LargeChange = mVisibleRangeNonHidden.Value.Columns;
        // Assigning Value outside Minimum..Maximum throws, so the column is clamped into the
        // bounds just set.
        mHScrollBar.Value =
          Math.Max(
            mHScrollBar.Minimum,
            Math.Min(
              mHScrollBar.Maximum,
              mScrollPosition.Value.Column
            )
          );
      }

      if (mVScrollBar != null)
      {
        mVScrollBar.Minimum = scrollRange.Row;
        // Same rule as the horizontal bar, using rows.
        mVScrollBar.Maximum =
          Math.Max(
            scrollRange.LastRow + mVisibleRangeNonHidden.Value.Rows - 1,
            mScrollPosition.Value.Row
          );
        mVScrollBar.SmallChange = 1;
        mVScrollBar.LargeChange = mVisibleRangeNonHidden.Value.Rows;
        mVScrollBar.Value =
          Math.Max(
            mVScrollBar.Minimum,
            Math.Min(
              mVScrollBar.Maximum,
              mScrollPosition.Value.Row
            )
          );
      }
    }

    protected override void mHScrollBar_Scroll(object sender, ScrollEventArgs e)
    {
      // SuspendUpdate stays true from the first event of a drag until EndScroll clears it, which
      // happens after the position is written.
      if (e.Type != ScrollEventType.EndScroll)
      {
        SuspendUpdate = true;
      }

      // Only the column takes the new value; the current row is kept.
      mScrollPosition.Value =
        new SolmetorCellLocation(
          mScrollPosition.Value.Row,
          e.NewValue
        );

      if (e.Type == ScrollEventType.EndScroll)
      {
        SuspendUpdate = false;
      }
    }

    protected override void mVScrollBar_Scroll(object sender, ScrollEventArgs e)
    {
      if (e.Type != ScrollEventType.EndScroll)
      {
        SuspendUpdate = true;
      }

      mScrollPosition.Value =
        new SolmetorCellLocation(
          e.NewValue,
          mScrollPosition.Value.Column
        );

      if (e.Type == ScrollEventType.EndScroll)
      {
        SuspendUpdate = false;
      }
    }
  }
}
