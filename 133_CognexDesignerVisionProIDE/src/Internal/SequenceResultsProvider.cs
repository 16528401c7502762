/*
 * Wraps a sequence object as a results provider: it reads results from the sequence's status, runs
 * either the whole sequence or a chosen subset of its blocks, and turns the sequence's completion
 * notification into a ResultsChanged event. The constructor subscribes to SequenceComplete and
 * Dispose unsubscribes, so the sequence keeps a reference to the provider until Dispose runs.
 * Block subsets are picked by case-insensitive short name or by a horizontal offset range, then
 * sorted by OffsetX and then OffsetY before they go to ExecuteBlocks. The event accessors use a
 * compare-and-swap loop, so handlers can be attached and detached from several threads without a
 * lock.
 */
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.Sequences.Internal;
using System;
using System.Linq;

namespace Cognex.Designer.VisionPro.IDE.Internal
{
    internal class SequenceResultsProvider : ISequenceResultsProvider, IDisposable
    {
        #region Private Fields

        /// <summary>
        /// The wrapped sequence. Results, every block lookup and every execution go through this
        /// one instance.
        /// </summary>
        private readonly Cognex.Designer.Sequences.Internal.Sequence sequence;
        /// <summary>
        /// Backing delegate lists for the three events. They change only through the
        /// compare-and-swap loops in the accessors.
        /// </summary>
        private System.EventHandler playbackError;
        private System.EventHandler playbackStopped;
        private System.EventHandler resultsChanged;

        #endregion Private Fields

        /// <summary>
        /// A null sequence makes the subscription below throw NullReferenceException, because the
        /// Sequence property returns the stored field.
        /// </summary>
        public SequenceResultsProvider(Cognex.Designer.Sequences.Internal.Sequence sequence)
        {
            this.sequence = sequence;
            this.Sequence.SequenceComplete += OnSequenceComplete;
        }

        #region Public Methods

        /// <summary>
        /// Detaches the completion handler attached in the constructor, after which ResultsChanged
        /// no longer fires.
        /// </summary>
        public void Dispose()
        {
            this.Sequence.SequenceComplete -= OnSequenceComplete;
        }

        #endregion Public Methods

        #region Public Events

        public event System.EventHandler PlaybackError
        {
            add
            {
                System.EventHandler initialValue;
                System.EventHandler eventHandler = this.playbackError;
                // Delegates are immutable, so Combine builds a new list from the snapshot.
                // CompareExchange stores it only if the field still holds that snapshot. Otherwise
                // it returns the newer value and the loop retries with it. For example, if two
                // threads add at once, one swap succeeds and the other recombines against the
                // updated list.
                do
                {
                    initialValue = eventHandler;
                    System.EventHandler handler = (System.EventHandler)System.Delegate.Combine(initialValue, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.playbackError, handler, initialValue);
                }
                while ((System.Object)eventHandler != (System.Object)initialValue);
            }
            // Delegate.Remove returns the same list when the handler is absent, so the swap then
            // changes nothing. Removing the last handler leaves the field null.
            remove
            {
                System.EventHandler initialValue;
                System.EventHandler eventHandler = this.playbackError;
                do
                {
                    initialValue = eventHandler;
                    System.EventHandler handler = (System.EventHandler)System.Delegate.Remove(initialValue, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.playbackError, handler, initialValue);
                }
                while ((System.Object)eventHandler != (System.Object)initialValue);
            }
        }

        /// <summary>
        /// Same lock-free add and remove pattern as PlaybackError, applied to its own backing
        /// field.
        /// </summary>
        public event System.EventHandler PlaybackStopped
        {
            add
            {
                System.EventHandler initialValue;
                System.EventHandler eventHandler = this.playbackStopped;
                do
                {
                    initialValue = eventHandler;
                    System.EventHandler handler = (System.EventHandler)System.Delegate.Combine(initialValue, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.playbackStopped, handler, initialValue);
                }
                while ((System.Object)eventHandler != (System.Object)initialValue);
            }
            remove
            {
                System.EventHandler initialValue;
                System.EventHandler eventHandler = this.playbackStopped;
                do
                {
                    initialValue = eventHandler;
                    System.EventHandler handler = (System.EventHandler)System.Delegate.Remove(initialValue, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.playbackStopped, handler, initialValue);
                }
                while ((System.Object)eventHandler != (System.Object)initialValue);
            }
        }

