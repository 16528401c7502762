namespace Cognex.VisionPro.Inspection.Implementation.Internal
{
	using System;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	/// <summary>
	/// CogDrawingSuspender provides methods to suspend and resume
	/// drawing to a user-specified control, a method that avoids
	/// flicker when drawing complex controls.
	/// 
	/// To use CogDrawingSuspender, allocate one as follows:
	///   using ( CogDrawingSuspender suspender = new CogDrawingSuspender(control) )
	/// When the enclosing using block finishes, its Dispose
	/// method is called and redrawing is restored. The using
	/// keyword creates a finally block that ensures Dispose
	/// is always called.
	/// </summary>
	internal class CogDrawingSuspender : IDisposable
	{
		/// <summary>
		/// Windows message that switches a window's redraw flag off or on through wParam.
		/// </summary>
		private const int WM_SETREDRAW = 11;
		private readonly Control Control_;

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		public static extern Int32 SendMessage(IntPtr hWnd, Int32 wMsg, bool wParam, Int32 lParam);

		public CogDrawingSuspender(Control control)
		{
			// save the control; may be null, in which case nothing is suspended
			this.Control_ = control;
			if (this.Control_ != null)
			{
				SuspendDrawing(Control_);
			}
		}

		bool IsDisposed_;

		/// <summary>
		/// Create a finalizer so that suspended state is cleared if a drawingSuspender object leaks
		/// and is not disposed.
		/// </summary>
		~CogDrawingSuspender()
		{
			// The control may only be touched on its own thread, so the resume is posted there.
			if (IsDisposed_ == false && this.Control_ != null && this.Control_.IsHandleCreated && !this.Control_.IsDisposed)
			{
				IsDisposed_ = true;
				Control control = this.Control_;
				try
				{
					control.BeginInvoke(new MethodInvoker(() => ResumeDrawing(control)));
				}
				catch (InvalidOperationException)
				{
				}
			}
		}

		/// <summary>
		/// Resume drawing to the control.
		/// </summary>
		public void Dispose()
		{
			if (IsDisposed_ == false)
			{
				// Only dispose once. Without this check, Dispose() can be called multiple times through
				// "using" clauses and "finalizers".
				IsDisposed_ = true;

				// only resume drawing if we were able to suspend it
				if (this.Control_ != null)
				{
					ResumeDrawing(this.Control_);

					// drawing has been resumed, so the finalizer is no longer needed
					System.GC.SuppressFinalize(this);
				}
			}
		}

		/// <summary>
		/// Suspend layout and drawing of the control to suppress flicker.
		/// </summary>
		private static void SuspendDrawing(Control parent)
		{
			parent.SuspendLayout();
			// Passing false stops the window from repainting until redraw is turned back on.
			// Reading Handle creates the window handle if it does not exist yet.
			SendMessage(parent.Handle, WM_SETREDRAW, false, 0);
		}

		/// <summary>
		/// Resume layout and drawing of the control and refresh it.
		/// </summary>
		private static void ResumeDrawing(Control parent)
		{
			// Runs the layout deferred since SuspendLayout before redraw is turned back on.
			parent.ResumeLayout();
			SendMessage(parent.Handle, WM_SETREDRAW, true, 0);
			// Turning redraw back on does not repaint by itself, so Refresh forces a full repaint
			// of the updated control.
			parent.Refresh();
		}

	}
}
