/*
 * Exposes four software events that callers fire by index, either bare or carrying an object, and
 * reports each firing through the Triggered event. The constructor fills a fixed four-slot array
 * once. Trigger and TriggerObject check the index, set or clear the object on the chosen event,
 * then hand that event to RaiseTriggered. RaiseTriggered picks the event-args type and invokes a
 * snapshot of the handler list. Subscribing and unsubscribing run lock-free compare-exchange loops
 * against the same handler field.
 */
using System;
using System.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.VisionPro.Implementation.Internal {
    [Layer(ApplicationLayer.MostInternal, -50000.0)]
    public class SoftEventService : ApplicationService, IEventSource {
        /// <summary>
        /// The array holds four events to match the indexes 0 to 3 accepted by Trigger and
        /// TriggerObject, named "Soft event 0" through "Soft event 3".
        /// </summary>
        public SoftEventService() {
            _events = new IEvent[4];
            int index = 0;
            while(index < Events.Length) {
                Events[index] = new AttachedObjectEvent(string.Format("Soft event {0}", index));
                index += 1;
            }
        }

        #region IEventSource

        public event EventHandler<TriggeredEventArgs> Triggered
        {
            add
            {
                var oldHandler = _triggered;
                EventHandler<TriggeredEventArgs> assumedHandler;

                // Retries when another thread replaced _triggered between the read and the swap;
                // CompareExchange returns the value it found, so the loop ends only once the
                // combined delegate replaced exactly the one it was built from.
                do {
                    assumedHandler = oldHandler;
                    var newHandler = (EventHandler<TriggeredEventArgs>) Delegate.Combine(assumedHandler, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange(ref _triggered, newHandler, assumedHandler);
                } while(oldHandler != assumedHandler);
            }

            remove
            {
                var oldHandler = _triggered;
                EventHandler<TriggeredEventArgs> assumedHandler;

                // Same retry loop for removal; Delegate.Remove yields null once the last handler
                // goes, which RaiseTriggered treats as having no subscribers.
                do {
                    assumedHandler = oldHandler;
                    var newHandler = (EventHandler<TriggeredEventArgs>) Delegate.Remove(assumedHandler, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange(ref _triggered, newHandler, assumedHandler);
                } while(oldHandler != assumedHandler);
            }
        }

        public IEvent[] Events
        {
            get
            {
                return _events;
            }
        }

        #endregion

        [Published]
        public void Trigger(int eventIndex) {
            // Any index outside 0 to 3, negative ones included, throws ArgumentException before
            // the array is read; the value 3 is formatted into the message.
            switch(eventIndex) {
                case 0:
                case 1:
                case 2:
                case 3:
                    break;

                default:
                    throw new System.ArgumentException(string.Format(Cognex.Designer.VisionPro.Implementation.Resources.InvalidSoftwareEventIndex, 3), Cognex.Designer.VisionPro.Implementation.Resources.EventindexparameterPropertyName);
            }

            IAttachedObjectEvent attachedObjectEvent = Events[eventIndex] as IAttachedObjectEvent;

			// Clearing the attached object stops a payload left by an earlier TriggerObject call
			// from being delivered with this plain trigger.
			if (attachedObjectEvent != null)
			{
				attachedObjectEvent.AttachedObject = null;
			}

			RaiseTriggered(Events[eventIndex]);
        }

        [Published]
        public void TriggerObject(int eventIndex, object objectToPass) {
            switch (eventIndex)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    break;
                default:
                    throw new ArgumentException(string.Format(Resources.InvalidSoftwareEventIndex, 3), Resources.EventindexparameterPropertyName);
            }

            IAttachedObjectEvent attachedObjectEvent = Events[eventIndex] as IAttachedObjectEvent;

			// A null objectToPass makes this call behave the same as Trigger.
			if (attachedObjectEvent != null)
			{
				attachedObjectEvent.AttachedObject = objectToPass;
			}

			RaiseTriggered(Events[eventIndex]);
        }

        protected override string GetServiceName() {
            return Resources.SoftEventService;
        }

        protected override void OnStart() {
        }

        protected override void OnStop() {
        }

        /// <summary>
        /// Reads _triggered into a local before the null check, so a concurrent unsubscribe cannot
        /// null it between the check and the call. Events that expose IAttachedObjectEvent get
        /// TriggeredObjectEventArgs and all others get plain TriggeredEventArgs, through the same
        /// handler type.
        /// </summary>
        private void RaiseTriggered(IEvent evt) {
            IAttachedObjectEvent attached = evt as IAttachedObjectEvent;

			if (attached != null)
			{
				var attachedObjEvent = _triggered;

				if (attachedObjEvent != null)
				{
					attachedObjEvent(this, new TriggeredObjectEventArgs(attached));
				}
			}
			else
			{
				var triggered = _triggered;

				if (triggered != null)
				{
					triggered(this, new TriggeredEventArgs(evt));
				}
			}
        }

        private EventHandler<TriggeredEventArgs> _triggered;
        private readonly IEvent[] _events;
    }
}
