/*
 * Delivers collection change notifications to each subscriber on that subscriber's own UI thread,
 * queuing a Reset for subscribers on another dispatcher.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Threading;

namespace Cognex.Designer.Remote.Editor.ProjectSelection {
    /// <summary>
    /// Observable collection that raises change notifications on the dispatcher of each subscriber.
    /// </summary>
    public class DispatcherCollection<T> : ObservableCollection<T> {
        /// <summary>
        /// The event is overridden so that OnCollectionChanged controls how each subscriber is
        /// invoked.
        /// </summary>
        public override event NotifyCollectionChangedEventHandler CollectionChanged;

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e) {
            NotifyCollectionChangedEventHandler handlers = CollectionChanged;
            if (handlers == null) {
                return;
            }
            // Each handler is checked on its own because subscribers may belong to different
            // dispatchers.
            foreach (Delegate handler in handlers.GetInvocationList()) {
                NotifyCollectionChangedEventHandler collectionChangedHandler = (NotifyCollectionChangedEventHandler)handler;
                DispatcherObject dispatcherObject = collectionChangedHandler.Target as DispatcherObject;
                Dispatcher dispatcher = dispatcherObject != null ? dispatcherObject.Dispatcher : null;
                if (dispatcher != null && !dispatcher.CheckAccess()) {
                    // A cross-thread subscriber gets Reset rather than the original args, because
                    // the collection may change again before the queued call runs, leaving
                    // index-based args stale.
                    dispatcher.BeginInvoke(
                        new Action(() => collectionChangedHandler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset))),
                        DispatcherPriority.DataBind);
                } else {
                    // Handlers on this thread, or whose target is not a DispatcherObject, run at
                    // once with the original args.
                    collectionChangedHandler(this, e);
                }
            }
        }
    }
}
