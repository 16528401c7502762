/*
 * Computes whether graphics are drawn, from the show-graphics flag, live acquisition, dialog mode,
 * the custom view and the state stack. While the state is EditingGraphics the answer is always
 * true. Otherwise graphics need the flag on, live acquisition off and dialog mode off. When the
 * custom view is shown on a known sheet, that sheet's CustomViewDisplayGraphics must also be set.
 * OnChanged is raised only when the result flips.
 */
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Gets a value indicating whether the graphics are to be drawn.
    /// </summary>
    internal sealed class DisplayShowGraphicsNow : DynamicValueComputed
    {
        private readonly DisplayShowGraphics mShowGraphics;
        private readonly DisplayLiveAcquisition mLiveAcquisition;
        private readonly DisplayShowCustomViewNow mShowCustomViewNow;
        private readonly DisplayDialogRange mDialogRange;
        private readonly DisplayStateStack mStateStack;
        private readonly DisplaySheetInfo mSheetInfo;
        private bool mValue;

        public DisplayShowGraphicsNow(
            DisplayShowGraphics showGraphics,
            DisplayLiveAcquisition liveAcquisition,
            DisplayShowCustomViewNow showCustomViewNow,
            DisplayDialogRange dialogRange,
            DisplayStateStack stateStack,
            DisplaySheetInfo sheetInfo) :
            
            base(new DynamicValue[] { showGraphics, liveAcquisition, showCustomViewNow, dialogRange, stateStack, sheetInfo })
        {
            mShowGraphics = showGraphics;
            mLiveAcquisition = liveAcquisition;
            mShowCustomViewNow = showCustomViewNow;
            mDialogRange = dialogRange;
            mStateStack = stateStack;
            mSheetInfo = sheetInfo;
        }

        public bool Value
        {
            get
            {
                Validate();
                return mValue;
            }
        }

        protected override void Update()
        {
            bool showGraphicsNow;
            // Editing graphics overrides every other input, including live acquisition and dialog
            // mode.
            if (mStateStack.State == SolmetorDisplayState.EditingGraphics)
            {
                showGraphicsNow = true;
            }
            else
            {
                showGraphicsNow = mShowGraphics.Value && !mLiveAcquisition.Value && !mDialogRange.IsDialogMode;
                ISolmetorSheet sheet = mSheetInfo.Value;
                // With no sheet information, the custom-view setting is ignored and the other
                // conditions decide on their own.
                if (mShowCustomViewNow.Value && sheet != null)
                {
                    showGraphicsNow = showGraphicsNow && sheet.CustomViewDisplayGraphics;
                }
            }
            if (mValue != showGraphicsNow)
            {
                mValue = showGraphicsNow;
                OnChanged();
            }
        }
    }
}
