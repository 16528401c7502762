using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Threading;
using Cognex.Designer.IDE.Controls.ViewModel;

namespace Cognex.Designer.IDE.Controls.Internal.FlatTree
{
    /// <summary>
    /// Walks a root <see cref="RegisterTreeNodeViewModel"/>'s visible-children tree and exposes the
    /// visible nodes as a flat, bulk-replaceable collection for the explorer list.
    /// Coalesces bursts of expand/collapse and child add/remove changes into a single Reset per
    /// dispatcher tick.
    /// </summary>
    internal sealed class FlatTreeSource : IDisposable
    {
        /// <summary>
        /// Rows are only ever replaced as a whole through Reset; a single node change never raises
        /// an incremental add or remove.
        /// </summary>
        private readonly BulkObservableCollection<FlatTreeRow> _rows = new BulkObservableCollection<FlatTreeRow>();
        private readonly HashSet<RegisterTreeNodeViewModel> _hookedNodes = new HashSet<RegisterTreeNodeViewModel>();
        private readonly HashSet<INotifyCollectionChanged> _hookedChildLists = new HashSet<INotifyCollectionChanged>();
        private readonly Dispatcher _dispatcher;
        private RegisterTreeNodeViewModel _root;
        private bool _rebuildPending;
        private bool _disposed;

        /// <summary>Fired after the rows collection has been Reset with the newly rebuilt contents.</summary>
        public event EventHandler Rebuilt;

        public FlatTreeSource(Dispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        /// <summary>The flat list to bind the explorer view to.</summary>
        public BulkObservableCollection<FlatTreeRow> Rows => _rows;

        /// <summary>
        /// Replaces the tree source root. Pass null to clear the flat list and detach all
        /// PropertyChanged / CollectionChanged hooks.
        /// </summary>
        public void SetRoot(RegisterTreeNodeViewModel root)
        {
            // The rebuild runs immediately here rather than being queued, so Rows matches the new
            // root when this returns. A null root leaves Rows empty and nothing hooked.
            _root = root;
            Rebuild();
        }

        private void ScheduleRebuild()
        {
            // Only one tick is queued per burst, and later changes before it runs just see the
            // flag and return. Nothing is queued after disposal.
            if (_rebuildPending || _disposed)
            {
                return;
            }

            _rebuildPending = true;
            // Background priority so the rebuild runs after any input or layout work, and any
            // additional change events that pile up before it gets a chance to fire are folded
            // into the same pass.
            _dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(OnRebuildTick));
        }

        private void Rebuild()
        {
            // Each pass drops every hook first and re-adds only those for what is currently shown,
            // so nodes that have left the view stop triggering rebuilds.
            UnhookAll();

            var rows = new List<FlatTreeRow>();
            if (_root != null)
            {
                // The root gets no row and no PropertyChanged hook; only its children list is
                // watched.
                HookChildren(_root);
                FlattenAndHook(_root, 0, rows);
            }

            _rows.Reset(rows);
            Rebuilt?.Invoke(this, EventArgs.Empty);
        }

        private void FlattenAndHook(RegisterTreeNodeViewModel node, int depth, List<FlatTreeRow> output)
        {
            foreach (RegisterTreeNodeViewModel child in node.Children)
            {
                bool hasVisibleChildren = child.HasVisibleChildren;
                output.Add(new FlatTreeRow(child, depth, hasVisibleChildren));

                // Collapsed rows are hooked too, so expanding one triggers a rebuild. Their child
                // lists are hooked as well, so a first child added to a row triggers one.
                HookNode(child);
                HookChildren(child);

                // Depth counts from the root's children: they are 0, their children 1, and so on.
                if (child.IsExpanded && hasVisibleChildren)
                {
                    FlattenAndHook(child, depth + 1, output);
                }
            }
        }

        private void HookNode(RegisterTreeNodeViewModel node)
        {
            // A node reached twice is subscribed only once, so one change queues only one request.
            if (!_hookedNodes.Add(node))
            {
                return;
            }
            node.PropertyChanged += OnNodePropertyChanged;
        }

        private void HookChildren(RegisterTreeNodeViewModel node)
        {
            var children = node.Children;
            if (children is INotifyCollectionChanged incc && _hookedChildLists.Add(incc))
            {
                incc.CollectionChanged += OnChildrenCollectionChanged;
            }
        }

        private void UnhookAll()
        {
            foreach (var incc in _hookedChildLists)
            {
                incc.CollectionChanged -= OnChildrenCollectionChanged;
            }
            _hookedChildLists.Clear();

            foreach (var node in _hookedNodes)
            {
                node.PropertyChanged -= OnNodePropertyChanged;
            }
            _hookedNodes.Clear();
        }

        private void OnNodePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsExpanded and HasVisibleChildren matter here; a change to either triggers
            // a rebuild.
            if (e.PropertyName != nameof(RegisterTreeNodeViewModel.IsExpanded)
                && e.PropertyName != nameof(RegisterTreeNodeViewModel.HasVisibleChildren))
            {
                return;
            }
            ScheduleRebuild();
        }

        private void OnChildrenCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ScheduleRebuild();
        }

        private void OnRebuildTick()
        {
            // The flag is cleared before rebuilding, so any change raised during or after this
            // pass queues a fresh tick.
            _rebuildPending = false;
            if (_disposed)
            {
                return;
            }
            Rebuild();
        }

        public void Dispose()
        {
            // This is set first so a tick that is already queued returns without rebuilding and no
            // new tick is queued.
            _disposed = true;
            UnhookAll();
            _rows.Clear();
        }
    }
}
