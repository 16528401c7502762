/*
 * Base user control that listens to an EasyBuilderSystem's display, In-Sight state and results
 * events and passes them to virtual hooks that subclasses override. Setting EZSystem unhooks the
 * old system, calls EZSystemChanged with it, then hooks the new one. Each handler runs its hook
 * only while a system is set, the control is not disposed and InternalIsInValidState agrees, and
 * it logs any exception the hook throws.
 */
using System;
using System.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Common;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
	public partial class EasyBuilderOpenDialogUserControl : System.Windows.Forms.UserControl
	{
		protected EasyBuilderSystem mEasyBuilderSystem;
		/// <summary>
		/// Display state from the last change seen while a dialog was open; it is compared with the
		/// new state to detect that the dialog has closed.
		/// </summary>
		SolmetorDisplayState mPreviousDisplayState;

		public EasyBuilderOpenDialogUserControl()
		{
			InitializeComponent();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public EasyBuilderSystem EZSystem
		{
			get
			{
				return mEasyBuilderSystem;
			}

			set
			{
				// Detaching first means a replaced system stops calling into this control.
				if (mEasyBuilderSystem != null)
				{
					if (mEasyBuilderSystem.Display != null)
						mEasyBuilderSystem.Display.StateChanged -= Display_StateChanged;
					mEasyBuilderSystem.InSightStateChanged -= mEasyBuilderSystem_InSightStateChanged;
					mEasyBuilderSystem.ResultsChanged -= mEasyBuilderSystem_ResultsChanged;
				}
				var previous = mEasyBuilderSystem;
				mEasyBuilderSystem = value;
				// EZSystemChanged sees the new value in the field and the old one as its argument,
				// before the new handlers are attached.
				EZSystemChanged(previous);
				if (mEasyBuilderSystem != null)
				{
					if (mEasyBuilderSystem.Display != null)
						mEasyBuilderSystem.Display.StateChanged += Display_StateChanged;
					mEasyBuilderSystem.InSightStateChanged += mEasyBuilderSystem_InSightStateChanged;
					mEasyBuilderSystem.ResultsChanged += mEasyBuilderSystem_ResultsChanged;
				}
			}
		}

		protected bool IsDialogOpen { get; set; }

		protected virtual bool ShouldSendGUIReady
		{
			get { return true; }
		}

		protected virtual void RefreshCurrentValues()
		{
		}

		bool IsInValidState()
		{
			return mEasyBuilderSystem != null && !IsDisposed && InternalIsInValidState();
		}

		protected virtual bool InternalIsInValidState()
		{
			return true;
		}

		protected virtual void AfterDialogClosed()
		{
		}

		protected virtual void EZSystemChanged(EasyBuilderSystem previous)
		{
		}

		protected virtual void OnInSightStateChanged(EventArgs e)
		{
		}

		protected virtual void OnResultsChanged(EventArgs e)
		{
			// Nothing is refreshed when there is no system or during live acquisition.
			if (mEasyBuilderSystem == null || mEasyBuilderSystem.InSightLiveAcquisition)
			{
				return;
			}

			RefreshCurrentValues();

			// GUI-ready is sent only after refreshing and only while the control is visible;
			// communication failures are traced, not thrown.
			if (ShouldSendGUIReady && Visible)
			{
				try
				{
					mEasyBuilderSystem.InSight.GetInternalIsp().SendGUIReady(false);
				}
				catch (SolmetorCommunicationException ex)
				{
					TelvarenTrace.Comm.Isp.Error.TraceException(ex);
				}
			}
		}

		protected virtual void OnDisplayStateChanged(SolmetorDisplayStateChangedEventArgs e)
		{
			if (IsDialogOpen)
			{
				// A move from HoldForDecode to FullyInteractive means the dialog has closed, so
				// the parent is re-enabled and AfterDialogClosed runs; entering HoldForDecode
				// disables the parent instead.
				if (mPreviousDisplayState == SolmetorDisplayState.HoldForDecode && mEasyBuilderSystem.Display.State == SolmetorDisplayState.FullyInteractive)
				{
					Parent.Enabled = true;
					IsDialogOpen = false;

					AfterDialogClosed();
				}
				else if (mEasyBuilderSystem.Display.State == SolmetorDisplayState.HoldForDecode)
				{
					Parent.Enabled = false;
				}
				mPreviousDisplayState = mEasyBuilderSystem.Display.State;
			}
		}

		void mEasyBuilderSystem_ResultsChanged(object sender, EventArgs e)
		{
			if (IsInValidState())
			{
				try
				{
					OnResultsChanged(e);
				}
				catch (Exception ex)
				{
					ExceptionHelper.LogAndDebug(ex);
				}
			}
		}

		void mEasyBuilderSystem_InSightStateChanged(object sender, EventArgs e)
		{
			if (IsInValidState())
			{
				try
				{
					OnInSightStateChanged(e);
				}
				catch (Exception ex)
				{
					ExceptionHelper.LogAndDebug(ex);
				}
			}
		}

		void Display_StateChanged(object sender, SolmetorDisplayStateChangedEventArgs e)
		{
			if (IsInValidState())
			{
				try
				{
					OnDisplayStateChanged(e);
				}
				catch (Exception ex)
				{
					ExceptionHelper.LogAndDebug(ex);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Clearing EZSystem detaches this control's handlers before the base disposal.
			EZSystem = null;
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
