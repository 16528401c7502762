/*
 * Keeps the selected range and enforces that it contains the current cell. An assignment that
 * excludes the current cell is replaced by a single-cell range at that cell. Update reapplies the
 * same rule to the stored range when the current cell moves.
 */
using System;
using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.Internal {
	sealed class DisplaySelectedRange : DynamicValueComputed {
		readonly DisplayCurrentCell mCurrentCell;
		SolmetorCellRange mValue;

		public DisplaySelectedRange(DisplayCurrentCell currentCell) : base(new DynamicValue[] { currentCell }) {
			mCurrentCell = currentCell;
		}

		public SolmetorCellRange Value {
			get {
				Validate();
				return mValue;
			}
			set {
				if (!value.Contains(mCurrentCell.Value))
					value = new SolmetorCellRange(mCurrentCell.Value);
				if (mValue != value) {
					mValue = value;
					OnChanged();
				}
			}
		}

		/// <summary>
		/// True when the range covers location (0, 0).
		/// </summary>
		public bool ContainsAcquire {
			get {
				Validate();
				return mValue.Contains(0, 0);
			}
		}

		protected override void Update() {
			// Recompute, constraining the selected range to contain the current cell
			Value = mValue;
		}
	}
}
