#pragma warning disable 219, 1591

using System;

namespace App.Profiles
{
    /// <summary>
    /// Interface for sources that expose the current profile index and report its changes
    /// </summary>
    internal interface IProfileNotifier : ICursorSource
    {
        /// <summary>
        /// Listeners added here are notified when ProfileIndex changes; detach them with
        /// RemoveProfileIndexChanged.
        /// </summary>
        void AddProfileIndexChanged(EventHandler handler);
        void RemoveProfileIndexChanged(EventHandler handler);

        /// <summary>
        /// Reflects the current selection; read it inside the handler to get the new value.
        /// </summary>
        int ProfileIndex { get; }
    }
}
