using System.Threading.Tasks;

namespace Cognex.Mvvm
{
    /// <summary>
    /// A base class for view models that need to expose a
    /// <see cref="Completed"/> task for observation, without exposing the underlying
    /// <see cref="TaskCompletionSource{T}"/> instance.
    /// </summary>
    public abstract class CompletableViewModel : BaseViewModel
    {
        /// <summary>
        /// The result is only ever set through Complete, so Completed never faults or cancels from
        /// this class.
        /// </summary>
        private readonly TaskCompletionSource<bool> _completionSource = new TaskCompletionSource<bool>();

        /// <summary>
        /// Gets a task that will be completed when the view model is marked "complete".
        /// </summary>
        public Task<bool> Completed =>
            _completionSource.Task;

        /// <summary>
        /// Called to initialize the view model asynchronously. This method is virtual; it does nothing by default.
        /// </summary>
        public virtual Task Initialize()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Marks the view model as "complete". It is up to the owner view model or coordinator to act on this notification.
        /// </summary>
        /// <param name="wasAccepted">A value indicating whether the view model was accepted (<c>true</c>) or cancelled (<c>false</c>).</param>
        protected virtual void Complete(bool wasAccepted)
        {
            // Only the first call counts. Later calls are ignored without an exception, so the
            // first accept or cancel wins.
            _completionSource.TrySetResult(wasAccepted);
        }
    }
}
