using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Devices;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using TwinCAT;
using TwinCAT.Ads;
using TwinCAT.TypeSystem;
using TwinCAT.Ads.SumCommand;
using System.Collections.Specialized;
using System.Linq;
using TwinCAT.Ads.TypeSystem;
using Cognex.Designer.TwinCAT.ADS.Properties;
using System.Text;
using TwinCatSymbols;

namespace Cognex.Designer.TwinCAT.ADS
{
    [Cognex.Designer.Core.TypeName("TwinCatDevice")]
    [Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.TwinCAT.ADS.Properties.Resource), "TwinCAT")]
    [Cognex.Designer.Core.Category("TwinCAT")]
    [Cognex.Designer.Core.Parameter(typeof(Cognex.Designer.TwinCAT.ADS.Properties.Resource), 0, "AmsNetId", "AmsNetId", typeof(string), "")]
    [Cognex.Designer.Core.Parameter(typeof(Cognex.Designer.TwinCAT.ADS.Properties.Resource), 1, "Port", "Port", typeof(System.Int32), 851, "int", 0, 65535)]
    [Cognex.Designer.Core.Parameter(typeof(Cognex.Designer.TwinCAT.ADS.Properties.Resource), 2, "Timeout", "Timeout", typeof(System.Int32), 5000, "int", 1, 2147483647)]
    [Cognex.Designer.Core.Parameter(typeof(Cognex.Designer.TwinCAT.ADS.Properties.Resource), 3, "WhitelistedPlcVariables", "WhitelistedVars", typeof(System.Collections.Generic.List<System.String>), new string[] {}, "stringcollectioncopy")]
    [Cognex.Designer.Core.Parameter(typeof(Cognex.Designer.TwinCAT.ADS.Properties.Resource), 4, "BlacklistedPlcVariables", "BlacklistedVars", typeof(System.Collections.Generic.List<System.String>), new string[] {}, "stringcollectioncopy")]
    [Cognex.Designer.Core.Parameter(typeof(Cognex.Designer.TwinCAT.ADS.Properties.Resource), 5, "PlcVariableSizeLimitInMB", "PlcVarSizeLimitMB", typeof(System.Double), 16.0, "double", 0.001, 256.0, 0.001)]
    public partial class TwinCatDevice : SubscriptionDevice, IBrowsableObject, IDeviceDescription, IInternalObjectAccess
    {
        // create a logger instance for logging purposes
        private static readonly ILogger Logger = LogManager.GetLogger<TwinCatDevice>();

        // PLC variables by instance path
        internal readonly Dictionary<string, TwinCatVariable> ItemsByPath;

        // PLC connection
        internal AdsClient Client;

        // top level PLC variables
        private readonly Dictionary<string, TwinCatVariable> plcVariablesFullPath;

        // Pending subscriptions, mapping each path to its requested update rate, which
        // StartNotifications replays once connected.
        private readonly Dictionary<string, int> nonSubscribedVars;

        // request a lock object for thread synchronization
        private readonly object connectionLock;
        private readonly object twcLock;
        private readonly IProjectLocalStorage storage;

        // create key/value list to store notification information
        private readonly SortedList<uint, TwinCatVariable> notificationInformationList;

        // subscribed PLC variables
        private readonly Dictionary<string, TwinCatVariable> plcvarname2symbol;

        private ObservableCollection<string> blacklistedVars;

        // running total of the sizes of the subscribed variables
        private int totalNotificationSize;

        // This flag is set in InternalConnect only after the client and the table are ready, and
        // cleared at the end of InternalDisconnect.
        private bool isConnected;

        // Represents if device description is updated manually with refreshing button in UI or not.
        private bool isRefreshTriggered;

        private ISymbolLoader symbolLoader;

        private ObservableCollection<string> whitelistedVars;

        /// <summary>Raised when the browsable data of the device has changed.</summary>
        public event EventHandler<BrowsableDataChangedEventArgs> BrowsableDataChanged;

        #region Published properties
        
        private AdsState localAdsState;

        // Last set ADS state
        /// <summary>Gets the ADS state of the TwinCAT device.</summary>
        ///<value></value>
        [Cognex.Designer.Core.Published]
        public AdsState AdsState
        {
            get { return localAdsState; }

            private set
            {
                // PropertyChanged is raised on every assignment, even when the state is unchanged.
                localAdsState = value;
                OnPropertyChanged("AdsState");
            }
        }

        private string localAmsNetId;

        /// <summary>Gets or sets the TwinCAT NetID.</summary>
        ///<value></value>
        [Cognex.Designer.Core.Published]
        [Cognex.Designer.Core.Saved]
        public string AmsNetId
        {
            get { return localAmsNetId; }
            private set { localAmsNetId = value; }
        }

        /// <summary>Gets or sets the blacklisted symbol names.</summary>
        ///<value></value>
        [Cognex.Designer.Core.Published]
        [Cognex.Designer.Core.Saved]
        public ObservableCollection<string> BlacklistedPlcVariables
        {
            get { return blacklistedVars; }

            set
            {
                // The handler is detached from the old collection so that edits to it no longer
                // trigger a refresh. A null value is allowed and means nothing is blacklisted.
                if (blacklistedVars != null)
                    blacklistedVars.CollectionChanged -= BlacklistedVarsChanged;

                blacklistedVars = value;

                if (blacklistedVars != null)
                    blacklistedVars.CollectionChanged += BlacklistedVarsChanged;

                RefreshDeviceDescription();
            }
        }

        /// <summary>Gets the device information and description in string format</summary>
        public string Description
        {
            get
            {
                StringBuilder builder = new StringBuilder();

                builder.AppendLine(string.Format("{0}: {1}", Resource.NAME, Name));
                builder.AppendLine(Resource.AMSNETID + ": " + AmsNetId);
                builder.AppendLine(string.Format(Resource.PORT + ": {0}", Port));
                builder.AppendLine(string.Format(Resource.CURRENTSTATE + ": {0}", AdsState));
                // Timeout is shown in milliseconds.
                builder.Append(string.Format(Resource.TIMEOUT + " [ms]: {0}", Timeout.ToString()));

                return builder.ToString();
            }
        }

        /// <summary>Default IsConnected property of the device</summary>
        [Cognex.Designer.Core.Published]
        public bool IsConnected
        {
            get { return base.IsConnected; }
        }

        private double plcVariableSizeLimitInMB = 16.0;

        /// <summary>Gets or sets the maximum PLC variable size limit to monitor in MB.</summary>
        [Cognex.Designer.Core.Published]
        [Cognex.Designer.Core.Saved]
        public double PlcVariableSizeLimitInMB
        {
            get { return plcVariableSizeLimitInMB; }

            set
            {
                // This is the same 0.001 to 256 MB range as the Parameter attribute. An
                // out-of-range value is logged and rejected, and the old limit is kept.
                if (value < 0.001 || value > 256)
                {
                    string err = string.Format(Resource.PLCVARSIZELIMITERROR, ADSConstants.NAME, 0.001, 256);

                    Logger.Error(err);

                    throw new ArgumentException(err);
                }

                plcVariableSizeLimitInMB = value;
            }
        }

        private int port;

        /// <summary>Gets or sets the port of the TwinCAT device.</summary>
        ///<value></value>
        [Cognex.Designer.Core.Published]
        [Cognex.Designer.Core.Saved]
        public int Port
        {
            get { return port; }

            private set { port = value; }
        }

        private int timeout;

        /// <summary>Gets or sets the reading/writing timeout of the TwinCAT device. (in millisecond)</summary>
        ///<value></value>
        [Cognex.Designer.Core.Saved]
        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        /// <summary>Gets or sets the whitelisted symbol names.</summary>
        ///<value></value>
        [Cognex.Designer.Core.Published]
        [Cognex.Designer.Core.Saved]
        public ObservableCollection<string> WhitelistedPlcVariables
        {
            get { return whitelistedVars;  }

            set
            {
                // The handler is detached from the old collection so that edits to it no longer
                // trigger a refresh. A null or empty whitelist admits every symbol.
                if (whitelistedVars != null)
                    whitelistedVars.CollectionChanged -= WhitelistedVarsChanged;

                whitelistedVars = value;

                if (whitelistedVars != null)
                    whitelistedVars.CollectionChanged += WhitelistedVarsChanged;
                
                RefreshDeviceDescription();
            }
        }
        
        #endregion Published properties

        #region Constructor

        /// <summary>
        /// Create a new instance of TwinCAT ADS device.
        /// </summary>
        /// <param name="projectLocalStorage">Local storage of the project</param>
        public TwinCatDevice(IProjectLocalStorage projectLocalStorage)
        {
            // initialize thread lock objects
            connectionLock = new object();
            twcLock = new object();
            this.storage = projectLocalStorage;

            // initialize variable collections
            ItemsByPath = new Dictionary<string, TwinCatVariable>(StringComparer.OrdinalIgnoreCase);
            plcVariablesFullPath = new Dictionary<string, TwinCatVariable>(StringComparer.OrdinalIgnoreCase);
            notificationInformationList = new SortedList<uint, TwinCatVariable>();
            nonSubscribedVars = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            plcvarname2symbol = new Dictionary<string, TwinCatVariable>(StringComparer.OrdinalIgnoreCase);
        }
        #endregion Constructor

        #region Public methods

        /// <summary>True if the device supports to be reconnected</summary>
        /// <returns>True if the device is re-connectable, otherwise false.</returns>
        public override bool CanReconnect()
        {
            return true;
        }

        /// <summary>
        /// Gets children of the requested tag address.
        /// </summary>
        /// <param name="parent">Parent tag address, or null for the top level variables</param>
        /// <returns>Children of the requested tag address</returns>
        public IEnumerable<TagAddress> GetChildren(TagAddress parent)
        {
            // A null parent lists only the top-level variables, and an unknown parent yields
            // nothing. This is an iterator, so it runs lazily, and a table that changes during
            // enumeration makes it throw.
            if (parent == null)
            {
                foreach (var root in plcVariablesFullPath)
                    yield return root.Value.GetTagAddress();
            }
            else if(ItemsByPath.ContainsKey(parent.FullPath.ToUpper()))
            {
                var variable = ItemsByPath[parent.FullPath.ToUpper()];

                foreach (var child in variable.GetChildren())
                    yield return child.Value.GetTagAddress();
            }
        }

        /// <summary>Gets internal information</summary>
        /// <returns>Internal object</returns>
        public object GetInternalObject()
        {
            return Client;
        }

        /// <summary>Perform a group read on the internal PLC</summary>
        public override ReadWriteResult[] GroupRead(ReadParameter[] readParameters)
        {
            // GroupRead, GroupWrite and WriteMulti all lock SyncObject, so group operations do not
            // overlap.
            lock (SyncObject)
            {
                var symbols = ((ISymbolServer)symbolLoader).Symbols;

                var list = new List<ISymbol>();

                // Results and symbols are filled in request order, so readValues[i] and
                // adsErrorCodes[i] belong to readParameters[i]. The value is still assigned when
                // an item also gets an error.
                var results = new ReadWriteResult[readParameters.Length];

                for (int i = 0; i < readParameters.Length; i++)
                {
                    var rp = readParameters[i];

                    list.Add(symbols.GetInstance(rp.Path));

                    results[i] = new ReadWriteResult { Path = rp.Path };
                }

                var executer = new SumSymbolRead(Client, list);
                var readResult = executer.TryRead(out object[] readValues, out AdsErrorCode[] adsErrorCodes);

                for (int i = 0; i < results.Length; i++)
                {
                    var result = results[i];

                    if (readValues == null || adsErrorCodes == null)
                    {
                        result.Exception = new AdsErrorException(string.Format(Resource.ERRORCODE, readResult), readResult);
                        continue;
                    }

                    result.Value = readValues[i];

                    if (adsErrorCodes[i] != AdsErrorCode.NoError)
                    {
                        result.Exception = new AdsErrorException(string.Format(Resource.ERRORCODE, adsErrorCodes[i]), adsErrorCodes[i]);
                    }
                }

                return results;
            }
        }

        /// <summary>Perform a group write on the internal PLC</summary>
        public override ReadWriteResult[] GroupWrite(WriteParameter[] writeParameters)
        {
            lock (SyncObject)
            {
                var symbols = ((ISymbolServer)symbolLoader).Symbols;

                ReadWriteResult[] results = new ReadWriteResult[writeParameters.Length];

                for (int i = 0; i < results.Length; i++)
                {
                    var writeParameter = writeParameters[i];

                    // Each result echoes the requested path and value.
                    results[i] = new ReadWriteResult { Path = writeParameter.Path, Value = writeParameter.Value };
                }

                var list = new List<ISymbol>();

                var values = new object[writeParameters.Length];

                for (int i = 0; i < results.Length; i++)
                {
                    var writeParameter = writeParameters[i];
                    var instance = symbols.GetInstance(writeParameter.Path);
                    values[i] = writeParameter.Value;
                    list.Add(instance);
                }

                var executer = new SumSymbolWrite(Client, list);

                try
                {
                    var writeResult = executer.TryWrite(values, out AdsErrorCode[] adsErrorCodes);
                    // Per-item failures are reported in the results, not thrown. With no error
                    // array, a failed overall code is set on every result.
                    if (adsErrorCodes == null)
                    {
                        if (writeResult != AdsErrorCode.NoError)
                            foreach (var failed in results)
                                failed.Exception = new AdsErrorException(string.Format(Resource.ERRORCODE, writeResult), writeResult);
                    }
                    else
                        for (int i = 0; i < results.Length; i++)
                        {
                            var result = results[i];

                            var ec = adsErrorCodes[i];

                            if (ec != AdsErrorCode.NoError)
                            {
                                result.Exception = new AdsErrorException(string.Format(Resource.ERRORCODE, ec), ec);

                                continue;
                            }
                        }
                }
                catch (Exception exc)
                {
                    string path = string.Join("; ", writeParameters.Select((WriteParameter p) => p.Path));
                    // An exception from the sum write is rethrown with all paths joined, e.g. "A;
                    // B", and the original exception as the inner one.
                    throw new Exception(Resource.ERRORPATH + path, exc);
                }

                return results;
            }
        }

        /// <summary>Returns true if the variable at the specified path has children.</summary>
        public bool HasChildren(TagAddress parent)
        {
            var key = parent.FullPath.ToUpper();
            if (ItemsByPath.ContainsKey(key))
                return ItemsByPath[key].GetChildren().Count > 0;
            else return false;
        }
        #region Reconfigurable
        /// <summary>Reconfigures the device.</summary>
        [Cognex.Designer.Core.Published]
        public void Reconfigure(Dictionary<string, object> newProperties)
        {
            if (newProperties == null)
            {
                throw new ArgumentNullException("newProperties");
            }

            Device.ValidateParameters(GetType(), newProperties);

            // The flag is held true around Reconnect so that any UnsubscribeFromAll run during the
            // reconnect queues the current subscriptions for replay.
            isRefreshTriggered = true;

            Reconnect(newProperties);

            isRefreshTriggered = false;
        }

        #endregion Reconfigurable

        /// <summary>Reads the specified symbol from PLC memory.</summary>
        ///<returns>The current value of the specified symbol.</returns>
        ///<param name="path">The name of the PLC variable to read.</param>
        public override object Read(string path)
        {
            // ItemsByPath is case-insensitive, so upper-casing does not change which entry is
            // found. An unknown path throws KeyNotFoundException naming the device UID.
            path = path.ToUpper();
            if (!ItemsByPath.ContainsKey(path))
                throw new KeyNotFoundException(path + " in " + UID);

            return ItemsByPath[path].ReadValue();
        }

        /// <summary>Re-generates the device description for this device.</summary>
        [Cognex.Designer.Core.Published]
        public void RefreshVariableTable()
        {
            isRefreshTriggered = true;

            // The order matters here. Subscriptions are saved and removed while isRefreshTriggered
            // is true, then the symbol loader and the variable table are rebuilt, and only then
            // are the saved subscriptions replayed against the new symbols.
            UnsubscribeFromAll();

            ReloadSymbols();

            UpdatePlcVariableTable();

            StartNotifications();

            TriggerBrowsableDataChanged();

            isRefreshTriggered = false;
        }

        #region ISubscriptionDevice Members

        /// <summary>Starts all subscriptions.</summary>
        public override void Start()
        {
            // Start only rebuilds the symbol loader, and only while connected. It does not replay
            // queued subscriptions.
            ReloadSymbols();
        }
        

        /// <summary>Stops all subscriptions.</summary>
        public override void Stop()
        {
            // Stop only drops queued requests. Active notifications are left in place.
            nonSubscribedVars.Clear();
        }

        /// <summary>Subscribes to a PLC variable.</summary>
        public override void Subscribe(string path, int updateRate)
        {
            // keep the request until we are connected to the PLC
            if (!isConnected)
            {
                // While disconnected, the request is queued by path, and a repeated request for
                // the same path keeps the first update rate. StartNotifications replays the queue
                // after connecting, and Stop clears it.
                if (!nonSubscribedVars.ContainsKey(path))
                    nonSubscribedVars.Add(path, updateRate);

                return;
            }

            var symbols = ((ISymbolServer)symbolLoader).Symbols;

            ISymbol symbol;
            TwinCatVariable nii;

            if (ItemsByPath.ContainsKey(path))
            {
                nii = ItemsByPath[path];
            }
            else
            {
                // A path not yet in ItemsByPath is resolved against the current symbol loader and
                // added. If it cannot be resolved, a warning is logged and the request is dropped
                // rather than queued.
                if (!symbols.TryGetInstance(path, out symbol) || symbol == null)
                {
                    Logger.Warn(Resource.RESOLVERERROR + path + Resource.RESOLVERERROR_2);
                    return;
                }

                nii = new TwinCatVariable(this, symbol);
                ItemsByPath.Add(path, nii);
            }

            // remove the previous notification if we have already subscribed to this variable
            if (nii.GetIndex() > 0)
                Unsubscribe(path);

            nii.SetIndex(updateRate);
            // SetElementCount gets the running total before this variable's own size is added to
            // it. Example: variables whose GetBitSize is 4 and 8, subscribed in turn, get 0 and 4,
            // and the total ends at 12. UnsubscribeFromAll resets the total to 0.
            nii.SetElementCount(totalNotificationSize);
            totalNotificationSize += nii.GetBitSize();

            if (!symbols.TryGetInstance(path, out symbol))
                Logger.Trace(Resource.DEVICECONNECTIONERROR + path + Resource.DEVICECONNECTIONERROR_2);

            // The GetIndex value is used in milliseconds as both the cycle time and the maximum
            // delay. A value of 100 gives 100 ms for each.
            var notificationsettings = new NotificationSettings(
                AdsTransMode.OnChange,
                new TimeSpan(0, 0, 0, 0, nii.GetIndex()),
                new TimeSpan(0, 0, 0, 0, nii.GetIndex()));

            // create a handle, a user-defined parameter
            object userdata = null;

            // create notification handle
            uint handle = Client.AddDeviceNotification(path, nii.GetBitSize(), notificationsettings, userdata);

            // The handle returned by AddDeviceNotification is the key OnAdsNotification uses to
            // find the variable. Both Add calls throw if the handle or the full path is already
            // present.
            nii.SetFlags(handle);
            plcvarname2symbol.Add(nii.GetTagAddress().FullPath, nii);
            lock (notificationInformationList)
                notificationInformationList.Add(nii.GetFlags(), nii);
        }

        /// <summary>Unsubscribes from a PLC variable.</summary>
        public override void Unsubscribe(string path)
        {
            if (!plcvarname2symbol.ContainsKey(path)) return;
            var handle = plcvarname2symbol[path].GetFlags();
            lock (twcLock)
                try
                {
                    // The handle is removed from both lookup tables before the notification is
                    // deleted on the PLC. A notification that still arrives for it is then dropped
                    // by the TryGetValue check in OnAdsNotification. A failure is logged at trace
                    // level and not rethrown.
                    lock (notificationInformationList)
                        notificationInformationList.Remove(handle);
                    plcvarname2symbol.Remove(path);
                    Client.DeleteDeviceNotification(handle);
                }
                catch (Exception exc)
                {
                    Logger.TraceException(Resource.UNSUBS_FAIL, exc);
                }
        }

        /// <summary>Writes to a PLC variable.</summary>
        public override void Write(string path, object value)
        {
            // ItemsByPath is case-insensitive, so upper-casing does not change which entry is
            // found. An unknown path throws KeyNotFoundException naming the device UID.
            path = path.ToUpper();
            if (!ItemsByPath.ContainsKey(path))
                throw new KeyNotFoundException(path + " in " + UID);

            ItemsByPath[path].WriteValue(value);
        }

        /// <summary>Writes multiple variables.</summary>
        [Cognex.Designer.Core.Published]
        public void WriteMulti(string[] paths, object[] values)
        {
            // Paths and values must have the same length. A mismatch is rejected before anything
            // is written.
            if (paths.Length != values.Length)
                throw new System.ArgumentException(Resource.SIZEWARNING);

            // GroupWrite locks SyncObject again. Monitor locks are reentrant, so taking the same
            // lock twice on one thread does not block.
            lock (SyncObject)
            {
                var parameters = new List<WriteParameter>();

                for (var i = 0; i < paths.Length; i++)
                {
                    var writeparam = new WriteParameter();

                    writeparam.Path = paths[i];
                    
                    writeparam.Value = values[i];

                    // DataType is taken from each value's runtime type, so every value must be
                    // non-null.
                    writeparam.DataType = values[i].GetType();
                    
                    parameters.Add(writeparam);
                }

                GroupWrite(parameters.ToArray());
            }
        }

        #endregion  ISubscriptionDevice Members

        #endregion Public methods

        #region Internal methods

        /// <summary>
        /// Get the UID of the device.
        /// </summary>
        protected override string GetUID()
        {
            return string.Format(ADSConstants.UID_STRING, AmsNetId, Port);
        }

        /// <summary>
        /// Check the device is connected or not.
        /// </summary>
        protected override bool InternalCheck()
        {
            if (Client == null)
                return false;
            // The device counts as connected only if the flag is set and a live state read
            // succeeds. A target that has gone away therefore reports false even before
            // InternalDisconnect runs.
            var rv = Client.TryReadState(out _);
            return InternalIsConnected() && rv == AdsErrorCode.NoError;
        }
        #endregion

        #region Connection methods

        /// <summary>
        /// Connect to ADS client.
        /// </summary>
        protected override void InternalConnect()
        {
            // check if we have already connected, do nothing
            if (isConnected)
                return;

            lock (connectionLock)
            {
                // create PLC connection
                Exception rethrow;
                // A failed connection throws here, before the table is built and before
                // isConnected is set, so the device stays disconnected.
                CreateClientInstance(out rethrow);
                // if an exception is encountered, re-throw it
                if (rethrow != null)
                    throw rethrow;

                UpdatePlcVariableTable();

                // mark the device as being connected
                isConnected = true;

                // StartNotifications has to run after isConnected is set. While isConnected is
                // false, Subscribe only queues requests in nonSubscribedVars, so replaying earlier
                // would queue every entry again instead of registering it.
                StartNotifications();
            }

            this.NotifyConnected();

            TriggerBrowsableDataChanged();
        }

        /// <summary>
        /// Disconnect from ADS client.
        /// </summary>
        protected override void InternalDisconnect()
        {
            if (!isConnected)
                return;
            lock (connectionLock)
            {
                // unsubscribe from all subscribed PLC variables
                UnsubscribeFromAll();

                // UnsubscribeFromAll runs first because it deletes notifications through Client,
                // which is detached and disposed below.
                try
                {
                    // remove notification handlers
                    Client.AdsNotification -= OnAdsNotification;
                    Client.AdsNotificationError -= OnAdsNotificationError;
                    Client.AdsNotificationEx -= OnAdsNotificationEx;
                    Client.ConnectionStateChanged -= OnConnectionStateChanged;
                    Client.AdsStateChanged -= OnAdsStateChanged;
                }
                catch (Exception exc)
                {
                    Logger.TraceException(Resource.APPSTOPINGERROR, exc);
                }
                DisconnectClientInstance();

                // mark the device as being disconnected
                isConnected = false;
            }

            this.NotifyDisconnected();
        }

        /// <summary>
        /// Gets if ADS client is connected or not.
        /// </summary>
        protected override bool InternalIsConnected()
        {
            return isConnected;
        }
        #endregion Connection methods

        #region PLC methods

        /// <summary>
        /// Event is raised from the client instance, if the ADS state of the TwinCAT has changed
        /// </summary>
        private void OnAdsStateChanged(object sender, AdsStateChangedEventArgs e)
        {
            Logger.Debug(Resource.ADSSTATE, GetUID(), e.State);

            AdsState = e.State.AdsState;
        }

        /// <summary>
        /// ADS client event is raised on the PLC if a variable is updated
        /// </summary>
        private void OnAdsNotification(object sender, AdsNotificationEventArgs e)
        {
            // abort if we are not connected
            if (!isConnected)
                return;

            // search the notification information list to see if
            // we have the requested PLC variable subscribed with the received handle
            TwinCatVariable info;
            lock (notificationInformationList)
                if (!notificationInformationList.TryGetValue(e.Handle, out info))
                    return;

            object value;
            try
            {
                // If the conversion fails, the failure is logged and no value change is raised.
                // The subscription stays in place.
                value = info.ReadValue(e.Data);
            }
            catch (Exception exc)
            {
                Logger.ErrorException(Resource.PLC_VAR_READ_FAIL_LOG + info.GetTagAddress().FullPath + Resource.PLC_VAR_READ_FAIL_EXCEPTION_DESC + exc.Message, exc);
                return;
            }

            // let the super know that we have a value change event
            RaiseValueChange(info.GetTagAddress().FullPath, value);
        }

        /// <summary>
        /// Event is raised from the client instance, if an error occured during a notification callback.
        /// </summary>
        private void OnAdsNotificationError(object sender, AdsNotificationErrorEventArgs e)
        {
            Logger.ErrorException(Resource.NOTIF_ERROR + e.Exception.Message, e.Exception);
        }

        /// <summary>
        /// ADS client event is raised on the PLC on an extended notification
        /// </summary>
        private void OnAdsNotificationEx(object sender, AdsNotificationExEventArgs e)
        {
            Logger.Debug(Resource.NOTIF_EXT_DEBUG);
        }

        /// <summary>
        /// ADS event is raised from the client instance, if connection state has changed
        /// </summary>
        private void OnConnectionStateChanged(object sender, ConnectionStateChangedEventArgs e)
        {
            Logger.Debug(string.Format(Resource.CONNECTIONSTATE, GetUID(), e.OldState, e.NewState));
        }

        /// <summary>
        /// Create a client instance for PLC connection.
        /// </summary>
        private void CreateClientInstance(out Exception rethrow)
        {
            try
            {
                // create ADS client, after disposing one left by a failed attempt
                Client?.Dispose();
                Client = new AdsClient();

                // twcLock is also taken by Unsubscribe, so client setup and notification removal
                // do not interleave. An empty AmsNetId or AMS_RETAIN_NETID connects to the local
                // router by port only.
                lock (twcLock)
                {
                    // connect to the local router or to the given target
                    if (AmsNetId.Equals(ADSConstants.AMS_RETAIN_NETID, StringComparison.OrdinalIgnoreCase) || AmsNetId.Equals(string.Empty))
                        Client.Connect(Port);
                    else
                        Client.Connect(AmsNetId, Port);

                    // A successful Connect does not show that the target answers. A failed state
                    // read becomes an exception here, so isConnected is never set for an
                    // unreachable target.
                    var result = Client.TryReadState(out _);

                    if (result != AdsErrorCode.NoError)
                        throw new Exception(Resource.DEVICECONNERROR + result.ToString());

                    // Timeout, the symbol loader and the handlers are set up only after the target
                    // has answered.
                    Client.Timeout = Timeout;

                    // create a symbol loader for this PLC client
                    symbolLoader = SymbolLoaderFactory.Create(Client, SymbolLoaderSettings.Default);

                    // attach notification handlers
                    Client.AdsNotification += OnAdsNotification;
                    Client.AdsNotificationError += OnAdsNotificationError;
                    Client.AdsNotificationEx += OnAdsNotificationEx;
                    Client.ConnectionStateChanged += OnConnectionStateChanged;
                    Client.AdsStateChanged += OnAdsStateChanged;

                    rethrow = null;
                }
            }
            catch (AdsException exc)
            {
                // An AdsException is wrapped with a device message, and any other exception is
                // passed back unchanged. InternalConnect throws it before building the variable
                // table.
                rethrow = new AdsException(Resource.DEVICECONNERROR_2, exc);
            }
            catch(Exception exc)
            {
                rethrow = exc;
            }
        }

        /// <summary>
        /// Recreates the symbol loader from the live target.
        /// </summary>
        private void ReloadSymbols()
        {
            if (Client == null || !isConnected)
                return;

            // The new loader makes path lookups reflect the PLC's current symbols. Entries already
            // in ItemsByPath are not rebuilt here.
            symbolLoader = SymbolLoaderFactory.Create(Client, SymbolLoaderSettings.Default);
        }

        /// <summary>
        /// Updates the PLC variable description table.
        /// </summary>
        private void UpdatePlcVariableTable()
        {
            // Both tables are cleared first so that symbols removed from the PLC, or newly
            // filtered out, do not linger.
            ItemsByPath.Clear();
            plcVariablesFullPath.Clear();

            // An exception while enumerating symbols is logged as a warning and ends the scan. The
            // tables keep whatever was added before it.
            try
            {
                var symbols = ((ISymbolServer)symbolLoader).Symbols;

                foreach (var sym in symbols)
                {
                    // skip if a whitelist is given and the symbol is not on it
                    bool hasWhitelist = whitelistedVars != null && whitelistedVars.Count > 0;
                    // A non-empty whitelist admits only the listed paths, while a null or empty
                    // one admits every symbol. Matching uses the collection's default string
                    // equality, so it is case-sensitive, unlike the ItemsByPath lookups.
                    if (hasWhitelist && !whitelistedVars.Contains(sym.InstancePath))
                        continue;

                    // skip if the symbol was blacklisted and not whitelisted
                    bool isBlacklisted = blacklistedVars != null && blacklistedVars.Contains(sym.InstancePath);
                    // A blacklisted path is skipped unless the whitelist also contains it.
                    if (isBlacklisted && (whitelistedVars == null || !whitelistedVars.Contains(sym.InstancePath)))
                        continue;

                    // blacklist symbols that exceed the size limit
                    if (BytesToMegabytes(sym.ByteSize) > PlcVariableSizeLimitInMB)
                    {
                        // Oversized symbols are appended to the saved blacklist, so they stay
                        // excluded on later scans even if the limit is raised. Example: with the
                        // default 16 MB limit, a 20,000,000-byte symbol (about 19.07 MB) is
                        // blacklisted and skipped.
                        if (BlacklistedPlcVariables == null)
                            BlacklistedPlcVariables = new ObservableCollection<string>();

                        if (!BlacklistedPlcVariables.Contains(sym.InstancePath))
                        {
                            Logger.Warn(string.Format("PLC variable exceeds the size limit of {0} MB and is blacklisted: {1}{2}", PlcVariableSizeLimitInMB, sym.InstancePath, Environment.NewLine));
                            BlacklistedPlcVariables.Add(sym.InstancePath);
                        }

                        continue;
                    }

                    // skip if already in the list
                    if (ItemsByPath.ContainsKey(sym.InstancePath))
                        continue;

                    var sym2 = new TwinCatVariable(this, sym);

                    ItemsByPath.Add(sym.InstancePath, sym2);
                    plcVariablesFullPath.Add(sym.InstancePath, sym2);
                    AddChildVariables(sym, sym2);
                }
            }
            catch (Exception exc)
            {
                Logger.WarnException(Resource.SYMBOLREADERROR, exc);
            }
        }

        /// <summary>
        /// Mirrors a symbol's sub-symbols, recursively, as children of its variable and into ItemsByPath
        /// (a path already there keeps its variable).
        /// </summary>
        private void AddChildVariables(ISymbol symbol, TwinCatVariable variable)
        {
            foreach (ISymbol subSymbol in symbol.SubSymbols)
            {
                if (ItemsByPath.ContainsKey(subSymbol.InstancePath))
                    continue;
                var child = new TwinCatVariable(this, subSymbol);
                ItemsByPath.Add(subSymbol.InstancePath, child);
                variable.GetChildren().Add(subSymbol.InstancePath, child);
                AddChildVariables(subSymbol, child);
            }
        }

        /// <summary>
        /// Destroy the client instance.
        /// </summary>
        private void DisconnectClientInstance()
        {
            try
            {
                // dispose ADS client
                Client.Dispose();
                Client = null;
            }
            catch (Exception exc)
            {
                Logger.TraceException(Resource.APPSTOPINGERROR_2, exc);
            }
        }

        /// <summary>
        /// Let the listeners know that the browsable data has changed.
        /// </summary>
        private void TriggerBrowsableDataChanged()
        {
            // The delegate is copied first so that a handler removed between the check and the
            // call cannot cause a NullReferenceException.
            var handler = BrowsableDataChanged;
            if (handler != null)
                handler(this, new BrowsableDataChangedEventArgs(this));
        }

        /// <summary>
        /// Browsable data changed
        /// </summary>
        private void BlacklistedVarsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RefreshDeviceDescription();
        }

        /// <summary>
        /// Browsable data changed
        /// </summary>
        private void WhitelistedVarsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RefreshDeviceDescription();
        }

        /// <summary>
        /// Refresh device description
        /// </summary>
        private void RefreshDeviceDescription()
        {
            // Nothing is refreshed while disconnected. List changes then take effect when
            // InternalConnect rebuilds the table.
            if (IsConnected)
            {
                UpdatePlcVariableTable();
                RefreshVariableTable();
            }
        }

        /// <summary>
        /// Converts a size in bytes to megabytes.
        /// </summary>
        internal static double BytesToMegabytes(int bytes)
        {
            // 1048576 is 2^20 bytes. Example: 16,777,216 bytes gives 16.0, and 524,288 bytes gives
            // 0.5.
            return bytes / 1048576.0;
        }
        #endregion

        #region Subscription methods

        /// <summary>
        /// Starts variable subscriptions
        /// </summary>
        private void StartNotifications()
        {
            foreach (var item in nonSubscribedVars)
            {
                Subscribe(item.Key, item.Value);
            }
        }

        /// <summary>
        /// Stop all current variable subscriptions
        /// </summary>
        private void UnsubscribeFromAll()
        {
            // keep the current subscriptions to restore them after a refresh
            if (isRefreshTriggered)
            {
                // Live subscriptions are copied back into nonSubscribedVars, with their GetIndex
                // value, only during a refresh or reconfigure. StartNotifications can then
                // re-create them once the symbols are reloaded. A path that is already queued
                // keeps its queued value.
                foreach (var kvp in notificationInformationList)
                {
                    var path = kvp.Value.GetTagAddress().FullPath;
                    if (!nonSubscribedVars.ContainsKey(path))
                    {
                        nonSubscribedVars.Add(path, kvp.Value.GetIndex());
                    }
                }
            }

            // Get keys of notification information list to host subscription stopping
            List<string> keys = notificationInformationList.Select((KeyValuePair<uint, TwinCatVariable> kvp) => kvp.Value.GetTagAddress().FullPath).ToList();
            // The paths are copied into a list first because Unsubscribe removes entries from
            // notificationInformationList, and changing a SortedList while enumerating it throws
            // InvalidOperationException.
            for (int i = 0; i < keys.Count; i++)
                Unsubscribe(keys[i]);

            totalNotificationSize = 0;
            ItemsByPath.Clear();
        }

        #endregion
    }
}
