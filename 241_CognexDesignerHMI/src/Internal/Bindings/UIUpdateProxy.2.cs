/*
 * Takes the throttled low-priority updates from TagFilterProxy and, while Enabled is true, queues
 * each one through UIScheduler at DataBind dispatcher priority instead of raising it on the
 * calling thread. High-priority updates are discarded. Enabled starts false, so nothing is queued
 * until it is set.
 */
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.HMI.Internal.Runtime;

namespace Cognex.Designer.HMI.Internal.Bindings
{
    /// <summary>
    /// Tag proxy dispatchers low-priority updates with the dispatcher.
    /// </summary>
    internal class UIUpdateProxy : TagFilterProxy
    {
        private readonly int updaterID;
        private readonly string name;
        private readonly InvokeDelegate invokeHandler;

        private bool enabled = false;
        public UIUpdateProxy(ITagProxy tagToFilter, int filterRate, string sourceName)
            : base(tagToFilter, filterRate)
        {
            this.updaterID = UIScheduler.GenerateUpdaterID();
            // Cached delegate to the base RaiseEventLow, which the scheduler calls later with the
            // queued sender and arguments, so LowPriorityValueChanged subscribers receive the
            // update.
            this.invokeHandler = new InvokeDelegate(this.RaiseEventLow);
            this.name = sourceName;
        }

        public bool Enabled 
        {
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }

        protected override void RaiseHighPriorityEvent(object sender, Cognex.Designer.Core.Tags.ValueChangedEventArgs e)
        {
            // ignore high-priority events
        }

        protected override void RaiseLowPriorityEvent(object sender, Cognex.Designer.Core.Tags.ValueChangedEventArgs e)
        {
            // Updates arriving while disabled are dropped rather than queued, though they have
            // already restarted the base throttle timer.
            if (this.Enabled)
            {
                UIScheduler.BeginInvoke(this.updaterID, this.name, this.invokeHandler, DispatcherPriority.DataBind, new object[] { sender, e } );
            }
        }

        private delegate void InvokeDelegate(object sender, Cognex.Designer.Core.Tags.ValueChangedEventArgs e);
    }
}
