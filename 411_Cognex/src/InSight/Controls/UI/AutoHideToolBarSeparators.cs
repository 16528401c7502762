/*
 * Keeps the separators of a command bar from showing at a strip's edge or next to another visible
 * separator, while shown items are hidden or revealed. The constructor walks every row and strip
 * once and subscribes to VisibleInStripChanged on each non-separator item found then. Items added
 * after construction are not watched. When any watched item fires, the handler finds the strip
 * holding it and links that strip's items into a doubly linked list. It then sets each separator's
 * visibility from its nearest visible neighbours. Dispose removes every subscription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
  /// <summary>
  /// Component so a designer container can own it and dispose it together with the form.
  /// </summary>
  public class AutoHideToolBarSeparators : Component
  {
    /// <summary>The command bar whose separators are managed.</summary>
    private RadCommandBar mBar;

    /// <summary>Items whose visibility changes are observed.</summary>
    private List<RadCommandBarBaseItem> mSubscriptions;

    public AutoHideToolBarSeparators(RadCommandBar bar, IContainer container)
    {
      mBar = bar;
      // Builds mSubscriptions, which Dispose later relies on being non-null.
      SubscribeTo(bar.Rows);
      if (container != null)
      {
        // Adding to the container makes the container's disposal call Dispose(bool), which runs
        // Unsubscribe.
        container.Add(this);
      }
    }

    protected override void Dispose(bool disposing)
    {
      // Detaches from the items first so no handler runs on a disposed component.
      Unsubscribe();
      base.Dispose(disposing);
    }

    /// <summary>Initialize the subscription list based on the visible items 
    /// in the specified collection of rows that are not CommandBarSeparators</summary>
    /// <param name="rows">The rows that constitute all command bars.</param>
    private void SubscribeTo(RadCommandBarLinesElementCollection rows)
    {
      mSubscriptions = new List<RadCommandBarBaseItem>();
      foreach (CommandBarRowElement row in rows)
      {
        foreach (var strip in row.Strips)
        {
          foreach (var item in strip.GetItems())
          {
            var separator = item as CommandBarSeparator;
            if (separator == null)
            {
              // Just in case subscribing multiple times
              item.VisibleInStripChanged -= item_VisibleInStripChanged;
              // The preceding removal keeps one handler per item even if the same item is met
              // twice.
              item.VisibleInStripChanged += item_VisibleInStripChanged;
              mSubscriptions.Add(item);
            }
          }
        }
      }
    }

    /// <summary>Unsubscribe from the item events.</summary>
    private void Unsubscribe()
    {
      foreach (var item in mSubscriptions)
      {
        item.VisibleInStripChanged -= item_VisibleInStripChanged;
      }
      mSubscriptions.Clear();
    }

    /// <summary>Handle event where item's visibility changes.</summary>
    private void item_VisibleInStripChanged(object sender, EventArgs e)
    {
      var item = sender as RadCommandBarBaseItem;
      if (item == null)
      {// this should never happen
        return;
      }
      // The bar comes from the sender's element tree, not from mBar.
      var bar = item.ElementTree.Control as RadCommandBar;
      if (bar == null)
      {// this should never happen
        return;
      }
      RadCommandBarBaseItem[] refreshList = null;
      foreach (CommandBarRowElement row in bar.Rows)
      {
        foreach (var strip in row.Strips)
        {
          var stripItems = strip.GetItems().ToArray();
          // The search stops at the first match, and refreshList then holds every item of that
          // strip, separators included.
          for (int k = 0; refreshList == null && k < stripItems.Length; k++)
          {
            var stripItem = stripItems[k];
            if (stripItem == item)
            {
              refreshList = stripItems;
            }
          }
          if (refreshList != null)
          {// We've done our work
            break;
          }
        }
        if (refreshList != null)
        {// We've done our work
          break;
        }
      }
      // A sender not found in any strip leaves all separators unchanged.
      if (refreshList == null)
      {
        return;
      }
      var nodeList = new List<ItemNode>();
      var separatorNodeList = new List<ItemNode>();
      foreach (var stripItem in refreshList)
      {
        var node = new ItemNode { Item = stripItem };
        nodeList.Add(node);
        if (stripItem is CommandBarSeparator)
        {
          separatorNodeList.Add(node);
        }
      }
      for (int k = 0; k < nodeList.Count; k++)
      {
        int previous = k - 1;
        int nextIndex = k + 1;
        var node = nodeList[k];
        // The first node keeps a null Previous and the last a null Next, which end the walks
        // below.
        if (-1 < previous) node.Previous = nodeList[previous];
        if (nextIndex < nodeList.Count) node.Next = nodeList[nextIndex];
      }
      foreach (var node in separatorNodeList)
      {
        // Steps backward past hidden items to the nearest visible one, or to null at the strip
        // start.
        var visibleItem = node.Previous;
        // Locate previous visible item
        while (visibleItem != null && !visibleItem.Item.GetVisible())
        {
          visibleItem = visibleItem.Previous;
        }
        if (visibleItem == null)
        {
          node.Item.SetVisible(false);
        }
        else
        {
          // A visible separator directly before this one means they would be adjacent, so this one
          // is hidden.
          if (visibleItem.Item is CommandBarSeparator)
          {
            node.Item.SetVisible(false);
          }
          else
          {
            // With a visible normal item before it, the separator stays only if the next visible
            // item is also normal. For [A, S, B] with B hidden, the forward walk reaches null and
            // S is hidden.
            visibleItem = node.Next;
            // Locate next visible item
            while (visibleItem != null && !visibleItem.Item.GetVisible())
            {
              visibleItem = visibleItem.Next;
            }
            if (visibleItem == null)
            {
              node.Item.SetVisible(false);
            }
            else
            {
              if (visibleItem.Item is CommandBarSeparator)
              {
                node.Item.SetVisible(false);
              }
              else
              {
                node.Item.SetVisible(true);
              }
            }
          }
        }
      }
      // Clearing every node breaks the Previous/Next links and drops the item references.
      nodeList.ForEach(v => v.Clear());
      nodeList.Clear();
      nodeList = null;
      separatorNodeList.ForEach(v => v.Clear());
      separatorNodeList.Clear();
      separatorNodeList = null;
    }
    private class ItemNode
    {
      public RadCommandBarBaseItem Item { get; set; }
      public ItemNode Previous { get; set; }
      public ItemNode Next { get; set; }
      public void Clear()
      {
        Item = null;
        Previous = null;
        Next = null;
      }
    }
  }
}
