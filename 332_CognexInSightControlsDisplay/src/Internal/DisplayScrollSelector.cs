/*
 * Routes the shared horizontal and vertical scroll bars to either image scrolling or grid
 * scrolling, according to the actual scroll mode. Update detaches the inactive handler before
 * attaching the active one, so only one of them receives Scroll events at a time. With no mode,
 * both are detached. Each bar is shown or hidden from the visibility result after every Update and
 * whenever the display bounds change.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display.Internal
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    internal sealed class DisplayScrollSelector : DynamicValueComputed
    {
        private readonly RadHScrollBar mHScrollBar;
        private readonly RadVScrollBar mVScrollBar;
        private readonly DisplayScrollBarVisibility mScrollBarVisibility;
        private readonly DisplayBounds mBounds;
        private readonly DisplayImageScrolling mImageScrolling;
        private readonly DisplayGridScrolling mGridScrolling;

        public DisplayScrollSelector(RadHScrollBar hScroll, RadVScrollBar vScroll, DisplayImageScrolling imageScrolling, DisplayGridScrolling gridScrolling,
            DisplayScrollBarVisibility scrollBarVisibility, DisplayBounds bounds)
            : base(imageScrolling, gridScrolling, scrollBarVisibility, bounds)
        {
            mHScrollBar = hScroll;
            mVScrollBar = vScroll;
            this.mImageScrolling = imageScrolling;
            this.mGridScrolling = gridScrolling;
            this.mScrollBarVisibility = scrollBarVisibility;
            this.mBounds = bounds;

            mBounds.Changed += SetVisibility;
        }

        private void SetVisibility(object sender, EventArgs e)
        {
            // Each bar is shown only for its own direction or for Both. ShowScrollBarsNow
            // validates first, so the values are current.
            mHScrollBar.Visible = mScrollBarVisibility.ShowScrollBarsNow == ScrollBars.Horizontal || mScrollBarVisibility.ShowScrollBarsNow == ScrollBars.Both;
            mVScrollBar.Visible = mScrollBarVisibility.ShowScrollBarsNow == ScrollBars.Vertical || mScrollBarVisibility.ShowScrollBarsNow == ScrollBars.Both;
        }

        protected override void Update()
        {
            SolmetorDisplayScrollMode scrollMode = mScrollBarVisibility.ScrollMode;
            switch (scrollMode)
            {
                case SolmetorDisplayScrollMode.Image:
                    // Detaching the other object first keeps both from being subscribed to the
                    // same bars at once.
                    mGridScrolling.Detach();
                    mImageScrolling.Attach(mHScrollBar, mVScrollBar);
                    break;
                case SolmetorDisplayScrollMode.Grid:
                    mImageScrolling.Detach();
                    mGridScrolling.Attach(mHScrollBar, mVScrollBar);
                    break;
                default:
                    mImageScrolling.Detach();
                    mGridScrolling.Detach();
                    break;
            }


            // Null sender and arguments are fine here, since SetVisibility does not use them.
            SetVisibility(null, null);
        }

    }
}
