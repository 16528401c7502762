/*
 * Runs a step-by-step Trevista diagnostic as a state machine over DiagnosticState, exposed to a
 * view through commands and change notifications. The Start, Next and End commands do their work
 * on background tasks that call the device dialog features. CheckStatus then copies the device's
 * status, instruction and result into properties, and ProcessState picks the next State. Because
 * each State change reruns ProcessState, one assignment can chain several steps. In the
 * Acquisition state, image-complete and error events feed back into the same loop, and failures
 * appear as modal error boxes on the constructing thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Threading;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;
using Cognex.VisionPro.WpfControls.TrevistaSetup.Implementation.Internal;

namespace Cognex.VisionPro.WpfControls.TrevistaSetup.ViewModels
{
	public class DiagnosticViewModel : NotificationObject
	{
        /// <summary>
        /// Captured at construction; error boxes are invoked on it because the work runs on
        /// background tasks.
        /// </summary>
        private readonly Dispatcher mUiDispatcher;
        private readonly Form mOwner;

        private readonly CogTrevistaAcqSetup mAcqSetup;
		private readonly CogTrevistaCustomFeatures mFeatures;
		/// <summary>
		/// Keeps repeated Acquisition passes from subscribing the handlers twice; EndDiagnostic
		/// clears it before unsubscribing.
		/// </summary>
		private bool mAcquisitionEventsAttached;

        private DiagnosticState mState;
		/// <summary>
		/// Set when the FIFO had no frame grabber; mFeatures then stays null and EndDiagnostic
		/// returns at once.
		/// </summary>
		private bool mGhostMode;
		private string mSelectedDiagnosticName;
		private List<string> mDiagnosticOptions;
		private string mInstructionText;
        private string mResultText;
        private ICommand mStartDiagnosticCommand;
		private ICommand mNextStepCommand;
		private ICommand mEndDiagnosticCommand;
	    private DiagnosticResult mLastResult;
	    private bool mAcquisitionRequested;
	    /// <summary>
	    /// Cached by CheckStatus and copied to ResultText only when an Instruction step finishes.
	    /// </summary>
	    private string mLastFullResultText;
	    private bool mDiagnosticActive;
	    private bool mCanMoveNextStep;

	    public DiagnosticViewModel(Form owner, CogTrevistaAcqSetup acqSetup)
	    {
	        mUiDispatcher = Dispatcher.CurrentDispatcher;
	        mOwner = owner;
			mAcqSetup = acqSetup;

			// handle the case of an unplugged camera or any other
			// scenario with an AcqFifo with no FrameGrabber
			if (acqSetup.AcqFifo.FrameGrabber == null)
			{
				mGhostMode = true;
				return;
			}

			// init all user-level Trevista diagnostic features
			mFeatures = new CogTrevistaCustomFeatures(acqSetup.AcqFifo);

			// make sure the dialog is stopped; obeys pane shutdown from other controls
			EndDiagnostic();

			// set up the diagnostic selector options
			DiagnosticOptions = mFeatures.DialogSelectorOptions;
			// EndDiagnostic only queues a task, so these values are set without waiting for it. An
			// empty option list leaves the selection null.
			SelectedDiagnosticName = DiagnosticOptions.FirstOrDefault();
		}

		public DiagnosticState State
		{
			get { return mState; }
			set
			{
				// Only a real change runs ProcessState. Assignments made inside it recurse, so
				// Started can lead to Instruction and then Acquisition before the first assignment
				// returns.
				if (mState == value)
				{
					return;
				}

				mState = value;
				RaisePropertyChanged("State");
				ProcessState();
			}
		}

		public string SelectedDiagnosticName
		{
			get { return mSelectedDiagnosticName; }
			set { SetBackingField(ref mSelectedDiagnosticName, value); }
		}

		public List<string> DiagnosticOptions
		{
			get { return mDiagnosticOptions; }
			private set { SetBackingField(ref mDiagnosticOptions, value); }
		}

		public bool HasInstructions
		{
			get { return !string.IsNullOrWhiteSpace(InstructionText); }
		}

		public string InstructionText
		{
			get { return mInstructionText; }
			private set
			{
			    SetBackingField(ref mInstructionText, value);

                RaisePropertyChanged("HasInstructions");
			}
		}

	    public bool ResultIsError
	    {
	        get
	        {
	            return ResultStatus == DiagnosticResult.Error;
	        }
	    }

	    public bool ResultIsWarning
	    {
            get
            {
                return ResultStatus == DiagnosticResult.Warning;
            }
	    }

	    public bool ResultIsSuccess
	    {
	        get
	        {
	            return ResultStatus == DiagnosticResult.Success;
	        }
	    }

        public bool HasResultStatus
        {
            get
            {
                // Needs both a reason and some text; e.g. Success with an empty ResultText stays
                // hidden.
                return (ResultStatus != DiagnosticResult.None || State == DiagnosticState.AcquisitionError) && !string.IsNullOrWhiteSpace(ResultText);
            }
        }

        public DiagnosticResult ResultStatus
		{
            get { return mLastResult; }
            private set
            {
                // The three flags and HasResultStatus derive from this value, so each is raised
                // here.
                SetBackingField(ref mLastResult, value);
                RaisePropertyChanged("ResultIsError");
                RaisePropertyChanged("ResultIsWarning");
                RaisePropertyChanged("ResultIsSuccess");
                RaisePropertyChanged("HasResultStatus");
            }
        }

		public string ResultText
		{
			get { return mResultText; }
			private set
			{
			    SetBackingField(ref mResultText, value);

                RaisePropertyChanged("HasResultStatus");
			}
		}

		public ICommand StartDiagnosticCommand
		{
			get { return mStartDiagnosticCommand ?? (mStartDiagnosticCommand = new DelegateCommand(StartDiagnostic)); }
		}

		public ICommand NextStepCommand
		{
			get { return mNextStepCommand ?? (mNextStepCommand = new DelegateCommand(GotoNextDiagnosticStep)); }
		}

		public ICommand EndDiagnosticCommand
		{
			get { return mEndDiagnosticCommand ?? (mEndDiagnosticCommand = new DelegateCommand(EndDiagnostic)); }
		}

		private void StartDiagnostic()
		{
			// wizard only allows starting the diagnostic from the top, disallow starting after already running
			if (State != DiagnosticState.None)
            {
				return;
            }

			// Any failure, including acquisition that will not stop, skips the remaining steps and
			// becomes an error box.
			Task.Factory.StartNew(() =>
				                    {
				                        try
				                        {
				                            WaitForAcquisitionToStop();

				                            mFeatures.DialogSelector = SelectedDiagnosticName;
				                            mFeatures.DialogStart();
				                            // This runs ProcessState, which advances to
				                            // Instruction and, if the device wants images, to
				                            // Acquisition with continuous acquisition started, all
				                            // before the next line runs.
				                            State = DiagnosticState.Started;
                                            mAcqSetup.IsAcquisitionDisabledByDiagnostic = true;
                                        }
				                        catch (Exception ex)
				                        {
				                            ShowErrorDialog(ex.Message, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkTrevistaErrorDiagnosticStart"));
				                        }
				                    });
        }

        private void ShowErrorDialog(string message, string caption)
        {
            // Invoke is synchronous, so the calling task waits until the box is closed.
            mUiDispatcher.Invoke(() =>
                                 {
                                       MessageBox.Show(mOwner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                 });
        }

		private void GotoNextDiagnosticStep()
        {
			Task.Factory.StartNew(() =>
			{
				try
				{
					mFeatures.DialogNext();
					// Rereads the status and reacts to the new step. In the None state, e.g. Next
					// before Start, ProcessState throws and the box below reports it.
					ProcessState();
				}
				catch (Exception ex)
				{
				    ShowErrorDialog(ex.Message, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkTrevistaErrorDiagnosticNextStep"));
				}
			});
        }

		public void EndDiagnostic()
		{
			if (mGhostMode)
            {
				return;
            }

			Task.Factory.StartNew(() =>
			{
				try
				{
					// handle the case of stopping an existing diagnostic
					// and the case of being called when the diagnostic has neither been started nor stopped
					CheckStatus();
					// The active flag comes fresh from the device, so nothing below runs unless a
					// dialog is actually running.
					if (mDiagnosticActive == false)
                    {
						return;
                    }

					// Set first so the acquisition handlers, which check for the Acquisition
					// state, ignore late images.
					State = DiagnosticState.Stopped;

					mAcquisitionEventsAttached = false;
					// If this throws, the handlers stay attached, acquisition stays disabled and
					// the device dialog keeps running.
					WaitForAcquisitionToStop();

					// disconnect the fast event handlers if necessary
					mAcqSetup.AcqFifo.Complete -= AcqFifoOnComplete;
					mAcqSetup.AcquisitionErrored -= AcqFifoOnError;

				    mAcqSetup.IsAcquisitionDisabledByDiagnostic = false;

					mFeatures.DialogStop();

					InstructionText = string.Empty;
					ResultText = string.Empty;					
				}
				catch (Exception ex)
				{
				    ShowErrorDialog(ex.Message, CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkTrevistaErrorDiagnosticNextStep"));
				}
			});
		}

	    private void CheckStatus()
        {
            mDiagnosticActive = mFeatures.DialogStatus;
            mAcquisitionRequested = mFeatures.DialogAcquisitionRequest;
            ResultStatus = mFeatures.DialogResult;
            mLastFullResultText = mFeatures.FullDialogResultMessage;
            InstructionText = mFeatures.DialogInstruction;

            // Next needs no pending image request and a successful step with a further
            // instruction. Success with no instruction means the diagnostic is finished, so Next
            // stays off.
            CanMoveNextStep = (mAcquisitionRequested == false) &&
                              (mLastResult == DiagnosticResult.Success && HasInstructions);
        }

        public bool CanMoveNextStep
        {
            get { return mCanMoveNextStep; }
            private set { SetBackingField(ref mCanMoveNextStep, value); }
        }

        private bool IsDiagnosticComplete
        {
            get
            {
                return (mLastResult == DiagnosticResult.Success && !HasInstructions) ||
                       (mLastResult == DiagnosticResult.Error);
            }
        }

	    private void ProcessState()
		{
            // Reread on every pass, so each branch uses the device's current values.
            CheckStatus();

			switch (State)
			{
				case DiagnosticState.Started:
					State = DiagnosticState.Instruction;
					break;

				case DiagnosticState.Instruction:
					// An image request wins over completion; a finished step shows the cached full
					// result.
					if (mAcquisitionRequested)
					{
						State = DiagnosticState.Acquisition;
					}
                    else if(IsDiagnosticComplete)
				    {
                        ResultText = mLastFullResultText;
                    }
					break;

				case DiagnosticState.Acquisition:
					// This case runs once per completed image, so the handlers are attached only
					// on the first pass.
					if (mAcquisitionEventsAttached == false)
                    {
						mAcqSetup.AcqFifo.Complete += AcqFifoOnComplete;
						mAcqSetup.AcquisitionErrored += AcqFifoOnError;
						mAcquisitionEventsAttached = true;
                    }

					ResultText = mFeatures.FullDialogResultMessage;
					// Each pass restarts continuous acquisition after the complete handler has
					// cleared the device request.
					StartAcquisition();
					break;

				case DiagnosticState.AcquisitionError:
					ResultStatus = DiagnosticResult.Error;
                    ResultText = CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkTrevistaDiagnosticAcquisitionFailed") + ": " + mAcqSetup.AcquisitionErrorText;
					break;

                case DiagnosticState.Stopped:
					break;

				default:
					// Any state without a case, such as None, throws here; callers inside tasks
					// catch it.
					throw new ArgumentOutOfRangeException("State");
			}
		}

		private void WaitForAcquisitionToStop()
		{			
			mAcqSetup.StopAcquireContinuous();
			// Waits at most TimeoutMsec; e.g. 2000 allows two seconds, after which false becomes
			// an exception for the caller.
			bool acquisitionComplete = mAcqSetup.WaitForSingleAcquisitionToFinish(TimeSpan.FromMilliseconds(mAcqSetup.TimeoutMsec));
			if (acquisitionComplete == false)
			{
				throw new Exception("Acquisition couldn't be stopped");
			}
		}

		private void StartAcquisition()
		{
			mAcqSetup.BeginAcquireContinuous();
		}

		private void AcqFifoOnComplete(object sender, CogCompleteEventArgs e)
		{
			// Images that arrive outside the Acquisition state, such as after Stopped, are
			// ignored.
			if (State != DiagnosticState.Acquisition)
			{
				return;
			}

            Task.Factory.StartNew(() =>
                                  {
                                      // Waits up to half a second and ignores the outcome, then
                                      // clears the device request so the next ProcessState pass
                                      // starts a fresh acquisition.
                                      mAcqSetup.WaitForSingleAcquisitionToFinish(TimeSpan.FromSeconds(0.5));
                                      mFeatures.DialogAcquisitionRequest = false;
                                      ProcessState();
                                  });
		}

		private void AcqFifoOnError(object sender, Exception ex)
		{
			if (State != DiagnosticState.Acquisition)
			{
				return;
			}

		    Task.Factory.StartNew(() =>
		    {
		        // Runs ProcessState, which marks the result as an error and joins the localized
		        // failure text with the setup's error text.
		        State = DiagnosticState.AcquisitionError;
		    });
		}
	}
}
