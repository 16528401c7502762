using System.Threading.Tasks;
using Cognex.Mvvm;

namespace Cognex.InSight.Controls.ViewModels
{
    /// <summary>
    /// Base of view models shown on their own (a dialog, a sheet): initialized once shown, and
    /// completed with an accept or reject result.
    /// </summary>
    public abstract class TopLevelViewModel : BaseViewModel
    {
        /// <summary>
        /// Source of <see cref="Completed"/>.
        /// </summary>
        private readonly TaskCompletionSource<bool> _completionSource = new TaskCompletionSource<bool>();

        /// <summary>
        /// Finishes with the result given to <see cref="OnCompleted"/>: true accepted, false rejected.
        /// </summary>
        public Task<bool> Completed => this._completionSource.Task;

        /// <summary>
        /// Initializes the view model once it is shown.
        /// </summary>
        /// <returns>Task resolved when initialization is done</returns>
        public abstract Task InitializeAsync();

        /// <summary>
        /// Completes the view model; only the first result counts.
        /// </summary>
        /// <param name="result">True if accepted, false if rejected</param>
        protected virtual void OnCompleted(bool result)
        {
            this._completionSource.TrySetResult(result);
        }
    }
}
