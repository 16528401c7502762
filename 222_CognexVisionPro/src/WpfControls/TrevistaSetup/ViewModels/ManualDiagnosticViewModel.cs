/*
 * Exposes the Trevista device dialog features directly to a view. The Start, Stop and Next
 * commands each call the matching device operation and then RefreshValues, which rereads the
 * selector options, selection, status, instruction, result and acquisition request into bindable
 * properties. Every device call is wrapped so that a failure appears as a message box instead of
 * propagating. Unlike DiagnosticViewModel, there is no state machine and no handling of
 * acquisition events.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;
using Cognex.VisionPro.WpfControls.TrevistaSetup.Implementation.Internal;

namespace Cognex.VisionPro.WpfControls.TrevistaSetup.ViewModels
{
	public class ManualDiagnosticViewModel : NotificationObject
	{
		private readonly CogTrevistaCustomFeatures mFeatures;

		private string mSelectedDiagnosticName;
		private List<string> mDiagnosticNameOptions;
		private bool mIsDiagnosticActive;
		private string mInstruction;
		private string mResult;
		private string mResultMessage;
		private bool mIsAcquisitionRequested;
		private ICommand mStartDiagnosticCommand;
		private ICommand mStopDiagnosticCommand;
		private ICommand mNextDiagnosticCommand;
		private ICommand mRefreshCommand;

		public ManualDiagnosticViewModel(ICogAcqFifo acqFifo)
		{
		    // Without a FIFO or a frame grabber, mFeatures stays null, so every later device call
		    // throws and ends in a message box.
		    if (acqFifo != null && acqFifo.FrameGrabber != null)
            {
                mFeatures = new CogTrevistaCustomFeatures(acqFifo);
            }
		}

		public string SelectedDiagnostic
		{
			get
			{
				return mSelectedDiagnosticName;
			}
			set
			{
				try
				{
					// this will throw if the selector index is bad
					mFeatures.DialogSelector = value;
					// The field and its notification change only after the device accepts the
					// value, so a rejected choice keeps the previous selection.
					SetBackingField(ref mSelectedDiagnosticName, value);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
		}

		public List<string> DiagnosticOptions
		{
			get { return mDiagnosticNameOptions; }
			private set { SetBackingField(ref mDiagnosticNameOptions, value); }
		}

		public bool IsDiagnosticActive
		{
			get { return mIsDiagnosticActive; }
			private set { SetBackingField(ref mIsDiagnosticActive, value); }
		}

		public string Instruction
		{
			get { return mInstruction; }
			private set { SetBackingField(ref mInstruction, value); }
		}

		public string Result
		{
			get { return mResult; }
			private set { SetBackingField(ref mResult, value); }
		}

		public string ResultMessage
		{
			get { return mResultMessage; }
			private set { SetBackingField(ref mResultMessage, value); }
		}

		public bool IsAcquisitionRequested
		{
			get { return mIsAcquisitionRequested; }
			// The public setter changes only this property; the device's request flag is not
			// written.
			set { SetBackingField(ref mIsAcquisitionRequested, value); }
		}

		public ICommand StartDiagnosticCommand
		{
			get { return mStartDiagnosticCommand ?? (mStartDiagnosticCommand = new DelegateCommand(StartDiagnostic)); }
		}

		private void StartDiagnostic()
		{
			try
			{
				mFeatures.DialogStart();
				RefreshValues();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		public ICommand StopDiagnosticCommand
		{
			get { return mStopDiagnosticCommand ?? (mStopDiagnosticCommand = new DelegateCommand(StopDiagnostic)); }
		}

		private void StopDiagnostic()
		{
			try
			{
				mFeatures.DialogStop();
				RefreshValues();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		public ICommand NextDiagnosticCommand
		{
			get { return mNextDiagnosticCommand ?? (mNextDiagnosticCommand = new DelegateCommand(NextDiagnostic)); }
		}

		private void NextDiagnostic()
		{
			try
			{
				mFeatures.DialogNext();
				RefreshValues();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		public ICommand RefreshCommand
		{
			get { return mRefreshCommand ?? (mRefreshCommand = new DelegateCommand(RefreshValues)); }
		}

		private void RefreshValues()
		{
			try
			{
				// Values are read in this order. If one read throws, earlier properties keep their
				// new values and later ones keep stale ones.
				DiagnosticOptions = mFeatures.DialogSelectorOptions;
				// Reads the selector only, without writing it back to the device.
				SetBackingField(ref mSelectedDiagnosticName, mFeatures.DialogSelector, "SelectedDiagnostic");
				IsDiagnosticActive = mFeatures.DialogStatus;
				Instruction = mFeatures.DialogInstruction;
				// Shows the enum member name of the device result.
				Result = mFeatures.DialogResult.ToString();
				ResultMessage = mFeatures.FullDialogResultMessage;
				IsAcquisitionRequested = mFeatures.DialogAcquisitionRequest;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
	}
}
