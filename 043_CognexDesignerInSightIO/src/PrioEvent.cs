using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.InSight.IO.Collections.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Runtime.Serialization;

namespace Cognex.Designer.InSight.IO
{
    /// <summary>
    ///     Represents a Prio Event component.
    /// </summary>
    [DataContract(Name = "PrioEvent")]
    public class PrioEvent : IPrioEvent, IEvent
    {

        #region Internal members

        /// <summary>
        ///     Collection of causes mapped to the line inputs on the CIO. 
        /// </summary>
        private ICauseLineCollection _causesLine;

        /// <summary>
        ///     Collection of causes mapped to NDM. 
        /// </summary>
        private ICauseNdmCollection _causesNdm;

        /// <summary>
        ///     The unique name of the event component. It defines the semantics of the sequence.
        ///     If multiple sequences need to use the same semantics, it is possible to attach 
        ///     one event to multiple sequences/responses.
        /// </summary>
        private string _name;

        /// <summary>
        ///     Collection of responses mapped to the line outputs on the CIO. 
        /// </summary>
        private IResponseLineCollection _responsesLine;

        /// <summary>
        /// Event handler for the LineChangedEvent
        /// </summary>
        private EventHandler<LineChangedEventArgs> _lineChangedEvent;

        /// <summary>
        ///     The unique Id of the event component.
        /// </summary>
        private String _id;

        /// <summary>
        /// Event component
        /// </summary>
        private PrioEventComponent _component;

        #endregion Internal members


        #region Public events

        /// <summary>
        ///     Provides notifications about the changes to the event component. Typically it is subscribed by the device automation.
        /// </summary>
        public event EventHandler<LineChangedEventArgs> Changed
        {
            add 
            { 
                // Lock-free subscription. The new delegate is built from a snapshot of the handler
                // field. CompareExchange installs it only if the field still holds that snapshot;
                // otherwise the loop retries with the latest value. This way a concurrent add or
                // remove is never lost.
                var curHandler = this._lineChangedEvent; 
                EventHandler<LineChangedEventArgs> prevHandler;
                do
                {
                    prevHandler = curHandler;
                    var newHandler = (EventHandler<LineChangedEventArgs>)Delegate.Combine(prevHandler, value); 
                    curHandler = Interlocked.CompareExchange(ref this._lineChangedEvent, newHandler, prevHandler);
                } while (curHandler != prevHandler);
            } 

            remove
            { 
                var curHandler = this._lineChangedEvent; 
                EventHandler<LineChangedEventArgs> prevHandler;
                do
                {
                    prevHandler = curHandler;
                    // Delegate.Remove yields null once the last handler is gone, so the field can
                    // return to null.
                    var newHandler = (EventHandler<LineChangedEventArgs>)Delegate.Remove(prevHandler, value); 
                    curHandler = Interlocked.CompareExchange(ref this._lineChangedEvent, newHandler, prevHandler);
                } while (curHandler != prevHandler);
            }
        }

        #endregion

        #region IPrioEvent Members

        /// <summary>
        ///     Gets or sets the set of causes attached to the IO event component.
        /// </summary>
        public ICauseNdmCollection CausesNdm
        {
            get 
            {
                return this._causesNdm; 
            }

            set
            {
                // Assigning the same instance again raises no notification and does not
                // resubscribe. Without this check, the handler would be removed and added back,
                // and a spurious change would be reported.
                if (this._causesNdm == value) 
                    return;

                var oldValue = this._causesNdm;
                this._causesNdm = value;

                // CausesNdm has no DataMember attribute, unlike the other collections, so it is
                // not part of the data contract.
                OnNotificationChanged<ICauseNdm>(oldValue, this._causesNdm, LineEnum.CauseNdm);
            }
        }

        /// <summary>
        ///     Gets or sets the set of causes bound to the line trigger inputs of a CIO.
        /// </summary>
        [DataMember]
        public ICauseLineCollection CausesLine
        {
            get
            {
                return this._causesLine;
            }

            set
            {
                if (this._causesLine == value)
                    return;

                var oldValue = this._causesLine;
                this._causesLine = value;

                OnNotificationChanged<ICauseLine>(oldValue, this._causesLine, LineEnum.CauseLine);
            }
        }

