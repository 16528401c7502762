using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Cognex.Explorer.Adapters;
using Cognex.Explorer.Common;
using Cognex.Explorer.XProc;

namespace Cognex.Explorer.XProcess
{
    /// <summary>
    /// Represents a running target locator.
    /// </summary>
    interface ITargetLocationService
    {
        /// <summary>
        /// Gets the collection of current discoverd targets.
        /// </summary>
        IEnumerable<IDiscoveredTarget> DiscoveredTargets
        {
            // Devices found so far; TargetsChanged reports each change.
            get;
        }

        /// <summary>
        /// Gets or sets whether the targetlocator executes.
        /// Use this to suspend and resume discovery.
        /// </summary>
        bool Active
        {
            // Set false to pause discovery and true to resume it.
            get;
            set;
        }

        /// <summary>
        /// The targets have been changed. Very similar to INotifyCollectionChanged event that has the affected targets in the event arguments.
        /// </summary>
        event EventHandler<NotifyCollectionChangedEventArgs> TargetsChanged;
    }
}
