/*
 * Converts the visible range from non-hidden row and column indices into real sheet row and column
 * numbers. OnChanged is raised only when the converted range differs.
 */
using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.Internal {
	sealed class DisplayVisibleRange : DynamicValueComputed {
		readonly DisplaySheet mSheet;
		readonly DisplayVisibleRangeNonHidden mVisibleRangeNonHidden;
		SolmetorCellRange mValue;

		public DisplayVisibleRange(DisplaySheet sheet, DisplayVisibleRangeNonHidden visibleRangeNonHidden)
			: base(new DynamicValue[] { sheet, visibleRangeNonHidden }) {
			mSheet = sheet;
			mVisibleRangeNonHidden = visibleRangeNonHidden;
		}

		public SolmetorCellRange Value {
			get {
				Validate();
				return mValue;
			}
		}

		protected override void Update() {
			SolmetorCellRange visibleRange = mSheet.NonHiddenToCell(mVisibleRangeNonHidden.Value);
			if (mValue != visibleRange) {
				mValue = visibleRange;
				OnChanged();
			}
		}
	}
}
