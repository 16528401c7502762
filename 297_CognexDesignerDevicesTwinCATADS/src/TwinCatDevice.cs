/*
 * Connects to a TwinCAT runtime over ADS and exposes its PLC symbols as a tag tree with single,
 * grouped and change-driven reads and writes. Connecting creates the client and two symbol
 * loaders, builds TagStructure and replays subscriptions recorded in _loadedTags. Disconnecting
 * records live subscriptions back into _loadedTags before deleting their notifications and
 * disposing the client. Read and Write use the TwinCatTag in TagStructure, while GroupRead and
 * GroupWrite resolve symbols through the other loader and issue one sum command.
 * NotificationHandler maps a notification handle back to its tag to decode and raise the value.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Devices.TwinCAT.ADS.Internal;
using Cognex.Designer.Devices.TwinCAT.ADS.Properties;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TwinCAT.Ads;
using TwinCAT.Ads.SumCommand;
using TwinCAT.Ads.TypeSystem;
using TwinCAT.TypeSystem;

namespace Cognex.Designer.Devices.TwinCAT.ADS
{
    [DisplayName(typeof(Resource), "TwinCAT")]
    [Category("TwinCAT")]
    [TypeName("TwinCatDevice")]
    [Parameter(typeof(Resource), 0, "AmsNetId", "AmsNetId", typeof(string), "")]
    [Parameter(typeof(Resource), 1, "Port", "Port", typeof(int), 851, "int", 0, 65535)]
    [Parameter(typeof(Resource), 2, "Timeout", "Timeout", typeof(int), 5000, "int", 1, int.MaxValue)]
    public class TwinCatDevice : SubscriptionDevice, IBrowsableObject, IDeviceDescription
    {
        #region Private Fields

        private static readonly ILogger Logger = LogManager.GetLogger<TwinCatDevice>();

        /// <summary>
        /// Every tag keyed by symbol name, flattened so nested members sit beside top-level
        /// symbols; rebuilt on connect and refresh, and cleared by DisconnectTags.
        /// </summary>
        internal readonly Dictionary<string, TwinCatTag> TagStructure;
        /// <summary>
        /// Top-level symbols only, listed by GetChildren for a null parent.
        /// </summary>
        private readonly Dictionary<string, TwinCatTag> _children;
        /// <summary>
        /// Serializes InternalConnect and InternalDisconnect.
        /// </summary>
        private readonly object _lockForConnection = new object();
        /// <summary>
        /// Held while the client connects and while a notification is deleted, so the two never
        /// overlap.
        /// </summary>
        private readonly object _lockForWrite = new object();
        /// <summary>
        /// Paths and update rates requested while disconnected, plus those still subscribed when
        /// DisconnectTags runs. They are replayed by ResubscribeToTags on connect and on refresh.
        /// A path repeated while disconnected keeps its first rate.
        /// </summary>
        private readonly Dictionary<string, int> _loadedTags;
        /// <summary>
        /// Live subscriptions keyed by notification handle; locked in Subscribe, Unsubscribe and
        /// NotificationHandler because notifications look tags up by handle.
        /// </summary>
        private readonly SortedList<int, TwinCatTag> _subscribedTags;
        /// <summary>
        /// The same live tags keyed by TagAddress.FullPath, which is the key Unsubscribe looks up.
        /// </summary>
        private readonly Dictionary<string, TwinCatTag> _subscribedTagsNameDict;
        internal TcAdsClient TcClient;
        private AdsBinaryReader _binaryReader;
        /// <summary>
        /// Next free byte offset in the notification stream; grows by each subscribed tag's size
        /// and returns to zero only in DisconnectTags.
        /// </summary>
        private int _currentStreamSize;
        private bool _isConnected;
        private AdsState _lastState;
        private AdsStream _notificationDataStream;
        private TcAdsSymbolInfoLoader _tcSymbolInfoLoader;
        private ISymbolLoader _tcSymbolLoader;

        #endregion

        #region Constructors

        public TwinCatDevice() : base()
        {
            TagStructure = new Dictionary<string, TwinCatTag>();
            _children = new Dictionary<string, TwinCatTag>();
            _subscribedTags = new SortedList<int, TwinCatTag>();
            _loadedTags = new Dictionary<string, int>();
            _subscribedTagsNameDict = new Dictionary<string, TwinCatTag>();
        }

        #endregion

        #region Events

        public event EventHandler<BrowsableDataChangedEventArgs> BrowsableDataChanged;

        #endregion

        #region Public Properties

        [Published]
        public AdsState AdsState
        {
            get { return _lastState; }
            private set
            {
                _lastState = value;
                OnPropertyChanged(nameof(AdsState));
            }
        }

        [Saved]
        public string AmsNetId { get; set; }

        /// <summary>
        /// Multi-line summary of the name, connection settings and last reported ADS state.
        /// </summary>
        public string Description
        {
            get
            {
                var description = new StringBuilder();
                description.AppendLine("Name: " + Name);
                description.AppendLine("AmsNetId: " + AmsNetId);
                description.AppendLine(string.Format("Port: {0}", Port));
                description.AppendLine(string.Format("AdsState: {0}", AdsState));
                description.Append(string.Format("Timeout: {0}", Timeout));
                return description.ToString();
            }
        }

        /// <summary>
        /// Hides the base property only to publish it; the value comes straight from the base.
        /// </summary>
        [Published]
        public new bool IsConnected
        {
            get { return base.IsConnected; }
        }

        [Saved]
        public int Port { get; set; }

        [Saved]
        public int Timeout { get; set; }

        #endregion

        #region Public Methods

        public override bool CanReconnect()
        {
            return true;
        }

        /// <summary>
        /// A null parent lists the top-level symbols. Otherwise the parent's path is upper-cased
        /// and looked up in TagStructure, and an unknown parent yields nothing.
        /// </summary>
        public IEnumerable<TagAddress> GetChildren(TagAddress parent)
        {
            if (parent == null)
            {
                foreach (var item in _children)
                {
                    yield return item.Value.TagAddress;
                }
            }
            else
            {
                var parentName = parent.FullPath.ToUpper();

                if (TagStructure.ContainsKey(parentName))
                {
                    foreach (var item in TagStructure[parentName].Children)
                    {
                        yield return item.Value.TagAddress;
                    }
                }
            }
        }

        /// <summary>
        /// Resolves every path through the symbol loader and reads all of them in one sum command,
        /// returning results in parameter order. When the command gives no per-symbol codes, the
        /// overall code stands for each entry. A nonzero code attaches an AdsErrorException to that
        /// result instead of throwing.
        /// </summary>
        public override ReadWriteResult[] GroupRead(ReadParameter[] readParameters)
        {
            lock (SyncObject)
            {
                var symbolCollection = _tcSymbolLoader.Symbols;
                var symbols = new List<ISymbol>();
                var getValueResults = new ReadWriteResult[readParameters.Length];

                for (var i = 0; i < readParameters.Length; i++)
                {
                    var readParamater = readParameters[i];
                    symbols.Add(symbolCollection.GetInstance(readParamater.Path));
                    getValueResults[i] = new ReadWriteResult { Path = readParamater.Path };
                }

                var reader = new SumSymbolRead(TcClient, symbols);
                var readResult = reader.TryRead(out var values, out var errCodes);

                for (var i = 0; i < getValueResults.Length; i++)
                {
                    var result = getValueResults[i];
                    // Null when the read produced no values.
                    result.Value = values?[i];
                    var errorCode = errCodes?[i] ?? readResult;

                    if (errorCode != 0)
                    {
                        result.Exception = new AdsErrorException(
                            $"ADS Read command returned error code {errorCode}",
                            errorCode);
                    }
                }

                return getValueResults;
            }
        }

        /// <summary>
        /// Writes all values in one sum command. Each result echoes its path and value and gets an
        /// AdsErrorException when its own code, or the overall code when there are no per-symbol
        /// codes, is nonzero.
        /// </summary>
        public override ReadWriteResult[] GroupWrite(WriteParameter[] writeParameters)
        {
            lock (SyncObject)
            {
                var symbolCollection = _tcSymbolLoader.Symbols;
                var symbols = new List<ISymbol>();
                var setValueResults = new ReadWriteResult[writeParameters.Length];
                var valuesToWrite = new object[writeParameters.Length];

                for (var i = 0; i < writeParameters.Length; i++)
                {
                    var param = writeParameters[i];
                    setValueResults[i] = new ReadWriteResult { Path = param.Path, Value = param.Value };
                    valuesToWrite[i] = param.Value;
                    symbols.Add(symbolCollection.GetInstance(param.Path));
                }

                var writer = new SumSymbolWrite(TcClient, symbols);
                var writeResult = writer.TryWrite(valuesToWrite, out var errCodes);
                for (var i = 0; i < setValueResults.Length; i++)
                {
                    var result = setValueResults[i];
                    var errorCode = errCodes?[i] ?? writeResult;

                    if (errorCode != 0)
                    {
                        result.Exception = new AdsErrorException(
                            $"ADS Write command returned error code {errorCode}",
                            errorCode);
                    }
                }

                return setValueResults;
            }
        }

        /// <summary>
        /// True only for a known path that has at least one child; unlike GetChildren, the parent
        /// must not be null.
        /// </summary>
        public bool HasChildren(TagAddress parent)
        {
            var parentName = parent.FullPath.ToUpper();
            return TagStructure.ContainsKey(parentName) && TagStructure[parentName].Children.Count > 0;
        }

        /// <summary>
        /// Synchronous single read by upper-cased path through the matching TwinCatTag; throws
        /// KeyNotFoundException naming the device UID when the path is not in TagStructure.
        /// </summary>
        public override object Read(string path)
        {
            path = path.ToUpper();

            if (!TagStructure.ContainsKey(path))
            {
                throw new KeyNotFoundException(path + " is not found on the TwinCAT Device (" + UID + ")");
            }

            return TagStructure[path].GetValue();
        }

        [Published]
        public object[] ReadMulti(string[] paths)
        {
            // GroupRead takes the same lock again; Monitor locks are reentrant, so this nests on
            // one thread.
            lock (SyncObject)
            {
                var readParameters = new ReadParameter[paths.Length];
                for (var i = 0; i < paths.Length; i++)
                {
                    var result = new ReadParameter { Path = paths[i] };
                    readParameters[i] = result;
                }

                // Only values are returned; a path whose read failed shows whatever Value its
                // result holds, which is null when nothing was read.
                return GroupRead(readParameters).Select(r => r.Value).ToArray();
            }
        }

        /// <summary>
        /// Order matters: drop the notifications and reset the stream first, then recreate the
        /// loaders and rebuild TagStructure, then replay the deferred subscriptions.
        /// </summary>
        [Published]
        public void RefreshVariableTable()
        {
            DisconnectTags();
            RefreshTwinCatSymbolLoader();
            CreateDeviceTagStructure();
            ResubscribeToTags();
            OnBrowsableDataChanged();
        }

        /// <summary>
        /// Only recreates the symbol loaders, and that only when a client exists and the device is
        /// connected.
        /// </summary>
        public override void Start()
        {
            RefreshTwinCatSymbolLoader();
        }

        public override void Stop()
        {
            // Forgets deferred subscriptions, so a later connect replays none of them.
            _loadedTags.Clear();
        }

        /// <summary>
        /// Subscriptions made while disconnected are recorded for replay. When connected, the
        /// notification is registered straight away and recorded by DisconnectTags.
        /// </summary>
        public override void Subscribe(string path, int updateRate)
        {
            // Upper-cased so requests that differ only in case share one deferred entry and one
            // TagStructure key.
            path = path.ToUpper();

            // If the device is not connected defer subscriptions until we are...
            if (!_isConnected)
            {
                if (!_loadedTags.ContainsKey(path))
                {
                    _loadedTags.Add(path, updateRate);
                }
                return;
            }

            TwinCatTag tag;

            // Paths not yet in TagStructure are looked up through the symbol info loader and
            // added, so later Read and Write calls find them.
            if (TagStructure.ContainsKey(path))
            {
                tag = TagStructure[path];
            }
            else
            {
                var symbolInfo = _tcSymbolInfoLoader.FindSymbol(path);
                tag = new TwinCatTag(this, symbolInfo);
                TagStructure.Add(path, tag);
            }

            // An UpdateRate above zero marks an earlier subscription, which Unsubscribe is asked
            // to remove before the new registration.
            if (tag.UpdateRate > 0)
            {
                Unsubscribe(path);
            }

            tag.UpdateRate = updateRate;
            // Slots are appended. A first 2-byte INT gets offset 0 and a total of 2; a following
            // 4-byte REAL gets offset 2 and a total of 6. Unsubscribing does not free a slot.
            tag.TcStreamOffset = _currentStreamSize;
            _currentStreamSize += tag.TcSize;

            // A new stream, one byte larger than the running total, is created for each
            // subscription and handed to this notification.
            _notificationDataStream = new AdsStream(_currentStreamSize + 1);
            var symbolCollection = _tcSymbolLoader.Symbols;
            var dynSymbol = symbolCollection.GetInstance(path);

            // OnChange with UpdateRate as the cycle time: the client raises AdsNotification for
            // this handle when the value changes.
            var handle = TcClient.AddDeviceNotification(tag.TcIndexGroup,
                tag.TcIndexOffset,
                _notificationDataStream,
                tag.TcStreamOffset,
                tag.TcSize,
                AdsTransMode.OnChange,
                tag.UpdateRate,
                tag.TcMaxDelay,
                dynSymbol);

            tag.TcHandle = handle;
            // Add throws if a tag with the same FullPath is already registered.
            _subscribedTagsNameDict.Add(tag.TagAddress.FullPath, tag);
            lock (_subscribedTags)
            {
                _subscribedTags.Add(tag.TcHandle, tag);
            }
            _binaryReader = new AdsBinaryReader(_notificationDataStream);
        }

        /// <summary>
        /// Expects the path as stored in TagAddress.FullPath and does not upper-case it; an unknown
        /// path returns silently.
        /// </summary>
        public override void Unsubscribe(string path)
        {
            int handle;
            if (_subscribedTagsNameDict.ContainsKey(path))
            {
                handle = _subscribedTagsNameDict[path].TcHandle;
            }
            else
            {
                return;
            }


            // The tag leaves both dictionaries before its notification is deleted. If
            // DeleteDeviceNotification throws, the failure is only traced and the tag is still
            // gone locally. UpdateRate keeps its old value.
            lock (_lockForWrite)
            {
                try
                {
                    lock (_subscribedTags)
                    {
                        _subscribedTags.Remove(handle);
                    }
                    _subscribedTagsNameDict.Remove(path);
                    TcClient.DeleteDeviceNotification(handle);
                }
                catch (Exception ex)
                {
                    Logger.TraceException("Unable to unsubscribe TwinCat tag.", ex);
                }
            }
        }

        /// <summary>
        /// Upper-cases the path and writes synchronously through its TwinCatTag; unknown paths
        /// throw KeyNotFoundException naming the device UID.
        /// </summary>
        public override void Write(string path, object value)
        {
            path = path.ToUpper();

            if (!TagStructure.ContainsKey(path))
            {
                throw new KeyNotFoundException(path + " is not found on the TwinCAT Device (" + UID + ")");
            }

            TagStructure[path].SetValue(value);
        }

        [Published]
        public void WriteMulti(string[] paths, object[] values)
        {
            if (paths.Length != values.Length)
            {
                throw new ArgumentException("Number of paths must match number of values");
            }

            lock (SyncObject)
            {
                var writeParameters = new WriteParameter[paths.Length];
                for (var i = 0; i < paths.Length; i++)
                {
                    // DataType comes from each value's runtime type, so a null entry in values
                    // throws NullReferenceException here.
                    var result = new WriteParameter
                    {
                        Path = paths[i],
                        Value = values[i],
                        DataType = values[i].GetType()
                    };

                    writeParameters[i] = result;
                }

                GroupWrite(writeParameters);
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// AmsNetId and Port joined by a colon; this UID appears in log lines and
        /// KeyNotFoundException messages.
        /// </summary>
        protected override string GetUID()
        {
            return $"{AmsNetId}:{Port}";
        }

        /// <summary>
        /// Healthy only when the state read succeeds and the connected flag is set; the state read
        /// runs first either way.
        /// </summary>
        protected override bool InternalCheck()
        {
            var result = TcClient.TryReadState(out var stateInfo);
            return InternalIsConnected() && result == AdsErrorCode.NoError;
        }

        /// <summary>
        /// Returns at once when already connected. Under the connection lock it builds the client,
        /// then the tag tree, then sets _isConnected before replaying subscriptions, because
        /// Subscribe only records paths in _loadedTags while the flag is false. Listeners are
        /// notified after the lock is released.
        /// </summary>
        protected override void InternalConnect()
        {
            if (_isConnected)
            {
                return;
            }

            lock (_lockForConnection)
            {
                // Connect to the device.
                ConnectTaskMethod(out var ex);

                // If there was a connection exception throw it now.
                if (ex != null)
                {
                    // Leaves _isConnected false and skips the tree build and the replay.
                    throw ex;
                }

                CreateDeviceTagStructure();
                _isConnected = true;

                // Resubscribe to tags
                ResubscribeToTags();
            }
            NotifyConnected();
            OnBrowsableDataChanged();
        }

        /// <summary>
        /// Notifications are deleted in DisconnectTags while the client is still alive. The five
        /// handlers attached on connect are then detached, the client is disposed through the
        /// thread dispatcher's "UI" target, and the flag is cleared.
        /// </summary>
        protected override void InternalDisconnect()
        {
            if (!_isConnected)
            {
                return;
            }

            lock (_lockForConnection)
            {
                DisconnectTags();

                try
                {
                    TcClient.AdsNotification -= NotificationHandler;
                    TcClient.AdsNotificationError -= NotificationErrorHandler;
                    TcClient.AdsNotificationEx -= NotificationExceptionHandler;
                    TcClient.AmsRouterNotification -= AmsRouterNotificationHandler;
                    TcClient.AdsStateChanged -= AdsStateChangedHandler;
                }
                catch (Exception ex)
                {
                    Logger.TraceException("Unable to unsubscribe from TwinCat events.", ex);
                }

                Cognex.Designer.Core.Internal.Process.ThreadDispatcher.Invoke("UI", new Action(DisconnectTaskMethod), null);
                _isConnected = false;
            }
            NotifyDisconnected();
        }

        protected override bool InternalIsConnected()
        {
            return _isConnected;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Recursively adds each sub-symbol, depth first, to both TagStructure and its parent's
        /// Children under its full symbol name. A name already in TagStructure makes Add throw,
        /// which ends the whole build in CreateDeviceTagStructure's catch, keeping the tags added
        /// so far.
        /// </summary>
        private void AddChildrenToTag(TcAdsSymbolInfo parentSymbol, TwinCatTag parentTag)
        {
            if (parentSymbol.SubSymbols.Count > 0)
            {
                var children = parentSymbol.SubSymbols;

                for (var index = 0; index < children.Count; index++)
                {
                    var childSymbol = children[index];
                    var tag = new TwinCatTag(this, childSymbol);
                    TagStructure.Add(childSymbol.Name, tag);
                    parentTag.Children.Add(childSymbol.Name, tag);
                    AddChildrenToTag(childSymbol, tag);
                }
            }
        }

        /// <summary>
        /// Mirrors the runtime's ADS state into the published AdsState property, which raises its
        /// change notification.
        /// </summary>
        private void AdsStateChangedHandler(object sender, AdsStateChangedEventArgs e)
        {
            Logger.Debug("TwinCat ({0}) ADS State changed -> {1}", GetUID(), e.State);
            AdsState = e.State.AdsState;
        }

        private void AmsRouterNotificationHandler(object sender, AmsRouterNotificationEventArgs e)
        {
            Logger.Debug("TwinCat ({0}) AMS Router State changed -> {1}", GetUID(), e.State);
        }

        /// <summary>
        /// Reports failure through ex rather than throwing; any previous client is disposed first,
        /// and a failure leaves the new client in TcClient.
        /// </summary>
        private void ConnectTaskMethod(out Exception ex)
        {
            try
            {
                TcClient?.Dispose();
                TcClient = new TcAdsClient();
                lock (_lockForWrite)
                {
                    // "Local" in any letter case, or the loopback literal, connects to the local
                    // router by Port alone; any other text is used as the AMS net ID. A null
                    // AmsNetId throws here and comes back through ex.
                    if (AmsNetId.Equals("Local", StringComparison.OrdinalIgnoreCase) || AmsNetId.Equals("127.0.0.1"))
                    {
                        TcClient.Connect(Port);
                    }
                    else
                    {
                        TcClient.Connect(AmsNetId, Port);
                    }

                    // The state read proves the target answers; it runs before Timeout is applied,
                    // so it uses the client's default timeout.
                    var result = TcClient.TryReadState(out var stateInfo);
                    if (result != AdsErrorCode.NoError)
                    {
                        throw new Exception("Unable to connect to the TwinCat Device: " + result.ToString());
                    }

                    TcClient.Timeout = Timeout;
                    _tcSymbolInfoLoader = TcClient.CreateSymbolInfoLoader();
                    _tcSymbolLoader =
                        SymbolLoaderFactory.Create(TcClient, SymbolLoaderSettings.Default);
                    // Handlers are attached only after the state read succeeded and both loaders
                    // exist.
                    TcClient.AdsNotification += NotificationHandler;
                    TcClient.AdsNotificationError += NotificationErrorHandler;
                    TcClient.AdsNotificationEx += NotificationExceptionHandler;
                    TcClient.AmsRouterNotification += AmsRouterNotificationHandler;
                    TcClient.AdsStateChanged += AdsStateChangedHandler;
                }
                ex = null;
            }
            catch (Exception ex1)
            {
                ex = ex1;
            }
        }
        
        /// <summary>
        /// Clears and rebuilds the tag tree from the symbol info loader; a top-level name seen
        /// twice keeps its first tag. Any exception is logged as a warning, leaving the tags added
        /// before it.
        /// </summary>
        private void CreateDeviceTagStructure()
        {
            //Load symbol info...
            var stopWatch = System.Diagnostics.Stopwatch.StartNew();
            TagStructure.Clear();
            _children.Clear();
            try
            {
                var symbols = _tcSymbolInfoLoader.GetSymbols(false);
                for (var index = 0; index < symbols.Count; index++)
                {
                    var symbol = symbols[index];
                    var tag = new TwinCatTag(this, symbol);
                    if (!TagStructure.ContainsKey(symbol.Name))
                    {
                        TagStructure.Add(symbol.Name, tag);
                        _children.Add(symbol.Name, tag);
                        AddChildrenToTag(symbol, tag);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WarnException("Error while creating tag structure", ex);
            }
            stopWatch.Stop();
        }

        /// <summary>
        /// Each live subscription's rate is written into _loadedTags with the indexer, so a live
        /// rate overwrites a deferred rate for the same path.
        /// </summary>
        private void DisconnectTags()
        {
            foreach (var subscribedTag in _subscribedTags.Values)
            {
                _loadedTags[subscribedTag.TagAddress.FullPath.ToUpper()] = subscribedTag.UpdateRate;
            }

            // Paths are copied first because Unsubscribe removes entries from _subscribedTags,
            // which can't change while it is being enumerated.
            var subscribedTags = _subscribedTags.Select(kvp => kvp.Value.TagAddress.FullPath).ToList();
            for (var i = 0; i < subscribedTags.Count; i++)
            {
                Unsubscribe(subscribedTags[i]);
            }

            // With every notification gone, stream offsets restart at zero; TagStructure is
            // cleared so the next build starts empty.
            _currentStreamSize = 0;
            TagStructure.Clear();
        }

        /// <summary>
        /// Disposal errors are only traced; TcClient becomes null only when Dispose returns
        /// normally.
        /// </summary>
        private void DisconnectTaskMethod()
        {
            try
            {
                TcClient.Dispose();
                TcClient = null;
            }
            catch (Exception ex)
            {
                Logger.TraceException("Exception during disconnect.", ex);
            }
        }

        private void NotificationErrorHandler(object sender, AdsNotificationErrorEventArgs e)
        {
            Logger.ErrorException("TwinCat Notification Error: " + e.Exception.Message, e.Exception);
        }

        private void NotificationExceptionHandler(object sender, AdsNotificationExEventArgs e)
        {
            Logger.Debug("TwinCat send an extended notification.");
        }

        /// <summary>
        /// Events after disconnect and handles that are no longer subscribed are ignored. The
        /// lookup uses the same lock that Subscribe and Unsubscribe hold.
        /// </summary>
        private void NotificationHandler(object sender, AdsNotificationEventArgs e)
        {
            if (!_isConnected)
            {
                return;
            }

            TwinCatTag tag;
            lock (_subscribedTags)
            {
                if (!_subscribedTags.TryGetValue(e.NotificationHandle, out tag))
                {
                    return;
                }
            }

            // The event's own stream and offset locate this tag's bytes, so decoding does not
            // depend on _notificationDataStream.
            e.DataStream.Position = e.Offset;
            _binaryReader = new AdsBinaryReader(e.DataStream);
            var tcValue = tag.ReadValue(_binaryReader);
            // Raised under the tag's FullPath, not the upper-cased path given to Subscribe.
            RaiseValueChange(tag.TagAddress.FullPath, tcValue);
        }

        private void OnBrowsableDataChanged()
        {
            BrowsableDataChanged?.Invoke(this, new BrowsableDataChangedEventArgs(this));
        }

        /// <summary>
        /// Does nothing without a client or while disconnected, leaving the existing loaders in
        /// place.
        /// </summary>
        private void RefreshTwinCatSymbolLoader()
        {
            if (!(TcClient is null) && _isConnected)
            {
                _tcSymbolInfoLoader = TcClient.CreateSymbolInfoLoader();
                _tcSymbolLoader = SymbolLoaderFactory.Create(TcClient, SymbolLoaderSettings.Default);
            }
        }

        /// <summary>
        /// Subscribe writes _loadedTags only for a missing key while disconnected, and every key
        /// here is already present, so the loop never changes the dictionary it enumerates. Entries
        /// are kept for later replays.
        /// </summary>
        private void ResubscribeToTags()
        {
            foreach (var tag in _loadedTags)
            {
                Subscribe(tag.Key, tag.Value);
            }
        }

        #endregion
    }
}
