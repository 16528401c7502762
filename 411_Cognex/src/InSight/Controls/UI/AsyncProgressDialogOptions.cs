using System;
using System.Annotations;
using System.Threading;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// Used by the AsyncProgressDialog class to customize the way the progress dialog looks and works.
    /// </summary>
    public class AsyncProgressDialogOptions
    {
        #region Constructors

        /// <summary>
        /// Continuous selects the waiting bar, so by default no percentage is shown.
        /// </summary>
        public AsyncProgressDialogOptions()
        {
            Style = ProgressBarStyle.Continuous;
        }

        #endregion

        #region Properties

        [CanBeNull]
        public string Message
        {
            get; set;
        }

        /// <summary>
        /// When null, the dialog shows no cancel button.
        /// </summary>
        [CanBeNull]
        public CancellationTokenSource CancellationSource
        {
            get; set;
        }

        public ProgressBarStyle Style
        {
            get; set;
        }

        /// <summary>
        /// Zero shows the dialog immediately; otherwise the caller waits up to this long and skips
        /// the dialog if the task finishes first.
        /// </summary>
        public TimeSpan InitialDelay
        {
            get; set;
        }
        #endregion
    }
}
