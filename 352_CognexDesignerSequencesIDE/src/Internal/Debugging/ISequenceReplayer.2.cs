using Cognex.Designer.Sequences.IDE.Playback;
using System;
using System.Collections.Generic;

namespace Cognex.Designer.Sequences.IDE.Internal.Debugging
{
    /// <summary>
    /// Interface from which sequence replayers should inherit. Sequence replayers are able to play
    /// back recorded sequence executions.
    /// </summary>
    public interface ISequenceReplayer
    {
        /// <summary>
        /// Plays the provided frame.
        /// </summary>
        void Play(Frame frame);

        /// <summary>
        /// Plays all the frames provided by the enumerator.
        /// </summary>
        void Play(IEnumerator<Frame> frameEnumerator);

        /// <summary>
        /// Stops the current playback.
        /// </summary>
        void Stop();

        /// <summary>
        /// Triggered when an error occurs during the playback.
        /// The ToString() of the sender object is the error message.
        /// </summary>
        event EventHandler PlaybackError;

        /// <summary>
        /// Triggered when the playback stops (because all the frames have been played, because Stop()
        /// has been called or because of an error).
        /// </summary>
        event EventHandler PlaybackStopped;

        /// <summary>
        /// Triggered every time a frame is played.
        /// </summary>
        event EventHandler<Frame> FramePlayed;
    }
}
