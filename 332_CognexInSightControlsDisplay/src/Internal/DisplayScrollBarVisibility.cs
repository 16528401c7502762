/*
 * Decides which scroll bars the display needs and which scroll mode, Image or Grid, they serve.
 * Update measures the sheet's active range, plus header and borders, against the sheet drawing
 * area, and the zoomed image against the whole control. It then picks an actual mode from the
 * requested one and from what is currently shown. Results are cached in fields and read through
 * getters that call Validate first. OnChanged is raised only when some result differs, and
 * ScrollModeChanged only when the actual mode does.
 */
using System;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    internal sealed class DisplayScrollBarVisibility : DynamicValueComputed
    {
        private SolmetorInSightDisplayController mController;
        private readonly DisplayImageZoomScrollRequirements mImageZoomScrollRequirements;
        private readonly DisplayImageScale mImageScale;
        private readonly DisplayControlSize mControlSize;
        private readonly DisplayShowScrollBars mShowScrollBars;
        private DisplayShowImageNow mShowImageNow;
        private DisplayShowGraphicsNow mShowGraphicsNow;
        private readonly DisplayShowGridNow mShowGridNow;
        private DisplayGridOpacityNow mGridOpacityNow;
        private readonly DisplayActiveRange mActiveRange;
        private readonly DisplaySheet mSheet;
        private readonly DisplaySensorPositioningMap mSensorPositioningMap;
        private readonly DisplayHeaderSize mHeaderSize;
        private readonly DisplayShowCustomViewNow mShowCustomViewNow;
        private readonly DisplayChartGraphicsVisible mChartGraphicsVisible;
        private readonly DisplayView mView;
        private readonly DisplayPropertySheetOpen mPropertySheetOpen;

        /// <summary>
        /// The two start out different, so the first Update that resolves to Grid or Image reports
        /// a mode change.
        /// </summary>
        private SolmetorDisplayScrollMode mDesiredScrollMode = SolmetorDisplayScrollMode.Grid; // "desired" mode used for computations
        private SolmetorDisplayScrollMode mScrollMode = SolmetorDisplayScrollMode.None; // "actual" mode used by scroll manager
        
        // These are exposed to the world.
        private ScrollBars mShowScrollBarsNow;
        private ScrollBars mShowGridScrollBars;
        private ScrollBars mShowImageScrollBars;

        /// <summary>
        /// Thickness in pixels taken from the other direction once a bar is chosen, when checking
        /// whether the content still fits.
        /// </summary>
        private const int mcScrollBarSize = 16;

        public event EventHandler ScrollModeChanged; 

        /// <summary>
        /// The same inputs go to the base constructor as the values this result is computed from.
        /// </summary>
        public DisplayScrollBarVisibility(SolmetorInSightDisplayController controller,
            DisplayImageZoomScrollRequirements imageZoomScrollRequirements, DisplayImageScale imageScale, DisplayControlSize controlSize,
            DisplayShowScrollBars showScrollBars, DisplayShowImageNow showImageNow, DisplayShowGraphicsNow showGraphicsNow,
            DisplayShowGridNow showGridNow, DisplayGridOpacityNow gridOpacityNow, DisplayActiveRange activeRange, DisplaySheet sheet,
            DisplaySensorPositioningMap sensorPositioningMap, DisplayHeaderSize headerSize, DisplayShowCustomViewNow showCustomViewNow,
            DisplayChartGraphicsVisible chartGraphicsVisible, DisplayView view, DisplayPropertySheetOpen propertySheetOpen)
            : base(imageZoomScrollRequirements, imageScale, controlSize, showScrollBars, showImageNow, showGraphicsNow,
            showGridNow, gridOpacityNow, activeRange, sheet, sensorPositioningMap, headerSize, showCustomViewNow, chartGraphicsVisible, view, propertySheetOpen)
        {
            this.mController = controller;

            this.mImageZoomScrollRequirements = imageZoomScrollRequirements;
            this.mImageScale = imageScale;
            this.mControlSize = controlSize;
            this.mShowScrollBars = showScrollBars;
            this.mShowImageNow = showImageNow;
            this.mShowGraphicsNow = showGraphicsNow;
            this.mShowGridNow = showGridNow;
            this.mGridOpacityNow = gridOpacityNow;
            this.mActiveRange = activeRange;
            this.mSheet = sheet;
            this.mSensorPositioningMap = sensorPositioningMap;
            this.mHeaderSize = headerSize;
            this.mShowCustomViewNow = showCustomViewNow;
            this.mChartGraphicsVisible = chartGraphicsVisible;
            this.mView = view;
            this.mPropertySheetOpen = propertySheetOpen;
       }

        // This determines the scroll mode/actual scroll bar arrangement
        public SolmetorDisplayScrollMode ScrollMode
        {
            get
            {
                Validate();
                return mScrollMode;
            }
            set
            {
                // The setter only records a request. The getter can return a different mode,
                // because Update falls back to the other mode, or to None, when the requested
                // content is not shown.
                mDesiredScrollMode = value;
                Invalidate(true);
            }
        }

        // This determines whether the user can manipulate 
        // the scroll mode selector
        public bool ScrollSelectorVisible
        {
            get
            {
                // This reads through the validating getters, so it reflects the latest Update.
                return ShowImageScrollBars != ScrollBars.None || ShowGridScrollBars != ScrollBars.None;
            }
        }
        // This determines whether the user can manipulate 
        // the scroll mode selector
        public bool ScrollSelectorEnabled
        {
            get
            {
                // True only when image or graphics and the grid are both showing. Otherwise Update
                // falls back to whichever one is shown, so choosing has no effect. Unlike the
                // other getters, this one does not call Validate.
                return mImageZoomScrollRequirements.ImageOrGraphicsVisible && mShowGridNow.Value;
            }
        }

        // This is if the range (for Applicable Image or Sheet), 
        // is wider or taller than the control
        public ScrollBars ShowScrollBarsNow
        {
            get
            {
                Validate();
                return mShowScrollBarsNow;
            }
        }

        // These are for determining the Sheet scroll range
        public ScrollBars ShowGridScrollBars
        {
            get
            {
                Validate();
                return mShowGridScrollBars;
            }
        }

        // These are for determining the Applicable Image scroll range
        public ScrollBars ShowImageScrollBars
        {
            get
            {
                Validate();
                return mShowImageScrollBars;
            }
        }

        // There are different criteria for Image/Grid scroll bars being shown,
        // so they're computed separately.
        protected override void Update()
        {
            // All three stay None unless scroll bars are enabled, the control and positioning
            // sizes are non-empty, and the relevant content is shown.
            ScrollBars showScrollBarsNow = ScrollBars.None;
            ScrollBars showGridScrollBars = ScrollBars.None;
            ScrollBars showImageScrollBars = ScrollBars.None;
            
            if (mShowScrollBars.Value)
            {
                if (!mControlSize.Value.IsEmpty)
                {
                    if (!mSensorPositioningMap.PositioningSize.IsEmpty)
                    {
                        if (mShowGridNow.Value)
                        {
                            if (!mActiveRange.Value.IsEmpty)
                            {
                                // The needed area is the active range's cell size plus the scaled
                                // header and a border on each side. Example: 300x200 of cells with
                                // a 40x20 header gives (340 + 2 × BorderWidth) by (220 + 2 ×
                                // BorderWidth).
                                Size sheetArea = mSheet.CellToSheetNoHeader(mActiveRange.Value).Size;
                                sheetArea.Width += mHeaderSize.ScaledSize.Width + SolmetorInSightDisplayController.BorderWidth * 2;
                                sheetArea.Height += mHeaderSize.ScaledSize.Height + SolmetorInSightDisplayController.BorderWidth * 2;
                                Rectangle sheet;
                                Rectangle csViewArea;
                                Rectangle chartingArea;
                               

                                // Only the sheet rectangle is used and the other two areas are
                                // discarded, so grid bars are judged against the part of the
                                // control left for the sheet, not the whole control.
                                DisplayGridDimensions.ComputeDrawingAreas(new Rectangle(Point.Empty, mControlSize.Value), mShowCustomViewNow.Value, mView.Value,
                                    mChartGraphicsVisible.Value, mPropertySheetOpen.Value, out sheet, out csViewArea,out chartingArea);
                                showGridScrollBars = DetermineScrollBars(sheetArea, sheet.Size);
                            }
                        }
                        if (mImageZoomScrollRequirements.ImageOrGraphicsVisible)
                        {
                            // When the zoom/scroll requirements already demand scrolling, their
                            // bars are taken as given instead of being measured.
                            if (mImageZoomScrollRequirements.Required)
                            {
                                showImageScrollBars = mImageZoomScrollRequirements.ScrollBars;
                            }
                            else
                            {
                                // Example: a 640x480 positioning size at zoom 1.5 becomes 960x720,
                                // which in an 800x600 control gives Both. Ceiling rounds partial
                                // pixels up, so even a fractional overflow counts.
                                double zoom = mImageScale.Value;
                                Size imageSize = new Size(
                                    (int)Math.Ceiling(mSensorPositioningMap.PositioningSize.Width * zoom),
                                    (int)Math.Ceiling(mSensorPositioningMap.PositioningSize.Height * zoom)
                                    );
                                showImageScrollBars = DetermineScrollBars(imageSize, mControlSize.Value);
                            }
                        }
                    }
                }
            }

            // select scroll mode
            
            SolmetorDisplayScrollMode desiredScrollMode = SolmetorDisplayScrollMode.None;
            
            // A requested mode falls back to the other mode when its own content is hidden, and to
            // None when neither is shown. Any other requested value gives None.
            switch (mDesiredScrollMode)
            {
                case SolmetorDisplayScrollMode.Image:
                    if (mImageZoomScrollRequirements.ImageOrGraphicsVisible)
                        desiredScrollMode = SolmetorDisplayScrollMode.Image;
                    else if (mShowGridNow.Value)
                        desiredScrollMode = SolmetorDisplayScrollMode.Grid;
                    break;
                case SolmetorDisplayScrollMode.Grid:
                    if (mShowGridNow.Value)
                        desiredScrollMode = SolmetorDisplayScrollMode.Grid;
                    else if (mImageZoomScrollRequirements.ImageOrGraphicsVisible)
                        desiredScrollMode = SolmetorDisplayScrollMode.Image;
                    break;
            }
            
            // set publicly exposed scroll bars
            
            if (desiredScrollMode == SolmetorDisplayScrollMode.Grid)
            {
                showScrollBarsNow = showGridScrollBars;
            }
            else
            {
                showScrollBarsNow = showImageScrollBars;
            }

            bool scrollModeChanged = desiredScrollMode != mScrollMode;

            // Fields are written and listeners notified only when something differs, so validating
            // again without a change raises no events.
            if (scrollModeChanged ||
                mShowGridScrollBars != showGridScrollBars ||
                mShowImageScrollBars != showImageScrollBars ||
                mShowScrollBarsNow != showScrollBarsNow)
            {
                mScrollMode = desiredScrollMode;
                mShowGridScrollBars = showGridScrollBars;
                mShowImageScrollBars = showImageScrollBars;
                mShowScrollBarsNow = showScrollBarsNow;

                OnChanged();

                // ScrollModeChanged fires after OnChanged, so its handlers see the new bars
                // already stored.
                if (scrollModeChanged && ScrollModeChanged != null)
                    ScrollModeChanged(this, EventArgs.Empty);
            }
        }

        private double GetAspectRatio(Size size)
        {
            if (size.Width == 0 || size.Height == 0)
                return 0;

            return ((double)size.Width / (double)size.Height);
        }

        
        // Roughly, if a horizontal scroll bar is needed, the height gets cut for 
        // determining vertical scroll bar space, and vice versa.
        private ScrollBars DetermineScrollBars(Size wholeRange, Size windowSize)
        {
            // windowSize is a copy of the Size struct, so the reductions below affect only this
            // computation. Example: a 470x400 range in a 480x300 window fits in width but not in
            // height. Vertical is set, which cuts the width to 464, and the range then overflows
            // and gets Horizontal as well.
            ScrollBars showScrollBars = ScrollBars.None;

            if (wholeRange.Width > windowSize.Width)
            {
                showScrollBars |= ScrollBars.Horizontal;
                windowSize.Height -= mcScrollBarSize;
            }

            if (wholeRange.Height > windowSize.Height)
            {
                windowSize.Width -= mcScrollBarSize;
                showScrollBars |= ScrollBars.Vertical;

                // Width is re-checked only if Horizontal was not already chosen, so a bar needed
                // only because of the other one is still found. Example: 500x300 in 480x310 takes
                // Horizontal first, which cuts the height to 294, so Vertical is added too.
                if ((showScrollBars & ScrollBars.Horizontal) == ScrollBars.None && wholeRange.Width > windowSize.Width)
                {
                    showScrollBars |= ScrollBars.Horizontal;
                    windowSize.Height -= mcScrollBarSize;
                }
            }

            return showScrollBars;
        }

    }
}
