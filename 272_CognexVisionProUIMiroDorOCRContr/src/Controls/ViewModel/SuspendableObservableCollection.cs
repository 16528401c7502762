/*
 * Lets callers batch changes to an observable collection: while suspended, no collection-changed
 * events are raised, and resuming sends a single Reset so listeners rebuild from the current
 * contents.
 */
namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls.ViewModel
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;

    public class SuspendableObservableCollection<T> : ObservableCollection<T>
    {
        private bool _collectionChangedSuspended;

        public SuspendableObservableCollection() : base() { }

        public SuspendableObservableCollection(IEnumerable<T> collection) : base(collection) { }

        public void SuspendCollectionChangedEvent() => _collectionChangedSuspended = true;

        public void ResumeCollectionChangedEvent()
        {
            // Reset is raised even if nothing changed or the collection was never suspended,
            // because the individual changes made while suspended were dropped.
            _collectionChangedSuspended = false;
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Only collection-changed events are held back; property notifications such as Count are
        /// still raised.
        /// </summary>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (_collectionChangedSuspended)
                return;

            base.OnCollectionChanged(e);
        }
    }
}
