using System;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Passed by events to indicate what the new edit control state is.
	/// </summary>
	internal class EditControlStateEventArgs : EventArgs
	{
		private EditControlState mEditControlStateValue;

		public EditControlStateEventArgs(EditControlState controlState)
		{
			mEditControlStateValue = controlState;
		}

		public EditControlState EditControlStateValue
		{
			get
			{
				return mEditControlStateValue;
			}
			set
			{
				mEditControlStateValue = value;
			}
		}
	}
}
