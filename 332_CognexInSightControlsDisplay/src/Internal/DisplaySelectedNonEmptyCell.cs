/*
 * Reports whether the selected range holds at least one cell that is not a SolmetorCellEmpty. It
 * scans the cell collection and raises OnChanged only when the answer flips.
 */
using System;
using Cognex.InSight;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Controls.Display.Internal {
	sealed class DisplaySelectedNonEmptyCell : DynamicValueComputed {
		readonly DisplayCells mCells;
		readonly DisplaySelectedRange mSelectedRange;
		bool mValue;

		public DisplaySelectedNonEmptyCell(DisplayCells cells, DisplaySelectedRange selectedRange) : base(new DynamicValue[] { cells, selectedRange }) {
			mCells = cells;
			mSelectedRange = selectedRange;
		}

		public bool Value {
			get {
				Validate();
				return mValue;
			}
		}

		protected override void Update() {
			bool value = false;

			// Iterate through all of the non empty cells in the current cell range, updating value if a match is found.
			if (mCells.Value != null) {
				foreach (SolmetorCell cell in mCells.Value) {
					if (mSelectedRange.Value.Contains(cell.Location) && !(cell is SolmetorCellEmpty)) {
						value = true;
						break;
					} else if (cell.Location.Row > mSelectedRange.Value.LastRow) {
						break;
					}
				}
			}

			if (mValue != value) {
				mValue = value;
				OnChanged();
			}
		}
	}
}
