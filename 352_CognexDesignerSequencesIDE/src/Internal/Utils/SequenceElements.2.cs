using Cognex.Designer.Sequences.IDE.Internal.Editors;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Cognex.Designer.Sequences.IDE.Internal.Utils
{
    /// <summary>
    /// Handles UI elements of a sequence.
    /// </summary>
    public sealed class SequenceElements : ObservableCollection<object>
    {
        private readonly BlocksLeftToRightOrderingStrategy _blocksOrderingStrategy;
        private ObservableCollection<object> _selectedElements;

        /// <summary>
        /// Creates an object sequence elements.
        /// </summary>
        public SequenceElements()
        {
            // Created once and reused for every reordering. It keeps no state between calls.
            _blocksOrderingStrategy = new BlocksLeftToRightOrderingStrategy();
            // Subscribe to the CollectionChanged event.
            CollectionChanged += UIElementsChanged;
        }

        /// <summary>
        /// Gets or sets the list of sequence elements that are selected currently (blocks, links).
        /// </summary>
        public ObservableCollection<object> SelectedElements
        {
            get { return _selectedElements; }
            set { _selectedElements = value; }
        }

        /// <summary>
        /// Returns selected blocks.
        /// </summary>
        /// <returns>The list of selected sequence <see cref="IBlock"/>s.</returns>
        public IList<IBlock> GetSelectedBlocks()
        {
            // Throws if SelectedElements has not been assigned, because the getter can return
            // null. Only block view models are returned; links are skipped.
            return SelectedElements.OfType<IBlockViewModel>().Select(blockViewModel => blockViewModel.Model).ToList();
        }

        /// <summary>
        /// Returns highlighted blocks.
        /// </summary>
        /// <returns>The list of highlighted sequence <see cref="IBlock"/>s.</returns>
        public IEnumerable<IBlockViewModel> GetHighlightedBlocks()
        {
            return this.OfType<IBlockViewModel>().Where(blockViewModel => blockViewModel.Highlighted);
        }

        /// <summary>
        /// Un-selects all previously selected sequence elements.
        /// </summary>
        public void ClearSelectedElements()
        {
            // The local list and BlockSelectionManager are cleared together so the two selections
            // stay in step.
            SelectedElements.Clear();

            BlockSelectionManager.ClearSelection();
        }

        /// <summary>
        /// Adds the <paramref name="element"/> to the selected elements list.
        /// </summary>
        /// <param name="element">The sequence element to add.</param>
        public void Select(object element)
        {
            if (element != null)
            {
                // The null check skips a null element. The null-conditional skips the add when no
                // selection list has been assigned.
                SelectedElements?.Add(element);
            }

            if (element is IBlockViewModel blockViewModel)
            {
                // Runs even when SelectedElements is null, so BlockSelectionManager can hold a
                // block the local list lacks. Calling it twice with the same block adds it to the
                // list twice.
                BlockSelectionManager.AddToSelection(new[] { blockViewModel.Model });
            }
        }

        /// <summary>
        /// Returns connected links.
        /// </summary>
        /// <returns>Returns collection of connected links.</returns>
        public IEnumerable<SequenceLinkViewModel> GetConnectedLinks()
        {
            return this.OfType<SequenceLinkViewModel>().Where(sequenceLinkViewModel => sequenceLinkViewModel.IsConnected);
        }

        /// <summary>
        /// Returns connected blocks with the given link and the list of selected blocks.
        /// Connected blocks are filtered by the list of selected blocks.
        /// </summary>
        /// <param name="link">The link to get connected blocks.</param>
        /// <param name="selectedBlocks">The list of selected blocks to filter connected blocks.</param>
        /// <returns>Returns collection of connected blocks.</returns>
        public IEnumerable<IBlockViewModel> GetConnectedBlocks(SequenceLinkViewModel link, IList<IBlock> selectedBlocks)
        {
            return this.OfType<IBlockViewModel>().Where(blockViewModel =>
            {
                // Highlighted blocks are always excluded, even when they sit at either end of the
                // link.
                if (blockViewModel.Highlighted)
                {
                    return false;
                }

                // Matches a block only across the link from a selected block. The link's selected
                // end is not returned unless it is also the other end.
                if (blockViewModel.Model == link.SourceBlock && selectedBlocks.Contains(link.DestinationBlock))
                {
                    return true;
                }

                return blockViewModel.Model == link.DestinationBlock &&
                       selectedBlocks.Contains(link.SourceBlock);
            });
        }

        #region ORDERING

        /// <summary>
        /// Orders blocks to draw them correctly
        /// </summary>        
        private void OrderBlocks()
        {
            IEnumerable<IBlockViewModel<IBlock>> orderedBlocks =
                _blocksOrderingStrategy.Order(this.OfType<IBlockViewModel<IBlock>>());
            // Tab indices are packed from 0 by ascending X. For blocks at X 40, 10 and 25, the
            // indices are 1, 0 and 2.
            var tabIndex = 0;
            foreach (IBlockViewModel<IBlock> block in orderedBlocks)
            {
                block.TabIndex = tabIndex++;
            }
        }

        #endregion ORDERING

        #region Listeners
        private void RegisterToBlockCollections()
        {
            IEnumerable<IBlockViewModel<IBlock>> blocks = this.OfType<IBlockViewModel<IBlock>>();
            foreach (var block in blocks)
            {
                block.PropertyChanged += OnBlockPropertyChanged;
            }
        }

        private void UnregisterFromBlockCollections()
        {
            IEnumerable<IBlockViewModel<IBlock>> blocks = this.OfType<IBlockViewModel<IBlock>>();
            foreach (var block in blocks)
            {
                block.PropertyChanged -= OnBlockPropertyChanged;
            }
        }

        private void OnBlockPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a horizontal move changes the order, so other property changes do not trigger
            // renumbering.
            if (e.PropertyName == nameof(IBlockViewModel.PositionX))
            {
                OrderBlocks();
            }
        }

        /// <summary>
        /// BlockItemsList change event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UIElementsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Every handler is removed before any is added again, so a block already in the
            // collection never ends up subscribed twice. Removed blocks are gone from the
            // collection before this runs, so they are unsubscribed from the event's old items.
            if (e.OldItems != null)
            {
                foreach (var block in e.OldItems.OfType<IBlockViewModel<IBlock>>())
                {
                    block.PropertyChanged -= OnBlockPropertyChanged;
                }
            }
            UnregisterFromBlockCollections();
            // Setting TabIndex happens while no handlers are attached, so renumbering cannot
            // re-enter OrderBlocks through PropertyChanged.
            OrderBlocks();
            RegisterToBlockCollections();
        }

        protected override void ClearItems()
        {
            // A clear reports no old items, so the blocks are unsubscribed while still present.
            UnregisterFromBlockCollections();
            base.ClearItems();
        }
        #endregion
    }
}
