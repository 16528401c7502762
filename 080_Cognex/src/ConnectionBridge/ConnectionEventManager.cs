/*
 * Connects CogSocket connections to a WeakEventManager by using reflection to reach an inner
 * source object held by each socket, along with that object's progress event and address fields.
 * The static constructor resolves that type, event and those fields once. TrackConnection stores
 * one record per socket, holding the socket, its source and an identity, in two weak tables, then
 * subscribes to the socket's Closed and PreviewMessage events and to the source's progress event.
 * The handlers find the record by sender and raise AddressChanged, Disconnected or
 * MessagePreviewed with the stored identity. StopListening undoes the subscriptions and removes
 * the table entries.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using Cognex.Remoting.Broadcasting;
using Cognex.Remoting.CogSocket;
using xYB2sa23d9Bw1CBEyf;

namespace ConnectionBridge {
    internal partial class ConnectionEventManager : WeakEventManager {
        /// <summary>
        /// GetType is called with throwOnError true, so if the type is missing the type initializer
        /// fails and every later use of this class throws TypeInitializationException. The event
        /// and the fields simply come back null when they are not found.
        /// </summary>
        static ConnectionEventManager() {
            sourceType = typeof(CogSocket).Assembly.GetType((string)ResolveString(202), true);
            progressEvent = sourceType.GetEvent((string)ResolveString(304), BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            addressField = sourceType.GetField((string)ResolveString(320), BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);

            var builderField = addressField;
            // The inner field is looked up on the declared type of addressField, and the
            // null-conditional keeps the constructor from throwing when addressField was not
            // found.
            var taskField = builderField?.FieldType.GetField((string)ResolveString(344), BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            addressValueField = taskField;
            connectSourceField = typeof(CogSocket).GetField(LRbHOPgRRcexgjw7J0.wmh5Xn1urp(356), BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
        }

        public ConnectionEventManager() {
            InitializeManager(this);
            // ConditionalWeakTable holds its keys weakly, so a socket or source that is otherwise
            // unreferenced is collected together with its record even without StopListening.
            socketRecords = new ConditionalWeakTable<CogSocket, ConnectionRecord>();
            sourceRecords = new ConditionalWeakTable<object, ConnectionRecord>();
        }

        public event Action<ConnectionIdentity, Uri> AddressChanged;

        public event Action<ConnectionIdentity> Disconnected;

        public event Action<ConnectionIdentity, MessagePayloadPreviewEventArgs> MessagePreviewed;

        /// <summary>
        /// Returns null for a socket that is not tracked, including one already passed to
        /// StopListening.
        /// </summary>
        public ConnectionIdentity GetConnectionIdentity(CogSocket c) {
            if (socketRecords.TryGetValue(c, out var record)) { return record.Identity; }
            return null;
        }

        /// <summary>
        /// Only sockets whose source is exactly sourceType, not a subtype, are tracked; others are
        /// ignored. ConditionalWeakTable.Add throws ArgumentException on a key already present, so
        /// tracking the same socket twice without StopListening throws.
        /// </summary>
        public void TrackConnection(CogSocket c, ConnectionIdentity e) {
            object obj = connectSourceField.GetValue(c);
            if (obj.GetType() != sourceType) { return; }

            var record = new ConnectionRecord
                            {Socket = c, Source = obj, Identity = e};
            socketRecords.Add(c, record);
            sourceRecords.Add(obj, record);
            c.Closed += OnClosed;
            c.PreviewMessage += OnPreviewMessage;
            progressEvent.AddEventHandler(obj, new EventHandler(OnSourceProgress));
        }

        /// <summary>
        /// Non-CogSocket sources are ignored; sockets tracked this way get a null identity.
        /// </summary>
        protected override void StartListening(object c) {
            if (!(c is CogSocket cogSocket)) { return; }
            this.TrackConnection(cogSocket, null);
        }

        /// <summary>
        /// The address object is read from the record's source and the Uri is read from it; when
        /// addressValueField is null, subscribers receive a null Uri.
        /// </summary>
        void OnSourceProgress(object c, EventArgs e) {
            if (!sourceRecords.TryGetValue(c, out var record)) { return; }
            object address = addressField.GetValue(record.Source);
            Uri uri2;
            var fieldInfo = addressValueField;
            if (fieldInfo != null)
            {
                object obj = fieldInfo.GetValue(address);
                uri2 = (Uri)obj;
            }
            else
            {
                uri2 = null;
            }

            Uri uri = uri2;
            AddressChanged?.Invoke(record.Identity, uri);
        }

        void OnPreviewMessage(object c, MessagePayloadPreviewEventArgs e) {
            // Raised only when the sender is a key in sourceRecords, otherwise the message is
            // dropped.
            if (this.sourceRecords.TryGetValue(c, out var record)) {
                MessagePreviewed?.Invoke(record.Identity, e);
            }
        }

        void OnClosed(object c, EventArgs e) {
            // Like OnPreviewMessage, this looks up the sender in sourceRecords and returns
            // silently if it is absent.
            if (!this.sourceRecords.TryGetValue(c, out var record)) { return; }
            Disconnected?.Invoke(record.Identity);
        }

        /// <summary>
        /// The socket's handlers, the progress handler and the tracked records are removed so the
        /// socket can be tracked again.
        /// </summary>
        protected override void StopListening(object c) {
            CogSocket cogSocket = c as CogSocket;
            if (cogSocket == null) { return; }
            cogSocket.Closed -= this.OnClosed;
            cogSocket.PreviewMessage -= this.OnPreviewMessage;
            // The record is fetched first because sourceRecords and the progress subscription are
            // both keyed by record.Source, not by the socket.
            if (socketRecords.TryGetValue(cogSocket, out var record)) {
                socketRecords.Remove(cogSocket);
                sourceRecords.Remove(record.Source);
                // A new EventHandler for the same method and target compares equal to the one
                // added in TrackConnection, so that handler is removed.
                progressEvent.RemoveEventHandler(record.Source, new EventHandler(OnSourceProgress));
            }
        }

        private readonly ConditionalWeakTable<CogSocket, ConnectionRecord> socketRecords;
        private readonly ConditionalWeakTable<object, ConnectionRecord> sourceRecords;
        private static readonly FieldInfo connectSourceField;
        private static readonly EventInfo progressEvent;
        private static readonly FieldInfo addressField;
        private static readonly FieldInfo addressValueField;
        private static readonly Type sourceType;

        internal static object ResolveString(int c) {
            return LRbHOPgRRcexgjw7J0.wmh5Xn1urp(c);
        }

        private partial class ConnectionRecord {
            public ConnectionRecord() {
                InitializeRecord(this);
            }

            public CogSocket Socket;
            public object Source;
            public ConnectionIdentity Identity;
        }
    }
}
