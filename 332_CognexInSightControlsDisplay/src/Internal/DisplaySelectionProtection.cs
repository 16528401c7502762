/*
 * Derives two flags from the selection's cell tags: whether any selected cell's format is marked
 * locked, and whether the selection is locked. The second flag also needs the job to be password
 * protected. OnChanged is raised only when either flag changes.
 */
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal {
	sealed class DisplaySelectionProtection : DynamicValueComputed {
		#region Fields

		readonly DisplaySelectionTags mSelectionTags;
		readonly DisplayJobProtection mJobProtection;
		bool mIsLocked;
		bool mContainsLockedCells;

		#endregion

		#region Constructors

		public DisplaySelectionProtection(DisplaySelectionTags selectionTags, DisplayJobProtection jobProtection)
			: base(new DynamicValue[] { selectionTags, jobProtection }) {
			mSelectionTags = selectionTags;
			mJobProtection = jobProtection;
		}

		#endregion

		#region Properties

		public bool ContainsLockedCells {
			get {
				Validate();
				return mContainsLockedCells;
			}
		}

		public bool IsLocked {
			get {
				Validate();
				return mIsLocked;
			}
		}

		#endregion

		#region Methods

		protected override void Update() {
			// contains a locked cell?
			bool containsLockedCells = false;
			// Tags without a format count as unlocked, and the scan stops at the first locked one.
			foreach (SolmetorCellTag tag in mSelectionTags.Value) {
				SolmetorCellFormat format = SolmetorCellFormat.FromTag(tag);
				if (format != null && format.Locked) {
					containsLockedCells = true;
					break;
				}
			}

			// job protected and contains locked cells?
			bool isLocked = containsLockedCells && mJobProtection.IsProtected;
			if (mContainsLockedCells != containsLockedCells || mIsLocked != isLocked) {
				mContainsLockedCells = containsLockedCells;
				mIsLocked = isLocked;
				OnChanged();
			}
		}

		#endregion
	}
}
