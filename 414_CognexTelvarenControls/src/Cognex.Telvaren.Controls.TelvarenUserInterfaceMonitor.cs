namespace Cognex.Telvaren.Controls
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using Cognex.Telvaren.Diagnostics;

	//--------------------------------------------------------------------------------

	/// <summary>
	/// Monitors user interface events and responds accordingly.
	/// </summary>

	public static class TelvarenUserInterfaceMonitor
	{
		// fields
		private static Point __lastMousePosition;
		/// <summary>
		/// Together with the position, these are compared against Control.MouseButtons on each
		/// mouse event, so a mouse event with no real change in position or buttons is not counted
		/// as operator input.
		/// </summary>
		private static MouseButtons __lastMouseButtons;
		/// <summary>
		/// Raw Environment.TickCount in milliseconds. It wraps to negative after about 24.9 days,
		/// so callers should compare by subtraction, e.g. unchecked(Environment.TickCount -
		/// LastUserInputTick), not by ordering. It stays 0 until the first input.
		/// </summary>
		private static int __lastUserInputTick;

		/// <summary>
		/// A 1x1 bitmap surface created once and kept for the process lifetime. It lets Paint
		/// subscribers be told about TextBox changes that raise no Paint event of their own.
		/// </summary>
		private static Graphics __dummyGraphics;

		// events
		public static event MouseEventHandler MouseMove;
		public static event MouseEventHandler MouseDown;
		public static event MouseEventHandler MouseUp;
		public static event KeyEventHandler KeyDown;
		public static event KeyEventHandler KeyUp;
		public static event PaintEventHandler Paint;

		//--------------------------------------------------------------------

		/// <summary>
		/// Gets the tick value of the last user input.
		/// </summary>

		public static int LastUserInputTick
		{
			get
			{
				return __lastUserInputTick;
			}
		}
						
		//--------------------------------------------------------------------

		/// <summary>
		/// Records the time of the last user input.
		/// </summary>

		public static void OnInput ()
		{
			// Record the last time of user interface iteraction.

			__lastUserInputTick = System.Environment.TickCount;
		}

		//--------------------------------------------------------------------

		/// <summary>
		/// Detects when user interface input has occured by listening to control events
		/// </summary>
		/// 
		/// <param name="control">
		/// The control.
		/// </param>

		public static void Listen (Control control)
		{
			// Listening twice to the same control subscribes twice, so every relayed event then
			// fires twice. Because delegate removal takes one matching entry at a time, a single
			// UnListen only halves that.
			control.MouseMove += new MouseEventHandler (control_MouseMove);
			control.MouseDown += new MouseEventHandler (control_MouseDown);
			control.MouseUp += new MouseEventHandler (control_MouseUp);
			control.KeyDown += new KeyEventHandler (control_KeyDown);
			control.KeyUp += new KeyEventHandler (control_KeyUp);
			control.Paint += new PaintEventHandler (control_Paint);

			// TextChanged is hooked so edits that arrive without key or mouse events, such as
			// paste or programmatic text, still reach Paint subscribers.
			if ( control is TextBox )
			{
				((TextBox)control).TextChanged += new EventHandler (TextBox_Changed);
			}

			foreach ( Control ctrl in control.Controls )
			{
				// TelvarenControl children are skipped entirely, including their own descendants,
				// because they attach to the monitor elsewhere.
				if ( ctrl is TelvarenControl )
				{
					// TelvarenControl begins to listen from a different place
					continue;
				}
				Listen (ctrl);
			}
		}

		//--------------------------------------------------------------------

		/// <summary>
		/// Handles the TextChanged event for a textbox.
		/// </summary>
		/// 
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// 
		/// <param name="e">
		/// The e.
		/// </param>

		private static void TextBox_Changed (object sender, EventArgs e)
		{
			try
			{
				PaintControl ((Control)sender);
			}
			catch ( Exception exception )
			{
				TelvarenTrace.TraceError ("TelvarenUserInterfaceMonitor.TextChanged: " + exception.Message);
			}
		}

		//--------------------------------------------------------------------

		/// <summary>
		/// Paints the control.
		/// </summary>
		/// 
		/// <param name="ctrl">
		/// The ctrl.
		/// </param>

		private static void PaintControl (Control ctrl)
		{
			if ( __dummyGraphics == null )
			{
				// The Graphics is only a placeholder for PaintEventArgs. Subscribers must not
				// expect drawing on it to be visible.
				__dummyGraphics = Graphics.FromImage (new Bitmap (1, 1));
			}

			control_Paint (
				ctrl, 
				new PaintEventArgs (
					__dummyGraphics,
					ctrl.ClientRectangle
					)
				);
		}

		//--------------------------------------------------------------------

		/// <summary>
		/// Stops listening to the events of the control and its children.
		/// </summary>

		public static void UnListen (Control control)
		{
			control.MouseMove -= new MouseEventHandler (control_MouseMove);
			control.MouseDown -= new MouseEventHandler (control_MouseDown);
			control.MouseUp -= new MouseEventHandler (control_MouseUp);
			control.KeyDown -= new KeyEventHandler (control_KeyDown);
			control.KeyUp -= new KeyEventHandler (control_KeyUp);
			control.Paint -= new PaintEventHandler (control_Paint);

			if ( control is TextBox )
			{
				((TextBox)control).TextChanged -= new EventHandler (TextBox_Changed);
			}

			foreach ( Control ctrl in control.Controls )
			{
				// This must mirror Listen's skip, so that subscriptions made elsewhere for
				// TelvarenControl children survive an UnListen of their parent.
				if ( ctrl is TelvarenControl )
				{
					// TelvarenControl begins to listen from a different place
					continue;	// do not unsubscribe
				}
				UnListen (ctrl);
			}
		}

		/// <summary>
		/// Handles the KeyDown event for a control.
		/// </summary>
		/// 
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// 
		/// <param name="e">
		/// The e.
		/// </param>

		private static void control_KeyDown (object sender, KeyEventArgs e)
		{
			try
			{
				OnInput();

				if ( KeyDown != null )
				{
					KeyDown (sender, e);
				}

				if ( sender is TextBox )
				{
					PaintControl ((Control)sender);
				}
			}
			catch ( Exception exception )
			{
				TelvarenTrace.TraceError ("TelvarenUserInterfaceMonitor.KeyDown: " + exception.Message);
			}
		}

		/// <summary>
		/// Handles the KeyUp event for a control.
		/// </summary>
		/// 
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// 
		/// <param name="e">
		/// The e.
		/// </param>

		private static void control_KeyUp (object sender, KeyEventArgs e)
		{
			try
			{
				// A ControlKey release alone does not refresh the last-input tick. A KeyDown still
				// does, so pressing Ctrl still counts as input.
				if ( e.KeyCode != Keys.ControlKey ) // to disregard the control key
				{
					OnInput();
				}

				if ( KeyUp != null )
				{
					KeyUp (sender, e);
				}

				if ( sender is TextBox )
				{
					PaintControl ((Control)sender);
				}
			}
			catch ( Exception exception )
			{
				TelvarenTrace.TraceError ("TelvarenUserInterfaceMonitor.KeyUp: " + exception.Message);
			}
		}

		/// <summary>
		/// Handles the MouseMove event for a control.
		/// </summary>
		/// 
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// 
		/// <param name="e">
		/// The e.
		/// </param>

		private static void control_MouseMove (object sender, MouseEventArgs e)
		{
			try
			{
				// Move events with an unchanged position and unchanged buttons are neither relayed
				// nor recorded as input. MouseDown and MouseUp are relayed regardless.
				if ( CheckForMouseChange () && MouseMove != null )
				{
					MouseMove (sender, e);
				}
			}
			catch ( Exception exception )
			{
				TelvarenTrace.TraceError ("TelvarenUserInterfaceMonitor.MouseMove: " + exception.Message);
			}
		}

		//--------------------------------------------------------------------

		/// <summary>
		/// Handles the MouseDown event for a control.
		/// </summary>
		/// 
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// 
		/// <param name="e">
		/// The e.
		/// </param>

		private static void control_MouseDown (object sender, MouseEventArgs e)
		{
			try
			{
				// update last time of record
				CheckForMouseChange ();

				if ( MouseDown != null )
				{
					MouseDown (sender, e);
				}

				if ( sender is TextBox )
				{
					PaintControl ((Control)sender);
				}
			}
			catch ( Exception exception )
			{
				TelvarenTrace.TraceError ("TelvarenUserInterfaceMonitor.MouseDown: " + exception.Message);
			}
		}

		/// <summary>
		/// Handles the MouseUp event for a control.
		/// </summary>
		/// 
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// 
		/// <param name="e">
		/// The e.
		/// </param>

		private static void control_MouseUp (object sender, MouseEventArgs e)
		{
			try
			{
				// update last time of record
				CheckForMouseChange();

				if ( MouseUp != null )
				{
					MouseUp (sender, e);
				}

				if ( sender is TextBox )
				{
					PaintControl ((Control)sender);
				}
			}
			catch ( Exception exception )
			{
				TelvarenTrace.TraceError ("TelvarenUserInterfaceMonitor.MouseUp: " + exception.Message);
			}
		}

		//--------------------------------------------------------------------

		/// <summary>
		/// Handles the Paint event for a control.
		/// </summary>
		/// 
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// 
		/// <param name="e">
		/// The e.
		/// </param>

		private static void control_Paint (object sender, PaintEventArgs e)
		{
			try
			{
				// This is reached both from real Paint events and from PaintControl, so
				// subscribers can be called with the dummy Graphics and the control's
				// ClientRectangle.
				if ( Paint != null )
				{
					Paint (sender, e);
				}
			}
			catch ( Exception exception )
			{
				TelvarenTrace.TraceError ("TelvarenUserInterfaceMonitor.Paint: " + exception.Message);
			}
		}

		//--------------------------------------------------------------------

		/// <summary>
		/// Checks for mouse moves that have no corresponding mouse messages.
		/// </summary>
		/// 
		/// <returns>
		/// Boolean value indicating whether mouse change has happened.
		/// </returns>

		private static bool CheckForMouseChange ()
		{
			// Check for a change in the mouse position or button state.

			if ( __lastMousePosition != Control.MousePosition ||
				__lastMouseButtons != Control.MouseButtons )
			{
				// The values are stored before OnInput, so the next comparison sees this state and
				// repeated events at the same spot are ignored.
				__lastMousePosition = Control.MousePosition;
				__lastMouseButtons = Control.MouseButtons;

				// Mouse has changed.  Record it.

				OnInput();

				return true;
			}

			return false;
		}
	}
}
