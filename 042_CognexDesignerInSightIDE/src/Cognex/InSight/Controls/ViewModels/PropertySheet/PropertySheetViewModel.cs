using System.Threading.Tasks;
using Cognex.Common.Commands;
using Cognex.Designer.Utils.Operations;
using Cognex.ServiceLocator;

namespace Cognex.InSight.Controls.ViewModels
{
    /// <summary>
    /// Base of the view model of a function's property sheet: the sheet is initialized once shown
    /// and completes accepted once its changes are accepted.
    /// </summary>
    public abstract class PropertySheetViewModel : TopLevelViewModel
    {
        protected PropertySheetViewModel()
        {
            // A missing progress manager leaves this null; callers use ?. on it.
            OperationProgressManager = Locator.Current?.GetInstanceOrDefault<IOperationProgressManager>();
            Accept = CommandHelper.CreateAsyncCommand(AcceptChangesAsync);
        }

        /// <summary>The name the sheet shows for its function.</summary>
        public abstract string Name { get; }

        /// <summary>Shows the progress of the sheet's long operations; null when no manager is registered.</summary>
        public IOperationProgressManager OperationProgressManager { get; }

        /// <summary>Accepts the sheet's changes (the sheet's OK).</summary>
        public IAsyncCommand Accept { get; }

        /// <summary>Nothing to load in the base sheet.</summary>
        public override Task InitializeAsync()
        {
            return Task.CompletedTask;
        }

        /// <summary>Completes the sheet as accepted; sheets that write changes do so before calling this.</summary>
        protected virtual Task AcceptChangesAsync()
        {
            OnCompleted(true);
            return Task.CompletedTask;
        }
    }
}
