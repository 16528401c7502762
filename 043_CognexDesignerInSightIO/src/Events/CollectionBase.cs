/*
 * Keeps a list of communication card lines and raises one Changed event for the collection; Add
 * and Remove attach or detach the item's Changed handler and then raise an event typed from T,
 * while item changes are forwarded with their own arguments.
 */
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Cognex.Designer.InSight.IO.Events {

    public class CollectionBase<T> : ICommunicationCardLines<T> where T : ICommunicationCardLine {
        public event EventHandler<LineChangedEventArgs> Changed;

        readonly List<T> _items = new List<T>();

        /// <summary>
        /// A null value throws at the subscription before the list changes, and adding the same
        /// item twice subscribes twice, so each of its changes is forwarded twice.
        /// </summary>
        public void Add(T value) {
            value.Changed += HandleLineChanged;
            _items.Add(value);

            OnChanged(new LineChangedEventArgs(GetLineType()));
        }

        public void Remove(T value) {
            value.Changed -= HandleLineChanged;
            // Changed is raised even when the item was not in the list, and List.Remove drops only
            // the first match.
            _items.Remove(value);

            OnChanged(new LineChangedEventArgs(GetLineType()));
        }

        /// <summary>
        /// This returns the live list, so adding through it skips the subscription and the Changed
        /// event.
        /// </summary>
        internal List<T> Items {
            get {
                return _items;
            }
        }

        protected virtual void OnChanged(LineChangedEventArgs e) {
            // The local copy prevents a handler that unsubscribes between the null check and the
            // call from causing a null invocation.
            var handler = Changed;

            if (handler != null)
                handler(this, e);
        }

        void HandleLineChanged(object source, LineChangedEventArgs e) {
            OnChanged(e);
        }

        /// <summary>
        /// Matches the exact type argument only; a subclass of a known line type maps to
        /// LineEnum.Other.
        /// </summary>
        LineEnum GetLineType() {
            Type type = typeof(T);

            if (type == typeof(PrioEventCauseLine))
                return LineEnum.CauseLine;

            if (type == typeof(PrioEventResponseLine))
                return LineEnum.ResponseLine;

            if (type == typeof(PrioEventCauseNdm))
                return LineEnum.CauseNdm;

            return LineEnum.Other;
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator() {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return _items.GetEnumerator();
        }
    }
}
