using System.Windows.Controls;
using System.Windows;
using System.Collections;

namespace Cognex.Designer.Controls
{
  /// <summary>
  /// The tree view item extensions.
  /// </summary>
  public static class TreeViewItemExtensions
  {
    /// <summary>
    /// The collapse all.
    /// </summary>
    /// <param name="treeView">
    /// The tree view.
    /// </param>
    public static void CollapseAll(this TreeView treeView)
    {
      // itterate through treeview items
      foreach (var item in treeView.Items)
      {
        // collapse subtree
        treeView.GetContainerFromItem<TreeViewItem>(item)
          .CollapseSubtree();
      }
    }

    /// <summary>
    /// The expand all.
    /// </summary>
    /// <param name="treeView">
    /// The tree view.
    /// </param>
    public static void ExpandAll(this TreeView treeView)
    {
      // itterate through tree view
      foreach (var item in treeView.Items)
      {
        // expand subtree
        var container = treeView.GetContainerFromItem<TreeViewItem>(item);
        if (container != null)
        {
          container.ExpandSubtree();
        }
      }
    }

    /// <summary>
    /// Collapses descendants first, then this item. Only children with generated containers are
    /// reached, and items never realized are skipped.
    /// </summary>
    public static void CollapseSubtree(
      this TreeViewItem treeViewItem)
    {
      // CollapseAll passes null here for a root item that has no generated container.
      if (treeViewItem == null)
      {
        return;
      }

      foreach (var item in (IEnumerable)treeViewItem.Items)
      {
        var childItem =
          treeViewItem.GetContainerFromItem<TreeViewItem>(item);
        // ContainerFromItem returns null for items whose container has not been generated, such as
        // under a branch never expanded or when virtualized.
        if (childItem == null)
        {
          continue;
        }

        // Leaf items get no call, so their IsExpanded value is left unchanged.
        if (childItem.HasItems)
        {
          childItem.CollapseSubtree();
        }
      }

      // Set even when no child container was found.
      treeViewItem.IsExpanded = false;
    }

    /// <summary>
    /// Gets the container generated for an item.
    /// </summary>
    /// <param name="e">
    /// The items control.
    /// </param>
    /// <param name="o">
    /// The item.
    /// </param>
    /// <typeparam name="T">
    /// </typeparam>
    /// <returns>
    /// The container as <typeparamref name="T"/>.
    /// </returns>
    private static T GetContainerFromItem<T>(this ItemsControl e, object o) where T : DependencyObject
    {
      // create return element
      return e.ItemContainerGenerator.ContainerFromItem(o) as T;
    }

    /// <summary>
    /// The expand subtree.
    /// </summary>
    /// <param name="treeViewItem">
    /// The tree view item.
    /// </param>
    public static void ExpandSubtree(this TreeViewItem treeViewItem)
    {
      // expand each item in tree view item
      foreach (var item in (IEnumerable)treeViewItem.Items)
      {
        // get child object
        var childItem = treeViewItem.GetContainerFromItem<TreeViewItem>(item);

        // if has child contents
        if (childItem != null && childItem.HasItems)
        {
          // call expand again
          childItem.ExpandSubtree();
        }
      }

      // expand itself
      treeViewItem.IsExpanded = true;
    }
  }
}