        /// <summary>
        ///     Gets or sets the set of response messages attached to the IO event component.
        /// </summary>
        [DataMember]
        public IResponseLineCollection ResponsesLine
        {
            get 
            { 
                return this._responsesLine; 
            }

            set
            {
                if (this._responsesLine == value)
                    return;

                var oldValue = this._responsesLine;
                this._responsesLine = value;

                OnNotificationChanged<IResponseLine>(oldValue, this._responsesLine, LineEnum.ResponseLine);
            }
        }

        /// <summary>
        ///     The unique name of the event component. It defines the semantics of the sequence.
        ///     If multiple sequences need to use the same semantics, it is possible to attach 
        ///     one event to multiple sequences/responses.
        /// </summary>
        [DataMember]
        public String Name
        {
            get 
            { 
                return this._name; 
            }
            
            set
            {
                if (this._name == value)
                    return;

                this._name = value;
                // A rename reports LineEnum.Other because no line collection changed.
                this.OnChanged(new LineChangedEventArgs(LineEnum.Other));
            }
        }

        #endregion

        public string DisplayName
        {
            get { return this.Name; }    
        }

        public string EventName
        {
            // For a Name of "Start", this gives "Command - Start event component".
            get { return "Command - " + this.DisplayName + " event component"; }
        }

        /// <summary>
        ///     Gets the event componenet ID.
        /// </summary>
        [DataMember]
        public string ID
        {
            get 
            { 
                return this._id; 
            }
            // The setter is private, so ID can only be assigned here or by the serializer through
            // its DataMember.
            private set
            {
                this._id = value;
            }
        }

        /// <summary>
        /// Gets the event component the component
        /// </summary>
        public PrioEventComponent Component
        {
            get 
            { 
                return this._component; 
            }

            set
            { 
                this._component = value; 

            }
        }

        #region Protected members

        /// <summary>Raises the <see cref="Changed"/> event.</summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnChanged(LineChangedEventArgs e)
        {
            // The handler is copied into a local first, so a concurrent unsubscribe between the
            // null check and the call cannot cause a null invocation.
            var handler = this._lineChangedEvent;

            if (handler != null)
                handler(this, e);
        }

        #endregion Protected members

        #region Internal helpers

        /// <summary>
        /// Signals the event component has been updated.
        /// </summary>
        /// <typeparam name="T">The type of the event component that signals the change.</typeparam>
        /// <param name="oldValue">The old value of the component.</param>
        /// <param name="newValue">The new value of the component.</param>
        /// <param name="changedLine">The signal that caused the event component to change.</param>
        private void OnNotificationChanged<T>(ICommunicationCardLines<T> oldValue, ICommunicationCardLines<T> newValue, LineEnum changedLine)
        {
            // The handler is detached from the replaced collection. Otherwise, changes to that
            // collection would keep being forwarded, and the old collection would keep this event
            // alive through its handler.
            if (oldValue != null)
                oldValue.Changed -= this.LineCollectionChanged;

            if (newValue != null)
                newValue.Changed += this.LineCollectionChanged;

            // The change is raised only after the subscriptions are updated, so listeners see the
            // new collection already wired.
            this.OnChanged(new LineChangedEventArgs(changedLine));
        }

        /// <summary>
        /// Propagates changes from the underlying collections to the event component.
        /// </summary>
        /// <param name="sender">The object that signaled the change.</param>
        /// <param name="e">The <see cref="LineChangedEventArgs"/> with the change.</param>
        private void LineCollectionChanged(object sender, LineChangedEventArgs e)
        {
            // A new args object is built from the line the collection reported, so subscribers see
            // this component as the sender rather than the inner collection.
            OnChanged(new LineChangedEventArgs(e.ChangedLine));
        }

        #endregion Internal helpers
    }
}
