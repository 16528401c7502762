using System.Collections.Generic;

namespace Cognex.Explorer.Common
{
    /// <summary>
    /// Used with RTP2's discovery routines to add search results
    /// </summary>
    public interface ITargetLocatorService
    {
        /// <summary>
        /// This event is raised when the target list has changed.
        /// </summary>
        event TargetsChangedDelegate TargetsChanged;

        /// <summary>
        /// DetectedTargets can only be accessed while Active is true
        /// </summary>
        IEnumerable<IDiscoveredTarget> DetectedTargets { get; }

        /// <summary>
        /// If Active is set to false all references to TargetsChanged and any
        /// other exposed interfaces become invalid.
        /// </summary>
        bool Active { get; set; }


        /// <summary>
        /// Results arrive through TargetsChanged; read DetectedTargets only while Active is true,
        /// because clearing Active invalidates the event and the list.
        /// </summary>
        void Search();
    }
}
