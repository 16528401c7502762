/*
 * Holds the view models shown on a sequence canvas and keeps selection and block tab order in step
 * with them. Selection is kept in the externally assigned SelectedElements collection, and block
 * models are also mirrored into BlockSelectionManager. Whenever the collection changes, or a block
 * reports a "Position" change, every block's TabIndex is recomputed from the left-to-right
 * ordering strategy. PropertyChanged handlers are detached and re-attached around each collection
 * change, so each current block holds a single subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using Cognex.Designer.Sequences.IDE.Internal.Editors;
using Cognex.Designer.Sequences.IDE.Internal.Views;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

namespace Cognex.Designer.Sequences.IDE.Internal.Utils
{
    public sealed class SequenceElements : ObservableCollection<object>
    {
        public SequenceElements()
        {
            CollectionChanged += OnCollectionChanged;
        }

        /// <summary>
        /// Must be assigned before GetSelectedBlocks or ClearSelectedElements is called, since only
        /// Select checks it for null.
        /// </summary>
        public ObservableCollection<object> SelectedElements { get; set; }

        public IList<IBlock> GetSelectedBlocks()
        {
            return SelectedElements.OfType<IBlockViewModel>().Select(blockViewModel => blockViewModel.Model).ToList();
        }

        public IEnumerable<IBlockViewModel> GetHighlightedBlocks()
        {
            return this.OfType<IBlockViewModel>().Where(blockViewModel => blockViewModel.Highlighted);
        }

        public void ClearSelectedElements()
        {
            SelectedElements.Clear();

            BlockSelectionManager.ClearSelection();
        }

        /// <summary>
        /// Null is ignored. Non-block elements only go into SelectedElements, while block view
        /// models also add their model to BlockSelectionManager.
        /// </summary>
        public void Select(object element)
        {
            if (element == null)
                return;

            if (SelectedElements != null)
                SelectedElements.Add(element);

            var blockViewModel = element as IBlockViewModel;

            if (blockViewModel != null)
            {
                BlockSelectionManager.AddToSelection(new[] { blockViewModel.Model });
            }
        }

        public IEnumerable<SequenceLinkViewModel> GetConnectedLinks()
        {
            return this.OfType<SequenceLinkViewModel>().Where(sequenceLinkViewModel => sequenceLinkViewModel.IsConnected);
        }

        /// <summary>
        /// Finds unhighlighted blocks on the far end of a link from a selected block. For example,
        /// with link A→B and B selected, A's view model is returned unless A is highlighted.
        /// </summary>
        public IEnumerable<IBlockViewModel> GetConnectedBlocks(SequenceLinkViewModel link, IList<IBlock> selectedBlocks)
        {
            return this.OfType<IBlockViewModel>().Where(blockViewModel => !blockViewModel.Highlighted &&
                ((blockViewModel.Model == link.SourceBlock && selectedBlocks.Contains(link.DestinationBlock)) ||
                 (blockViewModel.Model == link.DestinationBlock && selectedBlocks.Contains(link.SourceBlock))));
        }

        void UpdateBlockTabIndices()
        {
            // Indices follow the strategy's order starting at 0, so three blocks get 0, 1 and 2.
            var viewModelOrderMapping = _orderingStrategy.Order(this.OfType<IBlockViewModel<IBlock>>());
            var index = 0;
            foreach (var present in viewModelOrderMapping)
                ((IBlockViewModel)present).TabIndex = index++;
        }

        void ListenForUpdates()
        {
            foreach (IBlockViewModel<IBlock> viewModel in this.OfType<IBlockViewModel<IBlock>>())
                viewModel.PropertyChanged += BlockViewModelOnPropertyChanged;
        }

        void StopListeningForUpdates()
        {
            foreach (IBlockViewModel<IBlock> viewModel in this.OfType<IBlockViewModel<IBlock>>())
                viewModel.PropertyChanged -= BlockViewModelOnPropertyChanged;
        }

        private void BlockViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a move can change the left-to-right order, so other property changes are
            // ignored.
            if (e.PropertyName != "Position")
                return;
            UpdateBlockTabIndices();
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Removed items are already gone from the collection here, so this sweep misses them;
            // the OldItems loop detaches them separately.
            StopListeningForUpdates();
            if (e.OldItems != null)
                foreach (var viewModel in e.OldItems.OfType<IBlockViewModel<IBlock>>())
                    viewModel.PropertyChanged -= BlockViewModelOnPropertyChanged;
            UpdateBlockTabIndices();
            ListenForUpdates();
        }

        protected override void ClearItems()
        {
            // A reset carries no OldItems, so handlers are detached while the items are still
            // present, before the base clears them.
            StopListeningForUpdates();
            base.ClearItems();
        }

        private readonly BlocksLeftToRightOrderingStrategy _orderingStrategy = new BlocksLeftToRightOrderingStrategy();
    }
}
