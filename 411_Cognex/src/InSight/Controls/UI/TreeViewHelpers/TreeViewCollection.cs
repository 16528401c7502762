/*
 * Keeps a Telerik tree view in step with a nested data collection. Each tree level has an adapter
 * wrapped in a ChangeCollector, and each node's Tag holds a TagData pairing its element with the
 * collector of its level. Callers construct it, call PutLevelAdapter for levels 0, 1, 2 and so on
 * in order, then call Freeze with the level count, which subscribes to the root collection and
 * builds the tree. Change events from the root, from child collections and from elements all flow
 * into HandleLevelCollectionChanged or ItemChanged. Adds and removes patch nodes in place, item
 * changes redraw a node, and every other action rebuilds the tree. Dispose detaches all handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Extensions;
using Cognex.InSight.Controls.UI.Tools;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.TreeViewHelpers
{
  /// <summary>
  /// Helps to write TreeView collections where the collections for each level are defined by interfaces.
  /// This allows you to write only one class to implement ObjectTrees, TagTrees and Image Trees.
  /// </summary>
  public class TreeViewCollection : ITreeViewCollection, IDisposable
  {
    /// <summary>
    /// Event invoker called when an event occurs in the collection associated with an object. 
    /// This is how change events get propagated through the tree nodes.
    /// </summary>
    internal interface IChangeCollector
    {
      /// <summary>
      /// Index of this collector in mChangeCollectors; 0 holds the root collection's elements.
      /// </summary>
      int Level { get; }
      void Update(RadTreeNode node);
      Type ElementType { get; }
      Type ChildType { get; }
      void SubscribeToEvent(RadTreeNode node);
      void UnSubscribeFromEvents(RadTreeNode node);

      /// <summary>
      /// Maps a child back to the element that owns its collection, so added or removed children
      /// can find the node they belong under.
      /// </summary>
      object ParentOf(object child);
      INotifyCollectionChanged GetCollectionOf(object element);
    }

    /// <summary>
    /// Convenience generic implementation of change event recording and processing.
    /// </summary>
    /// <typeparam name="TElement">Element owning the collection that changes.</typeparam>
    /// <typeparam name="TChild">Data type of collection.</typeparam>
    private class ChangeCollector<TElement, TChild> : IChangeCollector
    {
      // ReSharper disable once SuspiciousTypeConversion.Global
      private readonly INodeLevelAdapter<TElement, TChild> mAdapter;
      private readonly ITreeViewCollection mTreeViewCollection;
      private readonly int mLevel;

      public ChangeCollector(int level, INodeLevelAdapter<TElement, TChild> adapter, ITreeViewCollection treeViewCollection)
      {
        mLevel = level;
        mAdapter = adapter;
        mTreeViewCollection = treeViewCollection;
      }

      int IChangeCollector.Level
      {
        get { return mLevel; }
      }

      Type IChangeCollector.ElementType
      {
        get { return typeof(TElement); }
      }

      Type IChangeCollector.ChildType
      {
        get { return typeof(TChild); }
      }

      /// <summary>
      /// Display the new state of the item associated with this node.
      /// </summary>
      /// <param name="node"></param>
      void IChangeCollector.Update(RadTreeNode node)
      {
        // The node's tag element is cast to TElement and the adapter draws it onto the node.
        mAdapter.UpdateNode(GetElement(node), node);
      }

      object IChangeCollector.ParentOf(object child)
      {
        return mAdapter.GetParent((TChild)child);
      }

      INotifyCollectionChanged IChangeCollector.GetCollectionOf(object element)
      {
        return mAdapter.GetCollectionFromElement((TElement)element);
      }

      /// <summary>
      /// Both handlers are instance methods of this collector, so only UnSubscribeFromEvents on the
      /// same collector and element removes them again.
      /// </summary>
      void IChangeCollector.SubscribeToEvent(RadTreeNode node)
      {
        TElement el = GetElement(node);
        var collection = mAdapter.GetCollectionFromElement(el);
        var npc = el as INotifyPropertyChanged;
        if (npc != null)
          npc.PropertyChanged += HandleObjectChange;
        if (collection != null)
          collection.CollectionChanged += HandleChange;
      }

      void IChangeCollector.UnSubscribeFromEvents(RadTreeNode node)
      {
        TElement el = GetElement(node);
        var collection = mAdapter.GetCollectionFromElement(el);
        var npc = el as INotifyPropertyChanged;
        if (npc != null)
          npc.PropertyChanged -= HandleObjectChange;
        if (collection != null)
          collection.CollectionChanged -= HandleChange;
      }

      /// <summary>
      /// The sender is the changed element itself; ItemChanged finds its node by an Equals search
      /// and redraws it with this level's adapter.
      /// </summary>
      private void HandleObjectChange(object sender, PropertyChangedEventArgs e)
      {
        mTreeViewCollection.ItemChanged(sender, this);
      }

      // To be subscribed to receive change events.  By default all 
      // records the event as invoking a Collection level event (Image Trees, Tag Lists).
      // In the Object Tree one needs to do the individual item update instead.
      private void HandleChange(object sender, NotifyCollectionChangedEventArgs e)
      {
        // Passing this collector tells the handler that the changed collection belongs to an
        // element at this level, so its items sit at Level + 1.
        mTreeViewCollection.HandleLevelCollectionChanged(this, sender, e);
      }

      private static TElement GetElement(RadTreeNode node)
      {
        // The node's Tag must be a TagData, or the cast throws.
        return (TElement)TagData.From(node).Element;
      }
    }

    /// <summary>
    /// This defines what the treeviews actually hold.
    /// </summary>
    private class TagData
    {
      /// <summary>
      /// Element is the data shown by the node, and ChangeCollector is the collector for the level
      /// the node lives at.
      /// </summary>
      public TagData(object data, IChangeCollector changeCollector)
      {
        Element = data;
        ChangeCollector = changeCollector;
      }

      public object Element { get; private set; }
      public IChangeCollector ChangeCollector { get; private set; }

      public static TagData From(RadTreeNode node)
      {
        return (TagData)node.Tag;
      }
    }

    private class TagDataSelectionHelper : IDisposable
    {
      /// <summary>
      /// Used around a rebuild, it suspends selection events and afterwards reselects the node
      /// whose element matches the previous selection.
      /// </summary>
      private TreeView mTreeView;
      private TagData previous;

      public TagDataSelectionHelper(TreeView tree)
      {
        mTreeView = tree;
        mTreeView.SuspendSelectionChangedEvents = true;
        previous = null;
        if (mTreeView.SelectedNode != null)
        {
          previous = TagData.From(mTreeView.SelectedNode);
        }
      }

      void IDisposable.Dispose()
      {
        if (previous != null)
        {
          // Only root nodes are searched, and elements are compared by reference. When nothing
          // matches, SelectedNode becomes null.
          mTreeView.SelectedNode = mTreeView.Nodes.FirstOrDefault(n =>
          {
            var data = TagData.From(n);
            return data.Element == previous.Element;
          });
        }

        mTreeView.SuspendSelectionChangedEvents = false;
        previous = null;
        mTreeView = null;
      }
    }

    /// <summary>
    /// Nothing is subscribed yet; Freeze attaches the root handler and builds the first tree.
    /// </summary>
    public TreeViewCollection(TreeView treeView, IList collection)
    {
      if (treeView == null)
      {
        throw new System.ArgumentNullException("treeView");
      }
      if (collection == null)
      {
        throw new System.ArgumentNullException("collection");
      }
      mTreeView = treeView;
      mCollection = collection;
      mChangeCollectors = new List<IChangeCollector>();
      // The counter receives the debounced full refresh as its callback.
      RefreshSuspensionCounter = new RefreshSuspensionCounter(HandleCompleteRefreshAsync);
    }

    #region IDisposable Implementation
    public void Dispose()
    {
      if (mTreeView != null)
      {
        // Every node's handlers are removed recursively. Clearing mTreeView makes later refresh
        // calls return early.
        mTreeView.Nodes.ForEach(DoNodeDeinitialization);
        mTreeView = null;
      }
      RefreshSuspensionCounter = null;
      var collection = mCollection as INotifyCollectionChanged;
      if (collection != null)
        collection.CollectionChanged -= HandleRootCollectionChanged;
    }
    #endregion

    public RefreshSuspensionCounter RefreshSuspensionCounter { get; private set; }

    /// <summary>
    /// Levels must be added in order, and each must take the previous level's child type as its
    /// element type. For example, after level 0 with adapter&lt;Job, Cell&gt;, level 1 must use
    /// Cell as TElement, and putting level 2 while only one collector exists throws.
    /// </summary>
    public void PutLevelAdapter<TElement, TChild>(int level, INodeLevelAdapter<TElement, TChild> adapter)
    {
      if (level < 0)
      {
        throw new System.ArgumentException("level must be >= 0. ");
      }
      if (mChangeCollectors.Count != level)
      {
        throw new System.ArgumentException("Cannot put level adapter for level = " + level + " until the previously added level has been set");
      }

      if (level > 0 && mChangeCollectors[level - 1].ChildType != typeof(TElement))
      {
        throw new System.ArgumentException("adapter element type must match previously added level child type");
      }
      mChangeCollectors.Add(new ChangeCollector<TElement, TChild>(level, adapter, this));
    }

    /// <summary>
    /// Freeze the behavior after defining all levels.
    /// </summary>
    /// <param name="levels">The levels to freeze.</param>
    /// <remarks>This subscribes to changes in the collection and the sub-collections.</remarks>
    public void Freeze(int levels)
    {
      // The count must equal the number of adapters. The root collection must also implement
      // INotifyCollectionChanged, or the cast below throws.
      if (levels < 1)
      {
        throw new System.ArgumentException("levels must be >= 1");
      }
      if (levels != mChangeCollectors.Count)
      {
        throw new System.ArgumentException("the number of levels must match the number of adapters", "levels");
      }
      ((INotifyCollectionChanged)mCollection).CollectionChanged += HandleRootCollectionChanged;
      HandleCompleteRefresh();
    }

    void ITreeViewCollection.HandleLevelCollectionChanged(IChangeCollector changeCollector, object sender, NotifyCollectionChangedEventArgs args)
    {
      // While suspended, the event is dropped entirely; nothing here queues it for later.
      if (RefreshSuspensionCounter.IsSuspended)
        return;

      switch (args.Action)
      {
        case NotifyCollectionChangedAction.ItemChanged:
          {
            // A null collector means the root collection, so its items are level 0; otherwise they
            // are the children at Level + 1. Only NewItems[0] is redrawn.
            var index = changeCollector == null ? 0 : changeCollector.Level + 1;
            mChangeCollectors[index].Update(FindNodeAssociatedWithData(args.NewItems[0]));
          }
          break;

        case NotifyCollectionChangedAction.Add:
          HandleItemsAdded(changeCollector, args.NewStartingIndex, args.NewItems);
          break;

        case NotifyCollectionChangedAction.Remove:
          HandleItemsRemoved(changeCollector, args.OldStartingIndex, args.OldItems);
          break;

        case NotifyCollectionChangedAction.Replace:
        case NotifyCollectionChangedAction.Reset:
        case NotifyCollectionChangedAction.Batch:
        case NotifyCollectionChangedAction.ItemChanging:
        default:
          // Any action without an in-place handler rebuilds the whole tree.
          HandleCompleteRefresh();
          break;
      }
    }

    void ITreeViewCollection.ItemChanged(object element, IChangeCollector changeCollector)
    {
      changeCollector.Update(FindNodeAssociatedWithData(element));
    }

    // Intentionally passing in varied type here to accomodate chance of changing to the ITreeViewAdapter type IContained later
    public object SelectedItem
    {
      get
      {
        return mTreeView.SelectedNode == null ? null : TagData.From(mTreeView.SelectedNode).Element;
      }

      set
      {
        // A null value or an element with no node clears the selection.
        mTreeView.SelectedNode = FindNodeAssociatedWithData(value);
      }
    }

    /// <summary>
    /// Draws the node and subscribes to it, then adds one child node for each item of the element's
    /// child collection and recurses. That collection must also be an IList. The deepest level's
    /// adapter must return null, because there is no collector at Level + 1.
    /// </summary>
    private void DoNodeInitialization(RadTreeNode node)
    {
      TagData tagData = TagData.From(node);
      IChangeCollector changeCollector = tagData.ChangeCollector;
      changeCollector.Update(node);
      changeCollector.SubscribeToEvent(node);

      var collectionOfChildren = (IList)tagData.ChangeCollector.GetCollectionOf(tagData.Element);
      if (collectionOfChildren != null)
      {
        foreach (var child in collectionOfChildren)
        {
          var childNode = new RadTreeNode { Tag = new TagData(child, mChangeCollectors[changeCollector.Level + 1]) };
          node.Nodes.Add(childNode);
          DoNodeInitialization(childNode);
        }
      }
    }

    /// <summary>
    /// Unsubscribes this node and then all of its descendants, mirroring DoNodeInitialization.
    /// </summary>
    private void DoNodeDeinitialization(RadTreeNode node)
    {
      TagData tagData = TagData.From(node);
      tagData.ChangeCollector.UnSubscribeFromEvents(node);
      foreach (RadTreeNode child in node.Nodes)
      {
        DoNodeDeinitialization(child);
      }
    }

    // Callback for root level collection changed
    private void HandleRootCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
    {
      ((ITreeViewCollection)this).HandleLevelCollectionChanged(null, sender, args);
    }

    /// <summary>
    /// Debounces refresh requests: each call takes a new id, and after yielding and waiting 60 ms
    /// only the latest call rebuilds. For example, three calls within 60 ms get ids n+1, n+2 and
    /// n+3, and only the third still equals mRefreshId. A null or disposed tree skips the rebuild.
    /// </summary>
    private async void HandleCompleteRefreshAsync()
    {
      var id = ++mRefreshId;
      await Task.Yield(); // Allow normal dispatch in order to avoid stealing the current thread
      await Task.Delay(60);

      if ((id == mRefreshId) && mTreeView?.IsDisposed == false)
      {
        // The captured tree guarantees that EndUpdate pairs with the BeginUpdate made on the same
        // tree.
        var tree = mTreeView;
        tree.BeginUpdate();
        try
        {
          HandleCompleteRefresh();
        }
        catch
        {
          // Something weird happened, but the user doesn´t need to know
        }
        finally
        {
          tree.EndUpdate();
        }
      }
    }

    // Should not have to generate exceptions since level relationships are defined in a control
    private void HandleCompleteRefresh()
    {
      // Detaches every handler on the old nodes, then rebuilds from mCollection with the level-0
      // collector. The rebuild runs inside the selection helper, so selection events stay
      // suspended and the selection is restored.
      if (mTreeView == null)
      {
        return;
      }
      if (mCollection == null)
      {
        return;
      }

      // Individually deinitialize nodes before clearing the tree instead of mTreeView.Nodes.Clear()
      // so the callback event can be singular and not multiple (thus it's on the next line and not in FullClear callback)
      foreach (RadTreeNode rootNodes in mTreeView.Nodes)
      {
        DoNodeDeinitialization(rootNodes);
      }

      using (new TagDataSelectionHelper(mTreeView))
      {
        mTreeView.Nodes.FullClear(mTreeView);

        foreach (var child in mCollection)
        {
          var childNode = new RadTreeNode { Tag = new TagData(child, mChangeCollectors[0]) };
          mTreeView.Nodes.Add(childNode);
          DoNodeInitialization(childNode);
        }
      }
    }

    /// <summary>
    /// The parent is found from newItems[0], so all new items are taken to share one parent. Items
    /// are inserted from NewStartingIndex on, so two items at index 3 go to 3 and 4.
    /// </summary>
    private void HandleItemsAdded(IChangeCollector parentCollector, int newStartingIndex, IList newItems)
    {
      RadTreeNodeCollection children;
      var level = GetParentNodeCollection(parentCollector, newItems[0], out children);
      for (int i = 0; i < newItems.Count; i++)
      {
        var child = new RadTreeNode { Tag = new TagData(newItems[i], mChangeCollectors[level]) };
        children.Insert(i + newStartingIndex, child);
        DoNodeInitialization(child);
      }
    }

    private void HandleItemsRemoved(IChangeCollector parentCollector, int oldStartingIndex, IList oldItems)
    {
      RadTreeNodeCollection children;
      GetParentNodeCollection(parentCollector, oldItems[0], out children);
      for (int i = 0; i < oldItems.Count; i++)
      {
        // Each removal shifts the next node into oldStartingIndex, so removing two items at index
        // 1 takes the node at index 1 twice.
        var child = children[oldStartingIndex];
        child.Remove();
        DoNodeDeinitialization(child);
      }
    }

    /// <summary>
    /// A null collector yields the root nodes and level 0. Otherwise the parent element's node is
    /// searched for, and its children are returned with level Level + 1.
    /// </summary>
    private int GetParentNodeCollection(IChangeCollector parentCollector, object element, out RadTreeNodeCollection list)
    {
      int result;
      if (parentCollector == null)
      {
        list = mTreeView.Nodes;
        result = 0;
      }
      else
      {
        RadTreeNode parent = FindNodeAssociatedWithData(parentCollector.ParentOf(element));
        list = parent.Nodes;
        result = parentCollector.Level + 1;
      }

      return result;
    }

    private RadTreeNode FindNodeAssociatedWithData(object data)
    {
      // A null value returns null without searching.
      return data == null ? null : FindNodeAssociatedWithData(mTreeView, data);
    }

    public static RadTreeNode FindNodeAssociatedWithData(RadTreeView tree, object data)
    {
      // This is a linear search over every node, and the first node whose element Equals the data
      // wins.
      return TreeViewHelper.YieldAllTreeNodes(tree).FirstOrDefault(node => GetObjectFromNode(node).Equals(data));
    }

    public static object GetObjectFromNode(RadTreeNode node)
    {
      // A null node gives null, and any other node must carry a TagData.
      return node == null ? null : ((TagData)node.Tag).Element;
    }

    public static TElement GetFromNode<TElement>(RadTreeNode node) where TElement : class
    {
      // Returns null when the element is not a TElement.
      return GetObjectFromNode(node) as TElement;
    }

    #region Private Data

    private TreeView mTreeView;
    private readonly IList mCollection;
    /// <summary>
    /// Indexed by level, so position i holds the collector for level i.
    /// </summary>
    private readonly IList<IChangeCollector> mChangeCollectors;
    /// <summary>
    /// Incremented for each async refresh request; only the request holding the newest value runs
    /// the rebuild.
    /// </summary>
    private int mRefreshId = int.MinValue;

    #endregion Private Data
  }
}
