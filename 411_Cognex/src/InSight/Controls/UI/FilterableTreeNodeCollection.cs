/*
 * Exposes a tree view's node collection through a collection interface, forwarding each member to
 * the view's Nodes. Clearing is the only operation that adds behaviour: it runs inside a filter
 * suspension obtained from the view, unless SuspendFilterOnClear is false.
 */
using System;
using System.Collections.Generic;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
   internal class FilterableTreeNodeCollection : IFilterableTreeNodeCollection
   {
      private readonly IFilterableTreeView mView;

      /// <summary>
      /// Gets/sets whether to suspend the filter while the nodes are cleared.
      /// </summary>
      public bool SuspendFilterOnClear { get; set; } = true;

      public FilterableTreeNodeCollection(IFilterableTreeView view)
      {
         mView = view;
         // The view's node collection is read once here, and Nodes keeps returning that same
         // reference afterwards.
         Nodes = mView.Nodes;
      }

      public RadTreeNodeCollection Nodes { get; }

      #region IFilterableTreeNodeCollection Members

      int ICollection<RadTreeNode>.Count => Nodes.Count;
      bool ICollection<RadTreeNode>.IsReadOnly => ((ICollection<RadTreeNode>)Nodes).IsReadOnly;

      void ICollection<RadTreeNode>.Add(RadTreeNode item)
      {
         Nodes.Add(item);
      }

      void IFilterableTreeNodeCollection.AddRange(params RadTreeNode[] nodes)
      {
         Nodes.AddRange(nodes);
      }

      void IFilterableTreeNodeCollection.AddRange(IEnumerable<RadTreeNode> nodes)
      {
         Nodes.AddRange(nodes);
      }

      void ICollection<RadTreeNode>.Clear()
      {
         // When suspension is disabled SuspendFilter returns null; a using block accepts null and
         // simply skips disposal, so the clear still runs.
         using (SuspendFilter())
         {
            Nodes.Clear();
         }
      }

      bool ICollection<RadTreeNode>.Contains(RadTreeNode item)
      {
         return Nodes.Contains(item);
      }

      void ICollection<RadTreeNode>.CopyTo(RadTreeNode[] array, int arrayIndex)
      {
         Nodes.CopyTo(array, arrayIndex);
      }

      IEnumerator<RadTreeNode> IEnumerable<RadTreeNode>.GetEnumerator()
      {
         return Nodes.GetEnumerator();
      }

      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return Nodes.GetEnumerator();
      }

      bool ICollection<RadTreeNode>.Remove(RadTreeNode item)
      {
         return Nodes.Remove(item);
      }

      #endregion

      /// <summary>
      /// Returns the view's suspension handle, whose disposal at the end of the using block ends
      /// the suspension.
      /// </summary>
      private IDisposable SuspendFilter()
      {
         if (!SuspendFilterOnClear)
         {
            return null;
         }
         return mView.SuspendFilter();
      }
   }
}
