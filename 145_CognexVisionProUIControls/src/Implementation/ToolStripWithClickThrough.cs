#region Using Directives

using System;
using System.Windows.Forms;

#endregion

namespace Cognex.VisionProUI.Controls.Implementation
{
	/// <summary>
	/// Derived from ToolStrip to allow "click-through", i.e. execute click even when form doesn't have focus.
	/// </summary>
	public class ToolStripWithClickThrough : System.Windows.Forms.ToolStrip
	{
		private const int WM_MOUSEACTIVATE = 0x21;
		private const int MA_ACTIVATE = 1;
		private const int MA_ACTIVATEANDEAT = 2;

		/// <summary>
		/// Determines whether the click should immediately be passed through
		/// </summary>
		public bool ClickThrough { get; set; } = true;

		protected override void Dispose (bool disposing)
		{
			if (disposing && ContextMenuStrip != null)
			{
				ContextMenuStrip.Dispose ();
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// Replaces the WndProc method.
		/// </summary>
		/// <param name="m">The message to process.</param>
		protected override void WndProc (ref Message m)
		{
			// The base handler runs first so that its MA_ACTIVATEANDEAT answer can be replaced
			// with MA_ACTIVATE afterwards.
			base.WndProc (ref m);

			if (ClickThrough)
            {
				// Check if window has been activated via a click event.
				// If a WM_MOUSEACTIVATE message was answered with MA_ACTIVATEANDEAT (0x2),
				// change the result to MA_ACTIVATE so that the click is not discarded.
				// The control is now activated and will receive the Click message.
				bool wm_activate = (m.Msg == WM_MOUSEACTIVATE);
				bool ma_eat      = (m.Result == (IntPtr) MA_ACTIVATEANDEAT);
				if (wm_activate && ma_eat)
				{
					// Answering MA_ACTIVATE lets the click that activated the window also reach
					// the toolbar, instead of being discarded.
					m.Result = (IntPtr) MA_ACTIVATE;
					return;
				}
            }
		}
	}
}
