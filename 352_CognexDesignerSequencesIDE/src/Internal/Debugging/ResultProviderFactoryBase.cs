/*
 * Shares one underlying results provider per sequence among many callers and disposes it only when
 * the last of them is done. Each call to CreateResultsProviderFor hands out a fresh lightweight
 * wrapper and bumps a per-provider count. Disposing a wrapper raises its Disposed event with its
 * sequence, which the factory uses to decrement that count. Block wrappers sit on top of a
 * sequence wrapper and expose only that block's status.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Debugging
{
	public abstract partial class ResultProviderFactoryBase : IResultProviderFactory
	{
		/// <summary>
		/// Shared base for the handed-out wrappers: holds the underlying provider and the sequence
		/// it belongs to, and reports disposal by sequence.
		/// </summary>
		private class ResultsProviderBase
		{
			protected ISequenceResultsProvider Impl { get; private set; }

			protected Sequence Sequence { get; }

			protected ResultsProviderBase(ISequenceResultsProvider impl, Sequence sequence)
			{
				Sequence = sequence;
				Impl = impl;
			}

			public event Action<Sequence> Disposed;

			protected void RaiseDisposed()
			{
				this.Disposed?.Invoke(Sequence);
			}
		}

		private sealed class SequenceResultsProvider : ResultsProviderBase, ISequenceResultsProvider, IDisposable
		{
			public SequenceResultsProvider(ISequenceResultsProvider impl, Sequence sequence)
				: base(impl, sequence)
			{
			}

			/// <summary>
			/// Forwards subscriptions straight to the underlying provider, so every wrapper of a
			/// sequence sees the same notifications.
			/// </summary>
			public event EventHandler ResultsChanged
			{
				add
				{
					Impl.ResultsChanged += value;
				}
				remove
				{
					Impl.ResultsChanged -= value;
				}
			}

			public SequenceExecutionResults Results => Impl.Results;

			public void Dispose()
			{
				RaiseDisposed();
			}
		}

		private sealed partial class BlockResultsProvider : ResultsProviderBase, IBlockResultsProvider, IDisposable
		{
			private readonly IBlock _block;

			private BlockStatus _results;

			/// <summary>
			/// Detaches from the underlying provider before reporting disposal, so no further
			/// change notifications reach this block.
			/// </summary>
			public void Dispose()
			{
				Impl.ResultsChanged -= OnImplResultsChanged;
				RaiseDisposed();
			}

			public event EventHandler ResultsChanged;

			public BlockStatus Results
			{
				get
				{
					return _results;
				}
				private set
				{
					_results = value;
				}
			}

			/// <summary>
			/// On each change, re-reads this block's entry from the sequence results by its
			/// handle's short name, then notifies listeners.
			/// </summary>
			private void OnImplResultsChanged(object sender, EventArgs e)
			{
				Results = Impl.Results.GetBlockResultFor(_block.Handle.ShortName);
				RaiseResultsChanged();
			}

			private void RaiseResultsChanged()
			{
				ResultsChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		private readonly Dictionary<Sequence, ISequenceResultsProvider> _providers;

		/// <summary>
		/// Live wrapper count per shared provider, keyed by the provider rather than the sequence.
		/// </summary>
		private readonly Dictionary<ISequenceResultsProvider, int> _counter;

		protected IReadOnlyDictionary<Sequence, ISequenceResultsProvider> Providers => _providers;

		protected ResultProviderFactoryBase()
		{
			_providers = new Dictionary<Sequence, ISequenceResultsProvider>();
			_counter = new Dictionary<ISequenceResultsProvider, int>();
		}

		/// <summary>
		/// The first call for a sequence creates the provider with count 1, and later calls only
		/// increment. For example, two calls give count 2 and reuse one provider.
		/// </summary>
		public ISequenceResultsProvider CreateResultsProviderFor(Sequence sequence)
		{
			if (!_providers.TryGetValue(sequence, out var value))
			{
				value = DoCreateRemoteSequenceResultsProvider(sequence);
				_providers[sequence] = value;
				_counter[value] = 1;
			}
			else
			{
				_counter[value]++;
			}
			SequenceResultsProvider sequenceResultsProvider = new SequenceResultsProvider(value, sequence);
			sequenceResultsProvider.Disposed += OnProvidedDisposed;
			return sequenceResultsProvider;
		}

		public IBlockResultsProvider CreateResultsProviderFor(IBlock block)
		{
			Sequence parent = (Sequence)block.Parent;
			// The block wrapper's underlying provider is a new sequence wrapper for the block's
			// parent, so creating it also raises that sequence's count.
			BlockResultsProvider blockResultsProvider = new BlockResultsProvider(CreateResultsProviderFor(parent) as SequenceResultsProvider, block);
			blockResultsProvider.Disposed += OnProvidedDisposed;
			return blockResultsProvider;
		}

		private void OnProvidedDisposed(Sequence sequence)
		{
			OnSequenceResultsProviderDisposed(sequence);
		}

		/// <summary>
		/// Continuing the example, disposing the two wrappers takes the count from 2 to 1 and then
		/// to 0. At 0 the shared provider is disposed and both map entries are removed. A sequence
		/// with no entry makes the indexer throw KeyNotFoundException.
		/// </summary>
		private void OnSequenceResultsProviderDisposed(Sequence sequence)
		{
			ISequenceResultsProvider sequenceResultsProvider = _providers[sequence];
			int num = _counter[sequenceResultsProvider] - 1;
			_counter[sequenceResultsProvider] = num;
			if (num == 0)
			{
				sequenceResultsProvider.Dispose();
				_providers.Remove(sequence);
				_counter.Remove(sequenceResultsProvider);
			}
		}

		/// <summary>
		/// Called only when no live provider exists for the sequence; its result is then shared and
		/// reference-counted.
		/// </summary>
		protected abstract ISequenceResultsProvider DoCreateRemoteSequenceResultsProvider(Sequence sequence);
	}
}
