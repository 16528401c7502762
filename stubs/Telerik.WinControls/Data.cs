// Stands in for the commercial WinForms control suite Telerik.WinControls: its data namespace (a collection
// that tells of its changes, with the change kinds the suite adds).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Telerik.WinControls.Data
{
    public enum NotifyCollectionChangedAction { Add, Remove, Replace, Move, Reset, Batch, ItemChanging, ItemChanged }

    public class NotifyCollectionChangedEventArgs : EventArgs
    {
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action) { Action = action; }
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, IList changedItems, int index) : this(action)
        {
            if (action == NotifyCollectionChangedAction.Remove) { OldItems = changedItems; OldStartingIndex = index; }
            else { NewItems = changedItems; NewStartingIndex = index; }
        }
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, object changedItem, int index) : this(action, new[] { changedItem }, index) { }
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, object newItem, object oldItem, int index) : this(action)
        {
            NewItems = new[] { newItem }; OldItems = new[] { oldItem }; NewStartingIndex = OldStartingIndex = index;
        }
        public NotifyCollectionChangedAction Action { get; }
        public IList NewItems { get; }
        public IList OldItems { get; }
        public int NewStartingIndex { get; } = -1;
        public int OldStartingIndex { get; } = -1;
        public string PropertyName { get; set; }
    }

    public delegate void NotifyCollectionChangedEventHandler(object sender, NotifyCollectionChangedEventArgs e);

    public interface INotifyCollectionChanged
    {
        event NotifyCollectionChangedEventHandler CollectionChanged;
    }

    /// <summary>A list that raises CollectionChanged for every add, remove, replace, move and clear.</summary>
    public class ObservableCollection<T> : Collection<T>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        int updates;
        public ObservableCollection() { }
        public ObservableCollection(IEnumerable<T> items) { foreach (var i in items) Items.Add(i); }

        public event NotifyCollectionChangedEventHandler CollectionChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        public void BeginUpdate() => updates++;
        public void EndUpdate() { if (updates > 0 && --updates == 0) OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset)); }
        public void AddRange(IEnumerable<T> items) { BeginUpdate(); foreach (var i in items) Add(i); EndUpdate(); }
        public void Move(int oldIndex, int newIndex)
        {
            var item = this[oldIndex];
            Items.RemoveAt(oldIndex);
            Items.Insert(newIndex, item);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, item, newIndex));
        }

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index)); }
        protected override void RemoveItem(int index) { var item = this[index]; base.RemoveItem(index); OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index)); }
        protected override void SetItem(int index, T item) { var old = this[index]; base.SetItem(index, item); OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, item, old, index)); }
        protected override void ClearItems() { base.ClearItems(); OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset)); }

        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (updates > 0) return;
            CollectionChanged?.Invoke(this, e);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Count"));
        }
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e) => PropertyChanged?.Invoke(this, e);
    }
}
