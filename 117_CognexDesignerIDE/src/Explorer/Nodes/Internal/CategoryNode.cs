/*
 * Mirrors a model collection as a tree of explorer nodes, filing each item under folder nodes
 * built from its display-folder path. Setting a subject through SetModel rebuilds the children
 * from the subject's child components. If the subject raises collection-change notifications,
 * later adds and removes update the tree one item at a time. Subclasses supply the node for each
 * item through CreateNode and the creation of new items through AddNewItemToParent.
 */
namespace Cognex.Designer.IDE.Explorer.Nodes.Internal
{
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Editor.Modes;

    public abstract class CategoryNode : ExplorerBaseNode, ICategoryNode
    {
        /// <summary>
        /// Label fixed at construction; Text always returns it unchanged.
        /// </summary>
        private readonly string text;

        protected CategoryNode(string displayName, IDevEnvModeProvider modeProvider, IRegister register)
            : base(modeProvider, register)
        {
            this.text = displayName;
            this.AddCompatibleType(typeof(ExplorerFolderNode));
        }

        public override string Text
        {
            get
            {
                return this.text;
            }
        }

        public override bool CanHaveChildren()
        {
            return true;
        }

        public void SetModel(object model)
        {
            base.Subject = model;
        }

        public abstract void AddNewItemToParent(string pathToFolder = null);

        /// <summary>
        /// Detaches the handler from the subject being replaced, so changes to the old collection
        /// no longer alter this node's children.
        /// </summary>
        protected override void OnSubjectChanging()
        {
            INotifyCollectionChanged notifier = this.Subject as INotifyCollectionChanged;

            if (notifier != null)
            {
                notifier.CollectionChanged -= this.OnCollectionChanged;
            }
        }

        /// <summary>
        /// Rebuilds before subscribing; a subject that is not a notifying collection still gets the
        /// rebuild but no live updates.
        /// </summary>
        protected override void OnSubjectChanged()
        {
            this.UpdateChildren();

            INotifyCollectionChanged notifier = this.Subject as INotifyCollectionChanged;

            if (notifier != null)
            {
                notifier.CollectionChanged += this.OnCollectionChanged;
            }
        }

        /// <summary>
        /// Add and Remove are applied item by item; every other action, such as Replace, Move or
        /// Reset, discards and rebuilds all children.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    this.AddChildItem(item);
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var item in e.OldItems)
                {
                    this.RemoveChildItem(item);
                }
            }
            else
            {
                this.UpdateChildren();
            }
        }

        /// <summary>
        /// Splits DisplayFolder on '/' and drops empty segments, so "Tools/Vision/" descends
        /// through Tools and then Vision, reusing a folder whose text matches case-insensitively or
        /// creating it. An item with no folder, or one that is not IDisplayFolder, goes directly
        /// under this node.
        /// </summary>
        private void AddChildItem(object item)
        {
            string[] pathSegments = item is IDisplayFolder ? ((item as IDisplayFolder).DisplayFolder ?? string.Empty).Split(new[] { Path.AltDirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries) : new string[] { };

            IBaseNode parent = this;
            for (int pathIndex = 0; pathIndex < pathSegments.Length; pathIndex++)
            {
                ExplorerFolderNode node = parent.Children.OfType<ExplorerFolderNode>().FirstOrDefault(f => ((string)f.Text).Equals(pathSegments[pathIndex], StringComparison.OrdinalIgnoreCase));

                if (node != null)
                {
                    parent = node;
                    continue;
                }

                node = new ExplorerFolderNode(pathSegments[pathIndex], this.ModeProvider, this.Register);
                parent.AddChild(node);
                parent = node;
            }

            parent.AddChild(this.CreateNode(item));
        }

        private void RemoveChildItem(object item)
        {
            // Matches on the same object reference as the removed item, searching from this node
            // down.
            var node = ExplorerBaseNode.Find<IBaseNode>(n => n.Subject == item, this);
            node.Remove();
        }

        private void UpdateChildren()
        {
            // Snapshotting the children lets each be removed while iterating.
            var originalChildren = this.Children.ToArray();

            foreach (var item in originalChildren)
            {
                item.Remove();
            }

            // Only a component container repopulates; any other subject, null included, leaves
            // this node empty.
            var itemContainer = this.Subject as IProjectComponentContainer;
            if (itemContainer != null)
            {
                foreach (var item in itemContainer.ChildComponents.ToArray())
                {
                    this.AddChildItem(item);
                }
            }
        }

        protected abstract IBaseNode CreateNode(object subject);
    }
}
