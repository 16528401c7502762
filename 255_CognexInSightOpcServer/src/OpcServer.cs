/*
 * Runs an OPC server over an IWinTech layer and links it to one OpcInSightServer per configured
 * sensor. Construction sets up the layer and hooks its read, write, disconnect, rate and
 * tag-update callbacks. LoadTags then creates, reloads or removes sensor servers, whose ItemAdded
 * and ItemRemoved events fill the handle and tag-name tables that reads and writes use.
 * ConnectToInSights and DisconnectInSights switch between running and suspended, while Shutdown
 * and Dispose wait briefly for OPC clients to leave before tearing down. Tag updates are buffered
 * by handle and flushed to TagUpdated subscribers on a one-shot timer, and each public event is
 * raised through SafeInvoker, which drops a handler whose call throws.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

using Cognex.InSight.Opc.Server.Remoting;

namespace Cognex.InSight.Opc.Server
{
	/// <summary>Represents an Opc Server for In-Sight sensors.</summary>
    public class OpcServer : MarshalByRefObject, IOpcServer, IDisposable
	{
        /// <summary>
        /// This exception will be thrown when the server cannot initialize from the OPC API for
        /// any reason
        /// </summary>
        public class OpcInitializeException : ApplicationException
        {
            internal OpcInitializeException() {}
            internal OpcInitializeException(string message) : base(message) { }
            internal OpcInitializeException(string message, Exception inner) : base(message, inner) { }
        }
        /// <summary>
        /// Current lifecycle state. It is written only through the State property, so the OPC layer
        /// and StateChanged subscribers stay in step.
        /// </summary>
        private OpcServerState _State;
		private readonly OpcEventLog _EventLog      = new OpcEventLog();
        /// <summary>
        /// Maps the item handle of every tag on every sensor to its IItem. It is filled and emptied
        /// by isServer_ItemAdded and isServer_ItemRemoved and locked whenever it changes.
        /// </summary>
        private SortedList _AllItems                = null;
        /// <summary>
        /// Maps the handle of each writable item to the OpcInSightServer that owns it; a write to a
        /// handle missing here is rejected.
        /// </summary>
        private SortedList _WriteableItems          = null;
        /// <summary>
        /// Maps sensor name + TagDelimiter + item name to the IItem, for the name-based GetTagItems
        /// and WriteTagItem.
        /// </summary>
        private Hashtable _TagNameItems             = null;
        private const string _TraceCategory         = "OpcServer";
		/// <summary>
		/// One OpcInSightServer per configured sensor, keyed by sensor name; Dispose sets it to
		/// null.
		/// </summary>
		private Hashtable _OpcInSightServers        = null;
        private IWinTech _IWinTech                  = null;
        /// <summary>
        /// Pending tag updates keyed by item handle, so a tag that changes several times between
        /// timer ticks is delivered once, with its latest item.
        /// </summary>
        private readonly Hashtable _UpdatedTags     = new Hashtable();
        /// <summary>
        /// One-shot timer (AutoReset off) that flushes _UpdatedTags; the Elapsed handler restarts
        /// it, so flushes never overlap.
        /// </summary>
        private readonly System.Timers.Timer _UpdateTimer = new System.Timers.Timer();
        private static readonly TraceSwitch _ServerSwitch = new TraceSwitch("OpcServer", "Trace Level");
        /// <summary>
        /// Milliseconds that Shutdown and Dispose wait for OPC clients to disconnect before they
        /// continue anyway.
        /// </summary>
        private const int MaxWaitForOpcClientsToDisconnect = 6000;
        /// <summary>
        /// Return value of OpcInSightServer.WriteInSightTag that counts as success; any other value
        /// is turned into an error code for the client.
        /// </summary>
        private const int WriteSucceeded = 1;
        /// <summary>
        /// Stays ConfigNotFound until LoadTags or a caller sets another reason.
        /// </summary>
        private StatusDetail _ErrorReason = StatusDetail.ConfigNotFound;
        private OpcServerConfiguration _Config = null;
        private int _NumOpcClients = 0;
        /// <summary>
        /// Set by the disconnect callback when the client count reaches zero, which ends the wait
        /// in Shutdown or Dispose.
        /// </summary>
        private ManualResetEvent _ClientsDisconnected = new ManualResetEvent(false);
        /// <summary>
        /// Base that is added to the magnitude of a sensor error to form the code returned to OPC
        /// clients.
        /// </summary>
        internal const uint HResultToClient = 0xC0040000;

		/// <summary>
		/// Construct an OpcServer that supports multiple-connections from OPC Clients.
		/// </summary>
		public OpcServer(bool multithreaded)
		{
            // The timer does not run until UpdateRate is set; after that, _UpdateTimer_Elapsed
            // restarts it only while updates are enabled.
            _UpdateTimer.AutoReset = false;
            _UpdateTimer.Elapsed += new System.Timers.ElapsedEventHandler(_UpdateTimer_Elapsed);

            WinTech winTech = new WinTech();

            // The vendor information must be accepted before initialization; if it is refused,
            // construction fails with an IOException.
            if (!winTech.SetVendorInfo("Cognex In-Sight OPC Server"))
            {
                throw new IOException("Unable to set vendor information.");
            }

            // When multithreaded is false, the layer switches to apartment threading; otherwise it
            // keeps its default model.
            if (!multithreaded)
            {
                winTech.SetThreadingModel(Cognex.InSight.Opc.Server.ThreadingModel.ApartmentThreaded);
            }

            Initialize(winTech);
        }
        /// <summary>
        /// Takes an IWinTech that is already prepared and skips the vendor and threading setup done
        /// by the public constructor.
        /// </summary>
        internal OpcServer(IWinTech iWinTech)
        {
            Initialize(iWinTech);
        }
        private void Initialize(IWinTech iWinTech)
        {
			// The interface must be assigned before State is set below, because the State setter
			// passes the value on to it.
			_IWinTech = iWinTech;

            _IWinTech.WriteNotification += new WriteNotificationHandler( this.opcServer_WriteNotification );
			_IWinTech.ReadNotification += new ReadNotificationHandler( this.opcServer_ReadNotification );
			_IWinTech.DisconnectNotification += new DisconnectNotificationHandler( this.opcServer_DisconnectNotification );
			_IWinTech.RateChange += new RateChangeHandler( this.opcServer_RateChange );
            _IWinTech.UnknownItemNotification += new UnknownItemNotificationHandler(opcServer_UnknownItemNotification);
            _IWinTech.TagUpdated += new ItemUpdatedHandler(this.opcServer_TagUpdated);
            // Event messages are subscribed only if verbose tracing is on during construction;
            // turning it on later does not add this subscription.
            if (_ServerSwitch.TraceVerbose)
            {
                _IWinTech.EventMessageNotification += new EventMessagesHandler(opcServer_EventMessageNotification);
            }
            _IWinTech.RemoveNotification += new RemoveItemNotificationHandler(opcServer_RemoveNotification);

            // On success the server waits in OpcNoConfig for LoadTags; otherwise it is marked
            // OpcFailed.
            if (_IWinTech.InitWTOPCsvr(20))		// 20 ms minimum update rate
			{
                State = OpcServerState.OpcNoConfig;
			}
			else
			{
                State = OpcServerState.OpcFailed;
			}
			_ClientsDisconnected = new ManualResetEvent(false);
			_NumOpcClients = 0;

            // The tables stay empty until sensor servers report items through ItemAdded.
            _AllItems = new SortedList();
            _TagNameItems = new Hashtable();
            _WriteableItems = new SortedList();
            _OpcInSightServers = new Hashtable();
        }
        /// <summary>Initialize the remoting objects which allow managed clients to connect This SHOULD be called as soon
        /// after construction as possible.</summary>
        public void InitializeRemoting()
        {
            // Publishes this instance to managed clients through the remoting layer.
            OpcServerRemoting.InitializeRemoting(this);
        }
        /// <summary>
        /// Returning a null lease keeps this remoting object alive for the life of the process
        /// instead of letting it expire.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override object InitializeLifetimeService()
        {
            // We need to return null here so we don't bump into an issue with the LifeTimeServices
            // in the runtime. It will cause .Remove to throw.
            return null;
        }

        /// <summary>
        /// Disposes all sensor servers, then removes every tag from the OPC layer by handle and
        /// empties the handle and name tables.
        /// </summary>
        private void RemoveAllItems()
        {
            if (_ServerSwitch.TraceInfo)
            {
                Trace.WriteLine("[" + System.DateTime.Now.ToLongTimeString() + "] " + "RemoveAllItems", _TraceCategory);
            }

            DisconnectAllClients(true);

            if (_AllItems != null)
            {

                // Takes the same lock that isServer_ItemAdded, isServer_ItemRemoved and
                // WriteDevice use for _AllItems.
                lock (_AllItems)
                {
                    foreach (int key in _AllItems.Keys)
                    {
                        _IWinTech.RemoveTag(key);
                    }
                    _AllItems.Clear();
                }
            }
            if (_TagNameItems != null)
            {
                _TagNameItems.Clear();
            }
        }

        /// <summary>
        /// With dispose true, the sensor servers are disposed, the table is emptied and the state
        /// becomes OpcNoConfig. With false, they are only disconnected and kept, leaving
        /// OpcSuspended so that ConnectToInSights can reconnect the same objects.
        /// </summary>
        private void DisconnectAllClients(bool dispose)
        {
            if (_ServerSwitch.TraceInfo)
            {
                Trace.WriteLine("[" + System.DateTime.Now.ToLongTimeString() + "] " + "DisconnectAllClients", _TraceCategory); 
            }

            if (_OpcInSightServers == null) return;
            foreach (OpcInSightServer iss in _OpcInSightServers.Values)
            {
                iss.Disconnect();
                if (dispose)
                {
                    iss.Dispose();
                }
            }
            if (dispose)
            {
                this.State = OpcServerState.OpcNoConfig;
                _OpcInSightServers.Clear();
            }
            else
            {
                this.State = OpcServerState.OpcSuspended;
            }
        }

        #region Event Handlers
        /// <summary>
        /// Carries one write from the OPC callback to WriteDevice, which may run on a pool thread;
        /// WriteDevice fills in Result.
        /// </summary>
        private class WriteRequest
        {
            public readonly OpcInSightServer InSightServer;
            public readonly int ItemHandle;
            public readonly object NewValue;
            /// <summary>
            /// Zero until WriteDevice records a failure code.
            /// </summary>
            public uint Result = 0;
            /// <summary>
            /// Zero for a synchronous write; otherwise the handle passed back to the OPC layer when
            /// the queued write completes.
            /// </summary>
            public readonly int AsyncHandle;
            public WriteRequest(OpcInSightServer insightServer, int itemHandle, object newValue, int asyncHandle)
            {
                InSightServer = insightServer;
                ItemHandle = itemHandle;
                NewValue = newValue;
                AsyncHandle = asyncHandle;
            }
        }
 
		/// <summary>
		/// Raises NumberOfOpcClientsChanged only when the count differs from the last one seen; the
		/// sender passed is null.
		/// </summary>
		private void FireNumberOfOpcClientsChange(int numberClients)
		{
			if (_NumOpcClients != numberClients)
			{
                _NumOpcClients = numberClients;
                SafeInvoker.Invoke(ref _NumberOfOpcClientsChangedEvent, new Object[] { null, new NumberOfOpcClientsChangedEventArgs(numberClients) });
			}
		}

		/// <summary>
		/// OPC write callback. The code from WriteInSightTag goes back through sensorError, and any
		/// exception goes on to the caller.
		/// </summary>
		private void opcServer_WriteNotification( int itemHandle,
                                                  ref object newValue,
                                                  ref uint sensorError,
                                                  int asyncHandle )
		{
			try
			{
				sensorError = this.WriteInSightTag(itemHandle, newValue, asyncHandle);
			}
			catch( Exception )
			{
				throw;
			}
		}

        /// <summary>
        /// Writable handles are looked up in _WriteableItems. With asyncHandle 0 the write runs now
        /// and its result is returned. Otherwise it is queued to the thread pool and 0 is returned
        /// at once; the real result arrives later through WriteDeviceComplete.
        /// </summary>
        private uint WriteInSightTag(int itemHandle, object newValue, int asyncHandle)
        {
            uint hr = 0;
            if (_ServerSwitch.TraceInfo)
            {
                Trace.WriteLine("[" + System.DateTime.Now.ToLongTimeString() + "] " + "Write", _TraceCategory);
            }

            OpcInSightServer server = _WriteableItems[itemHandle] as OpcInSightServer;
            if (server != null)
            {
                WriteRequest request = new WriteRequest(server, itemHandle, newValue, asyncHandle);
                if (asyncHandle == 0)
                {
                    WriteDevice(request);
                    hr = request.Result;
                }
                else
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(WriteDevice), request);
                }
            }
            else
            {
                // A handle that is not writable gets HResultToClient + 5 and a FailedToSendData
                // log entry naming the sensor and the tag.
                IItem item = (IItem)_AllItems[(int)itemHandle];
                hr = HResultToClient + 5;
                if (_ServerSwitch.TraceInfo)
                {
                    Trace.WriteLine("[" + System.DateTime.Now.ToLongTimeString() + "] " + "Write Error " + hr, _TraceCategory);
                }
                _EventLog.AddItem(item.Owner.Name + OpcTag.TagDelimiter + item.Name, OpcClientState.FailedToSendData);
            }
            return hr;
        }

        /// <summary>
        /// Runs on the caller's thread for synchronous writes and on a pool thread for asynchronous
        /// ones.
        /// </summary>
        private void WriteDevice(object r)
        {
            int result = WriteSucceeded;
            WriteRequest request = (WriteRequest)r;
            request.Result = 0;

            try
            {
                // Only the pool thread calls InitializeThreadCulture; the synchronous path runs on
                // the calling thread.
                if (_Config != null && request.AsyncHandle != 0)
                {
                    _Config.InitializeThreadCulture();
                }
                // Locking the sensor server makes writes to the same sensor run one at a time,
                // while writes to different sensors can run in parallel.
                lock (request.InSightServer)
                {
                    result = request.InSightServer.WriteInSightTag(request.ItemHandle, request.NewValue);
                }
                if (result != WriteSucceeded)
                {
                    IItem item;
                    lock (_AllItems)
                    {
                        item = (IItem)_AllItems[request.ItemHandle];
                    }
                    // The magnitude of the sensor result is added to the base. For example, a
                    // result of -3 gives HResultToClient + 3, which is 0xC0040003.
                    request.Result = HResultToClient + (uint)Math.Abs(result);
                    if (_ServerSwitch.TraceInfo)
                    {
                        Trace.WriteLine("[" + System.DateTime.Now.ToLongTimeString() + "] " + "Write Error " + request.Result, _TraceCategory);
                    }
                    // If the handle is no longer in _AllItems, the error code is still returned
                    // but no log entry is written.
                    if (item != null)
                    {
                        this._EventLog.AddItem(item.Owner.Name + OpcTag.TagDelimiter + item.Name, Cognex.InSight.Opc.Server.OpcClientState.FailedToSendData);
                    }
                }
            }
            catch (Exception)
            {
                // A synchronous caller receives the exception itself. An asynchronous write has no
                // caller to throw to, so it reports HResultToClient + 5 instead.
                if (request.AsyncHandle == 0)
                {
                    throw;
                }
                request.Result = HResultToClient + 5;
            }
            finally
            {
                // Every asynchronous write, whether it succeeds or fails, reports completion with
                // its handle and result code.
                if (request.AsyncHandle != 0)
                {
                    WinTechInterface.WriteDeviceComplete(request.ItemHandle, request.AsyncHandle, (int)request.Result);
                }
            }
        }

        /// <summary>
        /// OPC read callback. It fills in value, quality and a current-time Windows file-time
        /// timestamp from the IItem held in _AllItems.
        /// </summary>
        private void opcServer_ReadNotification(int itemHandle, ref object currentValue, ref uint quality, ref Int64 timestamp)
		{
			try
			{
                IItem item = _AllItems[itemHandle] as IItem;
                if (item == null)
                {
                    // An unknown handle returns quality 4 and leaves the value and timestamp
                    // untouched.
                    quality = 4;
                    if (_ServerSwitch.TraceError)
                    {
                        Trace.WriteLine(String.Format("Read Error {0}", itemHandle), _TraceCategory);
                    }
                }
                else
                {
                    // Value and quality are read together under a lock on the item.
                    lock (item)
                    {
                        currentValue = item.Value;
                        quality = (uint)item.Quality;
                        timestamp = System.DateTime.Now.ToFileTime();
                    }
                    if (_ServerSwitch.TraceInfo)
                    {
                        Trace.WriteLine(String.Format("Read {0}", item.Name), _TraceCategory);
                    }
                }
            }
			catch( Exception )
			{
				throw;
			}
		}

        /// <summary>
        /// Only traces the path and name that were asked for.
        /// </summary>
        private static void opcServer_UnknownItemNotification(string path, string name)
        {
            if (_ServerSwitch.TraceInfo)
            {
                System.Diagnostics.Trace.WriteLine(String.Format("UnknownItem: {0} name:{1}", path, name), _TraceCategory);
            }
        }		

		/// <summary>
		/// Besides tracing, a rate change is the point where the OPC client count is read again
		/// from the layer, raising NumberOfOpcClientsChanged if it has changed.
		/// </summary>
		private void opcServer_RateChange(int itemHandle, uint rate)
		{
			try
			{
                if (_ServerSwitch.TraceInfo)
                {
                    IItem item = _AllItems[itemHandle] as IItem;
                    if (item != null)
                    {
                        if (_ServerSwitch.TraceInfo)
                            Trace.WriteLine("[" + DateTime.Now.ToLongTimeString() + "] " + "RateChange: " + item.Name + " " + rate, _TraceCategory);
                    }
                }
                this.FireNumberOfOpcClientsChange(_IWinTech.NumberOfClientConnections);
            }
			catch( Exception )
			{
				throw;
			}
		}

		private static void opcServer_EventMessageNotification(string message)
		{
            if (_ServerSwitch.TraceVerbose)
            {
    			Trace.WriteLine("[" + DateTime.Now.ToLongTimeString() + "] " + "Messages: " + message, _TraceCategory);
            }
		}

		/// <summary>
		/// The count from the layer updates NumberOfOpcClientsChanged and, at zero, releases
		/// Shutdown or Dispose from their wait.
		/// </summary>
		private void opcServer_DisconnectNotification( uint clientsStillConnected )
		{
			try
			{
				this.FireNumberOfOpcClientsChange((int)clientsStillConnected);
				if(clientsStillConnected == 0)	// Tell main thread that it can stop waiting
				{
					_ClientsDisconnected.Set();	// for clients to disconnect
				}
                if (_ServerSwitch.TraceInfo)
                {
                    Trace.WriteLine("[" + System.DateTime.Now.ToLongTimeString() + "] " + "ClientDisconnected: Clients remaining = " + clientsStillConnected, _TraceCategory);
                }
			}
			catch( Exception )
			{
				throw;
			}
		}

        private static void opcServer_RemoveNotification( int itemHandle, string path, string name )
        {
            if (_ServerSwitch.TraceInfo)
            {
                Trace.WriteLine(String.Format("RemoveItem: {0}:{1}", path, name), _TraceCategory);
            }
        }

        /// <summary>
        /// Buffers the item for the next timer flush. A later update of the same handle replaces
        /// the earlier one, so three changes to handle 7 between ticks deliver one value.
        /// </summary>
        private void opcServer_TagUpdated(object sender, ItemUpdatedEventArgs e)
        {
            lock (_UpdatedTags)
            {
                _UpdatedTags[e.Item.Handle] = e.Item;
            }
        }

        #endregion

		#region Public Methods
		/// <summary>Log For Changes that happen to the OpcServer</summary>
		public OpcEventLog EventLog {get {return _EventLog;}}
        /// <summary>
        /// Gets or sets the interval, in milliseconds, at which tag updates are flushed.
        /// </summary>
        public int UpdateRate
        {
            get { return (int)(_UpdateTimer.Interval); }
            set
            {
                // The timer is stopped first, so the new interval counts from a fresh start.
                _UpdateTimer.Enabled = false;
                // 0 is treated as 1 ms, because the timer rejects an interval of zero or less.
                if (value == 0)
                {
                    value = 1;
                }
                // A negative value keeps the old interval.
                if (value > 0)
                {
                    _UpdateTimer.Interval = value;
                }
                // Int32.MaxValue or a negative value turns flushing off: the timer stays stopped
                // and pending updates are dropped. For example, 500 flushes every 500 ms, while -1
                // turns updates off.
                if (value > 0 && value < Int32.MaxValue)
                {
                    _UpdateTimer.Start();
                }
                else
                {
                    lock (_UpdatedTags)
                    {
                        _UpdatedTags.Clear();
                    }
                }
            }
        }
        /// <summary>
        /// Runs on a pool thread. Each tick copies pending items into OpcItemValue objects under
        /// the lock, clears the buffer, raises TagUpdated outside the lock, then restarts the
        /// one-shot timer.
        /// </summary>
        private void _UpdateTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // An interval of Int32.MaxValue means updates are off, so the timer is not restarted.
            if (_UpdateTimer.Interval != Int32.MaxValue)
            {
                if (_UpdatedTags.Count > 0 && _TagUpdatedEvent != null)
                {
                    ArrayList updatedTags;
                    lock (_UpdatedTags)
                    {
                        // Count is checked again under the lock, because the first check above was
                        // made without it.
                        if (_UpdatedTags.Count == 0)
                        {
                            return;
                        }
                        updatedTags = new ArrayList();
                        foreach (OpcItem item in _UpdatedTags.Values)
                        {
                            updatedTags.Add(new OpcItemValue(item));
                        }
                        _UpdatedTags.Clear();
                    }
                    // Raised outside the lock, so slow subscribers do not block
                    // opcServer_TagUpdated from buffering new items.
                    SafeInvoker.Invoke(ref _TagUpdatedEvent, new Object[] { this, new TagUpdatedEventArgs(updatedTags) });
                }
                _UpdateTimer.Start();
            }
        }
		/// <summary>
		/// AboutWinTech returns the description and copyright for this server.
		/// </summary>
		public string AboutWinTech { get { return WinTech.ServerDescription + "\n\n" + WinTech.ServerCopyright; } }

        /// <summary>
        /// This static method registers the WinTech COM Server with the Windows Registry database.
        /// </summary>
        public static void RegisterServer(string executablePath)
        {
            // Registers the server executable, then adds the local-service registry keys under the
            // given service name.
            WinTech.RegisterServer(executablePath);
            WinTech.AddLocalServiceKeysToRegistry("Cognex.InSight.OpcServer");
        }


        /// <summary>
        /// This static method UnRegisters the WinTech COM Server from the Windows Registry database.
        /// </summary>
        public static void UnregisterServer()
        {
            WinTech.UnregisterServer();
        }

        /// <summary>
        /// Last status detail recorded by LoadTags or set by a caller.
        /// </summary>
        public StatusDetail ErrorReason
        {
            set{_ErrorReason = value;}
            get{return _ErrorReason;}
        }

        internal IWinTech WinTechInterface
        {
            get {return _IWinTech;}
        }

        /// <summary>This property describes the State of the OPC Server.</summary>
        public OpcServerState State
        {
            get{return _State;}
            set
            {
                // Every assignment, even of the same value, is passed to the OPC layer and raises
                // StateChanged with null event args.
                _State = value;
                _IWinTech.ServerState = _State;

                SafeInvoker.Invoke(ref  _StateChangedEvent, new Object[] { this, null } );
            }
        }

        public delegate void ServerToInSightStateChangedEventHandler(object sender, ServerToInSightStateChangedEventArgs e);
        /// <summary>
        /// Handlers are kept in a plain Delegate field with custom add and remove, so SafeInvoker
        /// can remove a failing handler through a ref to this field; the other events below follow
        /// the same pattern.
        /// </summary>
        private Delegate _ServerToInSightStateChangedEvent;
        public event ServerToInSightStateChangedEventHandler ServerToInSightStateChanged
        {
            add{_ServerToInSightStateChangedEvent = Delegate.Combine(_ServerToInSightStateChangedEvent, value);}
            remove{_ServerToInSightStateChangedEvent = Delegate.Remove(_ServerToInSightStateChangedEvent, value);}
        }

        /// <summary>Get the State of a given In-Sight Sensor.</summary>
        /// <param name="sensorName">A String of the Sensor Name</param>
        /// <returns>Sensor State</returns>
        public OpcClientState GetSensorState(string sensorName)
        {
            // An unknown name throws ArgumentException instead of returning a default state.
            OpcInSightServer opcInSightServer = (OpcInSightServer)_OpcInSightServers[sensorName];
            if (opcInSightServer == null)
            {
                throw new System.ArgumentException ("Invalid sensor name");
            }

            return opcInSightServer.State;
        }


		public delegate void NumberOfOpcClientsChangedHandler(object sender, NumberOfOpcClientsChangedEventArgs e);
        private Delegate _NumberOfOpcClientsChangedEvent;
		public event NumberOfOpcClientsChangedHandler NumberOfOpcClientsChanged
		{
            add{_NumberOfOpcClientsChangedEvent = Delegate.Combine(_NumberOfOpcClientsChangedEvent, value);}
            remove{_NumberOfOpcClientsChangedEvent = Delegate.Remove(_NumberOfOpcClientsChangedEvent, value);}
        }

        public delegate void TagUpdatedEventHandler(object sender, TagUpdatedEventArgs e);
        private Delegate _TagUpdatedEvent;
        public event TagUpdatedEventHandler TagUpdated
        {
            add { _TagUpdatedEvent = Delegate.Combine(_TagUpdatedEvent, value); }
            remove { _TagUpdatedEvent = Delegate.Remove(_TagUpdatedEvent, value); }
        }

        private Delegate _StateChangedEvent;
		public event System.EventHandler StateChanged
		{
            add { _StateChangedEvent = Delegate.Combine(_StateChangedEvent, value); }
            remove { _StateChangedEvent = Delegate.Remove(_StateChangedEvent, value); }
		}

		// <summary>Number of OPC Clients currently connected to this sever.</summary>
		public int NumberOfConnectedOpcClients {get{return _IWinTech.NumberOfClientConnections;}}

        /// <summary>
        /// Applies a configuration. A null or sensor-less config tears down a running server and
        /// leaves OpcNoConfig. Otherwise a clone is kept, written out as OpcUsedConfig.xml beside
        /// the default config file, and sensor servers are added, reloaded or removed to match it.
        /// A first successful load moves OpcNoConfig to OpcSuspended.
        /// </summary>
        public OpcServerState LoadTags(OpcServerConfiguration config)
		{
            if (_ServerSwitch.TraceInfo)
                Trace.WriteLine("[" + System.DateTime.Now.ToLongTimeString() + "] " + "LoadTags", _TraceCategory);
			
			// Cleared first; each failure path below sets its own reason.
			this.ErrorReason					= StatusDetail.None;

            if (config == null)
            {
                if (this.State == OpcServerState.OpcRunning)
                {
                    this.DisconnectInSights();
                    this.RemoveAllItems();
                }
                this.ErrorReason                = StatusDetail.ConfigNotFound;
                this.State                      = OpcServerState.OpcNoConfig;
                _Config                         = null;
                _EventLog.AddItem(StatusSource.ConfigFile, StatusDetail.FailedToLoadTags);
                return this.State;
            }
            if (config.InSightConfigs.Length == 0)
            {
                if (this.State == OpcServerState.OpcRunning)
                {
                    this.DisconnectInSights();
                    this.RemoveAllItems();
                }
                this.ErrorReason                = StatusDetail.ConfigNoSensors;
                this.State                      = OpcServerState.OpcNoConfig;
                // Unlike the null case, an empty configuration is kept.
                _Config                         = config;
                _EventLog.AddItem(StatusSource.ConfigFile, this.ErrorReason);
                return this.State;
            }
            // A clone is stored, so later changes made by the caller to config do not reach the
            // server.
            _Config = (OpcServerConfiguration)config.Clone();
            ErrorReason                         = config.WriteConfig(Path.GetDirectoryName(DefaultConfigFile) + "\\OpcUsedConfig.xml");
            // Any result other than ConfigWritten stops the load with FailedToLoadTags and no
            // configuration kept; sensor servers are left as they were.
            if (ErrorReason != StatusDetail.ConfigWritten)
            {
                if (_ServerSwitch.TraceWarning)
                {
                    Trace.WriteLine("[" + System.DateTime.Now.ToLongTimeString() + "] " + "LoadTags Failed " + ErrorReason.ToString());
                }
                this.ErrorReason                = StatusDetail.FailedToLoadTags;
                this.State                      = OpcServerState.OpcNoConfig;
                _EventLog.AddItem(StatusSource.ConfigFile, StatusDetail.FailedToLoadTags);
                _Config                         = null;
                return this.State;
            }
			if( _ServerSwitch.TraceInfo )
                Trace.WriteLine("[" + System.DateTime.Now.ToLongTimeString() + "] " + "Server Start " + System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToLongTimeString(), _TraceCategory); 

            // Names in the new configuration, used afterwards to find sensor servers that are no
            // longer configured.
            Hashtable newSensorNames = new Hashtable();
            foreach (OpcInSightConfig cfg in _Config.InSightConfigs)
            {
                newSensorNames[cfg.Name] = cfg;
				// A new sensor has its events hooked before LoadConfig, so the items it adds reach
				// the lookup tables. It is connected at once only if the server is already
				// running.
				if (_OpcInSightServers[cfg.Name] == null)
				{
					OpcInSightServer server = new OpcInSightServer(cfg.Name, _IWinTech, _EventLog);
					server.ItemAdded += new ServerItemEventHandler(this.isServer_ItemAdded);
					server.ItemRemoved += new ServerItemEventHandler(this.isServer_ItemRemoved);
					server.StateChanged += new ServerToInSightStateChangedEventHandler(this.isServer_StateChanged);
                    server.LoadConfig(cfg);
					_OpcInSightServers[cfg.Name] = server;
					if (this.State == OpcServerState.OpcRunning)
					{
						server.Connect();
					}
				}
				else
				{
					// An existing sensor server is kept and reloaded with its new settings.
					OpcInSightServer server = (OpcInSightServer)_OpcInSightServers[cfg.Name];
					server.LoadConfig(cfg);
                }
            }
            // The keys are copied first, because removing from a Hashtable while enumerating its
            // keys would throw.
            ArrayList removedItems = new ArrayList(_OpcInSightServers.Keys);
            foreach (string removeItemName in removedItems)
            {
                if (newSensorNames[removeItemName] == null)
                {
                    OpcInSightServer server = (OpcInSightServer)_OpcInSightServers[removeItemName];
                    server.Disconnect();
                    server.Dispose();
                    _OpcInSightServers.Remove(removeItemName);
                }
            }

            // Only OpcNoConfig changes here; OpcRunning and OpcSuspended stay as they were.
            if (this.State == OpcServerState.OpcNoConfig)
            {
                this.State = OpcServerState.OpcSuspended;
            }
            return this.State;
        }

        /// <summary>
        /// Returns an array as long as tagNames, where a name not found in _TagNameItems leaves
        /// null at its index. For example, ["known", "unknown"] gives [value, null].
        /// </summary>
        public OpcItemValue[] GetTagItems(string[] tagNames)
        {
            OpcItemValue[] items = new OpcItemValue[tagNames.Length];
            if (_TagNameItems != null)
            {
                for (int i = 0; i < tagNames.Length; i++)
                {
                    IItem iitem = _TagNameItems[tagNames[i]] as IItem;
                    if (iitem != null)
                    {
                        items[i] = new OpcItemValue(iitem);
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// Writes by full tag name on the calling thread (asyncHandle 0), so exceptions from the
        /// sensor write reach the caller.
        /// </summary>
        public void WriteTagItem(string tagName, object value)
        {
            if (_Config != null)
            {
                _Config.InitializeThreadCulture();
            }
            IItem tag = _TagNameItems[tagName] as IItem;
            this.WriteInSightTag(tag.Handle, value, 0);
        }

        /// <summary>This method will start communications betweent the Server and In-Sights.</summary>
        /// <returns>New Server State</returns>
		public OpcServerState ConnectToInSights()
        {
            if (_ServerSwitch.TraceInfo)
                Trace.WriteLine("[" + System.DateTime.Now.ToLongTimeString() + "] " + "ConnectToInSights", _TraceCategory);

            // With no loaded configuration nothing connects; the failure is logged and the state
            // is returned unchanged.
            if (this.State == OpcServerState.OpcNoConfig || _Config == null)
            {
                _EventLog.AddItem(StatusSource.Server, StatusDetail.StartRunningFailed);
                return this.State;
            }
            _Config.InitializeThreadCulture();
            foreach (OpcInSightServer server in _OpcInSightServers.Values)
            {
                server.Connect();
            }
            // LoadTags checks for this state to decide whether to connect sensors it adds later.
            this.State = OpcServerState.OpcRunning;
            _EventLog.AddItem(StatusSource.Server, StatusDetail.StartedRunning);
            return this.State;
        }

        /// <summary>
        /// Asks OPC clients to leave and waits up to 6000 ms, then disposes all sensor servers and
        /// empties the item tables, ending in OpcNoConfig. Unlike Dispose, it leaves the OPC layer
        /// initialized.
        /// </summary>
        public bool Shutdown()
        {
            if (_ServerSwitch.TraceInfo)
                Trace.WriteLine("[" + System.DateTime.Now.ToLongTimeString() + "] " + "Shutdown" + System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToLongTimeString(), _TraceCategory);

            // Reset before the count is read, so a signal left from an earlier disconnect cannot
            // end the wait early.
            _ClientsDisconnected.Reset();
            int numConnected = this.NumberOfConnectedOpcClients;
            if (numConnected != 0)
            {
                _IWinTech.RequestDisconnect();	// Ask the OPC clients to disconnect
                // Returns on the last disconnect or after the timeout; either way, shutdown
                // continues.
                _ClientsDisconnected.WaitOne(MaxWaitForOpcClientsToDisconnect, false);
            }
            DisconnectAllClients(true);
            lock (_AllItems)
            {
                _AllItems.Clear();
            }
            _TagNameItems.Clear();
            State = OpcServerState.OpcNoConfig;
            return true;
        }

        public bool DisconnectOpcClients()
        {
            if (_ServerSwitch.TraceInfo)
                Trace.WriteLine("[" + System.DateTime.Now.ToLongTimeString() + "] " + "DisconnectOpcClients", _TraceCategory); 
            return false;
        }

        /// <summary>
        /// Moves a configured server to OpcSuspended and disconnects every sensor without disposing
        /// it, then logs whether OPC clients are still attached. In OpcNoConfig it does nothing.
        /// </summary>
        public void DisconnectInSights()
        {
            if (_ServerSwitch.TraceInfo)
                Trace.WriteLine("[" + System.DateTime.Now.ToLongTimeString() + "] " + "DisconnectInSights", _TraceCategory);

            if (this.State == OpcServerState.OpcNoConfig) return;
            this.State = OpcServerState.OpcSuspended;
            DisconnectAllClients(false);
            if (this.NumberOfConnectedOpcClients == 0)
            {
                _EventLog.AddItem(StatusSource.Server, StatusDetail.SuspendedDisconnected);
            }
            else
            {
                _EventLog.AddItem(StatusSource.Server, StatusDetail.OfflineStillConnected);
            }
        }

        /// <summary>
		/// Gets a copy of the current configuration.
		/// </summary>
        public OpcServerConfiguration Config
        {
            // Returns a clone, so callers cannot change the server's configuration, or null when
            // none is loaded.
            get
            {
                if (_ServerSwitch.TraceInfo)
                    Trace.WriteLine("[" + System.DateTime.Now.ToLongTimeString() + "] " + "Get Config", _TraceCategory);

                if (this._Config == null) return null;
                return (OpcServerConfiguration)this._Config.Clone();
            }
        }

        public string DefaultConfigFile { get { return OpcServerConfiguration.DefaultConfigFile; } }

        /// <summary>
        /// Reads a configuration file into _Config without applying it; LoadTags is what builds the
        /// sensor servers. Returns a clone of what was read.
        /// </summary>
        public OpcServerConfiguration LoadConfig(string fileName)
        {
            if (_ServerSwitch.TraceInfo)
                Trace.WriteLine("[" + System.DateTime.Now.ToLongTimeString() + "] " + "LoadConfig " + fileName, _TraceCategory);

            try
            {
                this._Config = OpcServerConfiguration.ReadConfig(fileName);
                if (_Config != null)
                {
                    _Config.InitializeThreadCulture();
                }
                // The event log takes the UI culture that is current after
                // InitializeThreadCulture.
                this._EventLog.Language = Thread.CurrentThread.CurrentUICulture;
                this._EventLog.AddItem(StatusSource.ConfigFile, StatusDetail.ConfigRead);
            }
            catch (OpcConfigException)
            {
                this._EventLog.AddItem(StatusSource.ConfigFile, StatusDetail.ConfigInvalid);
                throw;
            }
            catch (FileNotFoundException)
            {
                // This handler must stay before the IOException one: FileNotFoundException derives
                // from IOException and would otherwise be logged as ConfigInUse.
                this._EventLog.AddItem(StatusSource.ConfigFile, StatusDetail.ConfigNotFound);
                throw;
            }
            catch (IOException)
            {
                this._EventLog.AddItem(StatusSource.ConfigFile, StatusDetail.ConfigInUse);
                throw;
            }
            return Config;
        }
		
		#endregion // Public Methods

        #region IDisposable
        /// <summary>
        /// Disconnects the sensors and OPC clients and shuts down the OPC server.
        /// </summary>
        public void Dispose()
        {
            // Disposes the sensor servers first, then asks OPC clients to leave and waits up to
            // 6000 ms. It then uninitializes the OPC layer, releases the timer and wait handle,
            // and sets the lookup tables to null.
            if(_ServerSwitch.TraceInfo)
                Trace.WriteLine("[" + System.DateTime.Now.ToLongTimeString() + "] " + "Dispose", _TraceCategory);

            DisconnectAllClients(true);
            _ClientsDisconnected.Reset();
            int numConnected = this.NumberOfConnectedOpcClients;
            if(numConnected != 0)
            {
				if(_ServerSwitch.TraceInfo)
					Trace.WriteLine("[" + System.DateTime.Now.ToLongTimeString() + "] " + "RequestDisconnect", _TraceCategory);
                _IWinTech.RequestDisconnect();	// Ask the OPC clients to disconnect
				_ClientsDisconnected.WaitOne(MaxWaitForOpcClientsToDisconnect, false);
            }
            
            if(_ServerSwitch.TraceInfo) 
                Trace.WriteLine("[" + System.DateTime.Now.ToLongTimeString() + "] " + "UninitWTOPCsvr = " + numConnected, _TraceCategory);
    	
			// A failed uninitialize is only traced, and disposal continues.
			if(_IWinTech.UninitWTOPCsvr() == false)
			{
				if( _ServerSwitch.TraceError )
					Trace.WriteLine("[" + System.DateTime.Now.ToLongTimeString() + "] " + "Uninit error." , _TraceCategory);
			}

            _UpdateTimer.Stop();
            _UpdateTimer.Dispose();
            _ClientsDisconnected.Close();

            this._OpcInSightServers = null;
            this._AllItems = null;
            this._TagNameItems = null;
        }
        #endregion

        #region  Private Handlers

        /// <summary>
        /// Passes a sensor server's state change on to ServerToInSightStateChanged, with this
        /// server as sender and the original args.
        /// </summary>
        private void isServer_StateChanged(object sender, ServerToInSightStateChangedEventArgs e)
        {
            OpcInSightServer server = (OpcInSightServer)sender;
            SafeInvoker.Invoke(ref _ServerToInSightStateChangedEvent, new Object[] { this, e });
        }

        /// <summary>
        /// Registers a new item in every lookup table: handle to item, full name to item, and, for
        /// writable items, handle to owning server. Add throws ArgumentException on a duplicate
        /// handle or name.
        /// </summary>
        private void isServer_ItemAdded(object sender, ServerItemEventArgs e)
		{
			OpcInSightServer server = (OpcInSightServer)sender;
            lock (_AllItems)
            {
                _AllItems.Add(e.Item.Handle, e.Item);
            }
			_TagNameItems.Add(server.Name + OpcTag.TagDelimiter + e.Item.Name, e.Item);
			// A tag can either be read-only or read-write so we allow writable
			// items to also operate asynchronously (on their own thread) because
			// they may take awhile to write or even not return from the write until
			// the operation completes or it fails.
			if (e.Item.Writable)
			{
				_WriteableItems.Add(e.Item.Handle, server);
			}
		}

        /// <summary>
        /// Undoes isServer_ItemAdded; these collections ignore the removal of a key that is not
        /// present.
        /// </summary>
        private void isServer_ItemRemoved(object sender, ServerItemEventArgs e)
		{
			OpcInSightServer server = (OpcInSightServer)sender;
            lock (_AllItems)
            {
                _AllItems.Remove(e.Item.Handle);
            }
			_TagNameItems.Remove(server.Name + OpcTag.TagDelimiter + e.Item.Name);
			if (e.Item.Writable)
			{
                _WriteableItems.Remove(e.Item.Handle);
            }
        }
        #endregion // Private Handlers
    }
    /// <summary>
    /// Abstract only so it cannot be instantiated; it holds a single static helper.
    /// </summary>
    internal abstract class SafeInvoker
    {
        /// <summary>
        /// Calls each handler in turn with args. DynamicInvoke wraps an exception thrown by a
        /// handler in TargetInvocationException, and that handler is then removed through the ref
        /// so it is not called again. Other exceptions go on to the caller.
        /// </summary>
        internal static void Invoke(ref Delegate evt, params Object[] args)
        {
            if (evt != null)
            {
                // GetInvocationList returns a separate array, so removing handlers from evt inside
                // the loop is allowed.
                foreach (Delegate handler in evt.GetInvocationList())
                {
                    try
                    {
                        handler.DynamicInvoke(args);
                    }
                    catch (System.Reflection.TargetInvocationException)
                    {
                        evt = Delegate.Remove(evt, handler);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Serializable, so instances can be passed by value to remoting clients.
    /// </summary>
    [Serializable]
    public class ServerToInSightStateChangedEventArgs : EventArgs
    {
        private readonly OpcClientState _State;
        private readonly string  _SensorName;
        private readonly string _ClientName;

        internal ServerToInSightStateChangedEventArgs(OpcClientState state, string name, string clientName)
        {
            _State = state;
            _SensorName = name;
            _ClientName = clientName;
        }
        public OpcClientState State { get { return _State; } }
        public string SensorName { get { return _SensorName; } }
        public string ClientName { get { return _ClientName; } }
    }

    [Serializable]
    public class NumberOfOpcClientsChangedEventArgs : EventArgs
    {
        private readonly int _NumberClients;

        public NumberOfOpcClientsChangedEventArgs(int numberClients)
        {
            _NumberClients = numberClients;
        }

        public int NumberClients { get { return _NumberClients; } }
    }

    [Serializable]
    public class TagUpdatedEventArgs : EventArgs
    {
        private readonly ArrayList _ItemValues;

        /// <summary>
        /// Wraps a single value in a one-element list.
        /// </summary>
        internal TagUpdatedEventArgs(OpcItemValue item)
        {
            _ItemValues = new ArrayList();
            _ItemValues.Add(item);
        }
        /// <summary>
        /// Copies the collection, so later changes to the source do not affect the event.
        /// </summary>
        internal TagUpdatedEventArgs(ICollection items)
        {
            _ItemValues = new ArrayList(items);
        }

        public System.Collections.IEnumerable ItemValues { get { return _ItemValues; } }
    }
}
