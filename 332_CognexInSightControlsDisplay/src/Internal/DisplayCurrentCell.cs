/*
 * Tracks the current cell and snaps any assigned location to the nearest non-hidden cell. Update
 * does nothing while dialog mode is on or a user dialog is on the state stack. Otherwise it takes
 * the view's current location once each time the sheet switches between custom and normal view. In
 * every other case it reassigns the stored location, which moves it off cells that have since
 * become hidden.
 */
namespace Cognex.InSight.Controls.Display.Internal {
	sealed class DisplayCurrentCell : DynamicValueComputed {
		readonly DisplaySheet mSheet;
		readonly DisplayView mView;
		readonly DisplayDialogRange mDialogRange;
		readonly DisplayStateStack mStateStack;
		readonly DisplaySheetInfo mSheetInfo;
		/// <summary>
		/// Together with mShowingCustomView, records which view kind was last adopted, so the
		/// view's location is taken only on a switch and not on every Update.
		/// </summary>
		bool mShowingNormalView;
		bool mShowingCustomView;
		SolmetorCellLocation mValue;

		public DisplayCurrentCell(DisplaySheet sheet, DisplayView view, DisplayDialogRange dialogRange, DisplayStateStack stateStack, DisplaySheetInfo sheetInfo)
			: base(new DynamicValue[] { sheet, view, dialogRange, stateStack, sheetInfo }) {
			mSheet = sheet;
			mView = view;
			mDialogRange = dialogRange;
			mStateStack = stateStack;
			mSheetInfo = sheetInfo;
		}

		public SolmetorCellLocation Value {
			get {
				Validate();
				return mValue;
			}
			set {
				// set the value, making sure that it is not hidden
				value = mSheet.GetNearestNonHiddenCell(value);
				if (mValue != value) {
					mValue = value;
					OnChanged();
				}
			}
		}

		protected override void Update() {
			// nothing to do during dialog mode (not even for UserDialog)
			if (!mDialogRange.IsDialogMode && !mStateStack.ContainsDialog(typeof(SolmetorUserDialog))) {
				// take the view's current location when switching between normal and custom view
				SolmetorCellLocation value = mValue;
				if (mView.Value != null) {
					var sheetView = mSheetInfo.Value;
					if (sheetView != null) {
						if (sheetView.IsCustomView && !mShowingCustomView) {
							mShowingCustomView = true;
							mShowingNormalView = false;
							value = mView.Value.CurrentLocation;
						}
						else if (!sheetView.IsCustomView && !mShowingNormalView) {
							mShowingCustomView = false;
							mShowingNormalView = true;
							value = mView.Value.CurrentLocation;
						}
					}
				}
				else {
					// With no view, both flags reset, so the location of the next view that
					// appears is adopted.
					mShowingCustomView = false;
					mShowingNormalView = false;
				}
				Value = value;
			}
		}
	}
}
