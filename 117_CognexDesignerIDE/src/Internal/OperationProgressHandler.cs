/*
 * Shows a progress dialog for each top-level operation that the progress manager reports as
 * started, once Initialize has subscribed to its OperationStarted event. A blocking operation gets
 * a new dialog created on the raising thread. A non-blocking operation gets its dialog from the
 * background dialog thread. Dispose removes the subscription.
 */
using Cognex.Designer.UI.Utils;
using Cognex.Designer.UI.Utils.Operations;
using Cognex.Designer.Utils.Operations;
using Cognex.ServiceLocator;
using System;

namespace Cognex.Designer.IDE.Internal
{
    internal class OperationProgressHandler : Core.IInitialization, IDisposable
    {
        private readonly IOperationProgressManager progressManager;

        private readonly BackgroundDialogThread<OperationProgressDialog> progressDialog;

        private readonly IWindowManager windowManager;

        public OperationProgressHandler(IOperationProgressManager progressManager, IWindowManager windowManager)
        {
            this.progressManager = progressManager;
            // The factory captures the constructor parameter, not the field, so assigning
            // windowManager after this line does not affect it.
            progressDialog = new BackgroundDialogThread<OperationProgressDialog>(() => new OperationProgressDialog(windowManager));
            this.windowManager = windowManager;
        }

        public bool Initialize()
        {
            progressManager.OperationStarted += UpdateProgress;
            return true;
        }

        private void UpdateProgress(object sender, ITopLevelProgressableOperation e)
        {
            OperationProgressDialog dialog;
            if (e.IsBlocking)
            {
                dialog = new OperationProgressDialog(windowManager);
            }
            else
            {
                // The background thread builds its dialog with the factory set up in the
                // constructor, and only when needed.
                dialog = progressDialog.CreateBackgroundThreadIfNeeded();
            }

            dialog.TrackOperation(e);
        }
        public void Dispose()
        {
            progressManager.OperationStarted -= UpdateProgress;
        }
    }
}
