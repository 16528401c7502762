/*
 * Routes a view model to registered receivers held through weak references, so registering does
 * not keep a receiver alive. Send offers the view model to receivers in registration order until
 * one accepts it, then falls back to the shared Default instance. The Broadcast extension sends
 * the view model and returns its Completed task.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Mvvm
{
    public static class ViewModelBroadcasterExtensions
    {
        public static System.Threading.Tasks.Task<bool> Broadcast(this IViewModelBroadcaster broadcaster, BaseViewModel sender, CompletableViewModel viewModel)
        {
            if (broadcaster == null)
                throw new ArgumentNullException("broadcaster");

            // Send's result is discarded; the caller waits on the view model's own completion
            // instead.
            broadcaster.Send(sender, viewModel);
            return viewModel.Completed;
        }
    }
    public sealed class ViewModelBroadcaster : IViewModelBroadcaster
    {
        private readonly List<WeakReference<IViewModelReceiver>> _receivers;

        static ViewModelBroadcaster()
        {
            Default = new ViewModelBroadcaster();
        }

        public ViewModelBroadcaster()
        {
            _receivers = new List<WeakReference<IViewModelReceiver>>();
        }

        public static IViewModelBroadcaster Default { get; }

        public void Add(IViewModelReceiver receiver)
        {
            _receivers.Add(new WeakReference<IViewModelReceiver>(receiver));
        }

        public bool Remove(IViewModelReceiver receiver)
        {
            bool removed = false;
            // Walking backwards keeps indexes valid while removing. Entries whose target has been
            // collected are pruned along with matches, and pruning them also makes the result
            // true.
            for (int i = _receivers.Count - 1; i > -1; i--)
            {
                if (!_receivers[i].TryGetTarget(out IViewModelReceiver target) || ReferenceEquals(target, receiver))
                {
                    _receivers.RemoveAt(i);
                    removed = true;
                }
            }

            return removed;
        }
        public bool Send(BaseViewModel sender, BaseViewModel viewModel)
        {
            foreach (var weakReceiver in _receivers)
            {
                if (weakReceiver.TryGetTarget(out IViewModelReceiver receiver)
                    && receiver.Receive(sender, viewModel))
                {
                    return true;
                }
            }

            // The Default instance skips falling back to itself, which avoids endless recursion.
            if (!ReferenceEquals(Default, this))
            {
                return Default.Send(sender, viewModel);
            }

            return false;
        }
    }
}
