/*
 * Narrows the formatted active-range cell tags to those inside the selected range, so selection
 * users see the same formatted tags as the display.
 */
using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal {
	sealed class DisplaySelectionTags : DynamicValueComputed {
		#region Fields

		readonly DisplayActiveCellTags mActiveCellTags;
		readonly DisplaySelectedRange mSelectedRange;
		SolmetorCellTagCollection mValue;

		#endregion

		#region Constructors

		public DisplaySelectionTags(DisplayActiveCellTags activeCellTags, DisplaySelectedRange selectedRange)
			: base(new DynamicValue[] { activeCellTags, selectedRange }) {
			mActiveCellTags = activeCellTags;
			mSelectedRange = selectedRange;
		}

		#endregion

		#region Properties

		public SolmetorCellTagCollection Value {
			get {
				Validate();
				return mValue;
			}
		}

		#endregion

		#region Methods

		protected override void Update() {
			// Reads from the active cell tags, not the raw ones, so only tags in the active range
			// can appear. OnChanged fires on every Update.
			mValue = mActiveCellTags.Value.ExtractCellTags(mSelectedRange.Value, false);
			OnChanged();
		}

		#endregion
	}
}
