/*
 * Holds the scroll position as a location in non-hidden row and column indices, clamped on every
 * set and every Update. Outside printing it is clamped to the scroll range. While printing it is
 * clamped to a range spanning all non-hidden rows and columns. GridOffset converts between this
 * position and real sheet row and column numbers.
 */
using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.Internal {
	sealed class DisplayScrollPosition : DynamicValueComputed {
		#region Fields

		DisplayActiveRange mActiveRange;
		readonly DisplayScrollRange mScrollRange;
		readonly DisplaySheet mSheet;
		readonly DisplayIsPrinting mIsPrinting;
		SolmetorCellLocation mValue;

		#endregion
		#region Constructors

		public DisplayScrollPosition(DisplayActiveRange activeRange, DisplayScrollRange scrollRange, DisplaySheet sheet, DisplayIsPrinting isPrinting)
			: base(new DynamicValue[] { activeRange, scrollRange, sheet, isPrinting }) {
			mActiveRange = activeRange;
			mScrollRange = scrollRange;
			mSheet = sheet;
			mIsPrinting = isPrinting;
		}

		#endregion

		#region Properties

		public SolmetorCellLocation Value {
			get {
				Validate();
				return mValue;
			}
			set {
				ConstrainValue(value);
			}
		}

		public SolmetorCellLocation GridOffset {
			get {
				Validate();
				// Maps non-hidden indices to sheet numbers and falls back to a default location
				// when the mapping is not valid.
				SolmetorCellLocation gridOffset = mSheet.NonHiddenToCell(mValue);
				if (gridOffset.IsValid)
					return gridOffset;
				else
					return new SolmetorCellLocation();
			}
			set {
				// convert to nearest row and column number from the hidden row and column info in the grid offset
				SolmetorCellLocation scrollPosition = new SolmetorCellLocation(mSheet.NonHiddenRows.Length - 1, mSheet.NonHiddenColumns.Length - 1);
				for (int i = 0; i < mSheet.NonHiddenRows.Length; i++) {
					// Picks the first non-hidden row whose number is at least the requested row.
					// Example: with non-hidden rows 0, 1, 4 and 5, a requested row 3 gives index
					// 2, which is row 4.
					if (mSheet.GetNonHiddenRow(i).Number >= value.Row) {
						scrollPosition.Row = i;
						break;
					}
				}
				for (int i = 0; i < mSheet.NonHiddenColumns.Length; i++) {
					if (mSheet.GetNonHiddenColumn(i).Number >= value.Column) {
						scrollPosition.Column = i;
						break;
					}
				}
				Value = scrollPosition;
			}
		}

		#endregion

		#region Methods

		protected override void Update() {
			ConstrainValue(mValue);
		}

		/// <summary>
		/// Shared by the setter and Update, so a stored position is re-clamped whenever the ranges
		/// change. OnChanged fires only when the clamped location differs from the stored one.
		/// </summary>
		void ConstrainValue(SolmetorCellLocation value) {
			// constrain to scroll range (printing doesn't constrain to scroll range)
			if (!mIsPrinting.Value) {
				value = mScrollRange.Value.GetNearest(value);
			} else {
				// printing constrains to the entire visible sheet range
				value = new SolmetorCellRange(0, 0, mSheet.NonHiddenRows.Length, mSheet.NonHiddenColumns.Length).GetNearest(value);
			}

			if (mValue != value) {
				mValue = value;
				OnChanged();
			}
		}

		#endregion
	}
}
