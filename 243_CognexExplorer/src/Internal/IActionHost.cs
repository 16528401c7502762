using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Cognex.Explorer.Common;

namespace Cognex.Explorer.Internal
{
    /// <summary>
    /// Manages actions that are hosted by the product. 
    /// Actions are operations that are allowed to target devices. 
    /// This may open documents before executing.
    /// </summary>
    interface IActionHost
    {
        /// <summary>
        /// Execute an action on a target device.
        /// </summary>
        Task ExecuteAction(ITargetAction action, IDiscoveredTarget[] targets);

        /// <summary>
        /// Returns whether targets are being used and according to the given access mode any other actions have to wait.
        /// </summary>
        /// <param name="targetIds">Targets to check.</param>
        bool IsTargetsReserved(TargetAccessMode requestedAccessMode, params string[] targetIds);

        /// <summary>
        /// Raised when reservations change, so callers can check IsTargetsReserved again.
        /// </summary>
        event EventHandler<EventArgs> ReservationsChanged;

        /// <summary>
        /// Documents opened by actions, which may open one before they run.
        /// </summary>
        ObservableCollection<ICloseableDocument> Documents
        {
            get;
        }
    }
}
