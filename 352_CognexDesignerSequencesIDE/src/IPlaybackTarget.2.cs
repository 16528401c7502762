using Cognex.Designer.Sequences.Internal;
using System;

namespace Cognex.Designer.Sequences.IDE
{
    /// <summary>
    /// Any block data view model that can run a playback should implement this interface.
    /// </summary>
    public interface IPlaybackTarget
    {
        /// <summary>
        /// The task on which to perform the playback.
        /// </summary>
        Task Task { get; }

        /// <summary>
        /// Whether the playback option should be enabled (when the blocks are selected).
        /// </summary>
        bool CanPlayback { get; }

        /// <summary>
        /// Event triggered when <see cref="CanPlayback"/> changes.
        /// </summary>
        event EventHandler CanPlaybackChanged;
    }
}
