/*
 * Adapts a WPF Dispatcher to IDispatcher: Invoke runs the delegate synchronously on the dispatcher
 * thread, while BeginInvoke wraps it in a UIUpdate tagged with an ID and queues its Execute at
 * Normal priority.
 */
using Cognex.Designer.Core.Internal.Process;
using System;
using System.Windows.Threading;
using Cognex.Designer.HMI.Internal.Runtime;

namespace Cognex.Designer.HMI.Internal
{
    internal class UIDispatcher : IDispatcher
    {
        private readonly Dispatcher dispatcher;
        private readonly Random random;

        public UIDispatcher(Dispatcher dispatcher)
        {
            this.dispatcher = dispatcher;
            random = new Random();
        }

        public void BeginInvoke(Delegate method, params object[] args)
        {
            UIUpdate update = new UIUpdate(method, args);

            // Static delegates have no target and get a random ID, locked because Random is not
            // thread-safe; instance delegates share their target's hash code.
            if (method.Target == null)
            {
                lock (random)
                {
                    update.UpdateID = random.Next();
                }
            }
            else
            {
                update.UpdateID = method.Target.GetHashCode();
            }

            dispatcher.BeginInvoke(new Action(update.Execute), DispatcherPriority.Normal);
        }

        public object Invoke(Delegate method, params object[] args)
        {
            return dispatcher.Invoke(method, args);
        }
    }
}
