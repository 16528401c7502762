/*
 * Decides whether the grid is drawn right now by combining the ShowGrid setting with live
 * acquisition, the display state and, in custom view, a per-sheet overlay setting. Value calls
 * Validate and returns the cached result from Update.
 */
using Cognex.InSight;
using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Controls.Display.Internal
{
	// Whether the grid is shown right now; also modifies show grid based on sheet properties
	//-----------------------------------------------------------------------------
	internal sealed class DisplayShowGridNow : DynamicValueComputed
	{
		//---------------------------------------------------------------------------
		public DisplayShowGridNow(DisplayStateStack stateStack, DisplayShowGrid showGrid,
            DisplayLiveAcquisition liveAcquisition, DisplayShowCustomViewNow showCustomViewNow,
            DisplaySheetInfo sheetInfo)
			: base(new DynamicValue[] { stateStack, showGrid, liveAcquisition, showCustomViewNow, sheetInfo })
		{
			mStateStack = stateStack;
			mShowGrid = showGrid;
			mLiveAcquisition = liveAcquisition;
            mShowCustomViewNow = showCustomViewNow;
            mSheetInfo = sheetInfo;
		}

		//---------------------------------------------------------------------------
		public bool Value
		{
			get
			{
				Validate();
				return mValue;
			}
		}

		//---------------------------------------------------------------------------
		protected override void Update()
		{
			// Live acquisition and graphics editing always hide the grid. Otherwise the grid shows
			// when ShowGrid is set or the state is one of the four editing states listed, which
			// turn it on even with ShowGrid off.
			bool showGrid = !mLiveAcquisition.Value && (mStateStack.State != SolmetorDisplayState.EditingGraphics) &&
				(mShowGrid.Value ||
				(mStateStack.State == SolmetorDisplayState.DialogEditingReferenceRanges) ||
				(mStateStack.State == SolmetorDisplayState.EditingCellExpression) ||
                (mStateStack.State == SolmetorDisplayState.EditingCellValue) ||
				(mStateStack.State == SolmetorDisplayState.EditingReferenceRanges));
            // modify show grid if showing custom view
            Cognex.InSight.Internal.ISolmetorSheet sheet = mSheetInfo.Value;
            // With custom view in effect and a sheet available, the grid also needs the sheet's
            // CustomViewDisplayOverlay; for example, ShowGrid on with the overlay off gives false.
            // Without a sheet the result stays as computed above.
            if ((mShowCustomViewNow.Value) && (sheet != null))
            {
                showGrid &= sheet.CustomViewDisplayOverlay;
            }

			// OnChanged fires only when the result changes.
			if (mValue != showGrid)
			{
				mValue = showGrid;
				OnChanged();
			}
		}

		//---------------------------------------------------------------------------
		private readonly DisplayStateStack mStateStack;
		private readonly DisplayShowGrid mShowGrid;
		private readonly DisplayLiveAcquisition mLiveAcquisition;
		private bool mValue;

        private readonly DisplayShowCustomViewNow mShowCustomViewNow;
        private readonly DisplaySheetInfo mSheetInfo;
	}
}
