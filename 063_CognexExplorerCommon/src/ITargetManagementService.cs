using Cognex.Explorer.Common.Report;
using System.Collections.Generic;

namespace Cognex.Explorer.Common
{
    /// <summary>
    /// Called by the host in order to create, associate, delete and query targets and actions associated with targets.
    /// </summary>
    public interface ITargetManagementService
    {
        /// <summary>
        /// The application will set this to true when it is in the selected configuration mode(default=true)
        /// </summary>
        bool IsActive { get; set; }

        /// <summary>
        /// The durable identifier for a target. In general these cannot and should not be changed. 
        /// The host will likely take care of updating these (as a move, create new, then delete old) anyway.
        /// </summary>
        event TargetChangedDelegate TargetInfoChanged;


        /// <summary>
        /// Determines if a target is supported by the action/adapter.
        /// </summary>
        /// <paramname="target">An IDiscoveredTarget to check.</param>
        /// <returns>True if the target is supported by the action/adapter, false otherwise.</returns>
        bool Supports(IDiscoveredTarget target);

        /// <summary>
        /// Get the specified 'managed target' from the adapter DLL (intended for config UI)
        /// </summary>
        /// <paramname="identifier"></param>
        /// <returns></returns>
        IManagedTarget GetTarget(string identifier);

        /// <summary>
        /// Creates a target report object used by Explorer during proactive monitoring of the targets.
        /// Once integrated, Explorer can perform protective actions on offline targets.
        /// </summary>
        /// <param name="identifier">The target identifier.</param>
        /// <returns>The report object indicating health of the target.</returns>
        TargetReport CreateReport(string identifier);

        /// <summary>
        /// Executes the named action with the supplied arguments.
        /// </summary>
        /// <param name="actionName">The name of the action to execute.</param>
        /// <param name="arguments">The arguments passed to the action.</param>
        void ExecuteAction(string actionName, Dictionary<string, object> arguments);

        /// <summary>
        /// Called by Explorer when any targets have been added via the RPT2 searching mechanism
        /// </summary>
        /// <paramname="target"></param>
        void Attach(IDiscoveredTarget target);

        /// <summary>
        /// Called by Explorer when any targets have been removed from Explorer management via TFS
        /// </summary>
        /// <paramname="target"></param>
        void Detach(IDiscoveredTarget target);
    }
}
