using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal
{
    /// <summary>
    /// Clients can select and deselect items, and the instance will raise events to notify clients of changes.
    /// </summary>
    public class Selection<T1> where T1 : class, IApplicationComponent
    {
        /// <summary>
        /// Insertion order is kept, so Single returns the earliest selected item still present.
        /// </summary>
        private readonly List<T1> _selectedItems = new List<T1>();
        private EventHandler _selectionChanged;

        /// <summary>
        /// Handlers are combined in a compare-exchange loop, so concurrent add or remove calls
        /// never lose each other's change; the loop retries until no other thread swapped the
        /// delegate in between.
        /// </summary>
        public event EventHandler SelectionChanged
        {
            add
            {
                EventHandler newEventHandler;
                EventHandler currentEventHandler;
                // ReSharper disable once RedundantAssignment
                do
                {
                    currentEventHandler = _selectionChanged;
                    newEventHandler = (EventHandler) Delegate.Combine(currentEventHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref _selectionChanged, newEventHandler, currentEventHandler) != currentEventHandler);
            }
            remove
            {
                EventHandler newEventHandler;
                EventHandler currentEventHandler;
                // ReSharper disable once RedundantAssignment
                do
                {
                    currentEventHandler = _selectionChanged;
                    newEventHandler = (EventHandler) Delegate.Remove(currentEventHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref _selectionChanged, newEventHandler, currentEventHandler) != currentEventHandler);
            }
        }

        /// <summary>
        /// Returns a copy, so callers can enumerate it while the selection changes.
        /// </summary>
        public T1[] Multiple
        {
            get
            {
                return this._selectedItems.ToArray();
            }
        }

        public T1 Single
        {
            get
            {
                if (this._selectedItems.Count > 0)
                {
                    return this._selectedItems[0];
                }
                // Null when nothing is selected.
                return default(T1);
            }
        }

        /// <summary>
        /// Deselects all items.
        /// </summary>
        public virtual void ClearSelection()
        {
            // Copied first because RemoveSelection mutates _selectedItems during the loop.
            T1[] itemsToClear = _selectedItems.ToArray();

            // An empty selection raises no events and skips SelectionCleared.
            if (itemsToClear.Length == 0)
            {
                return;
            }

            for (int i = 0; i < itemsToClear.Length; i++)
            {
                T1 item = itemsToClear[i];
                // Each removal raises its own change event before the final one below, so handlers
                // see one event per item plus one with a null sender.
                RemoveSelection(item);
            }
            SelectionCleared();
            InvokeSelectionChanged(null);
        }

        /// <summary>
        /// Selects the element
        /// </summary>
        /// <param name="element"></param>
        public void SelectElement(T1 element)
        {
            // The event is raised even when the element was null or already selected and Select
            // did nothing.
            Select(element);
            InvokeSelectionChanged(element);
        }

        /// <summary>
        /// Selects the given elements
        /// </summary>
        /// <param name="elements"></param>
        public virtual void SelectMultiple(T1[] elements)
        {
            if (elements == null)
            {
                return;
            }

            if (elements.Length == 0)
            {
                return;
            }

            for (int i = 0; i < elements.Length; i++)
            {
                T1 item = elements[i];
                Select(item);
            }
            // One event for the whole batch, with the first element as sender, even if every
            // element was already selected.
            InvokeSelectionChanged(elements[0]);
        }

        /// <summary>
        /// Deselects the specific element.
        /// </summary>
        /// <param name="element"></param>
        public void RemoveSelection(T1 element)
        {
            // Unknown elements are ignored, so no event is raised for them.
            if (!_selectedItems.Contains(element))
            {
                return;
            }

            _selectedItems.Remove(element);
            ItemUnselected(element);
            InvokeSelectionChanged(element);
        }

        /// <summary>
        /// Deselects the specific element, by name.
        /// </summary>
        /// <param name="name"></param>
        public void RemoveSelection(string name)
        {
            // SingleOrDefault throws if two selected items share the same handle name.
            T1 item = this._selectedItems.SingleOrDefault(p => p.Handle.Name == name);
            if (item != null)
            {
                this.RemoveSelection(item);
                return;
            }
        }

        private void Select(T1 newItem)
        {
            // Null and duplicate items are rejected, so the list never holds either.
            if (newItem == null || _selectedItems.Contains(newItem))
            {
                return;
            }

            _selectedItems.Add(newItem);
            ItemSelected(newItem);
        }

        /// <summary>
        /// Raises the selection changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void InvokeSelectionChanged(object sender, EventArgs e = null)
        {
            EventHandler localEvent = _selectionChanged;
            if (localEvent != null)
            {
                // An empty EventArgs stands in when none is given, so handlers never receive a
                // null argument.
                localEvent(sender, e ?? new EventArgs());
            }
        }

        /// <summary>
        /// This method will get invoked when a new item has been unselected
        /// </summary>
        /// <param name="element"></param>
        protected virtual void ItemUnselected(T1 element)
        {
        }

        /// <summary>
        /// This method will get invoked when a new item has been selected
        /// </summary>
        /// <param name="element"></param>
        protected virtual void ItemSelected(T1 element)
        {
        }

        /// <summary>
        /// This method will get invoked when the selection has been cleared
        /// </summary>
        protected virtual void SelectionCleared()
        {
        }
    }
}
