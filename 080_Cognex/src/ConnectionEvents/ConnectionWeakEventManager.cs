using System;
using System.Windows;
using Cognex.Remoting.Broadcasting;

namespace ConnectionEvents
{
    /// <summary>
    /// Weak event manager that reports address changes, disconnects and message previews of CogSocket connections.
    /// </summary>
    internal class ConnectionWeakEventManager : WeakEventManager
    {
        /// <summary>
        /// Mapping from a CogSocket to an associated ConnectionEntry.
        /// </summary>
        /// <remarks>
        /// This mapping allows the ConnectionIdentity that a CogSocket
        /// is associated with to be looked up.
        /// </remarks>
        private readonly System.Runtime.CompilerServices.ConditionalWeakTable<Cognex.Remoting.CogSocket.CogSocket, ConnectionEntry> wolfCallbacks;

        /// <summary>
        /// Mapping from the object held by a CogSocket to an associated ConnectionEntry.
        /// </summary>
        private readonly System.Runtime.CompilerServices.ConditionalWeakTable<object, ConnectionEntry> overseerCallbacks;

        private static readonly System.Reflection.FieldInfo WeakEventManagerCollection;
        private static readonly System.Reflection.EventInfo EasyCloseEvent;

        private static readonly System.Reflection.FieldInfo TargetWeakRef;
        private static readonly System.Reflection.FieldInfo WeakRefValue;
        private static readonly System.Type CogSocketType;

