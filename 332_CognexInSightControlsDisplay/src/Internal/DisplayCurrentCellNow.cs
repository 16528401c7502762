/*
 * Gives the current cell that applies right now. While a user dialog is on the state stack, that
 * dialog display's current cell wins; otherwise the main current cell is used. Update finds the
 * dialog and subscribes to its display's CurrentCellChanged, dropping the previous subscription.
 * The handler invalidates this value so that moves inside the dialog are picked up.
 */
using System;

namespace Cognex.InSight.Controls.Display.Internal {
	sealed class DisplayCurrentCellNow : DynamicValueComputed {
		#region Fields

		readonly DisplayCurrentCell mCurrentCell;
		readonly DisplayStateStack mStateStack;
		SolmetorInSightDisplay mUserDialogDisplay;
		SolmetorCellLocation mValue;

		#endregion
		#region Constructors

		public DisplayCurrentCellNow(DisplayCurrentCell currentCell, DisplayStateStack stateStack) : base(new DynamicValue[] { currentCell, stateStack }) {
			mCurrentCell = currentCell;
			mStateStack = stateStack;
		}

		#endregion
		#region Properties

		public SolmetorCellLocation Value {
			get {
				Validate();
				return mValue;
			}
		}

		SolmetorInSightDisplay UserDialogDisplay {
			get { return mUserDialogDisplay; }
			// Unsubscribing the old display before subscribing the new one keeps a single display
			// subscribed. A changed display raises OnChanged even if the cell stays the same.
			set {
				if (mUserDialogDisplay != value) {
					if (mUserDialogDisplay != null)
						mUserDialogDisplay.CurrentCellChanged -= mUserDialogDisplay_CurrentCellChanged;
					mUserDialogDisplay = value;
					if (mUserDialogDisplay != null)
						mUserDialogDisplay.CurrentCellChanged += mUserDialogDisplay_CurrentCellChanged;
					OnChanged();
				}
			}
		}

		#endregion

		#region Methods

		protected override void Update() {
			// If there is a UserDialog open, the cell location is given by the dialog range
			var userDialog = (SolmetorUserDialog)mStateStack.FindDialog(typeof(SolmetorUserDialog));
			UserDialogDisplay = (userDialog == null) ? null : userDialog.Display;

			SolmetorCellLocation cell;
			if (mUserDialogDisplay != null)
				cell = mUserDialogDisplay.CurrentCell;
			else
				cell = mCurrentCell.Value;

			// OnChanged is raised only when the chosen cell differs from the stored one.
			if (mValue != cell) {
				mValue = cell;
				OnChanged();
			}
		}

		#endregion

		#region Event Handlers

		void mUserDialogDisplay_CurrentCellChanged(object sender, EventArgs e) {
			// Invalidate us because the UserDialog's current cell changed
			Invalidate(true);
		}

		#endregion
	}
}
