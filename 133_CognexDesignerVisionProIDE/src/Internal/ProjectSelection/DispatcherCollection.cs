/*
 * Raises change notices per subscriber: handlers whose target is a dispatcher object owned by
 * another thread get a queued Reset, and all others are called directly with the original
 * arguments.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Threading;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection
{
    /// <summary>
    ///  Should be necessary to avoid thread issues.
    /// </summary>
    public class DispatcherCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Redeclared so its invocation list can be walked below.
        /// </summary>
        public override event NotifyCollectionChangedEventHandler CollectionChanged;

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            var handler = CollectionChanged;
            if (handler == null)
                return;
            foreach (var @delegate in handler.GetInvocationList())
            {
                var connectedHandler = (NotifyCollectionChangedEventHandler)@delegate;
                var dispatcherObject = connectedHandler.Target as DispatcherObject;
                var dispatcher = dispatcherObject != null ? dispatcherObject.Dispatcher : null;
                if (dispatcher != null && !dispatcher.CheckAccess())
                {
                    // The call is queued at DataBind priority and runs later, so a Reset that
                    // makes the listener reread the whole collection is sent rather than e.
                    dispatcher.BeginInvoke(new Action(() => connectedHandler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset))), DispatcherPriority.DataBind);
                    continue;
                }
                // Runs synchronously on the caller's thread.
                connectedHandler(this, e);
            }
        }
    }
}
