/*
 * Base for a context-menu entry that adds a new item to a category chosen by the subclass through
 * GetCategoryTypeNode. The entry shows only for a single selected folder or category node whose
 * nearest enclosing category node is of that type. Execute finds that category, takes the path
 * from it to the selected node, and passes the path to AddNewItemToParent. This lets the new item
 * land in the folder the user picked.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;

namespace Cognex.Designer.IDE.Explorer.Nodes.Internal
{
  public abstract class CategoryNodeNewMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
  {
    [ImportingConstructor]
    public CategoryNodeNewMenuItem(IDevEnvModeProvider modeProvider)
      : base(modeProvider)
    {
    }

    protected abstract Type GetCategoryTypeNode();

    public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
    {
      return (IEnumerable<IBaseNodeContextMenuEntry>) null;
    }

    public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
    {
      return (ContextMenuEntryMetadata) null;
    }

    public virtual bool IsVisible(IBaseNode[] selectedNodes)
    {
      if (selectedNodes == null || selectedNodes.Count<IBaseNode>() != 1)
        return false;
      IBaseNode childNode = selectedNodes.Single<IBaseNode>();
      if (childNode is ExplorerFolderNode)
        return this.GetCategoryNode(childNode) != null;
      return childNode is ICategoryNode && this.GetCategoryNode(childNode) != null;
    }

    public void Execute(IBaseNode[] selectedNodes)
    {
      // Single throws unless exactly one node is selected, a condition IsVisible also requires
      // before showing the entry.
      IBaseNode childNode = selectedNodes.Single<IBaseNode>();
      if (!(childNode is ExplorerFolderNode) && !(childNode is ICategoryNode))
        return;
      ICategoryNode categoryNode = this.GetCategoryNode(childNode);
      string pathToNode = (string) categoryNode.GetPathToNode(childNode);
      categoryNode.AddNewItemToParent(pathToNode);
    }

    protected ICategoryNode GetCategoryNode(IBaseNode childNode)
    {
      Type categoryTypeNode = this.GetCategoryTypeNode();
      if (!TypeHelper.IsSubType(categoryTypeNode, typeof (ICategoryNode)))
        throw new NotSupportedException("GetCategoryType() must return a type that implements ICategoryNode.");
      ICategoryNode ancestor = CategoryNodeNewMenuItem.FindAncestor(childNode, typeof (ICategoryNode));
      // The nearest enclosing category must be the configured type or derive from it; a different
      // category kind yields null.
      if (ancestor != null && TypeHelper.IsSubType(ancestor.GetType(), categoryTypeNode))
        return ancestor;
      return (ICategoryNode) null;
    }

    protected static ICategoryNode FindAncestor(IBaseNode childNode, Type typeToMatch)
    {
      // The loop stops at the first node of typeToMatch, which may be childNode itself, or at the
      // root. A root that is not a category gives null.
      while (!childNode.IsRoot && !TypeHelper.IsSubType(childNode.GetType(), typeToMatch))
        childNode = childNode.Parent;
      return childNode as ICategoryNode;
    }
  }
}
