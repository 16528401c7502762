using System;
using System.Threading.Tasks;

namespace Cognex.Mvvm
{
    /// <summary>
    /// Base class for view models that exist for the lifetime of another view model.
    /// </summary>
    public abstract class AttachedViewModel : BaseViewModel
    {
        /// <summary>
        /// The owner is required, because Broadcast routes through it.
        /// </summary>
        protected AttachedViewModel(StandaloneViewModel owner)
        {
            Owner = owner ?? throw new ArgumentNullException(nameof(owner));
        }

        public StandaloneViewModel Owner { get; private set; }

        protected internal Task<bool> Broadcast(CompletableViewModel viewModel)
        {
            // Reads the owner's broadcaster on each call, so a later change on the owner takes
            // effect.
            return (Owner.Broadcaster ?? ViewModelBroadcaster.Default).Broadcast(this, viewModel);
        }
    }
}
