/*
 * Target a filmstrip drives: playback and record flags as notifying values, a settable state,
 * recorded-frame event, playback directory, replayer and acquisition sources.
 */
namespace Cognex.Filmstrip
{
    using System;

    public interface IFilmstripTarget
    {
        INotifyValue<bool> CanPlayback { get; }
        INotifyValue<bool> CanRecord { get; }

        FilmstripTargetState State { get; set; }

        event EventHandler<Frame> FrameRecorded;

        string PlaybackDirectory { get; set; }

        IReplayer Replayer { get; }

        IAcquisitionSources AcquisitionSources { get; }
    }
}
