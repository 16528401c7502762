/*
 * Filters the displayed graphics down to the chartable ones, histograms and edge profiles, and
 * exposes them as an array for the chart control. The list is filled only while the display state
 * is Normal or EditingCellExpression, or Dialog with the property sheet open; any other state
 * empties it. Reading Value calls Validate, which reruns Update after any of the three inputs
 * passed to the base constructor has changed.
 */
using System.Collections;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Holds the chartable graphics.
    /// </summary>
    internal sealed class DisplayChartGraphics : DynamicValueComputed
    {
        private readonly DisplayGraphics mDisplayGraphics;
        private readonly DisplayStateStack mStateStack;
        private readonly DisplayPropertySheetOpen mPropertySheetOpen;

        /// <summary>
        /// Starts as an empty array rather than null, so the Length check in Update and any reader
        /// of Value always get an array.
        /// </summary>
        private SolmetorGraphic[] mValue = new SolmetorGraphic[0];

        /// <summary>
        /// Initializes a new instance of the DisplayChartGraphics class.
        /// </summary>
        public DisplayChartGraphics(DisplayGraphics displayGraphics, DisplayStateStack stateStack, DisplayPropertySheetOpen propertySheetOpen)
            : base(displayGraphics, stateStack, propertySheetOpen)
        {
            mDisplayGraphics = displayGraphics;
            mStateStack = stateStack;
            mPropertySheetOpen = propertySheetOpen;
        }

        /// <summary>
        /// The graphics to chart.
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
        /// Updates the value of this variable.
        /// </summary>
        protected override void Update()
        {
            // With no graphics at all the else branch runs, so the chart list empties even in an
            // allowed state.
            if (mDisplayGraphics.Value.Length > 0
             && (mStateStack.State == SolmetorDisplayState.Normal ||
                 mStateStack.State == SolmetorDisplayState.EditingCellExpression ||
                 (mPropertySheetOpen.Value && mStateStack.State == SolmetorDisplayState.Dialog)))
            {
                ArrayList chartable = new ArrayList();
                foreach (SolmetorGraphic graphic in mDisplayGraphics.Value)
                {
                    // Graphics keep the order they have in mDisplayGraphics.Value, which is the
                    // drawing order.
                    if (graphic is SolmetorGraphicHistogram || graphic is SolmetorGraphicEdgeProfile)
                        chartable.Add(graphic);
                }

                SolmetorGraphic[] newValue =
                    (SolmetorGraphic[])chartable.ToArray(typeof(SolmetorGraphic));
                // Changed is raised only when the contents differ, so an unchanged list does not
                // trigger a redraw.
                if (!ArrayComparer.ArraysAreEqual(mValue, newValue))
                {
                    mValue = newValue;
                    OnChanged();
                }
            }
            else if (mValue.Length > 0)
            {
                // Cleared only when something was there, so repeated updates while hidden raise no
                // change.
                mValue = new SolmetorGraphic[0];
                OnChanged();
            }
        }
    }
}
