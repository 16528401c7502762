using System;
using Cognex.Explorer.Diagnostics;
using Cognex.Extensions;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using System.Linq;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class DisplayGraphicsEventArgs : EventArgs
    {
        private readonly SolmetorGraphic[] mGraphics;
        public DisplayGraphicsEventArgs(SolmetorGraphic[] graphics)
        {
            mGraphics = graphics;
        }

        public SolmetorGraphic[] Graphics
        {
            get
            {
                return mGraphics;
            }
        }
    }

	/// <summary>
	/// Holds the currently displayed graphics.  This only returns graphics when we are displaying the
	/// results for the current cell and show graphics state is set.
	/// </summary>
    internal sealed class DisplayGraphics : DynamicValueComputed
    {
        GraphicDrawingFilterHandler mFilter;
        private readonly DisplayActiveResultSet mResultSet;
        private readonly DisplayShowGraphicsNow mShowGraphicsNow;
        private readonly DisplayCurrentCellNow mCurrentCellNow;
        private readonly DisplayPropertySheetOpen mPropertySheetOpen;
        private readonly DisplayStateStack mStateStack;
        private readonly DisplaySheetIndex mSheetIndex;

		public event DisplayGraphicsEventHandler DisplayGraphicsUpdated;

        private SolmetorGraphic[] mValue = Cognex.Common.Arrays<SolmetorGraphic>.Empty;

        /// <summary>
        /// Initializes a new instance of the DisplayGraphics class.
        /// </summary>
        public DisplayGraphics(DisplayActiveResultSet resultSet, DisplayShowGraphicsNow showGraphicsNow,
            DisplayCurrentCellNow currentCellNow, DisplayPropertySheetOpen propertySheetOpen,
            DisplayStateStack stateStack, DisplaySheetIndex sheetIndex)
            : base(resultSet, showGraphicsNow, currentCellNow, propertySheetOpen, stateStack, sheetIndex)
        {
            mResultSet = resultSet;
            mShowGraphicsNow = showGraphicsNow;
            mCurrentCellNow = currentCellNow;
            mPropertySheetOpen = propertySheetOpen;
            mStateStack = stateStack;
            mSheetIndex = sheetIndex;
        }

        /// <summary>
        /// The graphics to display.
        /// </summary>
        public SolmetorGraphic[] Value
        {
            get
            {
                Validate();
                return mValue;
            }
        }


        /// <summary>
        /// Gets the default graphic shown for the color palette pre-selected items.
        /// </summary>
        /// <param name="location">The cell location to examine.</param>
        /// <returns>The default color palette graphic, or null if none exists.</returns>
        public SolmetorGraphic GetDefaultGraphic(SolmetorCellLocation location)
        {
            Validate();
            if (mResultSet.Value != null&&mResultSet.Value.Graphics!=null)
                return mResultSet.Value.Graphics.GetDefaultGraphic(location);
            else return null;
        }

        /// <summary>
        /// Sorts a graphic into an order for drawing.
        /// </summary>
        /// <param name="graphic">The graphic to sort.</param>
        /// <param name="currentCellLocation">The current cell location.</param>
        /// <returns>The sorted key.</returns>
        private static int GetDisplayGraphicSortKey(SolmetorGraphic graphic, SolmetorCellLocation currentCellLocation)
        {
            // Lower keys draw first. Positive-Id images go first (1), then images for other cells
            // (2), then non-image graphics (149–151 for other cells), then the current cell's
            // image (200), and last the current cell's non-image graphics (349–351).
            if (graphic is SolmetorGraphicImage)
            {
                if (graphic.Id >= 0)
                    return 1;
                else if (graphic.CellLocation != currentCellLocation)
                    return 2;
                else
                    return 200;
            }
            else
            {
                int key = graphic.CellLocation == currentCellLocation ? 300 : 100;
                key += 50;
                // Colour sample lists draw just before their neighbours and defect points just
                // after, so defect points stay on top.
                if (graphic is SolmetorGraphicColorSampleList)
                {
                    key--;
                }
                else if (graphic is SolmetorGraphicDefectPoints)
                {
                    key++;
                }
                return key;
            }
        }

        /// <summary>
        /// Determines whether the specified graphic should be displayed.
        /// </summary>
        /// <param name="graphic">The graphic to test.</param>
        /// <returns><c>true</c> if the graphic can be displayed, otherwise <c>false</c>.</returns>
        private bool ShouldDisplayGraphic(SolmetorGraphic graphic)
        {
            SolmetorCellLocation propertySheetLocation = SolmetorCellLocation.PropertySheet;
            // Graphics from another sheet are hidden, except those on the property sheet location.
            if (mSheetIndex.Value != graphic.CellLocation.Sheet.Index && graphic.CellLocation != propertySheetLocation)
                return false;
            bool editingGraphics = mStateStack.State == SolmetorDisplayState.EditingGraphics;
            if (editingGraphics)
            {
                // In graphics editing only non-result images are shown.
                if (!(graphic is SolmetorGraphicImage image) || image.IsResultImage)
                    return false;
                // While any stacked state has RunSingleInitActive, only property-sheet graphics
                // are shown; at other times only the current cell's.
                if (System.Linq.Enumerable.Any(mStateStack.States, stateInfo => stateInfo.RunSingleInitActive))
                    return graphic.CellLocation == propertySheetLocation;
                else
                    return graphic.CellLocation == mCurrentCellNow.Value;
            }
            else
            {
                if (mPropertySheetOpen.Value)
                {
                    // Only display graphics for the sheet's location
                    return (graphic.CellLocation == propertySheetLocation);
                }

                // Hide graphics rejected by the filter function, if one is defined
                GraphicDrawingFilterHandler currentFilter = Filter;
                // The filter returns true to hide a graphic.
                if (currentFilter != null && currentFilter(graphic))
                {
                    return false;
                }

                // Never display graphics attached to the property sheet here;
                // show always-shown graphics and graphics attached to the selected cell
                return graphic.CellLocation != propertySheetLocation
                    && (graphic.IsAlwaysShown || graphic.CellLocation == mCurrentCellNow.Value);
            }
        }

        /// <summary>
        /// Updates the value of this variable.
        /// </summary>
        protected override void Update()
        {
            using (SolmetorTrace.Draw.Display.TraceFunction("DisplayGraphics.Update"))
            {
                var cellTagsNow = mResultSet.Value?.CellTags;
                // Equals on the collection means a new tag collection instance counts as a change
                // unless that type overrides Equals.
                var hasCellTagsChanged = !Equals(mLastCellTags, cellTagsNow);
                mLastCellTags = cellTagsNow;

                if (mShowGraphicsNow.Value && mResultSet.Value != null && mResultSet.Value.Graphics != null)
                {
                    SolmetorCellLocation currentCell = mCurrentCellNow.Value;
                    // The sort is stable across three keys: the draw-order key, then row, then
                    // column.
                    var newValue = mResultSet.Value.Graphics.Where(ShouldDisplayGraphic)
                                              .OrderBy(g => GetDisplayGraphicSortKey(g, currentCell))
                                              .ThenBy(g => g.CellLocation.Row)
                                              .ThenBy(g => g.CellLocation.Column).ToArray();
                    // Ext is cleared before the comparison below, so it is cleared even when the
                    // array turns out unchanged.
                    if (hasCellTagsChanged)
                    {
                        // CellTags can have associations to graphics which are used by graphics for drawing.
                        // If we don't reset them, we see a ghosting effect.
                        newValue.ForEach(g => g.Ext = null);
                    }
                    // This compares element by element with SequenceEqual, so the same graphics in
                    // the same order raise no event.
                    if (!mValue.SequenceEqual(newValue))
                    {
                        UpdateValue(newValue);
                    }
                }
                else
                {
                    // The empty array is shared, so clearing only fires when something was
                    // actually showing.
                    if (mValue.Length > 0)
                    {
                        UpdateValue(Cognex.Common.Arrays<SolmetorGraphic>.Empty);
                    }
                }
            }
        }


        public GraphicDrawingFilterHandler Filter
        {
            get
            {
                return mFilter;
            }
            set
            {
                mFilter = value;
                // A new filter changes which graphics pass, so the value is invalidated and
                // recomputed.
                this.Invalidate(true);
            }
        }

        private SolmetorCellTagCollection mLastCellTags;

        private void UpdateValue(SolmetorGraphic[] newValue)
        {
            // The delegate is copied to a local first so an unsubscribe between the check and the
            // call cannot null it. Subscribers see the new array before mValue and Changed are
            // updated.
            DisplayGraphicsEventHandler l = DisplayGraphicsUpdated;
            if (l != null)
                l(this, new DisplayGraphicsEventArgs(newValue));
            mValue = newValue;
            OnChanged();
        }
    }
}
