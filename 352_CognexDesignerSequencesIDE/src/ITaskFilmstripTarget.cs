/*
 * Exposes a Task, whether it can be played back, and an event raised when that changes.
 */
using System;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE
{
    public interface ITaskFilmstripTarget
    {
        Task Task { get; }
        bool CanPlayback { get; }

        event EventHandler CanPlaybackChanged;
    }
}
