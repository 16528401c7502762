/*
 * Carries a CogGraphicFocusRequestConstants value as event data, set by the constructor and
 * exposed through FocusMode.
 */
namespace Cognex.VisionPro.Inspection.Implementation.Internal
{
	using System;

	public class CogGraphicFocusRequestEventArgs : EventArgs
	{
		private CogGraphicFocusRequestConstants mFocusMode;

		public CogGraphicFocusRequestEventArgs(CogGraphicFocusRequestConstants focusMode)
		{
			this.mFocusMode = focusMode;
		}


		public CogGraphicFocusRequestConstants FocusMode
		{
			get
			{
				return(this.mFocusMode);
			}
			// Settable, so a handler can change the mode after the event is raised.
			set
			{
				this.mFocusMode = value;
			}
		}
	}
}
