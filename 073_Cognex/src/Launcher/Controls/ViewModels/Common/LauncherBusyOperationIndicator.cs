using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

using Cognex.Common;
using Cognex.Mvvm;

namespace Cognex.Launcher.Controls.ViewModels.Common
{
    /// <summary>
    /// View model for showing a busy indicator as well as allowing the user to cancel the
    /// current operation.
    /// </summary>
    public class LauncherBusyOperationIndicator : BasePropertyChanged
    {
        #region Member Variables

        /// <summary>
        /// A statement that is returned when operations are created, to allow cleaning up after
        /// the operation.
        /// </summary>
        private readonly UsingStatement m_OperationScope;

        /// <summary>The completion source for when the operation is complete.</summary>
        private TaskCompletionSource<bool> m_Completion;

        /// <summary>The number of active operations.</summary>
        private int m_CountOfBusyOperations;

        /// <summary>The command to call to cancel the latest operation.</summary>
        private ICommand m_CancelOperation;

        /// <summary>Provides an update of what currently is happening while busy.</summary>
        private string m_LatestMessage;

        #endregion

        #region Properties

        /// <summary>Invoked to cancel the latest operation.</summary>
        public ICommand CancelOperation
        {
            get { return m_CancelOperation; }
            private set { m_CancelOperation = value; }
        }

        /// <summary>The latest message describing what the launcher is currently performing.</summary>
        public string LatestMessage
        {
            get { return m_LatestMessage; }
            set { SetField(ref m_LatestMessage, value); }
        }

        /// <summary>Indicates if the launcher is currently performing any operations.</summary>
        public bool IsBusy
        {
            get { return m_CountOfBusyOperations != 0; }
        }

        #endregion

        #region Constructor

        /// <summary>Constructs a busy indicator to merge the launcher's cancel request with.</summary>
        /// <param name="cancelOperation">The command for when the user wants to cancel the current operation.</param>
        public LauncherBusyOperationIndicator(ICommand cancelOperation)
        {
            // One shared scope is handed to every caller, so each dispose ends one operation;
            // disposing more times than CreateOperation was called drives the count negative.
            m_OperationScope = new UsingStatement(() =>
            {
                m_CountOfBusyOperations--;
                // Still busy with other operations, so waiters stay pending and only IsBusy is
                // refreshed.
                if (m_CountOfBusyOperations != 0)
                {
                    FirePropertyChangedExplicit("IsBusy");
                    return;
                }

                // Release waiters only when the last operation ends.
                var taskDone = m_Completion;
                if (taskDone != null)
                {
                    taskDone.TrySetResult(true);
                }

                // Cleared so the next WaitForComplete while busy gets a fresh task instead of an
                // already finished one.
                m_Completion = null;
                FirePropertyChangedExplicit("IsBusy");
            });

            CancelOperation = cancelOperation;
        }

        #endregion

        /// <summary>
        /// Creates an operation and makes the launcher as busy until the operation is disposed of.
        /// </summary>
        /// <returns>A statement to get disposed of to indicate the launcher is ready.</returns>
        public IDisposable CreateOperation()
        {
            // Count before returning the scope so IsBusy is true as soon as the caller holds it.
            ActivateOperation();
            return m_OperationScope;
        }

        /// <summary>Tracks that a new operation has been created.</summary>
        private void ActivateOperation()
        {
            m_CountOfBusyOperations++;
            FirePropertyChangedExplicit("IsBusy");
        }

        /// <summary>
        /// Waits for the current operation to be complete (if there is an operation as-of this method
        /// being called).
        /// </summary>
        /// <returns>A task for when the operation is complete.</returns>
        public Task WaitForComplete()
        {
            // The completion source is created lazily and shared by all waiters until the count
            // reaches zero.
            if (m_Completion == null)
            {
                if (IsBusy)
                    m_Completion = new TaskCompletionSource<bool>();
                else
                    return Task.CompletedTask;
            }

            return m_Completion.Task;
        }
    }
}
