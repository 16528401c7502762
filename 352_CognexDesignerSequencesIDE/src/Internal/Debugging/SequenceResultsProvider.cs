/*
 * Wraps a Sequence so that its completion is raised again as ResultsChanged, and exposes the
 * sequence's live Status as the current results. The constructor subscribes to SequenceComplete
 * and Dispose removes that handler, so each instance should be disposed once it is no longer
 * needed. Execute runs the sequence directly, while the playback members throw
 * NotSupportedException.
 */
using System;

using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE;
using Cognex.Designer.Core.Internal.Commands;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.MainMenu;
using System.Windows;


namespace Cognex.Designer.Sequences.IDE.Internal.Debugging
{
    internal class SequenceResultsProvider : ISequenceResultsProvider, IDisposable
    {
        /// <summary>
        /// Inits a new instance of <see cref="SequenceResultsProvider"/>.
        /// </summary>
        public SequenceResultsProvider(Sequence sequence)
        {
            Sequence = sequence;
            Sequence.SequenceComplete += OnSequenceComplete;
        }

        private void OnSequenceComplete(object sender, SequenceCompleteEventArgs e)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null reference.
            var handler = ResultsChanged;
            // The sequence's own sender is passed on rather than this provider.
            handler?.Invoke(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Raised if result values changed
        /// </summary>
        public event EventHandler ResultsChanged;

        /// <summary>
        /// Gets the results of the last sequence execution.
        /// </summary>
        public SequenceExecutionResults Results => Sequence.Status;
        public Sequence Sequence { get; private set; }

        /// <summary>
        /// Executes the sequence.
        /// </summary>
        public void Execute(Action runWithImages = null)
        {
            Sequence.Execute();
        }

        public void StartPlaying(Action runWithImages)
        {
            throw new NotSupportedException();
        }

        public void StopPlaying()
        {
            throw new NotSupportedException();
        }
        #pragma warning disable 0067
        public event EventHandler PlaybackError;
        public event EventHandler PlaybackStopped;
        #pragma warning restore 0067

        public void Dispose()
        {
            // Without this the sequence would keep this provider alive and keep raising
            // ResultsChanged after disposal.
            Sequence.SequenceComplete -= OnSequenceComplete;
        }
    }
}
