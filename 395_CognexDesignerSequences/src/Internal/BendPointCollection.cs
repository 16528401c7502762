using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Cognex.Designer.Sequences.Properties;

namespace Cognex.Designer.Sequences.Internal
{
    /// <summary>
    /// Implements a collection of bend points that connects two sequences.
    /// </summary>
    /// <remarks>Exposes the design-time information on bend points.</remarks>
    public class BendPointCollection : ObservableCollection<BendPoint>
    {
        /// <summary>
        /// Every point's Parent refers to this link while it is in the collection; removing or
        /// replacing the point resets its Parent to null.
        /// </summary>
        private readonly SequenceLink _parent;

        /// <summary>
        /// Initializes new instance of the <see cref="BendPointCollection"/> class.
        /// </summary>
        /// <param name="parent">A sequence link that is the parent of the collection.</param>
        /// <exception cref="ArgumentNullException">No parent is provided.</exception>
        public BendPointCollection(SequenceLink parent)
        {
            if (parent == null)
                throw new ArgumentNullException("parent");
            _parent = parent;
        }

        /// <summary>
        /// Gets a sequence link that is the parent of the collection.
        /// </summary>
        public SequenceLink Parent
        {
            get { return _parent; }
        }

        /// <summary>
        /// Adds bend points to the end of the collection.
        /// </summary>
        /// <param name="points">Collection of bend points to add.</param>
        public void AddRange(IEnumerable<BendPoint> points)
        {
            // Throws if called from a CollectionChanged handler while more than one handler is
            // attached.
            CheckReentrancy();
            // Points go straight into the inner list, so the whole batch raises one notification
            // instead of one per point.
            var added = AddImpl(points);
            OnCollectionChanged(added, null);
        }

        /// <summary>
        /// Replaces all bend points in a collection with new ones.
        /// </summary>
        public void ReplaceAll(IEnumerable<BendPoint> newPoints)
        {
            CheckReentrancy();
            var replaced = ClearQuick();
            // A null list just clears the collection; the single notification lists the removed
            // points as old items.
            var added = AddImpl(newPoints ?? new BendPoint[0]);
            OnCollectionChanged(added, replaced);
        }

        /// <summary>
        /// Removes all bend points from this collection.
        /// </summary>
        /// <remarks>Provides notification of collection change.</remarks>
        protected override void ClearItems()
        {
            CheckReentrancy();

            var cleared = ClearQuick();
            OnCollectionChanged(null, cleared);
        }

        /// <summary>
        /// Inserts a bend point into the collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which the item should be inserted.</param>
        /// <param name="item">The object to insert.</param>
        protected override void InsertItem(int index, BendPoint item)
        {
            VerifyBendPoint(item);
            item.Parent = Parent;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Removes an item to the <see cref="ObservableCollection{BendPoint}"/> at the specified index 
        /// and resets <see cref="BendPoint.Parent"/> to a null reference.
        /// </summary>
        /// <param name="index">The index of the item to remove from the collection.</param>
        protected override void RemoveItem(int index)
        {
            CheckReentrancy();
            this[index].Parent = null;

            base.RemoveItem(index);
        }

        /// <summary>
        /// Replaces an item in the collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to set.</param>
        /// <param name="item">The new value for the element at the specified index.</param>
        protected override void SetItem(int index, BendPoint item)
        {
            VerifyBendPoint(item);
            // The outgoing point is detached before the new one takes its slot, so the two never
            // share the index.
            this[index].Parent = null;
            item.Parent = Parent;

            base.SetItem(index, item);
        }

        private BendPoint VerifyBendPoint(BendPoint bendPoint)
        {
            if (bendPoint == null)
                throw new ArgumentNullException("bendPoint");
            // A null result means the point already belongs here and is skipped by AddImpl; a
            // point owned by another link is rejected.
            if (bendPoint.Parent == Parent)
                return null;
            if (Items.Contains(bendPoint))
                return null;
            if (bendPoint.Parent != null)
                throw new InvalidOperationException(Resources.BendPointAlreadyHasParentLink);
            return bendPoint;
        }

        private BendPoint[] AddImpl(IEnumerable<BendPoint> points)
        {
            var br = points
                .Select(VerifyBendPoint)
                .Where(p => p != null)
                .ToArray();
            foreach (var p in br)
            {
                p.Parent = Parent;
                Items.Add(p);    
            }
            return br;
        }

        private BendPoint[] ClearQuick()
        {
            var points = Items.ToArray();

            // The copy taken above is returned for the notification, while the live list is
            // detached and then emptied.
            foreach (var p in Items)
                p.Parent = null;

            Items.Clear();
            return points;
        }

        private void OnCollectionChanged(BendPoint[] newItems, BendPoint[] oldItems)
        {
            // Every bulk change, including a plain add or clear, is reported as one Replace whose
            // new and old arrays may be empty.
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Replace, newItems ?? new BendPoint[0], oldItems ?? new BendPoint[0]));
        }
    }
}
