/*
 * Keeps a WPF canvas in step with a sequence. Each block with a non-null handle gets one BlockItem
 * on the canvas, and each link gets one LinkView; both are held in dictionaries keyed by the model
 * object. Setting Sequence moves the collection-changed subscription to the new sequence, so adds,
 * removes and resets start a reconciliation pass. Each pass runs on the canvas dispatcher, creates
 * missing views, refreshes positions and drops views whose model object is gone. Update and Reset
 * reconcile blocks before links, because a new LinkView looks up its endpoint BlockItems when it
 * is created.
 */
using Cognex.Designer.Sequences.IDE.Internal.Editors.Controls;
using System;
using System.Windows.Controls;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.IDE;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors
{
    /// <summary>
    /// Handles blocks in a SequenceEditor.
    /// </summary>
    internal class BlockManager
    {
        private Sequences.Internal.Sequence sequence;

        /// <summary>
        /// Gets or sets the sequence to display.
        /// </summary>
        public Sequences.Internal.Sequence Sequence
        {
            get { return sequence; }
            set
            {
                // Assigning the sequence already shown returns early and leaves the subscription
                // as it is.
                if (sequence == value)
                    return;
                // Detaching from the old sequence stops its changes from reaching this manager
                // after the switch.
                if (sequence != null)
                    (sequence as ProjectComponentContainer).CollectionChanged -= Collection_CollectionChanged;
                sequence = value;
                if (sequence != null)
                    (sequence as ProjectComponentContainer).CollectionChanged += Collection_CollectionChanged;
            }
        }
        /// <summary>
        /// Holds one BlockItem per displayed block; its keys are also the list of items currently
        /// on the canvas.
        /// </summary>
        private Dictionary<IBlock, BlockItem> blockItems;
        private Canvas canvas;
        public BlockManager(Canvas container)
        {
            canvas = container;
            blockItems = new Dictionary<IBlock, BlockItem>();
            linkViews = new Dictionary<SequenceLink, LinkView>();
        }
        /// <summary>
        /// An add or remove refreshes only the kind of view whose type appears among the changed
        /// items. A reset refreshes both, and Replace and Move refresh nothing.
        /// </summary>
        private void Collection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    if (e.NewItems.OfType<SequenceLink>().Any())
                        UpdateLinks();
                    if (e.NewItems.OfType<IBlock>().Any())
                        UpdateBlocks();
                    break;
                case NotifyCollectionChangedAction.Remove:
                    if (e.OldItems.OfType<SequenceLink>().Any())
                        UpdateLinks();
                    if (e.OldItems.OfType<IBlock>().Any())
                        UpdateBlocks();
                    break;
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                    break;
                case NotifyCollectionChangedAction.Reset:
                    UpdateBlocks();
                    UpdateLinks();
                    break;
            }
        }

        /// <summary>
        /// Gets the block item for the specified block.
        /// </summary>
        /// <param name="block">The block.</param>
        /// <returns>A block item.</returns>
        public BlockItem GetBlockItem(IBlock block)
        {
            // Returns null both for a null block and for a block with no item, such as one skipped
            // because its Handle is null.
            if (block == null)
                return null;
            if (!blockItems.ContainsKey(block))
                return null;
            return blockItems[block];
        }

        /// <summary>
        /// Updates the blocks and links when something has changed.
        /// </summary>
        public void Update()
        {
            UpdateBlocks();
            UpdateLinks();
        }

        #region Blocks

        private void UpdateBlocks()
        {
            // CheckAccess is false off the UI thread, so the pass is re-run synchronously through
            // Invoke on the canvas thread and this call returns.
            if (!canvas.Dispatcher.CheckAccess())
            {
                canvas.Dispatcher.Invoke(new Action(UpdateBlocks));
                return;
            }

            // Every known block starts as stale, and each block still in the sequence is struck
            // off. For example, with items for A and B and a sequence holding B and C, C is
            // created, B is refreshed and A is removed.
            List<IBlock> staleBlocks = new List<IBlock>(blockItems.Keys);
            if (this.Sequence == null)
            {
                RemoveBlockItems(staleBlocks.ToArray());
                return;
            }

            var allBlocks = this.Sequence.Blocks;
            // Blocks whose Handle is null get no item, and any item they already had is removed as
            // stale.
            var blocks = allBlocks.Where(block => ((IApplicationComponent)block).Handle != null);
            foreach (var block in blocks)
            {
                GetOrCreateBlockItem(block);
                staleBlocks.Remove(block);
            }
            RemoveBlockItems(staleBlocks.ToArray());

        }
        private BlockItem GetOrCreateBlockItem(IBlock block)
        {
            BlockItem blockItem;
            if (!blockItems.ContainsKey(block))
            {
                // Pin handlers are wired before the item is put on the canvas and recorded, so no
                // pin event is missed.
                blockItem = (BlockItem)SequenceUtilities.CreateBlockControl(block);
                AddInputOutputHandler(blockItem);

                canvas.Children.Add(blockItem);
                blockItems.Add(block, blockItem);
            }
            blockItem = blockItems[block];

            // Positions are copied on every pass, so existing items follow changes to OffsetX and
            // OffsetY.
            blockItem.X = block.OffsetX;
            blockItem.Y = block.OffsetY;
            return blockItem;
        }
        private void AddInputOutputHandler(BlockItem blockItem)
        {
            blockItem.MouseEnterPin += Pin_MouseEnter;
            blockItem.MouseDownPin += Pin_MouseDown;
            blockItem.MouseUpPin += Pin_MouseUp;
            blockItem.MouseLeavePin += Pin_MouseLeave;
        }

        /// <summary>
        /// Re-raises the pin event with the original sender, so subscribers see the BlockItem that
        /// fired it.
        /// </summary>
        private void Pin_MouseDown(object sender, GenericEventArgs<Pin> e)
        {
            if (this.MouseDownPin != null)
                this.MouseDownPin(sender, e);
        }

        private void Pin_MouseUp(object sender, GenericEventArgs<Pin> e)
        {
            if (this.MouseUpPin != null)
                this.MouseUpPin(sender, e);
        }

        private void Pin_MouseLeave(object sender, GenericEventArgs<Pin> e)
        {
            if (this.MouseLeavePin != null)
                this.MouseLeavePin(sender, e);
        }

        private void Pin_MouseEnter(object sender, GenericEventArgs<Pin> e)
        {
            if (this.MouseEnterPin != null)
                this.MouseEnterPin(sender, e);
        }

        public event EventHandler<GenericEventArgs<Pin>> MouseDownPin;
        public event EventHandler<GenericEventArgs<Pin>> MouseEnterPin;
        public event EventHandler<GenericEventArgs<Pin>> MouseLeavePin;
        public event EventHandler<GenericEventArgs<Pin>> MouseUpPin;

        /// <summary>
        /// Each block passed in must be a key of blockItems or the indexer throws; both callers
        /// pass keys taken from the dictionary itself.
        /// </summary>
        private void RemoveBlockItems(IBlock[] blocks)
        {
            foreach (var block in blocks)
            {
                var blockItem = blockItems[block];
                canvas.Children.Remove(blockItem);

                // Clearing Subject detaches the item from its block before the dictionary entry is
                // dropped.
                blockItem.Subject = null;
                blockItems.Remove(block);
            }
        }
        #endregion

        #region Links
        private void UpdateLinks()
        {
            if (!canvas.Dispatcher.CheckAccess())
            {
                canvas.Dispatcher.Invoke(new Action(UpdateLinks));
                return;
            }
            // Uses the same stale-list approach as UpdateBlocks: links still in the sequence are
            // kept and the leftovers are disposed.
            List<SequenceLink> staleLinks = new List<SequenceLink>(linkViews.Keys);
            if (this.Sequence == null)
            {
                RemoveLinks(staleLinks.ToArray());
                return;
            }
            foreach (var link in this.Sequence.Links)
            {
                GetOrCreateLink(link);
                staleLinks.Remove(link);
            }
            RemoveLinks(staleLinks.ToArray());

        }
        private LinkView GetOrCreateLink(SequenceLink link)
        {
            LinkView linkView;
            if (!linkViews.ContainsKey(link))
            {
                linkView = new LinkView();
                linkView.Link = link;
                // Endpoints are resolved only when the view is created; if a block has no item
                // yet, the view gets a null endpoint.
                linkView.SourceBlock = GetBlockItem(link.Source as IBlock);
                linkView.DestinationBlock = GetBlockItem(link.Destination as IBlock);
                linkView.Surface = canvas;
                linkViews.Add(link, linkView);
            }
            linkView = linkViews[link];
            // Runs on every pass, so existing links follow moved blocks.
            linkView.UpdatePositions();
            return linkView;
        }
        private void RemoveLinks(SequenceLink[] links)
        {
            foreach (var link in links)
            {
                var linkView = linkViews[link];
                // The view is disposed and its entry removed, so a later pass that finds the link
                // again creates a new view.
                linkView.Dispose();
                linkViews.Remove(link);
            }

        }
        /// <summary>
        /// Holds one LinkView per link of the current sequence, keyed by the link.
        /// </summary>
        private Dictionary<SequenceLink, LinkView> linkViews;


        #endregion

    }
}
