/*
 * Watches a collection of tools and each tool's property collection, and forwards two kinds of
 * change to subscribers: structural changes (items added or removed) through
 * ToolOrPropertyCollectionChanged, and value changes on individual properties through
 * ToolOrPropertyPropertyChanged. When a tool arrives, its property list and each existing property
 * are hooked; when it leaves, those hooks are removed. Property additions and removals within a
 * tool are tracked the same way, so hooks follow the current contents.
 */
using System;
using System.ComponentModel;
using Telerik.WinControls.Data;

namespace Cognex.InSight.EZBuilderView.LinksTreeView.Tree
{
    internal class ToolPropertyCollectionHelper
    {
        private readonly ObservableCollection<Tool> mTools;

        /// <summary>
        /// Only tools added after construction are hooked; tools already in the collection here get
        /// no property subscriptions.
        /// </summary>
        public ToolPropertyCollectionHelper(ObservableCollection<Tool> tools)
        {
            mTools = tools;
            mTools.CollectionChanged += Tools_CollectionChanged;
        }

        public event EventHandler<PropertyChangedEventArgs> ToolOrPropertyPropertyChanged;
        public event EventHandler<ToolOrPropertyCollectionChangedEventArgs> ToolOrPropertyCollectionChanged;

        /// <summary>
        /// A Replace carries both NewItems and OldItems, so it raises
        /// ToolOrPropertyCollectionChanged twice with the same arguments; a Reset carries neither,
        /// so it raises nothing and leaves all hooks as they were.
        /// </summary>
        private void Tools_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                // Subscribers are notified before the new tools' properties are hooked, so a
                // property change raised from inside a handler here is not forwarded.
                HandleCollectionChange(sender, true, e);
                foreach (Tool addedTool in e.NewItems)
                {
                    addedTool.Properties.CollectionChanged += Properties_CollectionChange;
                    foreach (Property existingProperty in addedTool.Properties)
                    {
                        existingProperty.PropertyChanged += OnToolOrPropertyChange;
                    }
                }
            }
            if (e.OldItems != null)
            {
                HandleCollectionChange(sender, true, e);
                foreach (Tool removedTool in e.OldItems)
                {
                    removedTool.Properties.CollectionChanged -= Properties_CollectionChange;
                    foreach (Property existingProperty in removedTool.Properties)
                    {
                        existingProperty.PropertyChanged -= OnToolOrPropertyChange;
                    }
                }
            }
        }

        /// <summary>
        /// The sender here is one tool's Properties collection, so the forwarded event carries
        /// IsToolChange false with that collection as sender.
        /// </summary>
        private void Properties_CollectionChange(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                HandleCollectionChange(sender, false, e);
                foreach (Property addedProperty in e.NewItems)
                {
                    addedProperty.PropertyChanged += OnToolOrPropertyChange;
                }
            }
            if (e.OldItems != null)
            {
                HandleCollectionChange(sender, false, e);
                foreach (Property removedProperty in e.OldItems)
                {
                    removedProperty.PropertyChanged -= OnToolOrPropertyChange;
                }
            }
        }

        private void HandleCollectionChange(object sender, bool isToolCollection, NotifyCollectionChangedEventArgs e)
        {
            GuiEventHelper.Invoke(ToolOrPropertyCollectionChanged, sender, new ToolOrPropertyCollectionChangedEventArgs(isToolCollection, e));
        }

        private void OnToolOrPropertyChange(object sender, PropertyChangedEventArgs e)
        {
            GuiEventHelper.Invoke(ToolOrPropertyPropertyChanged, sender, e);
        }

        /// <summary>
        /// IsToolChange tells a receiver whether the wrapped notification came from the tool list
        /// (true) or from a tool's property list (false).
        /// </summary>
        public class ToolOrPropertyCollectionChangedEventArgs : EventArgs
        {
            public ToolOrPropertyCollectionChangedEventArgs(bool isToolChange, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
            {
                NotifyCollectionChangedEventArgs = notifyCollectionChangedEventArgs;
                IsToolChange = isToolChange;
            }

            public NotifyCollectionChangedEventArgs NotifyCollectionChangedEventArgs { get; private set; }
            public bool IsToolChange { get; private set; }
        }
    }
}
