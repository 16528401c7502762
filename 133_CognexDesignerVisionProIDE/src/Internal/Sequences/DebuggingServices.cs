/*
 * Supplies the IDE's debugging services through composition exports: one factory builds results
 * providers and another builds replayers, each for a given sequence. A results provider subscribes
 * to the sequence's completion event when constructed and forwards each completion as
 * ResultsChanged, while Results reads the sequence's status on demand. Dispose detaches that
 * subscription. A replayer holds its sequence and exposes frame, error and stop events through
 * private raise helpers.
 */
using System;
using System.Composition;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE.Playback;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;

namespace Cognex.Designer.VisionPro.IDE.Internal.Sequences
{
    [Export(typeof(IResultProviderFactory))]
    internal class ResultProviderFactory : ResultProviderFactoryBase
    {
        /// <summary>
        /// Each call returns a new provider that is already subscribed to the sequence, so the
        /// caller owns it and should dispose it.
        /// </summary>
        protected override ISequenceResultsProvider DoCreateRemoteSequenceResultsProvider(Cognex.Designer.Sequences.Internal.Sequence sequence)
        {
            return new SequenceResultsProvider(sequence);
        }
    }

    internal sealed partial class SequenceReplayer : ISequenceReplayer
    {
        private readonly Cognex.Designer.Sequences.Internal.Sequence m_sequence;

        public SequenceReplayer(Cognex.Designer.Sequences.Internal.Sequence sequence)
        {
            m_sequence = sequence;
        }

        #region ISequenceReplayer Members

        public event EventHandler<Frame> FramePlayed;

        public event EventHandler PlaybackError;

        public event EventHandler PlaybackStopped;

        #endregion

        #region Private Helper Methods

        /// <summary>
        /// The delegate is copied to a local before the null check, so a handler removed on another
        /// thread between the check and the call cannot cause a null invocation.
        /// </summary>
        private void OnFramePlayed(Frame frame)
        {
            EventHandler<Frame> handler = FramePlayed;

            if (handler != null)
                handler(this, frame);
        }

        private void OnPlaybackError()
        {
            // Copy to a temporary variable to be thread-safe.
            var handler = PlaybackError;
            if (handler == null)
                return;

            handler(this, EventArgs.Empty);
        }

        private void OnPlaybackStopped()
        {
            var handler = PlaybackStopped;
            if (handler == null)
                return;

            handler(this, EventArgs.Empty);
        }

        #endregion
    }

    [Export(typeof(ISequenceReplayerFactory))]
    internal class SequenceReplayerFactory : ISequenceReplayerFactory
    {
        #region ISequenceReplayerFactory Members

        public ISequenceReplayer CreateSequenceReplayerFor(Cognex.Designer.Sequences.Internal.Sequence sequence)
        {
            return new SequenceReplayer(sequence);
        }

        #endregion
    }

    internal class SequenceResultsProvider : ISequenceResultsProvider
    {
        private readonly Cognex.Designer.Sequences.Internal.Sequence m_sequence;

        public SequenceResultsProvider(Cognex.Designer.Sequences.Internal.Sequence sequence)
        {
            m_sequence = sequence;
            // Subscribes through the Sequence property, which reads m_sequence, so the field must
            // be assigned first; a null sequence throws here.
            Sequence.SequenceComplete += Sequence_SequenceComplete;
        }

        #region ISequenceResultsProvider Members

        /// <summary>
        /// Removes the handler added in the constructor; without this the sequence keeps the
        /// provider alive and keeps notifying it.
        /// </summary>
        public void Dispose()
        {
            Sequence.SequenceComplete -= Sequence_SequenceComplete;
        }

        public event EventHandler ResultsChanged;

        public SequenceExecutionResults Results
        {
            get
            {
                // The status is read on each access rather than cached.
                return Sequence.Status;
            }
        }

        public Cognex.Designer.Sequences.Internal.Sequence Sequence
        {
            get
            {
                return m_sequence;
            }
        }

        #endregion

        #region Private Helper Methods

        private void Sequence_SequenceComplete(object sender, SequenceCompleteEventArgs e)
        {
            // The completion event args are dropped, so listeners must reread Results.
            OnResultsChanged(sender);
        }

        private void OnResultsChanged(object sender)
        {
            // Copy to a temporary variable to be thread-safe.
            EventHandler handler = ResultsChanged;

            if (handler == null)
                return;

            // Passes on the completion event's original sender rather than this provider.
            handler(sender, EventArgs.Empty);
        }

        #endregion
    }
}