        /// <summary>
        /// Reflection lookups run once per process. A missing CogSocket type throws here, so the
        /// first use of the manager fails with a TypeInitializationException. A missing event or
        /// field leaves its member null instead.
        /// </summary>
        static ConnectionWeakEventManager()
        {
            // Get the CogSocket type.
            CogSocketType = typeof(Cognex.Remoting.CogSocket.CogSocket).Assembly.GetType("Cognex.Remoting.CogSocket.CogSocket", throwOnError: true);

            // Used to find out when the address of a connection changes.
            EasyCloseEvent = CogSocketType.GetEvent("EasyClose", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);


            // These are used to read the address of a connection.
            TargetWeakRef = CogSocketType.GetField("m_DelegateTargetWeakRef", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            // The null-conditional chain keeps WeakRefValue null when m_DelegateTargetWeakRef is
            // absent, rather than throwing. HandleEasyClose checks for that.
            var fieldInfo = TargetWeakRef?.FieldType?.GetField("Target", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            WeakRefValue = fieldInfo;
            WeakEventManagerCollection = typeof(Cognex.Remoting.CogSocket.CogSocket).GetField("_managerTable", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        }

        /// <summary>
        /// Constructor for the manager.
        /// </summary>
        public ConnectionWeakEventManager()
        {
            // ConditionalWeakTable keys are held weakly, and a value that refers back to its own
            // key does not keep that key alive. An entry disappears once its socket is collected,
            // without an explicit unregister.
            wolfCallbacks = new System.Runtime.CompilerServices.ConditionalWeakTable<Cognex.Remoting.CogSocket.CogSocket, ConnectionEntry>();

            // Events raised by the held object carry that object as sender, so the handlers look
            // up entries through this table rather than through wolfCallbacks.
            overseerCallbacks = new System.Runtime.CompilerServices.ConditionalWeakTable<object, ConnectionEntry>();
        }

        /// <summary>
        /// Raised when the address of a connection changes.
        /// </summary>
        public event Action<ConnectionIdentity, Uri> AddressChanged;

        /// <summary>
        /// Raised when a connection is closed.
        /// </summary>
        public event Action<ConnectionIdentity> Disconnected;

        /// <summary>
        /// Raised when a message is previewed on a connection.
        /// </summary>
        public event Action<ConnectionIdentity, Cognex.Remoting.CogSocket.MessagePayloadPreviewEventArgs> MessagePreview;

        /// <summary>
        /// Function to get the ConnectionIdentity associated with a given client.
        /// </summary>
        /// <param name="theClient">The client to get the ConnectionIdentity of</param>
        /// <returns>The ConnectionIdentity of the client or null.</returns>
        public ConnectionIdentity GetConnectionIdentity(Cognex.Remoting.CogSocket.CogSocket theClient)
        {
            // Returns null both for unregistered clients and for clients registered through
            // StartListening, which stores a null identity.
            if (wolfCallbacks.TryGetValue(theClient, out ConnectionEntry callbackToGet))
                return callbackToGet.Identity;

            return null;
        }

        /// <summary>
        /// Registers a client and subscribes to its events.
        /// </summary>
        /// <param name="theClient">The client to register.</param>
        /// <param name="connectionIdentity">The associated connection id of the client.</param>
        public void RegisterSocket(Cognex.Remoting.CogSocket.CogSocket theClient, ConnectionIdentity connectionIdentity)
        {
            // Throws if _managerTable was not found, because GetValue is then called on a null
            // FieldInfo.
            object targetValue = WeakEventManagerCollection.GetValue(theClient);

            // A held value whose runtime type is not exactly CogSocketType is ignored silently.
            // The client then gets no entry and no subscriptions, and GetConnectionIdentity keeps
            // returning null for it.
            if (targetValue.GetType() != CogSocketType)
                return;

            ConnectionEntry eventToCall = new ConnectionEntry
            {
                Socket = theClient,
                SocketValue = targetValue,
                Identity = connectionIdentity
            };

            // Add throws ArgumentException for a key already present, so registering the same
            // client twice fails here. It fails before any handler is attached a second time.
            wolfCallbacks.Add(theClient, eventToCall);
            overseerCallbacks.Add(targetValue, eventToCall);

            theClient.Closed += OnSocketClosed;
            theClient.PreviewMessage += OnDataReceived;
            // The EasyClose handler is attached through reflection to the held object, not to the
            // client itself.
            EasyCloseEvent.AddEventHandler(targetValue, new EventHandler(HandleEasyClose));
        }

        /// <summary>
        /// This function is called when the address of a connection changes.
        /// </summary>
        /// <param name="wolfObject">The object that raised the event.</param>
        /// <param name="eventArgs">the arguments.</param>
        private void HandleEasyClose(object wolfObject, EventArgs eventArgs)
        {
            // Senders without an entry, including those already collected from the table, are
            // ignored.
            if (!overseerCallbacks.TryGetValue(wolfObject, out ConnectionEntry entry))
                return;

            object weakRef = TargetWeakRef.GetValue(entry.SocketValue);

            object targetValue = null;

            // When the Target field could not be resolved, subscribers receive a null Uri.
            if (WeakRefValue != null)
                targetValue = WeakRefValue.GetValue(weakRef);

            // A null value casts to a null Uri. A non-null value that is not a Uri throws
            // InvalidCastException inside the event raise.
            Uri connectionUri = (Uri)targetValue;
            AddressChanged?.Invoke(entry.Identity, connectionUri);
        }

        /// <summary>
        /// this should only be invoked by the base class when listening starts.  
        /// </summary>
        /// <param name="source"></param>
        protected override void StartListening(object source)
        {
            Cognex.Remoting.CogSocket.CogSocket theWolf = source as Cognex.Remoting.CogSocket.CogSocket;

            if (theWolf == null)
                return;

            // Sources added through the base class have no identity, so subscribers see null for
            // them.
            RegisterSocket(theWolf, null);
        }

        /// <summary>
        /// Forwards a previewed message together with the identity of its connection.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The previewed message.</param>
        private void OnDataReceived(object sender, Cognex.Remoting.CogSocket.MessagePayloadPreviewEventArgs eventArgs)
        {
            if (!overseerCallbacks.TryGetValue(sender, out var localServer))
                return;

            // Copying the delegate to a local means an unsubscribe between the check and the call
            // cannot cause a NullReferenceException.
            var callback = MessagePreview;

            callback?.Invoke(localServer.Identity, eventArgs);
        }

        /// <summary>
        /// When the client gets closed this callback occurs.
        /// </summary>
        /// <param name="c">The sender.</param>
        /// <param name="e">The event args.</param>
        private void OnSocketClosed(object c, EventArgs e)
        {
            if (!overseerCallbacks.TryGetValue(c, out var entry))
                return;

            // Unlike OnDataReceived, this reads the event field twice, once for the check and once
            // for the call.
            if (Disconnected == null)
                return;

            Disconnected(entry.Identity);
        }

        /// <summary>
        /// this should only be invoked when listening ends.
        /// </summary>
        /// <param name="source">the same source provided by start.</param>
        protected override void StopListening(object source)
        {
            Cognex.Remoting.CogSocket.CogSocket targetValue = source as Cognex.Remoting.CogSocket.CogSocket;

            if (targetValue == null)
                return;

            // The handlers and the table entries are removed here, so the client can be
            // registered again.
            targetValue.Closed -= OnSocketClosed;
            targetValue.PreviewMessage -= OnDataReceived;

            if (wolfCallbacks.TryGetValue(targetValue, out ConnectionEntry entry))
            {
                wolfCallbacks.Remove(targetValue);
                overseerCallbacks.Remove(entry.SocketValue);
                EasyCloseEvent.RemoveEventHandler(entry.SocketValue, new EventHandler(HandleEasyClose));
            }
        }

        /// <summary>
        /// Connects a socket with the object it holds and its ConnectionIdentity.
        /// </summary>
        private class ConnectionEntry
        {
            /// <summary>
            /// The registered CogSocket.
            /// </summary>
            public Cognex.Remoting.CogSocket.CogSocket Socket;

            /// <summary>
            /// The object held by the CogSocket.
            /// </summary>
            public Object SocketValue;

            /// <summary>
            /// The ConnectionIdentity of the CogSocket.
            /// </summary>
            public ConnectionIdentity Identity;
        }
    }
}
