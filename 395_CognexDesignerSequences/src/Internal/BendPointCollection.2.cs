/*
 * Holds a link's bend points and keeps each point's Parent set to that link while it is a member.
 * Points leave with Parent cleared, and a point owned by another link is refused. AddRange,
 * ReplaceAll and Clear work on the inner list directly and raise a single Replace notification
 * instead of one event per item.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Cognex.Designer.Sequences.Properties;

namespace Cognex.Designer.Sequences.Internal
{
    using Resources = Cognex.Designer.Sequences.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
public class BendPointCollection : ObservableCollection<BendPoint>
{
	private readonly SequenceLink parent;

	public SequenceLink Parent => parent;

	public BendPointCollection(SequenceLink parent)
	{
		this.parent = parent ?? throw new ArgumentNullException("parent");
	}

	public void AddRange(IEnumerable<BendPoint> points)
	{
		CheckReentrancy();
		// InsertItems adds to the inner list directly, so InsertItem is bypassed and the
		// notification below is the only one raised.
		NotifyCollectionChanged(InsertItems(points), null);
	}

	public void ReplaceAll(IEnumerable<BendPoint> newPoints)
	{
		CheckReentrancy();
		// Old points are detached before new ones are checked, so a point moving from the old set
		// into the new one has a null Parent and is accepted.
		BendPoint[] oldItems = RemoveAllItems();
		BendPoint[] newItems = InsertItems(newPoints ?? new BendPoint[0]);
		NotifyCollectionChanged(newItems, oldItems);
	}

	protected override void ClearItems()
	{
		CheckReentrancy();
		BendPoint[] oldItems = default(BendPoint[]);
		oldItems = RemoveAllItems();
		NotifyCollectionChanged(null, oldItems);
	}

	protected override void InsertItem(int index, BendPoint item)
	{
		// The return value is not used here; the call only serves to throw on null or on a point
		// owned by another link.
		PrepareToInsertItem(item);
		item.Parent = Parent;
		base.InsertItem(index, item);
	}

	protected override void RemoveItem(int index)
	{
		CheckReentrancy();
		base[index].Parent = null;
		base.RemoveItem(index);
	}

	protected override void SetItem(int index, BendPoint item)
	{
		PrepareToInsertItem(item);
		// The outgoing point is detached before the incoming one is attached.
		base[index].Parent = null;
		item.Parent = Parent;
		base.SetItem(index, item);
	}

	private BendPoint PrepareToInsertItem(BendPoint b)
	{
		if (b == null)
		{
			throw new ArgumentNullException(Resources.ItemType_BendPoint);
		}
		// A null result means "skip": the point is already owned by this link or is already in the
		// list. InsertItems then filters it out, so re-adding an existing point is silently
		// ignored.
		if (b.Parent == Parent)
		{
			return null;
		}
		if (base.Items.Contains(b))
		{
			return null;
		}
		if (b.Parent != null)
		{
			throw new InvalidOperationException(Resources.BendPointAlreadyHasParentLink);
		}
		return b;
	}

	private BendPoint[] InsertItems(IEnumerable<BendPoint> b)
	{
		IEnumerable<BendPoint> source = b.Select(PrepareToInsertItem);
		// ToArray runs every check before anything is added, so a throw partway through leaves the
		// list unchanged.
		BendPoint[] insertedItems = source.Where((BendPoint p) => p != null).ToArray();
		BendPoint[] array = insertedItems;
		foreach (BendPoint item in array)
		{
			item.Parent = Parent;
			base.Items.Add(item);
		}
		return insertedItems;
	}

	private BendPoint[] RemoveAllItems()
	{
		// The snapshot is taken before clearing, so the notification can report the removed
		// points.
		BendPoint[] oldItems = base.Items.ToArray();
		foreach (BendPoint current in base.Items)
		{
			current.Parent = null;
		}
		base.Items.Clear();
		return oldItems;
	}

	private void NotifyCollectionChanged(BendPoint[] newItems, BendPoint[] oldItems)
	{
		OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
		// Even pure additions or removals are reported as Replace, with an empty array on the side
		// that has no items.
		OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, newItems ?? new BendPoint[0], oldItems ?? new BendPoint[0]));
	}
}
}
