using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.Report;

namespace Cognex.Explorer.Internal
{
    /// <summary>
    /// Keeps track of targets.  Targets are discovered, managed, and provide a common interface to clients.
    /// </summary>
    interface ITargetManagement
    {
        /// <summary>
        /// Whether the target management is active.  
        /// Use this property to temporarily halt target discovery and enumeration.
        /// </summary>
        bool IsActive
        {
            // Setting this false halts discovery and enumeration for a while without dropping the
            // current targets; Reset clears them.
            get;
            set;
        }

        /// <summary>
        /// Returns a read-only collection of the current targets.
        /// </summary>
        ReadOnlyObservableCollection<IManagedTarget> CurrentTargets
        {
            // Read-only view; change it only through Attach, Detach and Reset.
            get;
        }

        /// <summary>
        /// Attaches a new target to the manager.  
        /// May result in clearing the <see cref="CurrentTargets"/> and raising the TargetsResetting and TargetsReset events in such a case.
        /// </summary>
        void Attach(IDiscoveredTarget target);

        /// <summary>
        /// Clears all targets from the manager.
        /// </summary>
        void Reset();

        /// <summary>
        /// Detach specific target from the targetmanagement
        /// </summary>
        void Detach(IDiscoveredTarget target);

        /// <summary>
        /// Create a <see cref="TargetReport"/> for given target identifiers
        /// </summary>
        /// <param name="targetIdentifiers">target identifiers</param>
        /// <returns>list of <see cref="TargetReport"/>s</returns>
        IEnumerable<TargetReport> CreateReport(params string[] targetIdentifiers);

        /// <summary>
        /// Raised when targets are about to be reset.
        /// </summary>
        event EventHandler TargetsResetting;

        /// <summary>
        /// Raised when targets have been reset.
        /// </summary>
        event EventHandler TargetsReset;
    }
}
