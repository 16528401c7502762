using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Debugging
{
    /// <summary>
    /// This class is used to create the results providers for a sequence, based on if we are local debugging
    /// (referencing a sequence that is on this host) or remote debugging (referencing a sequence on another host)
    /// </summary>
    public abstract partial class ResultProviderFactoryBase :
       IResultProviderFactory
    {
        /// <summary>
        /// A dictionary of all of the debugging providers we are using
        /// </summary>
        private readonly Dictionary<Sequence, ISequenceResultsProvider> _providers;
        /// <summary>
        /// Counts the live proxies per shared provider; its keys are always exactly the values of
        /// _providers.
        /// </summary>
        private readonly Dictionary<ISequenceResultsProvider, int> _refCounts;

        /// <summary>
        /// Constructor for the class
        /// </summary>
        protected ResultProviderFactoryBase()
        {
            _providers = new Dictionary<Sequence, ISequenceResultsProvider>();
            _refCounts = new Dictionary<ISequenceResultsProvider, int>();
        }

        /// <summary>
        /// This function is used to create a debugging results source based on the current host selection
        /// </summary>
        /// <param name="sequence">The sequence we are to provide results information for</param>
        /// <returns>A shared results source for the sequence</returns>
        public ISequenceResultsProvider CreateResultsProviderFor(Sequence sequence)
        {
            ISequenceResultsProvider result;

            // See if we already have a results provider for this sequence
            if (_providers.TryGetValue(sequence, out result))
            {
                // Existing provider: one more proxy now shares it, so it must survive until this
                // proxy is released too.
                _refCounts[result] += 1;
            }
            else
            {
                // Only the first request for a sequence creates a provider; later requests reuse
                // it until the count drops to zero.
                result = DoCreateRemoteSequenceResultsProvider(sequence);

                _refCounts[result] = 1;
                _providers[sequence] = result;
            }

            // Each caller gets its own proxy, so disposing it releases only this caller's share
            // and never disposes the shared provider directly.
            var proxy = new SequenceResultsProxy(result, sequence);
            proxy.DisposalRequested += Release;
            return proxy;
        }

        /// <summary>
        /// Release the provider for a results view
        /// </summary>
        /// <param name="sequence">The sequence to release a provider</param>
        private void Release(Sequence sequence)
        {
            // Throws if the sequence has no open provider, so a second Release for the same proxy
            // after the count reached zero fails here.
            var toRelease = _providers[sequence];

            // The last proxy has gone: dispose the provider and drop both entries, so the next
            // request creates a fresh one.
            if (--_refCounts[toRelease] == 0)
            {
                toRelease.Dispose();
                _providers.Remove(sequence);
                _refCounts.Remove(toRelease);
            }
        }

        /// <summary>
        /// Overload function for creating a block debugging results provider that filters in the results from the parent sequence
        /// </summary>
        /// <param name="block">The block in the sequence to filter for</param>
        /// <returns>An instance of IBlockResultsSource that filters for the particular block</returns>
        public IBlockResultsProvider CreateResultsProviderFor(IBlock block)
        {
            // Assumes the block's parent is a Sequence; any other parent makes this cast throw.
            var sequence = (Sequence)block.Parent;

            // Takes its own share of the sequence provider, so the block proxy keeps the shared
            // provider alive until it asks for release.
            var proxy = new BlockResultsProxy(CreateResultsProviderFor(sequence) as SequenceResultsProxy, block);
            // The block proxy releases the same sequence key as a sequence proxy, so each block
            // proxy counts as one share.
            proxy.DisposalRequested += Release;
            return proxy;
        }

        /// <summary>
        /// This function is used to create a debugging results source based on the current host selection
        /// </summary>
        /// <param name="sequence">The sequence we are to provide results information for</param>
        /// <returns>Either a remote results source, or a local results source</returns>
        protected abstract ISequenceResultsProvider DoCreateRemoteSequenceResultsProvider(Sequence sequence);

        /// <summary>
        /// A readonly copy of the debugging providers we currently hold open
        /// </summary>
        protected IReadOnlyDictionary<Sequence, ISequenceResultsProvider> Providers => _providers;

        /// <summary>
        /// Base of the proxies handed out to callers; asks for its release when disposed
        /// </summary>
        private class ResultsProxyBase
        {
            private readonly Sequence _sequence;

            protected ResultsProxyBase(ISequenceResultsProvider provider, Sequence sequence)
            {
                _sequence = sequence;
                Provider = provider;
            }

            /// <summary>
            /// The shared provider this proxy forwards to
            /// </summary>
            protected ISequenceResultsProvider Provider { get; private set; }

            /// <summary>
            /// Raised when the proxy is disposed and the shared provider may be released
            /// </summary>
            public event Action<Sequence> DisposalRequested;

            protected void RequestDisposal()
            {
                // Reports the sequence rather than the provider, since Release finds the shared
                // provider by sequence.
                DisposalRequested?.Invoke(_sequence);
            }
        }

        /// <summary>
        /// Proxy for the results of a whole sequence
        /// </summary>
        private sealed class SequenceResultsProxy :
           ResultsProxyBase,
           ISequenceResultsProvider,
           IDisposable
        {
            public SequenceResultsProxy(ISequenceResultsProvider provider, Sequence sequence)
               : base(provider, sequence)
            {
            }

            /// <summary>
            /// Subscriptions go straight to the shared provider, so handlers see every change to
            /// the sequence results.
            /// </summary>
            public event EventHandler ResultsChanged
            {
                add { Provider.ResultsChanged += value; }
                remove { Provider.ResultsChanged -= value; }
            }

            public SequenceExecutionResults Results => Provider.Results;

            public void Dispose()
            {
                RequestDisposal();
            }
        }

        /// <summary>
        /// Proxy that filters the results of the parent sequence for a single block
        /// </summary>
        private sealed partial class BlockResultsProxy :
           ResultsProxyBase,
           IBlockResultsProvider,
           IDisposable
        {
            private readonly IBlock _block;

            public BlockResultsProxy(SequenceResultsProxy sequenceProxy, IBlock block)
               : base(sequenceProxy, (Sequence)block.Parent)
            {
                _block = block;
                Provider.ResultsChanged += OnProviderResultsChanged;
            }

            public void Dispose()
            {
                // Unhooks from the shared provider first, which may outlive this proxy, so it no
                // longer holds a reference to this proxy.
                Provider.ResultsChanged -= OnProviderResultsChanged;
                RequestDisposal();
            }

            public event EventHandler ResultsChanged;

            public BlockStatus Results { get; private set; }

            private void OnProviderResultsChanged(object sender, EventArgs e)
            {
                // Picks out this block's entry from the whole sequence results, keyed by the
                // block's short name.
                Results = Provider.Results.GetBlockResultFor(((IApplicationComponent)_block).Handle.ShortName);
                RaiseResultsChanged();
            }

            private void RaiseResultsChanged()
            {
                ResultsChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
