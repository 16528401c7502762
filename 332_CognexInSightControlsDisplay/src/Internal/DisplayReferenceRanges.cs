/*
 * Mirrors the array from DisplayReferenceRangeArray and keeps event subscriptions on the
 * individual ranges in step with it. It also adds geometry helpers for drawing and hit-testing a
 * range's outline. When Update sees a different array instance, it unhooks RangeChanged and
 * HighlightChanged from every range in the old array and hooks them on every range in the new one.
 * Through this object, each range is therefore subscribed at most once. A change to any range or
 * to its highlight raises OnChanged. GetReferenceRangeBoundary shrinks a grid rectangle, and the
 * size-handle and move-handle methods build small rectangles around that boundary.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Drawing;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Gets the array of SolmetorReferenceRanges but only attaches to their change
    /// events when the reference ranges changes, to properly refcount.
    /// This also provides some utilities for dealing with RRs.
    /// </summary>
    internal sealed class DisplayReferenceRanges : DynamicValueComputed
    {
        /// <summary>
        /// Side length of each square size handle. It is halved with integer division (5 / 2 = 2)
        /// to center the handles on the corners.
        /// </summary>
        public static readonly int ReferenceRangeHandleSize = 5;
        public static readonly int ReferenceRangeThicknessNormal = 1;
        public static readonly int ReferenceRangeThicknessHighlight = 2;

        private readonly DisplayReferenceRangeArray mReferenceRangeArray;
        private SolmetorReferenceRange[] mValue;

        public DisplayReferenceRanges(DisplayReferenceRangeArray referenceRangeArray) :
            base(new DynamicValue[] { referenceRangeArray })
        {
            mReferenceRangeArray = referenceRangeArray;
        }

        public SolmetorReferenceRange[] Value
        {
            get
            {
                Validate();
                return mValue;
            }
        }

        /// <summary>
        /// Gets the Nth reference range.
        /// </summary>
        /// <param name="rangeNumber">Which range to get (0-based). null if not valid.</param>
        /// <returns>The SolmetorReferenceRange at the specified location.</returns>
        public SolmetorReferenceRange GetReferenceRange(int rangeNumber)
        {
            Validate();
            // A null array or a negative index gives null.
            if (mValue != null && rangeNumber >= 0)
            {
                int invalidRanges = 0;
                for (int i = 0; i < mValue.Length; i++)
                {
                    SolmetorReferenceRange r = mValue[i];
                    // Only ranges whose location is valid are counted, so rangeNumber indexes
                    // among valid ranges. With ranges [valid, invalid, valid], index 1 returns the
                    // third entry.
                    if (r.Range.Location.IsValid)
                    {
                        if (invalidRanges == rangeNumber)
                        {
                            return r;
                        }
                        invalidRanges++;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Computes the boundary of a range, in grid coordinates.
        /// </summary>
        public Rectangle GetReferenceRangeBoundary(Rectangle gridRect)
        {
            Validate();
            // Example: a rectangle of 98 wide by 18 high at (10, 10) comes from 100 by 20 at the
            // same position.
            gridRect.Width -= 2;
            gridRect.Height -= 2;
            return gridRect;
        }

        public Rectangle[] GetReferenceRangeSizeHandles(Rectangle boundary)
        {
            Validate();
            Rectangle[] handles = new Rectangle[4];
            // The order is top-left, top-right, bottom-left, bottom-right, and the right and
            // bottom handles are pulled in by a further 2. Example: boundary (10, 10, 98, 18)
            // gives a top-left handle at (8, 8) and a bottom-right handle at (104, 24), each 5 by
            // 5.
            handles[0] = new Rectangle(boundary.Left - ReferenceRangeHandleSize / 2, boundary.Top - ReferenceRangeHandleSize / 2, ReferenceRangeHandleSize, ReferenceRangeHandleSize);
            handles[1] = new Rectangle(boundary.Right - 2 - ReferenceRangeHandleSize / 2, boundary.Top - ReferenceRangeHandleSize / 2, ReferenceRangeHandleSize, ReferenceRangeHandleSize);
            handles[2] = new Rectangle(boundary.Left - ReferenceRangeHandleSize / 2, boundary.Bottom - 2 - ReferenceRangeHandleSize / 2, ReferenceRangeHandleSize, ReferenceRangeHandleSize);
            handles[3] = new Rectangle(boundary.Right - 2 - ReferenceRangeHandleSize / 2, boundary.Bottom - 2 - ReferenceRangeHandleSize / 2, ReferenceRangeHandleSize, ReferenceRangeHandleSize);
            return handles;
        }

        public Rectangle[] GetReferenceRangeMoveHandles(Rectangle boundary)
        {
            Validate();
            Rectangle[] handles = new Rectangle[4];
            // Each handle is a strip 2 wide along one edge, reaching 1 beyond it. Indexes 0 and 2
            // are the left and right edges and 1 and 3 the top and bottom, assigned out of order.
            handles[0] = new Rectangle(boundary.Left - 1, boundary.Top, 2, boundary.Height);
            handles[2] = new Rectangle(boundary.Right - 1, boundary.Top, 2, boundary.Height);
            handles[1] = new Rectangle(boundary.Left, boundary.Top - 1, boundary.Width, 2);
            handles[3] = new Rectangle(boundary.Left, boundary.Bottom - 1, boundary.Width, 2);
            return handles;
        }

        protected override void Update()
        {
            SolmetorReferenceRange[] value = mReferenceRangeArray.Value;
            // This compares by reference, so the subscriptions move whenever the instance changes,
            // even when the contents match.
            if (mValue != value)
            {
                if (mValue != null)
                {
                    // Unhook events.
                    foreach (SolmetorReferenceRange range in mValue)
                    {
                        range.RangeChanged -= range_RangeChanged;
                        range.HighlightChanged -= range_HighlightChanged;
                    }
                }

                // Equivalence is checked before mValue is replaced. A new instance that
                // ArraysAreEquivalent accepts therefore re-hooks events without raising OnChanged.
                bool valueChanged = !ArrayComparer.ArraysAreEquivalent(mValue, value);
                mValue = value;

                if (mValue != null)
                {
                    // Hook events.
                    foreach (SolmetorReferenceRange range in mValue)
                    {
                        range.RangeChanged += new EventHandler(range_RangeChanged);
                        range.HighlightChanged += new EventHandler(range_HighlightChanged);
                    }
                }

                if (valueChanged)
                {
                    OnChanged();
                }
            }
        }

        [Conditional("DEBUG")]
        private void TraceRanges()
        {
            if (SolmetorInSightDisplayController.mTrace.TraceInfo)
            {
                if (mValue == null)
                {
                    Trace.WriteLine("ReferenceRanges = null");
                }
                else
                {
                    StringBuilder sb = new StringBuilder("ReferenceRanges = ");
                    // first is false only before the first item is written, so a separator comes
                    // before each later item.
                    bool first = false;
                    foreach (SolmetorReferenceRange r in mValue)
                    {
                        if (first)
                        {
                            sb.Append(", ");
                        }
                        sb.Append(r);
                        first = true;
                    }
                    Trace.WriteLine(sb.ToString());
                }
            }
        }

        private void range_RangeChanged(object sender, EventArgs e)
        {
            OnChanged();
        }

        private void range_HighlightChanged(object sender, EventArgs e)
        {
            OnChanged();
        }
    }
}
