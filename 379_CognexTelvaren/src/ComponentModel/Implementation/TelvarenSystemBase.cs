using System;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    using System.Collections.Generic;
    using System.ComponentModel;

    using Cognex.Telvaren.Diagnostics;
    using Cognex.Telvaren.Data.Implementation;
    using Cognex.Telvaren.UserInterface;
    using Cognex.Telvaren.View;

    /// <summary>
    /// Base class for all implementations of ITelvarenSystem
    /// </summary>
    public abstract class TelvarenSystemBase : TelvarenComponentBase, ITelvarenSystem, ITelvarenSystemMessageService
    {
        /// <summary>
        /// Create an instance of a TelvarenSystemBase
        /// </summary>
        /// <param name="browseName"></param>
        /// <param name="displayName"></param>
        /// <param name="description"></param>
        protected TelvarenSystemBase(string browseName, string displayName, string description)
            : base(browseName, displayName, description)
        {
        }

        /// <summary>
        /// Takes the names and description from info and keeps info as SystemInformation, so info
        /// must not be null here.
        /// </summary>
        protected TelvarenSystemBase(ITelvarenSystemInformation info)
            : base(info.BrowseName, info.DisplayName, info.Description)
        {
            _info = info;
        }

        protected TelvarenSystemBase(string browseName, string displayName, string description, ITelvarenSystemInformation info)
            : base(browseName, displayName, description)
        {
            _info = info;
        }

        /// <summary>
        /// Cleanup created resources
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false</param>
        protected override void Dispose(bool disposing)
        {
            // Unhooks the UIDocumentsChanged handler so the document service no longer holds this
            // system alive or calls into it after disposal.
            if (disposing && _viewDefService != null)
            {
                _viewDefService.UIDocumentsChanged -= _viewDefService_UIDocumentsChanged;
                _viewDefService = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Provides information about the system.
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
        /// Gets or sets a name of a live connection to display to the user for this system.
        /// </summary>
        public string SystemDisplayName
        {
            get
            {
                return DisplayName;
            }

            set
            {
                DisplayName = value;
            }
        }

        /// <summary>
        /// Gets the system state.
        /// </summary>
        public virtual TelvarenSystemState SystemState
        {
            // The base class always reports Normal; derived classes override this and call
            // OnSystemStateChanged when their state moves.
            get { return TelvarenSystemState.Normal; }
        }

        /// <summary>
        /// Raised when the system state changes
        /// </summary>
        public virtual event EventHandler SystemStateChanged;

        /// <summary>
        /// Event raised to indicate that the SystemMessage property has changed
        /// </summary>
        public event EventHandler SystemMessageChanged;


        /// <summary>
        /// Get/Set the message from the SystemState
        /// </summary>
        public virtual string SystemMessage
        {
            get { return _message; }
            set
            {
                // Raises SystemMessageChanged only when the text really changes, so setting the
                // same message twice raises nothing.
                if (_message != value)
                {
                    _message = value;
                    RaiseEvent(SystemMessageChanged);
                }
            }
        }

        /// <summary>
        /// Raises SystemStateChanged
        /// </summary>
        protected virtual void OnSystemStateChanged()
        {
            // Null check because no handler may be attached.
            if (SystemStateChanged != null)
            {
                SystemStateChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets the available views for the system.
        /// </summary>
        public virtual ITelvarenNamedItem[] AvailableViews
        {
            get
            {
                List<ITelvarenNamedItem> views = new List<ITelvarenNamedItem>();
                // Reading ViewDefService first re-resolves the service and moves the
                // UIDocumentsChanged subscription; the loop then uses the field it just refreshed.
                if (ViewDefService != null)
                {
                    foreach (ITelvarenUIDocument doc in _viewDefService.UIDocuments)
                    {
                        // Each document name serves as both browse name and display name of the
                        // view item.
                        views.Add(new TelvarenNamedItem(doc.Name, doc.Name, null));
                    }
                }

                return views.ToArray();
            }
        }

        /// <summary>
        /// Gets a reference to the horizon UIDocumentService, or null if one is not available
        /// </summary>
        protected ITelvarenUIDocumentService ViewDefService
        {
            get
            {
                // The service is looked up again on every read, so a service added, replaced or
                // removed after construction is picked up here.
                ITelvarenUIDocumentService viewDefService = (ITelvarenUIDocumentService)GetService(typeof(ITelvarenUIDocumentService));
                // When the service has changed, the handler moves from the old instance to the new
                // one, so at most one service is ever subscribed.
                if (viewDefService != _viewDefService)
                {
                    if (_viewDefService != null)
                    {
                        _viewDefService.UIDocumentsChanged -= _viewDefService_UIDocumentsChanged;
                    }

                    _viewDefService = viewDefService;

                    if (_viewDefService != null)
                    {
                        _viewDefService.UIDocumentsChanged += _viewDefService_UIDocumentsChanged;
                    }
                }

                return _viewDefService;
            }
        }

        /// <summary>
        /// Handle event raised when the view definitions are updated.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Arguments for the event.</param>
        private void _viewDefService_UIDocumentsChanged(object sender, EventArgs e)
        {
            InternalUIDocumentsChanged();
        }

        /// <summary>
        /// Called for derived classes when the UIDocuments change
        /// </summary>
        protected virtual void InternalUIDocumentsChanged()
        {
            // By default a change in the view definitions is reported as a change in the available
            // views; overrides should keep this call or raise the event themselves.
            OnAvailableViewsChanged();
        }

        /// <summary>
        /// Creates a new view of the system.  Note that if the implementation
        /// supports only a single view that it is safe to return null.
        /// </summary>
        /// <param name="browseName">Name of the view</param>
        /// <returns>The view that was requested.</returns>
        public virtual ITelvarenView CreateView(string browseName)
        {
            TelvarenTrace.TraceWithTimestamp("Creating View " + browseName);

            // With no document service or no documents, there is no view and null is returned
            // rather than throwing.
            if (ViewDefService == null)
            {
                return null;
            }

            ITelvarenUIDocument[] docs = _viewDefService.UIDocuments;
            if (docs.Length == 0)
            {
                return null;
            }

            ITelvarenUIDocument doc = TelvarenUIDocument.FindDocument(docs, browseName);
            if (doc == null)
            {
                // An unknown or null browse name falls back to the first document, so a caller
                // always gets some view while at least one document exists.
                doc = docs[0];
            }

            ITelvarenView view = (ITelvarenView)doc.CreateView(typeof(ITelvarenView), this);
            TelvarenTrace.TraceWithTimestamp("Done creating View " + browseName);

            return view;
        }

        /// <summary>
        /// Raised when the available views of the system changes.
        /// </summary>
        public virtual event EventHandler AvailableViewsChanged;

        /// <summary>
        /// Raise the AvailableViewsChanged event.
        /// </summary>
        protected void OnAvailableViewsChanged()
        {
            if (AvailableViewsChanged != null)
            {
                AvailableViewsChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Dispose all resources.
        /// </summary>
        public virtual void Dispose()
        {
            // The public Dispose runs the disposing path and skips finalization, so the managed
            // cleanup above runs once through this path.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gets a value indication if the system is connected to the actual system.
        /// </summary>
        public virtual bool Connected
        {
            get
            {
                return _connected;
            }

            protected set
            {
                // ConnectedChanged fires only on a real transition; setting the same value again
                // raises nothing.
                if (value != _connected)
                {
                    _connected = value;

                    // Raise ConnectedChanged
                    if (ConnectedChanged != null)
                    {
                        ConnectedChanged(this, EventArgs.Empty);
                    }
                }
            }
        }



        /// <summary>
        /// Raised when the value of the Connected property changes.
        /// </summary>
        public event EventHandler ConnectedChanged;

        /// <summary>
        /// Connects to the system.
        /// </summary>
        /// <param name="credentials">Credentials to use when connecting, possibly null</param>
        /// <returns>The async method used to track the connecting</returns>
        public virtual ITelvarenAsyncMethod Connect(ITelvarenCredentials credentials)
        {
            // Derived classes supply the real connection through InternalConnect; the base version
            // throws.
            return InternalConnect(credentials);
        }

        /// <summary>
        /// Called by derived classes to initiate an asynchronous connection to the system.
        /// </summary>
        /// <param name="credentials">Credentials to use when connecting, possibly null</param>
        /// <returns>An async method used to track the connection process.</returns>
        protected virtual ITelvarenAsyncMethod InternalConnect(ITelvarenCredentials credentials)
        {
            throw new NotImplementedException("InternalConnect not yet implmeneted by this product");
        }

        /// <summary>
        /// Static property descriptors for writeable properties of this type.
        /// </summary>
        private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors = new[]
        {
            new TelvarenPropertyDescriptor<TelvarenSystemBase, TelvarenSystemState>(
                "SystemState",
                obj => obj.SystemState,
                null,
                TelvarenSystemState.Normal,
                (obj, h) => obj.SystemStateChanged += h,
                (obj, h) => obj.SystemStateChanged -= h),
        };

        /// <summary>
        /// All properties of the system
        /// </summary>
        /// <returns>All properties of the system</returns>
        public override PropertyDescriptorCollection GetProperties()
        {
            // _properties is static, so the collection built on the first call is shared by every
            // instance and every derived type afterwards.
            if (_properties == null)
            {
                _properties = new TelvarenPropertyDescriptorCollection(base.GetProperties(), __propertyDescriptors);
            }

            return _properties;
        }

        /// <summary>
        /// Connection status
        /// </summary>
        private bool _connected;

        /// <summary>
        /// The system information
        /// </summary>
        private ITelvarenSystemInformation _info;

        /// <summary>
        /// Shared by all instances; filled lazily by GetProperties.
        /// </summary>
        private static TelvarenPropertyDescriptorCollection _properties;


        /// <summary>
        /// Reference to UIDocumentService (if found)
        /// </summary>
        private ITelvarenUIDocumentService _viewDefService;
        private string _message;
    }
}
