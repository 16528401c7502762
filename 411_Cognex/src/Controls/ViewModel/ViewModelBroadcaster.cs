using System;
using System.Collections.Generic;

namespace Cognex.Controls.ViewModel
{
    /// <summary>
    /// Communication hub, serves to allow sending view models from a user space context to the RCQ context
    /// </summary>
    public sealed class ViewModelBroadcaster : IViewModelBroadcaster
    {
        static readonly Lazy<ViewModelBroadcaster> sLazyInstance;

        static ViewModelBroadcaster()
        {
            // isThreadSafe true means only one instance is created, even if Default is first read
            // from several threads at once.
            sLazyInstance = new Lazy<ViewModelBroadcaster>(() => new ViewModelBroadcaster(), true);
        }

        /// <summary>
        /// Default instance
        /// </summary>
        public static IViewModelBroadcaster Default
        {
            get { return sLazyInstance.Value; }
        }

        /// <summary>
        /// Receivers are held weakly, so registration alone does not keep a receiver alive.
        /// Collected receivers are skipped by Send.
        /// </summary>
        readonly List<WeakReference<IViewModelReceiver>> mReceivers = new List<WeakReference<IViewModelReceiver>>();

        private ViewModelBroadcaster()
        {
        }

        /// <summary>
        /// Add a receiver so it can be sent view models to process
        /// </summary>
        /// <param name="receiver">Receiver</param>
        public void Add(IViewModelReceiver receiver)
        {
            // Adding the same receiver twice creates two entries.
            mReceivers.Add(new WeakReference<IViewModelReceiver>(receiver));
        }

        /// <summary>
        /// Remove a receiver so it won't be sent any more view models to process
        /// </summary>
        /// <param name="receiver">Receiver</param>
        /// <returns>True if the receiver has been removed, false otherwise</returns>
        public bool Remove(IViewModelReceiver receiver)
        {
            var result = false;

            IViewModelReceiver consumer;
            // Walking backwards lets RemoveAt run without skipping entries, so every entry for
            // this receiver is removed.
            for (var i = mReceivers.Count - 1; i > -1; i--)
            {
                if (mReceivers[i].TryGetTarget(out consumer) && consumer == receiver)
                {
                    mReceivers.RemoveAt(i);
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Send a view model to all receivers
        /// </summary>
        /// <param name="viewModel">View model</param>
        /// <returns>True if the view model was accepted and processed, false otherwise</returns>
        public bool Send(BaseViewModel viewModel)
        {
            foreach (var reference in mReceivers)
            {
                IViewModelReceiver receiver;
                // Receivers are asked in order of registration. The first to return true takes the
                // view model and the rest are not asked. With no receivers, the result is false.
                if (reference.TryGetTarget(out receiver) && receiver.Receive(viewModel))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
