/*
 * Event handlers and nested helper classes for the Explorer main form. The option and view
 * handlers copy values between mOptions, the open ViewForm children and the file view, and the
 * focus handlers refresh the edit menu after each focus change. A shutdown notice runs on its own
 * STA thread with its own message loop. ShowShuttingDownForm starts it and CloseShuttingDownForm
 * ends it, and both share the static frmExiting, frmExitingThread and frmExited fields. The Shown
 * handler creates the controller that the drag-and-drop handlers call later. The nested classes
 * wrap command bar rows and strips, collect Form windows through Win32 enumeration, and log when
 * the UI message loop stalls.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using Cognex.Explorer.Diagnostics;
using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Authorization;
using Cognex.InSight.Controls.UI;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace Cognex.Explorer
{
	/// <summary>
	///Explorer is the main form of the program. It implements the ISolmetorExplorer
	///interface for use by plug-ins.
	/// </summary>
	public partial class ExplorerForm : Dialog, ISolmetorExplorer
	{
		#region Initialization

		private void mOptions_LargeTreeIconsChanged(object sender, EventArgs e)
		{
			LargeTreeIcons = mOptions.LargeTreeIcons;
		}

		private void mOptions_FtpPortChanged(object sender, EventArgs e)
		{
			// Every open MDI child gets the new port, so views that are already open pick up the
			// change as well as views opened later.
			foreach (ViewForm view in this.MdiChildren)
			{
				view.FtpPort = mOptions.FTPPort;
			}
		}

		private void ctrlFileView_FocusChanged(object sender, EventArgs e)
		{
			this.FocusChange(ctrlFileView.ContainsFocus);
			UpdateEditMenu();
		}

		private void ctrlFileView_ViewChanged(object sender, EventArgs e)
		{
			mOptions.FileView = ctrlFileView.FileView;
		}

		private void ctrlNetworkTree_Enter(object sender, EventArgs e)
		{
			this.FocusChange(true);
			UpdateEditMenu();
		}

		private void ctrlNetworkTree_Leave(object sender, EventArgs e)
		{
			this.FocusChange(false);
			UpdateEditMenu();
		}

		private void pnlContext_SizeChanged(object sender, System.EventArgs e)
		{
			// Skipped while mOptions is null, so the saved height is updated only once options
			// exist.
			if (mOptions != null)
				mOptions.ContextPanelHeight = pnlContext.Height;
		}

		/// <summary>
		/// Runs as the body of the thread started by ShowShuttingDownForm. Application.Run gives
		/// the notice its own message loop, so it keeps painting while the main UI thread is busy
		/// shutting down. frmExited is set only after that loop ends.
		/// </summary>
		private static void ExitingFormThreadProc()
		{
			frmExiting = new Form();
			var lblExiting = new SingleClickLabel();
			lblExiting.Text = Cognex.Explorer.Resources.Explorer.ShuttingDownInSightExplorer;
			lblExiting.Anchor = AnchorStyles.None;
			lblExiting.AutoSize = false;
			lblExiting.Dock = DockStyle.Fill;
			lblExiting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			lblExiting.Margin = new Padding(0);
			lblExiting.BorderStyle = BorderStyle.FixedSingle;

			var bounds = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
			var size = new System.Drawing.Size(190, 40);
			// The size starts at 190x40 and grows to the measured text plus 8 pixels of padding.
			// For example, text measuring 250x15 gives 258x40.
			var text = System.Windows.Forms.TextRenderer.MeasureText(lblExiting.Text, lblExiting.Font);
			size.Width = Math.Max(size.Width, text.Width + 8);
			size.Height = Math.Max(size.Height, text.Height + 8);

			frmExiting.StartPosition = FormStartPosition.Manual;
			frmExiting.FormBorderStyle = FormBorderStyle.None;
			frmExiting.ShowInTaskbar = false;
			frmExiting.TopMost = true;
			// Centered on the primary screen using only its width and height: 258x40 on a
			// 1920x1080 screen lands at (831, 520).
			frmExiting.Location = new System.Drawing.Point(bounds.Width / 2 - size.Width / 2, bounds.Height / 2 - size.Height / 2);
			frmExiting.Size = size;
			frmExiting.SuspendLayout();
			frmExiting.Controls.Add(lblExiting);
			frmExiting.ResumeLayout();
			Application.Run(frmExiting);
			frmExited = true;
		}

		public static void ShowShuttingDownForm()
		{
			if (frmExiting == null)
			{
				// The culture is copied so the resource string is looked up in the caller's
				// language. The thread is marked as background so it cannot keep the process
				// alive.
				frmExitingThread = new Thread(new ThreadStart(ExitingFormThreadProc));
				frmExitingThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
				frmExitingThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
				frmExitingThread.IsBackground = true;
				frmExitingThread.SetApartmentState(ApartmentState.STA);
				frmExitingThread.Start();
			}
		}

		public static void CloseShuttingDownForm()
		{
			if (frmExiting != null && !frmExited)
			{
				try
				{
					// Close must run on the thread that owns the form, so it is marshalled there.
					// Any exception from Invoke is ignored so that the cleanup below still runs.
					frmExiting.Invoke(new Action(frmExiting.Close));
				}
				catch { }

				// Waits at most 10 seconds for the notice's message loop to end before disposing
				// the form and clearing the field.
				frmExitingThread.Join(10000);
				frmExiting.Dispose();
				frmExiting = null;
			}
			if (sApplicationRestart)
			{
				System.Windows.Forms.Application.Restart();
			}
		}

		private void ExplorerForm_Shown(object sender, System.EventArgs e)
		{
			this.Update(); // Need to repaint before loading controller.

			// Today we are not providing the password reset functionality, but we do want to display
			// that the user's password has expired.
			Cognex.InSight.Controls.Authorization.SolmetorAuthenticationResultDisplay.Configure(SynchronizationContext.Current, SolmetorAuthenticationResultDisplay_PasswordResetRequired);
			// The controller is created only after the repaint above. The file view receives it
			// once Initialize has returned.
			mController = new ExplorerFormController(this, new FenvavelStatusIndicator(this, mnuHelp, lblWarning, pnlWarning));
			mController.Initialize();
			ctrlFileView.ExplorerFirmware = mController;

			// The default layout is loaded only when the controller is not exiting and the layout
			// has not already been loaded.
			if (!mController.Exiting && !mLoadDefaultLayoutComplete)
			{
				LoadDefaultLayout();
			}
			this.Activate();
			this.BringToFront();
		}

		private void mnuTile_Click(object sender, System.EventArgs e)
		{
			var documents = ctrlDockPanels.DocumentManager.DocumentArray;
			var n = documents.Length;

			if (n < 2)
				// Just one window, nothing to do
				return;

			// Every document is first docked as Fill so they share one strip, and drawing is
			// suspended until the layout is rebuilt. Each early return resumes drawing first.
			ctrlDockPanels.MainDocumentContainer.SuspendDrawing();
			foreach (var window in documents)
				ctrlDockPanels.AddDocument(window, DockPosition.Fill);

			// Add #2.
			var d2 = documents[1];
			ctrlDockPanels.AddDocument(d2, d2.TabStrip as DocumentTabStrip, DockPosition.Right);
			if (n == 2)
			{
				// If there are precisely 2 windows, then leave them in this layout - done.
				ctrlDockPanels.MainDocumentContainer.ResumeDrawing();
				return;
			}

			// Add 3 and onwards.
			var sqrt = (int)Math.Ceiling(Math.Sqrt(n));
			var count = 2;
			var dock = DockPosition.Right;
			Func<int, DockWindow> relativeWindowGetter = i => documents[i - 1];
			for (var i = 2; i < n; ++i)
			{
				var window = documents[i];
				if (count == sqrt)
				{
					dock = DockPosition.Bottom;
					relativeWindowGetter = i_ => documents[i_ - sqrt];
				}
				
				var relativeTo = relativeWindowGetter(i);
				ctrlDockPanels.AddDocument(window, relativeTo, dock);
				++count;
			}

			ctrlDockPanels.MainDocumentContainer.ResumeDrawing();
		}

		private void ExplorerForm_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// No drop is allowed while the form cannot take focus. Otherwise Copy is offered only
			// when the controller accepts the data, and the effect is left as supplied when it
			// does not.
			if (!CanFocus)
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			if (mController.MayDrop(e.Data))
				e.Effect = DragDropEffects.Copy;
		}

		private void ExplorerForm_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			mController.DoDragDrop(e.Data);
		}
		#endregion
		#region ISolmetorExplorer Members
		/// <summary>
		/// Explicit interface events forward to the form's own Closing and Closed events, so
		/// plug-ins subscribe directly to the form.
		/// </summary>
		event System.ComponentModel.CancelEventHandler ISolmetorExplorer.Closing
		{
			add { Closing += value; }
			remove { Closing -= value; }
		}

		event EventHandler ISolmetorExplorer.Closed
		{
			add { Closed += value; }
			remove { Closed -= value; }
		}
		#endregion

		#region Private Classes

		// Extra command bar row.
		private class ExtraCommandBarRowElement : IDisposable
		{
			private CommandBarRowElement row;
			private RadCommandBarLinesElementCollection rows;
			/// <summary>
			/// Creates a new row and adds it to the given collection right away. IsValid then
			/// reports whether that same row is still in the collection.
			/// </summary>
			public ExtraCommandBarRowElement(RadCommandBarLinesElementCollection rows)
			{
				row = new CommandBarRowElement();
				rows.Add(row);
				this.rows = rows;
			}

			public bool IsValid
			{
				get { return this.rows.Any(r => this.row == r); }
			}

			public void Dispose()
			{
				Dispose(disposing: true);
				GC.SuppressFinalize(obj: this);
			}

			/// <summary>
			/// Drops the references without disposing the row, so the row stays in the command bar.
			/// Dispose, by contrast, disposes the row and then calls this.
			/// </summary>
			public void Release()
			{
				row = null;
				rows = null;
			}

			~ExtraCommandBarRowElement()
			{
				Dispose(disposing: false);
			}

			private void Dispose(bool disposing)
			{
				if (disposing)
				{
					if (row != null)
						row.Dispose();
					Release();
				}
			}
		}

		// Each menu element have a child strip tag
		private class ChildStripTag
		{
			private bool mInVisibleChangedEvent;

			/// <summary>
			/// Keeps VisibleInCommandBar in step between Owner and Strip in both directions. The
			/// owner starts with the strip's current value.
			/// </summary>
			public ChildStripTag(ViewForm child, CommandBarStripElement owner, CommandBarStripElement strip, CommandBarRowElement row, RadCommandBar bar)
			{
				Child = child;
				Owner = owner;
				Strip = strip;
				Row = row;
				Bar = bar;
				Owner.VisibleInCommandBar = strip.VisibleInCommandBar;
				strip.VisibleInCommandBarChanged += new EventHandler(strip_VisibleInCommandBarChanged);
				owner.VisibleInCommandBarChanged += new EventHandler(owner_VisibleInCommandBarChanged);
			}

			public ViewForm Child { get; private set; }
			public CommandBarStripElement Strip { get; set; }
			public CommandBarStripElement Owner { get; private set; }
			public CommandBarRowElement Row { get; private set; }
			public RadCommandBar Bar { get; private set; }
			public bool IsCleaned { get; private set; }

			private void owner_VisibleInCommandBarChanged(object sender, System.EventArgs e)
			{
				if (Strip == null) return;
				if (Owner == null) return;
				if (mInVisibleChangedEvent) return;

				// The flag stops the mirrored change from raising the other handler and echoing
				// back.
				mInVisibleChangedEvent = true;
				Strip.VisibleInCommandBar = Owner.VisibleInCommandBar;
				mInVisibleChangedEvent = false;
			}

			private void strip_VisibleInCommandBarChanged(object sender, System.EventArgs e)
			{
				if (Strip == null) return;
				if (Owner == null) return;
				if (mInVisibleChangedEvent) return;

				mInVisibleChangedEvent = true;
				Owner.VisibleInCommandBar = Strip.VisibleInCommandBar;
				mInVisibleChangedEvent = false;
			}

			public void Cleanup()
			{
				// IsCleaned makes repeated calls do nothing. Unsubscribing with new delegates
				// works because delegates compare equal by target and method.
				if (!IsCleaned)
				{
					IsCleaned = true;
					Strip.VisibleInCommandBarChanged -= new EventHandler(strip_VisibleInCommandBarChanged);
					Owner.VisibleInCommandBarChanged -= new EventHandler(owner_VisibleInCommandBarChanged);
					Child = null;
					Owner = null;
					Strip = null;
					Row = null;
					Bar = null;
				}
			}
		}

		// Find all MDI child Forms in a Form.
		private class FormEnumerator
		{
			private delegate int WindowEnumProc(IntPtr hwnd, IntPtr lparam);

			[DllImport("user32.dll", EntryPoint = "GetDesktopWindow")]
			private static extern IntPtr GetDesktopWindow();

			[DllImport("user32.dll", EntryPoint = "EnumChildWindows")]
			private static extern bool EnumChildWindows(IntPtr hwnd, WindowEnumProc func, IntPtr lParam);

			public readonly ArrayList Forms = new ArrayList();

			/// <summary>
			/// The enumeration runs synchronously during construction, so Forms is complete once
			/// the constructor returns.
			/// </summary>
			public FormEnumerator(IntPtr hwnd)
			{
				EnumChildWindows(hwnd, OnEnumWindow, IntPtr.Zero);
			}

			// Callback method to check a window handle.
			private int OnEnumWindow(IntPtr hwnd, IntPtr lParam)
			{
				var control1 = Control.FromHandle(hwnd);
				var control2 = control1 as Form;
				if (control2 != null)
					Forms.Add(control2);
				// Returning nonzero makes EnumChildWindows continue with the next window, so every
				// descendant is visited. Handles that do not map to a managed Form are skipped.
				return 1;
			}
		}

		private enum ASAPMenu
		{
			StartIndex = 2,
		}

		private class SingleClickLabel : Cognex.Controls.Label
		{
			protected override CreateParams CreateParams
			{
				get
				{
					try
					{
						new SecurityPermission(SecurityPermissionFlag.UnmanagedCode).Demand();
						CreateParams cp = base.CreateParams;
						// Clears bit 0x8 of the window class style and leaves every other bit as
						// set by the base class. If the permission demand fails, the base
						// parameters are returned unchanged.
						cp.ClassStyle = cp.ClassStyle & (~0x8);
						cp.ClassName = (string)null; // Use regular class name so taskbar shows correct icon.
						return cp;
					}
					catch
					{
						return base.CreateParams;
					}
				}
			}
		}

		// No messages for xx minutes...
		private class TimerStarvation : IDisposable
		{
			private const int MinInterval = 0;
			private const int MaxInterval = 60000;
			public const int DefaultInterval = 1000;
			public const int OffInterval = 0;

			/// <summary>
			/// The Forms timer ticks through the UI thread's message loop. Each tick pushes the
			/// threading timer's one-shot deadline 3 intervals ahead, so the threading timer fires
			/// only if ticks stop arriving.
			/// </summary>
			private int mFormsInterval;
			private System.Windows.Forms.Timer mFormsTimer;
			private int mThreadingInterval;
			private System.Threading.Timer mThreadingTimer;

			private readonly object mTimerLock = new object();

			/// <summary>NOTE: Pass zero to disable logging.</summary>
			public TimerStarvation(int interval = DefaultInterval)
			{
				ChangeInterval(interval);
			}

			public void Dispose()
			{
				lock (mTimerLock)
					DestroyTimers();
				GC.SuppressFinalize(this);
			}

			private void CreateTimers()
			{
				DestroyTimers();

				if (mFormsInterval == OffInterval)
					return;

				mFormsTimer = new System.Windows.Forms.Timer() { Interval = mFormsInterval };
				mFormsTimer.Tick += FormsTimerTick;

				// Created disarmed. It is first armed by the Forms timer's first tick.
				mThreadingTimer = new System.Threading.Timer(ThreadingTimer, null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
				mFormsTimer.Start();
			}

			private void DestroyTimers()
			{
				if (mFormsTimer != null)
				{
					mFormsTimer.Stop();
					mFormsTimer.Dispose();
					mFormsTimer = null;
				}

				if (mThreadingTimer != null)
				{
					mThreadingTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
					mThreadingTimer.Dispose();
					mThreadingTimer = null;
				}
			}

			public void ChangeInterval(int interval)
			{
				lock (mTimerLock)
				{
					DestroyTimers();
					// The interval is clamped to 0..60000 ms. Zero equals OffInterval, so
					// CreateTimers then creates no timers. With 1000, the stall threshold is 3000
					// ms.
					mFormsInterval = SolmetorMath.Clamp(interval, MinInterval, MaxInterval);
					mThreadingInterval = mFormsInterval * 3;
					CreateTimers();
				}
			}

			private void FormsTimerTick(object sender, EventArgs e)
			{
				lock (mTimerLock)
				{
					if (mThreadingTimer != null)
						mThreadingTimer.Change(mThreadingInterval, System.Threading.Timeout.Infinite);
				}
			}

			private void ThreadingTimer(object state)
			{
				try
				{
					int? interval = null;
					lock (mTimerLock)
					{
						if (mThreadingTimer != null)
						{
							interval = mThreadingInterval;
							// Re-arms itself, so the message repeats every threshold period for as
							// long as the UI thread stays stalled.
							mThreadingTimer.Change(mThreadingInterval, System.Threading.Timeout.Infinite);
						}
					}

					if (interval.HasValue)
					{
						// Converts to whole seconds using the 1000 ms default as the divisor. For
						// example, 3000 gives 3.
						int seconds = interval.Value / DefaultInterval;
						SolmetorTrace.Ise.Error.TraceMessage("No WM_TIMER in " + seconds + " seconds.");
					}
				}
				catch (ObjectDisposedException) { }
				catch (Exception ex)
				{
					SolmetorTrace.LogCritical(ex, "ThreadingTimer");
				}
			}
		}
		#endregion
	}
}
