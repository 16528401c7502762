namespace Cognex.Filmstrip
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Plays recorded frames back into a filmstrip target.
    /// </summary>
    public interface IReplayer
    {
        /// <summary>The delay between two played frames.</summary>
        double PlaybackDelay { get; set; }

        /// <summary>Plays the frame given.</summary>
        void Play(Frame frame);

        /// <summary>Plays the frames of the enumerator, one after the other.</summary>
        void Play(IEnumerator<Frame> frameEnumerator);

        /// <summary>Stops the playback.</summary>
        void Stop();

        /// <summary>Raised when playing fails; the sender's text is the error.</summary>
        event EventHandler PlaybackError;

        /// <summary>Raised when the playback stops: all frames played, Stop called, or an error.</summary>
        event EventHandler PlaybackStopped;

        /// <summary>Raised with each frame played.</summary>
        event EventHandler<Frame> FramePlayed;
    }
}
