using System;
using System.Collections.Generic;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// Base implementation of a system.
    /// </summary>
    public abstract class TelvarenSystemBase : TelvarenComponentBase, ITelvarenSystem, ITelvarenSystemMessageService
    {
        /// <summary>
        /// Single shared descriptor exposing SystemState for property browsing; the getter reads
        /// the virtual property, so derived overrides are reflected, and the add/remove delegates
        /// let observers subscribe through SystemStateChanged.
        /// </summary>
        private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors = new TelvarenPropertyDescriptor[]
        {
            new TelvarenPropertyDescriptor<TelvarenSystemBase, TelvarenSystemState>(
                "SystemState",
                delegate(TelvarenSystemBase obj)
                {
                    return obj.SystemState;
                },
                null,
                TelvarenSystemState.Unknown,
                delegate(TelvarenSystemBase obj, EventHandler h)
                {
                    obj.SystemStateChanged += h;
                },
                delegate(TelvarenSystemBase obj, EventHandler h)
                {
                    obj.SystemStateChanged -= h;
                })
        };
        /// <summary>
        /// Built lazily on the first GetProperties call and shared by all instances and derived
        /// types of this class.
        /// </summary>
        private static TelvarenPropertyDescriptorCollection __properties;

        private bool _connected;
        private ITelvarenSystemInformation _info;
        private ITelvarenUIDocumentService _viewDefService;
        private string _message;
        /// <summary>
        /// Backing delegates for the custom events; they are swapped with CompareExchange so
        /// subscriptions from several threads are not lost.
        /// </summary>
        private EventHandler internalSystemStateChanged;
        private EventHandler internalSystemMessageChanged;
        private EventHandler internalAvailableViewsChanged;
        private EventHandler internalConnectedChanged;

        /// <summary>
        /// Return the list of properties exposed by this component.
        /// </summary>
        /// <returns>The available properties.</returns>
        public override System.ComponentModel.PropertyDescriptorCollection GetProperties()
        {
            // Not synchronized; two threads arriving together may each build a collection, and the
            // last assignment wins.
            if (__properties == null)
            {
                // Merges the base component's properties with the SystemState descriptor above.
                __properties = new TelvarenPropertyDescriptorCollection(base.GetProperties(), __propertyDescriptors);
            }
            return __properties;
        }

        /// <summary>
        /// Constructor for a System given its names and description.
        /// </summary>
        protected TelvarenSystemBase(string browseName, string displayName, string description)
            : base(browseName, displayName, description)
        {
        }

        /// <summary>
        /// Constructor for a System given system information.
        /// </summary>
        /// <param name="info">Info for the system.</param>
        protected TelvarenSystemBase(ITelvarenSystemInformation info)
            : base(info.BrowseName, info.DisplayName, info.Description)
        {
            // Info must be non-null here, since its names are read in the base call.
            _info = info;
        }

        /// <summary>
        /// Constructor for a System given system information and other values.
        /// </summary>
        /// <param name="browseName"></param>
        /// <param name="displayName"></param>
        /// <param name="description"></param>
        /// <param name="info"></param>
        protected TelvarenSystemBase(string browseName, string displayName, string description, ITelvarenSystemInformation info) : base(browseName, displayName, description)
        {
            _info = info;
        }

        /// <summary>
        /// Called to dispose of extra resources held by this object.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Unhooks from the document service so it no longer holds this system alive through
            // the UIDocumentsChanged handler.
            if (disposing && _viewDefService != null)
            {
                _viewDefService.UIDocumentsChanged -= _viewDefService_UIDocumentsChanged;
                _viewDefService = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Additional information about the system. The implementation of this property
        /// also should call TelvarenUIDocument.InitRuntimeParameter for each UI Document with 
        /// the node passed to this property so that the necessary "Data" parameters are set.
        /// </summary>
        public virtual ITelvarenSystemInformation SystemInformation
        {
            get
            {
                return _info;
            }
            protected set
            {
                _info = value;
            }
        }

        /// <summary>
        /// Allow the user to retrieve or set the display name of this system.
        /// </summary>
        public string SystemDisplayName
        {
            get { return DisplayName; }
            set { DisplayName = value; }
        }

        #region ITelvarenSystemMessageService Members

        /// <summary>
        /// Fires when the connection state of the system has changed so that the
        /// UI can be made aware of a change in "emulated" state.
        /// </summary>
        public virtual event EventHandler SystemStateChanged
        {
            add
            {
                EventHandler handler;
                EventHandler newHandler;

                // Lock-free subscribe: retries until no other thread changed the delegate between
                // the read and the swap, so concurrent adds and removes are never dropped.
                do
                {
                    handler = internalSystemStateChanged;
                    newHandler = (EventHandler)Delegate.Combine(handler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<EventHandler>(ref internalSystemStateChanged, newHandler, handler) != handler);
            }
            remove
            {
                EventHandler handler;
                EventHandler newHandler;

                // Same retry loop for removal; removing a handler that was never added leaves the
                // delegate unchanged.
                do
                {
                    handler = internalSystemStateChanged;
                    newHandler = (EventHandler)Delegate.Remove(handler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<EventHandler>(ref internalSystemStateChanged, newHandler, handler) != handler);
            }
        }

        /// <summary>
        /// Fires when the system message has changed so that
        /// the UI can be made aware of a new message.
        /// </summary>
        public event EventHandler SystemMessageChanged
        {
            add
            {
                EventHandler handler;
                EventHandler newHandler;

                do
                {
                    handler = internalSystemMessageChanged;
                    newHandler = (EventHandler)Delegate.Combine(handler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<EventHandler>(ref internalSystemMessageChanged, newHandler, handler) != handler);
            }
            remove
            {
                EventHandler handler;
                EventHandler newHandler;

                do
                {
                    handler = internalSystemMessageChanged;
                    newHandler = (EventHandler)Delegate.Remove(handler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<EventHandler>(ref internalSystemMessageChanged, newHandler, handler) != handler);
            }
        }

        /// <summary>
        /// Tracks the <see cref="SystemState"/> of the connection.
        /// </summary>
        /// <remarks>
        /// If the state changes
        /// from the initial state, the <see cref="SystemStateChanged"/> event
        /// should be fired.
        /// </remarks>
        public virtual TelvarenSystemState SystemState
        {
            // The base class always reports Unknown and never fires SystemStateChanged itself;
            // derived systems that track state override this and call OnSystemStateChanged.
            get { return TelvarenSystemState.Unknown; }
        }

        /// <summary>
        /// Tracks the <see cref="SystemMessage"/> for the connection.
        /// If the message changes from the initial state, the
        /// <see cref="SystemMessageChanged"/> event should be fired.
        /// </summary>
        public virtual string SystemMessage
        {
            get
            {
                return _message;
            }
            set
            {
                // Only a real change raises SystemMessageChanged, so assigning the same text again
                // notifies nobody.
                if (_message != value)
                {
                    _message = value;
                    RaiseEvent(internalSystemMessageChanged);
                }
            }
        }

        /// <summary>
        /// Fires the SystemStateChanged event on this class
        /// </summary>
        protected virtual void OnSystemStateChanged()
        {
            // Reads the field once into a local, so a handler removed on another thread between the
            // check and the call cannot leave it null at invocation.
            EventHandler handler = internalSystemStateChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion

        #region ITelvarenSystem Implementation

        /// <summary>
        /// Gets the list of view definitions available for this product / version.
        /// </summary>
        public virtual ITelvarenNamedItem[] AvailableViews
        {
            get
            {

                List<ITelvarenNamedItem> views = new List<ITelvarenNamedItem>();
                // Reading ViewDefService refreshes the cached _viewDefService and its event hook,
                // which is why the field is used directly afterwards.
                if (ViewDefService != null)
                {
                    ITelvarenUIDocument[] docs = _viewDefService.UIDocuments;
                    foreach (ITelvarenUIDocument doc in docs)
                    {
                        views.Add(new TelvarenNamedItem(doc.Name, doc.Name, null));
                    }
                }

                return views.ToArray();
            }
        }

        /// <summary>
        /// Provides quick access to the view definition service
        /// </summary>
        protected ITelvarenUIDocumentService ViewDefService
        {
            get
            {
                // The service is looked up on every access because the component's service
                // provider can change; the cache follows the current result.
                ITelvarenUIDocumentService newViewDefService =
                    (ITelvarenUIDocumentService)GetService(typeof(ITelvarenUIDocumentService));

                // Moves the UIDocumentsChanged subscription from the old service to the new one,
                // so this system only hears from the service it currently uses.
                if (!object.ReferenceEquals(newViewDefService, _viewDefService))
                {
                    if (_viewDefService != null)
                    {
                        _viewDefService.UIDocumentsChanged -= _viewDefService_UIDocumentsChanged;
                    }

                    _viewDefService = newViewDefService;

                    if(_viewDefService != null)
                    {
                        _viewDefService.UIDocumentsChanged += _viewDefService_UIDocumentsChanged;
                    }
                }

                return _viewDefService;
            }
        }

        private void _viewDefService_UIDocumentsChanged(object sender, EventArgs e)
        {
            InternalUIDocumentsChanged();
        }

        /// <summary>
        /// Default handler for UI Documents changing.
        /// </summary>
        /// <remarks>
        /// If overridden, the implementation may choose not
        /// to call the base implementation if it wishes to
        /// bypass firing the event.
        /// </remarks>
        protected virtual void InternalUIDocumentsChanged()
        {
            // Overrides that skip this call also stop AvailableViewsChanged from firing.
            OnAvailableViewsChanged();
        }

        /// <summary>
        /// Creates a <see cref="ITelvarenView"/> of the appropriate type to
        /// be displated within this system's context.
        /// </summary>
        /// <param name="browseName">View definition</param>
        /// <remarks>The name supplied is the name of a <see cref="ITelvarenNamedItem"/>
        /// element in one of the <see cref="AvailableViews"/>. If the name is null,
        /// or no such element exists within <see cref="AvailableViews"/>, the first available view
        /// definition shall be used by the system.</remarks>
        /// <returns>A newly created <see cref="ITelvarenView"/> or null if no view
        /// could be found to match the provided name.</returns>
        public virtual ITelvarenView CreateView(string browseName)
        {
            TelvarenTrace.TraceWithTimestamp("Creating View " + browseName);

            // Reading ViewDefService here also refreshes _viewDefService before it is used below.
            if (ViewDefService == null)
            {
                return null;
            }

            ITelvarenUIDocument[] docs = _viewDefService.UIDocuments;
            // With no documents there is nothing to fall back on, so null is returned.
            if (docs.Length == 0)
            {
                return null;
            }

            // An unknown or null name falls back to the first document, so a view is still
            // produced whenever any document exists.
            ITelvarenUIDocument doc = TelvarenUIDocument.FindDocument(docs, new string[] { browseName }) ?? docs[0];

            // The view is created with this system as its context; a document that returns
            // something other than ITelvarenView yields null.
            ITelvarenView view = doc.CreateView(typeof(ITelvarenView), this) as ITelvarenView;

            TelvarenTrace.TraceWithTimestamp("Done creating View " + browseName);

            return view;
        }

        /// <summary>
        /// Fires when the list of available views changes.
        /// </summary>
        public virtual event EventHandler AvailableViewsChanged
        {
            add
            {
                EventHandler handler;
                EventHandler newHandler;

                do
                {
                    handler = internalAvailableViewsChanged;
                    newHandler = (EventHandler)Delegate.Combine(handler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<EventHandler>(ref internalAvailableViewsChanged, newHandler, handler) != handler);
            }
            remove
            {
                EventHandler handler;
                EventHandler newHandler;

                do
                {
                    handler = internalAvailableViewsChanged;
                    newHandler = (EventHandler)Delegate.Remove(handler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<EventHandler>(ref internalAvailableViewsChanged, newHandler, handler) != handler);
            }
        }

        /// <summary>
        /// Raises the events attached to AvailableViewsChanged
        /// </summary>
        protected void OnAvailableViewsChanged()
        {
            EventHandler handler = internalAvailableViewsChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion

        #region ITelvarenConnectable Members

        /// <summary>
        /// Dispose the connection.
        /// </summary>
        public virtual void Dispose()
        {
            // Releases subscriptions through the virtual Dispose(bool) and suppresses
            // finalization.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Flags whether or not the connection to the system is "good" or "bad."
        /// Note that this does not imply that the system is trying to connect, or
        /// even attempted to connect.
        /// </summary>
        public virtual bool Connected
        {
            get
            {
                return _connected;
            }
            protected set
            {
                // ConnectedChanged fires only on a real transition, never for a repeated value.
                if (value != _connected)
                {
                    _connected = value;
                    EventHandler handler = internalConnectedChanged;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Fires when the connect state changes via the <see cref="Connected"/> property.
        /// </summary>
        public event EventHandler ConnectedChanged
        {
            add
            {
                EventHandler handler;
                EventHandler newHandler;

                do
                {
                    handler = internalConnectedChanged;
                    newHandler = (EventHandler)Delegate.Combine(handler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<EventHandler>(ref internalConnectedChanged, newHandler, handler) != handler);
            }
            remove
            {
                EventHandler handler;
                EventHandler newHandler;

                do
                {
                    handler = internalConnectedChanged;
                    newHandler = (EventHandler)Delegate.Remove(handler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<EventHandler>(ref internalConnectedChanged, newHandler, handler) != handler);
            }
        }

        /// <summary>
        /// Execute connect async method.
        /// </summary>
        /// <param name="credentials">Credentials by which to connect to the system.</param>
        /// <returns>An async method that returns a <see cref="TelvarenAsyncMethodResult.Value"/>
        /// of true or false if the connection was established or not.</returns>
        public virtual ITelvarenAsyncMethod Connect(ITelvarenCredentials credentials)
        {
            // Derived systems supply the connection logic by overriding InternalConnect.
            return InternalConnect(credentials);
        }

        /// <summary>
        /// Token async method during connection.
        /// </summary>
        protected virtual ITelvarenAsyncMethod InternalConnect(ITelvarenCredentials credentials)
        {
            // Derived classes that can connect must override this; the base always throws.
            throw new NotImplementedException("InternalConnect not yet implmeneted by this product");
        }

        #endregion


    }
}
