using System.Threading.Tasks;

namespace Cognex.Mvvm
{
    /// <summary>
    /// Base class for view models that have a singular purpose and exist on their own, rather than attached to others.
    /// This type also acts as a view model aggregation entry point by allowing child view models to be owned.
    /// See the <see cref="Broadcast(CompletableViewModel)"/> method for details on how child view models are intended to be used.
    /// </summary>
    public abstract class StandaloneViewModel : CompletableViewModel
    {
        private IViewModelBroadcaster _broadcaster;

        protected StandaloneViewModel()
        {
            // The virtual methods are bound here, so overrides in derived classes run even though
            // their constructors have not yet run.
            RejectCommand = new AsyncDelegateCommand(DoReject, CanReject);
        }

        /// <summary>
        /// A delegate that allows a command implementation to specify when it's okay to execute (reject).
        /// This method will be triggered during a command can-execute query.
        /// </summary>
        protected virtual bool CanReject()
        {
            // Always enabled by default.
            return true;
        }

        /// <summary>
        /// A delegate that allows a command implementation to perform its task asynchronously.
        /// This method will be invoked when the command <see cref="RejectCommand"/> is executed (canceled).
        /// </summary>
        protected virtual Task DoReject()
        {
            // The default does not call Complete, so Completed stays pending unless an override
            // completes it.
            return Task.CompletedTask;
        }

        public AsyncDelegateCommand RejectCommand { get; }

        public IViewModelBroadcaster Broadcaster
        {
            get => _broadcaster;
            // Raises PropertyChanged only when the value changes. Null makes Broadcast use the
            // shared default broadcaster.
            set => SetField(ref _broadcaster, value);
        }

        /// <summary>
        /// Triggers an event that is captured by parent view models that are siblings of this view model.
        /// Parent view models can either handle the event or pass it to their own peers until the event is handled.
        /// Event handling is asynchronous, and the event is considered "handled" when the user accepts or rejects the child view model.
        /// </summary>
        /// <param name="viewModel">
        /// The view model to pass as a child. Child view models are expected to be "owned" by this view model.
        /// This implies that they are attached (created) by this parent view model and that they will be detached (destroyed)
        /// by this view model when they are no longer needed. Note that this is an abstract contract and a child view model
        /// needn't be owned in the traditional (memory management) sense.
        /// </param>
        /// <remarks>
        /// CUSTOM IMPLEMENTATIONS BEWARE:
        /// There are some assumptions implemented here that are important to note.
        /// The chief among them is that there exists an entry point view model that all child view models must
        /// eventually bubble up to. This entry point is what processes model-related I/O (data models, services, etc.).
        /// It is possible for child view models to pass information directly between themselves, but this is strongly
        /// discouraged unless absolutely necessary.
        /// If bidirectional communication is required:
        /// 1. ALWAYS use this mechanism.
        /// 2. Initialize the child view model with an interface to use as a back-reference to any internal/custom methods.
        /// </remarks>
        protected internal Task<bool> Broadcast(CompletableViewModel viewModel)
        {
            // Whether any receiver claimed the child is discarded. The returned task finishes only
            // when the child completes itself.
            return (Broadcaster ?? ViewModelBroadcaster.Default).Broadcast(this, viewModel);
        }
    }
}
