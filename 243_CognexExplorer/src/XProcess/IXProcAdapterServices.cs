using System.Collections.ObjectModel;
using Cognex.Explorer.Adapters;

namespace Cognex.Explorer.XProcess
{
    /// <summary>
    /// Represents a collection of running adapter services. Locators are asynchronous to managers, results are updated when discolvery is available. Switching from one manager to another will reset the targets in one manager.
    /// </summary>
    interface IXProcAdapterServices
    {
        /// <summary>
        /// All current XProc managers. They can have state. There can be only one active XProc communication per target. 
        /// </summary>
        ReadOnlyObservableCollection<IXProcAdapterService> Managers { get; }

        /// <summary>
        /// Returns current managers as an array.
        /// </summary>
        /// <returns>Copy of the current managers as an array</returns>
        IXProcAdapterService[] GetCurrentManagers();

        /// <summary>
        /// All current XProc locators related to the managers. You can switch back and forth between managers. 
        /// </summary>
        ReadOnlyObservableCollection<IXProcAdapterService> Locators { get; }
    }
}
