using System;
using System.Annotations;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cognex.Extensions;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    /// <remarks>
    /// This class is not meant to be directly instantiated.
    /// Please use the AsyncProgressDialog class to display the dialog.
    /// </remarks>
    [SuppressMessage(Checks.StyleCop.SA, Checks.SA1402,
        Justification = "This class is really not meant to be used outside AsyncDialog.cs")]
    public partial class AsyncProgressDialogForm : Dialog
    {
        #region Fields

        private ProgressBarStyle mStyle;
        private readonly CancellationTokenSource mCancellationTokenSource;

        #endregion

        #region Constructors
        
        /// <remarks>
        /// This constructor is used by the visual designer, so please do not remove it.
        /// </remarks>
        public AsyncProgressDialogForm() : this(ProgressBarStyle.Continuous, null)
        {
        }

        /// <summary>
        /// A null source means the dialog cannot be cancelled by the user; a private source is
        /// created only so the cancel handler always has a non-null target.
        /// </summary>
        public AsyncProgressDialogForm(ProgressBarStyle style, [CanBeNull] CancellationTokenSource cancellationSource)
        {
            InitializeComponent();

            ProgressBarStyle = style;
            var reporter = new Progress<Tuple<int, string>>();
            reporter.ProgressChanged += HandleProgressChanged;
            // The waiting bar starts animating here even when Blocks style hides it, so switching
            // visibility alone is enough to show it later.
            marqueeBar.StartWaiting();

            // Progress<T> captures the synchronization context current at construction, so this
            // form must be built on the UI thread for HandleProgressChanged to run there.
            ProgressReporter = reporter;

            if (cancellationSource == null)
            {
                CanCancel = false;
                mCancellationTokenSource = new CancellationTokenSource();
            }
            else
            {
                CanCancel = true;
                mCancellationTokenSource = cancellationSource;
            }

            // You might notice that we do not allow the user to manually
            // resize the dialog.. but doesn't that break accessibility?
            //
            // From Microsoft's GUI Design Guidelines:
            // "Actions that require a moderate amount of time, such as a few seconds, should be executed behind a dialog 
            // box displaying a progress indicator and providing a Cancel button for timeouts of 4 seconds or more. 
            // Display a progress indicator after .5-2.0 seconds, depending on the nature of the operation (consult your 
            // UE and PM leads to select an appropriate latency for the specific operation)."
            // source: http://msdn.microsoft.com/en-us/library/ms997497.aspx
            //
            // Keeping the dialog modal might make the JAWS do the right thing,
            // but for simple non-interactive dialogs Microsoft recommends against popups,
            // for accessibility reasons.. looks like screen readers are unable to read any focusable non-modal,
            // but always-on-top dialogs immediately after they appear. They don't post focus events, or want focus,
            // either.. ugh :(
            AutosizeToControl(pnlLayout);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each report carries a percentage for the progress bar and a message for the label; a
        /// repeated message does not re-measure the label.
        /// </summary>
        internal IProgress<Tuple<int, string>> ProgressReporter
        {
            get;
            private set;
        }

        #endregion
        #region Methods

        /// <summary>
        /// Displays this dialog as a modal dialog. Returns when the task is complete or when the cancellation button is pressed.
        /// </summary>
        internal DialogResult ShowDialogWhileTaskIsRunning(Task task)
        {
            ExceptionDispatchInfo caughtException = null;
            // The handler runs after ShowDialog has started its modal loop, so Close always has an
            // open dialog to end.
            Load += async (_, __) =>
            {
                // make sure this BackgroundTask gets submitted (by ShowDialogWhileTaskIsRunning)
                // before awaiting it (below). ShowDialogWhileTaskIsRunning will continue when
                // BackgroundTask is submitted (as soon as WinForms triggers the Load event).
                await Task.Yield();

                try
                {
                    await task;
                }
                catch (Exception ex)
                {
                    // The exception is captured rather than rethrown here, because throwing inside
                    // an async void Load handler would bypass the caller; Throw below rethrows it
                    // with its original stack.
                    caughtException = ExceptionDispatchInfo.Capture(ex);
                }
                finally
                {
                    // Close runs on success, failure and cancellation alike, which is what makes
                    // ShowDialog return.
                    Close();
                }
            };
            var result = ShowDialog();

            if (caughtException != null)
            {
                // A faulted or cancelled task surfaces to the caller of this method instead of a
                // DialogResult.
                caughtException.Throw();
            }

            return result;
        }
        
        #endregion

        #region Private properties

        /// <summary>
        /// Only Blocks shows the determinate bar; every other style, including Continuous, shows
        /// the waiting bar.
        /// </summary>
        private ProgressBarStyle ProgressBarStyle
        {
            get
            {
                return mStyle;
            }

            set
            {
                mStyle = value;
                var progressColumn = tblProgressBars.GetColumn(progressBar);
                var marqueeColumn = tblProgressBars.GetColumn(marqueeBar);
                var shouldDisplayProgress = mStyle == ProgressBarStyle.Blocks;

                // Both column widths change together inside one suspended layout so the table
                // never lays out with two 100% columns.
                tblProgressBars.SuspendLayout();
                tblProgressBars.ColumnStyles[progressColumn] = CreateStyle(shouldDisplayProgress);
                tblProgressBars.ColumnStyles[marqueeColumn] = CreateStyle(!shouldDisplayProgress);

                progressBar.Visible = shouldDisplayProgress;
                marqueeBar.Visible = !shouldDisplayProgress;
                tblProgressBars.ResumeLayout(true);
            }
        }

        private bool CanCancel
        {
            get
            {
                return btnCancel.Visible;
            }

            set
            {
                btnCancel.Visible = value;
                btnCancel.Enabled = value;
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Measures wrapped text at the label's current width and rounds up, so a partial line
        /// still gets a full pixel row.
        /// </summary>
        private int GetMessageHeight()
        {
            using (Graphics g = lblMessage.CreateGraphics())
            {
                int measuredHeight = (int)Math.Ceiling(
                    g.MeasureString(lblMessage.Text, lblMessage.Font, lblMessage.Width).Height);
                return measuredHeight;
            }
        }

        private ColumnStyle CreateStyle(bool shouldShow)
        {
            if (!shouldShow)
            {
                return new ColumnStyle(SizeType.Percent, 0f);
            }

            return new ColumnStyle(SizeType.Percent, 100f);
        }

        private void HandleProgressChanged(object sender, Tuple<int, string> tuple)
        {
            progressBar.Value = tuple.Item1;
            // Setting the same text again would trigger a needless measure and relayout on every
            // percentage update.
            if (lblMessage.Text != tuple.Item2)
            {
                lblMessage.Text = tuple.Item2;

                // adjusts dialog size for multiline message support
                lblMessage.Height = GetMessageHeight();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Only requests cancellation; the dialog closes once the task observes the token and
        /// completes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            mCancellationTokenSource.Cancel();
        }

        #endregion Events

        #region Protected methods

        protected override SpecificDialogOptions GetDialogOptions()
        {
            return new SpecificDialogOptions { ExcludeAcceptButton = true, ExcludeOkayCancelPanel = true };
        }

        #endregion
    }
}