        /// <summary>
        /// Same pattern again. OnSequenceComplete reads this field.
        /// </summary>
        public event System.EventHandler ResultsChanged
        {
            add
            {
                System.EventHandler initialValue;
                System.EventHandler eventHandler = this.resultsChanged;
                do
                {
                    initialValue = eventHandler;
                    System.EventHandler handler = (System.EventHandler)System.Delegate.Combine(initialValue, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.resultsChanged, handler, initialValue);
                }
                while ((System.Object)eventHandler != (System.Object)initialValue);
            }
            remove
            {
                System.EventHandler initialValue;
                System.EventHandler eventHandler = this.resultsChanged;
                do
                {
                    initialValue = eventHandler;
                    System.EventHandler handler = (System.EventHandler)System.Delegate.Remove(initialValue, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.resultsChanged, handler, initialValue);
                }
                while ((System.Object)eventHandler != (System.Object)initialValue);
            }
        }

        #endregion Public Events

        #region Public Properties

        /// <summary>
        /// Reads the sequence's Status on every access, so callers always see its current results.
        /// </summary>
        public Cognex.Designer.Sequences.Internal.SequenceExecutionResults Results { get { return sequence.Status; } }

        public Cognex.Designer.Sequences.Internal.Sequence Sequence { get { return this.sequence; } }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Runs the whole wrapped sequence.
        /// </summary>
        public void Execute(System.Action runWithImages = null)
        {
            this.Sequence.Execute();
        }

        public void RunBlocks(string[] blockNames)
        {
            if (blockNames == null)
                throw new System.ArgumentNullException("blockNames");

            // Each block is kept once if its short name matches any requested name, so duplicate
            // names add nothing and unmatched names are skipped. The blocks run in layout order,
            // not in the order of blockNames. An empty array yields an empty set.
            var blocks = from b in sequence.Blocks
                         orderby b.OffsetX, b.OffsetY
                         where blockNames.Any(name => b.Handle.ShortName.Equals(name, System.StringComparison.OrdinalIgnoreCase))
                         select b;

            // ToArray evaluates the query once, before ExecuteBlocks is called.
            sequence.ExecuteBlocks(blocks.ToArray());
        }

        public void RunBlocksFromTo(string blockFrom, string blockTo)
        {
            if (blockFrom == null)
                throw new System.ArgumentNullException("blockFrom");

            // If several blocks share a short name, the first one in the sequence's order is used.
            var fromBlock = sequence.Blocks.FirstOrDefault(b => b.Handle.ShortName.Equals(blockFrom, System.StringComparison.OrdinalIgnoreCase));
            if (fromBlock == null)
                throw new System.ArgumentException(string.Format("Block {0} does not exist in sequence", blockFrom), "blockFrom");

            var toBlock = sequence.Blocks.FirstOrDefault(b => b.Handle.ShortName.Equals(blockTo, System.StringComparison.OrdinalIgnoreCase));
            if (toBlock == null)
                throw new System.ArgumentException(string.Format("Block {0} does not exist in sequence", blockTo), "blockTo");

            // Only OffsetX bounds the range, and both ends are included. For example, a start at
            // X=2 and an end at X=5 select every block with X from 2 to 5, whatever its Y. An end
            // left of the start yields no blocks.
            var blocks = from b in sequence.Blocks
                         orderby b.OffsetX, b.OffsetY
                         where b.OffsetX >= fromBlock.OffsetX && b.OffsetX <= toBlock.OffsetX
                         select b;

            sequence.ExecuteBlocks(blocks.ToArray());
        }

        public void RunBlocksToEnd(string blockFrom)
        {
            if (blockFrom == null)
                throw new System.ArgumentNullException("blockFrom");

            var fromBlock = sequence.Blocks.FirstOrDefault(b => b.Handle.ShortName.Equals(blockFrom, System.StringComparison.OrdinalIgnoreCase));
            if (fromBlock == null)
                throw new System.ArgumentException(string.Format("Block {0} does not exist in sequence", blockFrom), "blockFrom");

            // Selects every block whose OffsetX is at or right of the starting block's column.
            var blocks = from b in sequence.Blocks
                         orderby b.OffsetX, b.OffsetY
                         where b.OffsetX >= fromBlock.OffsetX
                         select b;

            sequence.ExecuteBlocks(blocks.ToArray());
        }

        public void StartPlaying(System.Action runWithImages)
        {
            throw new System.NotSupportedException();
        }

        public void StopPlaying()
        {
            throw new System.NotSupportedException();
        }

        #endregion Public Methods

        #region Private Methods

        private void OnSequenceComplete(object sender, Cognex.Designer.Sequences.Internal.SequenceCompleteEventArgs e)
        {
            // The local copy keeps the null check and the call on the same delegate, even if the
            // last handler is removed in between. The original sender is passed on with empty
            // event args.
            var evt = this.resultsChanged;
            if (evt != null)
                evt(sender, System.EventArgs.Empty);
        }

        #endregion Private Methods
    }
}
