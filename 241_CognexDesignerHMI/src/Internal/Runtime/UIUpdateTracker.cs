/*
 * Holds at most one pending UI update, and queueing replaces any update that has not run yet.
 */
using System.Threading;

namespace Cognex.Designer.HMI.Internal.Runtime
{
    internal class UIUpdateTracker
    {
        private UIUpdate _uiUpdate;
        public bool OperationPending => (_uiUpdate != null);

        internal string OperationName => _uiUpdate?.UpdateName ?? string.Empty;

        public void ExecuteOperation()
        {
            // Swapping in null takes the update and clears it in one step, so each queued update
            // runs at most once.
            var uiUpdate = Interlocked.Exchange(ref _uiUpdate, null);
            if (uiUpdate == null)
                return;
            uiUpdate.Execute();
        }

        public void QueueOperation(UIUpdate uiUpdate)
        {
            Interlocked.Exchange(ref _uiUpdate, uiUpdate);
        }
    }
}
