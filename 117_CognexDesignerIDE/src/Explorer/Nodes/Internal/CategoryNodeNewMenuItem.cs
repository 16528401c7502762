/*
 * Base for a context-menu entry that creates a new item inside a category of the explorer tree.
 * The entry is shown only when a single folder or category node is selected and its nearest
 * category ancestor has the type the subclass names. Executing it finds that category, computes
 * the path from it to the selected node, and passes that path to the category's
 * AddNewItemToParent.
 */
namespace Cognex.Designer.IDE.Explorer.Nodes.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Composition;
    using System.Linq;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Explorer.ContextMenu;

    public abstract class CategoryNodeNewMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public CategoryNodeNewMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        /// <summary>
        /// Returns null for both the sub-items and the metadata, so the entry has no submenu.
        /// </summary>
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            return null;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
        {
            return null;
        }

        /// <summary>
        /// A null or multi-node selection hides the entry; a single folder or category node shows
        /// it only if GetCategoryNode resolves a category.
        /// </summary>
        public virtual bool IsVisible(IBaseNode[] selectedNodes)
        {
            if (selectedNodes == null)
            {
                return false;
            }

            if (selectedNodes.Count() == 1)
            {
                var node = selectedNodes.Single();
                if (node is ExplorerFolderNode)
                {
                    return this.GetCategoryNode(node) != null;
                }

                if (node is ICategoryNode)
                {
                    return this.GetCategoryNode(node) != null;
                }
            }

            return false;
        }

        public void Execute(IBaseNode[] selectedNodes)
        {
            // Single throws unless exactly one node is selected.
            var node = selectedNodes.Single();
            if (!(node is ExplorerFolderNode) && !(node is ICategoryNode))
            {
                return;
            }

            var categoryNode = this.GetCategoryNode(node);
            var path = categoryNode.GetPathToNode(node);

            categoryNode.AddNewItemToParent(path);
        }

        protected abstract Type GetCategoryTypeNode();

        /// <summary>
        /// Throws NotSupportedException when the subclass names a non-category type. Returns null
        /// when the nearest category has a different type.
        /// </summary>
        protected ICategoryNode GetCategoryNode(IBaseNode childNode)
        {
            var categoryType = this.GetCategoryTypeNode();
            if (!categoryType.IsSubType(typeof(ICategoryNode)))
            {
                throw new NotSupportedException(Alerts.TypeNotCategoryNodeException);
            }

            var node = FindAncestor(childNode, typeof(ICategoryNode));

            if (node == null)
            {
                return null;
            }

            if (!node.GetType().IsSubType(categoryType))
            {
                return null;
            }

            return node;
        }

        /// <summary>
        /// Starts at childNode itself and climbs Parent links. At the root it returns the root cast
        /// to ICategoryNode without the type check.
        /// </summary>
        protected static ICategoryNode FindAncestor(IBaseNode childNode, Type typeToMatch)
        {
            while (!childNode.IsRoot)
            {
                if (childNode.GetType().IsSubType(typeToMatch))
                {
                    return childNode as ICategoryNode;
                }

                childNode = childNode.Parent;
            }

            return childNode as ICategoryNode;
        }
    }
}
