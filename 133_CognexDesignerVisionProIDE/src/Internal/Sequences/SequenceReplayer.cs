/*
 * Gives a sequence an ISequenceReplayer whose Play and Stop calls throw NotSupportedException, so
 * no frames are replayed. Callers can still subscribe to FramePlayed, PlaybackError and
 * PlaybackStopped. The private raise helpers notify those subscribers with this replayer as
 * sender.
 */
using System;
using System.Collections.Generic;

using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.Sequences.IDE.Playback;
using Cognex.Designer.Sequences.Internal;


namespace Cognex.Designer.VisionPro.IDE.Internal.Sequences
{
    internal sealed class SequenceReplayer : ISequenceReplayer
    {
        public SequenceReplayer(Sequence sequence)
        {
            _sequence = sequence;
        }

        public event EventHandler<Frame> FramePlayed;
        public event EventHandler PlaybackError;
        public event EventHandler PlaybackStopped;

        /// <summary>
        /// Throws NotSupportedException for a single frame.
        /// </summary>
        public void Play(Frame frame)
        {
            throw new NotSupportedException();
        }

        public void Play(IEnumerator<Frame> frameEnumerator)
        {
            throw new NotSupportedException();
        }

        public void Stop()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The null-conditional invoke makes raising with no subscribers a no-op.
        /// </summary>
        private void RaiseFramePlayed(Frame frame)
        {
            FramePlayed?.Invoke(this, frame);
        }

        private void RaisePlaybackError()
        {
            PlaybackError?.Invoke(this, EventArgs.Empty);
        }

        private void RaisePlaybackStopped()
        {
            PlaybackStopped?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Holds the sequence passed to the constructor.
        /// </summary>
        private readonly Sequence _sequence;
    }
}
